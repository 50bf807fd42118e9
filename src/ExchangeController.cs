/*
 * Singleton controller for the exchange-code popup that also listens for the server's answer,
 * showing either a failure hint or the names of the granted rewards.
 */
using UnityEngine;

public class ExchangeController : IController {
	private ExchangeController()
	{
		// Registered in the private constructor, so answers are handled only once getInstance has
		// first run, and only once per answer since the singleton is built once.
		IClientEventManager.ClientDispatcher.AddEventListener("Event_ExchangeCallBack", OnExchangeCallBack);
	}

	// The code server's answer: "-1" refuses the code, otherwise it names the reward ("type,id,num;...").
	private void OnExchangeCallBack(object obj)
	{
		string id = (string)obj;
		if (id == "-1") {
			MsgHintController.getInstance().Hint(TextItemManager.getInstance().GetText("exchange_fail"));
			return;
		}
		// The result of AddReward fills the format slot of the lottery hint text.
		string names = ServiceManager.AddReward(id);
		MsgHintController.getInstance().Hint(string.Format(TextItemManager.getInstance().GetText("lottery_hint_get_hint"), names));
	}

	private static ExchangeController _self = null;
	public static ExchangeController getInstance()
	{
		if(_self == null){
			_self = new ExchangeController();
		}
		return _self;
	}

	private UIExchange mUI;

	public override int GetAnchor ()
	{
		return 4;
	}

	public override bool GetPop ()
	{
		return true;
	}

	public override int GetPopEffect ()
	{
		return 1;
	}

	public override Vector3 GetOffset ()
	{
		return Vector3.zero;
	}

	public override string GetUIPath ()
	{
		return "force/ui/exchangeui/exchangeui";
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UIExchange();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}
}

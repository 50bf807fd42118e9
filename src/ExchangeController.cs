using UnityEngine;

public class ExchangeController : IController {
	private ExchangeController()
	{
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

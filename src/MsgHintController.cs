/*
 * Singleton front for the hint overlay, which is not a pop-up. Each public method tags its text
 * with a kind and passes it to Show, which builds the view on first use and then appends the hint.
 * DelayHint schedules an ordinary hint through CSharpEnumerator, and DestroyUI drops the view so
 * that the next hint rebuilds it.
 */
using UnityEngine;

public class MsgHintController : IController {
	private MsgHintController()
	{
	}

	private static MsgHintController _self = null;
	public static MsgHintController getInstance()
	{
		if (_self == null) {
			_self = new MsgHintController();
		}
		return _self;
	}

	private UIMsgHint mUI;

	public override bool GetPop()
	{
		return false;
	}

	public override string GetUIPath()
	{
		return "force/ui/msghintui/msghintui";
	}

	private void Show(string kind, string text, string add)
	{
		if (GetUIInited == false) {
			mUI = new UIMsgHint();
			base.InitUI(mUI);
		}
		mUI.AddHint(kind, text, add);
	}

	public void Hint(string text)
	{
		Show("hint", text, null);
	}

	public void ShopHint(string text)
	{
		Show("shophint", text, null);
	}

	public void BigHint(string text)
	{
		Show("bighint", text, null);
	}

	public void UpdataHint(string power, string add)
	{
		Show("updatahint", power, add);
	}

	public void DelayHint(string text, float delay)
	{
		CSharpEnumerator.Instance.YieldReturn(delay, () => Hint(text));
	}

	public override void DestroyUI()
	{
		base.DestroyUI();
		mUI = null;
	}
}

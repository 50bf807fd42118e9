/*
 * A singleton that opens the gonggao box centered with pop effect 1. It also stores a super-kill
 * purchase flag and a payment callback that other code sets and reads.
 */
using UnityEngine;
using Force;

public class GonggaoController : IController
{
	private GonggaoController()
	{
	}
	
	private static GonggaoController _self = null;
	public static GonggaoController getInstance()
	{
		if(_self == null){
			_self = new GonggaoController();
		}
		return _self;
	}
	
	private UIGonggao mUIGonggao;
	
	public override int GetAnchor ()
	{
		return UIGameInfo.ANCHOR_CENTER;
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
		return "force/ui/msgboxui/gonggaoui";
	}
	
	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		mUIGonggao = new UIGonggao();
		base.InitUI (mUIGonggao);
	}
	
	/// <summary>
	/// DestroyUI resets neither this flag nor the callback below, so both outlive the screen.
	/// </summary>
	private bool mIsBuySuperKill = false;
	public bool IsBuySuperKill {
		get {
			return mIsBuySuperKill;
		}
		set {
			mIsBuySuperKill = value;
		}
	}
	
	private VoidDelegate mBuySuperKillPay;
	public VoidDelegate BuySuperKillPay {
		get {
			return this.mBuySuperKillPay;
		}
		set {
			mBuySuperKillPay = value;
		}
	}
	
	public override void DestroyUI ()
	{
		base.DestroyUI ();
	}
}

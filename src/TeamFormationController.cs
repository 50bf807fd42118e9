/*
 * Singleton IController for the team formation popup. It stores a type (UICarbonMission sets 2
 * just before opening it), the previously chosen FormationItem, and a public SetTeamFormationRed
 * delegate.
 */
using UnityEngine;

public class TeamFormationController : IController {
	private TeamFormationController()
	{
	}

	private static TeamFormationController _self = null;
	public static TeamFormationController getInstance()
	{
		if(_self == null){
			_self = new TeamFormationController();
		}
		return _self;
	}

	private UITeamFormation mUI;
	private int type;
	private FormationItem mPreItem;
	public VoidDelegate SetTeamFormationRed;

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
		return 0;
	}

	public override Vector3 GetOffset ()
	{
		return Vector3.zero;
	}

	public override string GetUIPath ()
	{
		return "force/ui/teamfrmation/teamfomationui";
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		mUI = new UITeamFormation();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
		mUI = null;
	}

	/// <summary>
	/// Set this before InitUI; it is kept after DestroyUI until it is set again.
	/// </summary>
	public void SetType(int _type)
	{
		type = _type;
	}

	public int GetType()
	{
		return type;
	}

	public void SetPreItem(FormationItem item)
	{
		mPreItem = item;
	}

	/// <summary>
	/// Returns null until SetPreItem has been called.
	/// </summary>
	public FormationItem GetPreItem()
	{
		return mPreItem;
	}
}

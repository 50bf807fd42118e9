using UnityEngine;
using System.Collections.Generic;

public class MainCityController : IController {
	private MainCityController()
	{
	}

	private static MainCityController _self = null;
	public static MainCityController getInstance()
	{
		if(_self == null){
			_self = new MainCityController();
		}
		return _self;
	}

	public static bool isfirstToMain = true;
	public VoidDelegate VoidDelegateLotterRed;
	public VoidDelegate VoidDelegateFormationRed;
	private GameObject mFormationRed;

	public override int GetAnchor ()
	{
		return 4;
	}

	public override bool GetPop ()
	{
		return false;
	}

	public override Vector3 GetOffset ()
	{
		return Vector3.zero;
	}

	public override string GetUIPath ()
	{
		return "force/ui/maincity/uimaincity";
	}

	public override int GetPopEffect ()
	{
		return 0;
	}

	public void InitUI()
	{
		if (GetUIInited == true) {
			return;
		}
		UIMainCity mUI = new UIMainCity();
		base.InitUI (mUI);
	}

	public override void DestroyUI ()
	{
		base.DestroyUI ();
	}

	// The lottery dot is kept by the main city itself, through VoidDelegateLotterRed.
	public void SetRedGame(GameObject go)
	{
	}

	public void SetTeamformationRedGame(GameObject go)
	{
		mFormationRed = go;
	}

	public GameObject GetTeamformationRed()
	{
		return mFormationRed;
	}

	// The front hero needs no keeping here: the main city turns its stand itself.
	public void SetIndex(int index)
	{
	}

	private Dictionary<int, GameObject> mHeros = new Dictionary<int, GameObject>();
	// Slot angles on the stand: a turn of +120 brings slot 1 to the front, -120 slot 2.
	private static readonly float[] ANGLES = { 0f, -120f, 120f };

	public Dictionary<int, GameObject> GetHeros()
	{
		return mHeros;
	}

	// The formation's heroes, the main hero in front, stand on the turning stand of the main
	// scene; a slot without a hero holds a "left" marker that invites the player to add one.
	public void ShowModel()
	{
		UnLoad();
		Transform stand = GameObjectTool.Find("Scene/center/center").transform;
		List<NpcObject> npcs = ServiceManager.ServiceScene.GetMainRole().GetFormationNpc();
		npcs.Sort((a, b) => a.isFormation - b.isFormation);
		List<Transform> heros = new List<Transform>();
		for (int i = 0; i < ANGLES.Length; i++) {
			GameObject go;
			if (i < npcs.Count) {
				string model = ConfigManager.Instance.HeroConfigClass.GetHeroData(npcs[i].npcId).model;
				go = GameObjectTool.Instantiate(IResManager.Instance.GetRes(model, ComTool.GetABNameByPath(model)));
				go.name = npcs[i].id.ToString();
				go.AddComponent<TeamRolePose>();
			} else {
				go = new GameObject("left" + i);
			}
			go.transform.parent = stand;
			go.transform.localRotation = Quaternion.Euler(0f, ANGLES[i], 0f);
			go.transform.localPosition = go.transform.localRotation * new Vector3(0f, 0f, -2f);
			mHeros[i] = go;
			heros.Add(go.transform);
		}
		UIMainCity ui = UIManager.GetUI(GetUIPath()) as UIMainCity;
		if (ui != null) {
			ui.ShowLevel(heros);
		}
		IClientEventManager.ClientDispatcher.DispatchEvent("Event_MainCityRoleLoadOver", null);
	}

	public void UnLoad()
	{
		foreach (GameObject go in mHeros.Values) {
			if (go != null) {
				GameObjectTool.Destroy(go);
			}
		}
		mHeros.Clear();
	}
}

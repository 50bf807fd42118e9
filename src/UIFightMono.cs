/*
 * Unity update hook that runs the base update, then forwards each frame to FightHeroController's
 * OnUpdate; Start marks it started.
 */
using UnityEngine;

public class UIFightMono : IMonoBase {

	public void Init()
	{
	}

	public override void Awake()
	{
		
	}

	public override void Start ()
	{
		this.Started = true;
	}

	public override void Update()
	{
		base.Update();
		FightHeroController.getInstance().OnUpdate();
	}

	public override void OnDestroy()
	{

	}
}

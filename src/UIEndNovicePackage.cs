/*
 * Gift bag screen with charge id 1010; closing it also calls SdkExit.
 */
using UnityEngine;

public class UIEndNovicePackage : UISuitgiftbag {
	protected override int GetChargeId()
	{
		return 1010;
	}

	protected override void OnClickClose(GameObject go)
	{
		base.OnClickClose(go);
		CSharpRoot.Instance.SdkExit();
	}
}

using UnityEngine;
using System.Collections.Generic;

public class MainCityMono : IMonoBase {
	private List<Transform> mLabels;
	private List<Transform> mHeros;

	// Each level label shows the level of the hero in its slot and follows it on screen; an empty
	// slot hides its label.
	public void Init(List<Transform> labels, List<Transform> heros)
	{
		mLabels = labels;
		mHeros = heros;
		List<NpcObject> npcs = ServiceManager.ServiceScene.GetMainRole().GetNpcs();
		for (int i = 0; i < labels.Count; i++) {
			NpcObject npc = i < heros.Count ? npcs.Find(n => n.id.ToString() == heros[i].name) : null;
			labels[i].gameObject.SetActive(npc != null);
			if (npc != null) {
				labels[i].GetComponent<UILabel>().text = string.Format(TextItemManager.getInstance().GetText("maincity_level"), npc.level);
			}
		}
	}

	public override void Update()
	{
		for (int i = 0; i < mLabels.Count && i < mHeros.Count; i++) {
			if (mHeros[i] != null && mLabels[i] != null) {
				mLabels[i].position = IHelp.Pos3Dto2D(mHeros[i].position + Vector3.up * 2f);
			}
		}
	}
}

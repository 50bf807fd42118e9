/*
 * Lazily built text table: the first getInstance loads the text JSON asset from Resources. That
 * load fills a dictionary from its "texts" object and a list from its "tips" array. GetText looks
 * strings up by id, and GetRandomTips picks one tip at random.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class TextItemManager {
	private static TextItemManager _self;
	public static TextItemManager getInstance()
	{
		if (_self == null) {
			_self = new TextItemManager();
			_self.Load();
		}
		return _self;
	}

	private Dictionary<string, string> mTexts = new Dictionary<string, string>();
	private List<string> mTips = new List<string>();

	private void Load()
	{
		TextAsset asset = Resources.Load("force/config/text", typeof(TextAsset)) as TextAsset;
		JsonData data = JsonMapper.ToObject(asset.text);
		JsonData texts = data["texts"];
		foreach (string id in texts.Keys) {
			// A repeated id keeps its last value instead of throwing.
			mTexts[id] = texts[id].ToString();
		}
		JsonData tips = data["tips"];
		for (int i = 0; i < tips.Count; i++) {
			mTips.Add(tips[i].ToString());
		}
	}

	public string GetText(string id)
	{
		string text;
		// An unknown id returns the id itself, so missing text shows the key instead of failing.
		return mTexts.TryGetValue(id, out text) ? text : id;
	}

	public string GetRandomTips()
	{
		// The int overload of Random.Range excludes its maximum, so any index from 0 to Count-1 is
		// possible; an empty tips list makes this throw.
		return mTips[Random.Range(0, mTips.Count)];
	}
}

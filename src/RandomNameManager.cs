/*
 * Singleton that builds random names from a JSON resource holding "first" and "last" arrays.
 */
using LitJson;
using UnityEngine;

public class RandomNameManager {
	private static RandomNameManager _self = null;
	public static RandomNameManager getInstance()
	{
		if(_self == null){
			_self = new RandomNameManager();
		}
		return _self;
	}

	private JsonData mNames;

	// A family name and a given name, each drawn from force/config/randomname.
	public string GetName()
	{
		// The resource is parsed once, and the result is kept for later calls.
		if (mNames == null) {
			TextAsset asset = Resources.Load("force/config/randomname", typeof(TextAsset)) as TextAsset;
			mNames = JsonMapper.ToObject(asset.text);
		}
		JsonData first = mNames["first"];
		JsonData last = mNames["last"];
		// The int overload of Random.Range excludes its upper bound, so each index runs from 0 to
		// Count − 1.
		return first[Random.Range(0, first.Count)].ToString() + last[Random.Range(0, last.Count)].ToString();
	}
}

using UnityEngine;
using System.Collections.Generic;

public class MainCityMono : IMonoBase {
	public void Init(List<Transform> labels, List<Transform> heros)
	{
		throw new System.NotImplementedException();
	}
}

public class RandomNameManager {
	private static RandomNameManager _self = null;
	public static RandomNameManager getInstance()
	{
		if(_self == null){
			_self = new RandomNameManager();
		}
		return _self;
	}

	public string GetName()
	{
		throw new System.NotImplementedException();
	}
}

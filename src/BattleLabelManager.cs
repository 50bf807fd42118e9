public class BattleLabelManager
{
    private static BattleLabelManager _self = null;
    public static BattleLabelManager Instance
    {
        get
        {
            if (_self == null)
            {
                _self = new BattleLabelManager();
            }
            return _self;
        }
    }

    public void Init()
    {
        throw new System.NotImplementedException();
    }
}

public class UITryUse : UIBase
{
    public override void OnInit()
    {
        throw new System.NotImplementedException();
    }
}

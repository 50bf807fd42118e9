public class UISettleLabel : UIBase
{
    public override void OnInit()
    {
        throw new System.NotImplementedException();
    }
}

namespace SDK.Lib
{
    public class UICarbonLabel : UIBase
    {
        public override void OnInit()
        {
            throw new System.NotImplementedException();
        }
    }
}

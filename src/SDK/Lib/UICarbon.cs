namespace SDK.Lib
{
    public class UICarbon : UIBase
    {
        public override void OnInit()
        {
            throw new System.NotImplementedException();
        }

        public void OnUpdate()
        {
            throw new System.NotImplementedException();
        }
    }
}

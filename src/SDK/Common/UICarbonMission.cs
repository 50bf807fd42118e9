namespace SDK.Common
{
    public class UICarbonMission : UIBase
    {
        public override void OnInit()
        {
            throw new System.NotImplementedException();
        }
    }
}

public class UIStory : UIBase
{
    public override void OnInit()
    {
        throw new System.NotImplementedException();
    }
}

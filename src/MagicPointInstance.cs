public class MagicPointInstance : IMonoBase
{
    public void Init()
    {
        throw new System.NotImplementedException();
    }

    public void CreatPoint()
    {
        throw new System.NotImplementedException();
    }
}

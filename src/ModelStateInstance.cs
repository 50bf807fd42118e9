using System.Collections.Generic;

public class ModelStateInstance : IMonoBase
{
    private List<IFightModel> mModels;

    public void Init()
    {
        mModels = new List<IFightModel>();
    }

    public void Add(IFightModel model)
    {
        if (!mModels.Contains(model))
        {
            mModels.Add(model);
        }
    }
}

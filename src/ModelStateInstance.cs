/*
 * Runs fight models each frame. Add registers a model once and gives it an HP bar, and Update
 * drops models whose scene object is gone before updating the rest. Init must run first.
 */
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
            model.CreateHpBar();
        }
    }

    public override void Update()
    {
        mModels.RemoveAll(m => m.GetModel() == null);
        foreach (IFightModel model in mModels)
        {
            model.OnUpdate();
        }
    }
}

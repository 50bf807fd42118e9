using UnityEngine;
using System.Collections.Generic;

public class FightHeroController : IController
{
    private FightHeroController()
    {
    }

    private static FightHeroController _self = null;
    public static FightHeroController getInstance()
    {
        if (_self == null)
        {
            _self = new FightHeroController();
        }
        return _self;
    }

    private UIFightHero mUI;
    private UIFightMono mFightMono;
    private int mFightTime;
    private Dictionary<int, int> mStarTime;

    public override int GetAnchor()
    {
        return 4;
    }

    public override bool GetPop()
    {
        return false;
    }

    public override int GetPopEffect()
    {
        return 0;
    }

    public override Vector3 GetOffset()
    {
        return Vector3.zero;
    }

    public override string GetUIPath()
    {
        return "force/ui/fightherosui/fightui";
    }

    public void InitUI()
    {
        if (GetUIInited == true)
        {
            return;
        }
        mUI = new UIFightHero();
        base.InitUI(mUI);
        mFightMono = new UIFightMono();
        mFightMono.ClassName = "UIFightMono";
        SceneScriptManager.Reg(mFightMono);
    }

    public void InitFirstUI()
    {
        InitUI();
        mUI.InitFirstFightUi();
    }

    public void InitSecondUI()
    {
        InitUI();
        mUI.InitSecondFightUi();
    }

    public override void DestroyUI()
    {
        if (mFightMono != null)
        {
            SceneScriptManager.UnReg(mFightMono);
            mFightMono = null;
        }
        mUI = null;
        base.DestroyUI();
    }

    public void OnUpdate()
    {
        throw new System.NotImplementedException();
    }

    public void SetFightTime(int time, Dictionary<int, int> starTime)
    {
        mFightTime = time;
        mStarTime = starTime;
        mUI.InitTimeStars();
    }

    public void SetFightTime(int time)
    {
        mFightTime = time;
    }

    public int GetFightTime()
    {
        return mFightTime;
    }

    public Dictionary<int, int> GetStarTime()
    {
        return mStarTime;
    }

    public int GetFightStar()
    {
        throw new System.NotImplementedException();
    }

    public int GetUseTime()
    {
        throw new System.NotImplementedException();
    }

    public int GetUseLabelTime()
    {
        throw new System.NotImplementedException();
    }

    public int GetCurrentWave()
    {
        return EnemyWaveManager.GetInstance().GetCurrentWave();
    }

    public int GetMaxWave()
    {
        return EnemyWaveManager.GetInstance().GetMaxWave();
    }

    public void SetTitleHide()
    {
        mUI.HideTitle();
    }

    public void SetHeroData()
    {
        mUI.SetHeroData();
    }

    public void ShowBossHp(int npcId, int hp)
    {
        mUI.ShowBoss(npcId, hp);
    }

    public void SelectHeroDie(int id)
    {
        mUI.SelectHeroDie(id);
    }

    public void Relive()
    {
        mUI.Relive();
    }

    public void ShowDanger(bool show)
    {
        mUI.ShowDanger(show);
    }

    public void CheckUserGuideUi()
    {
        throw new System.NotImplementedException();
    }
}

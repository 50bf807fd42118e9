/*
 * Drives the main fight panel: it builds the UI and registers a UIFightMono with the scene
 * scripts, runs the fight clock each frame and loses the fight when it runs out, scores stars from
 * the time used, and forwards HP, boss, wave, hero and combo updates to the panel. SetFightTime
 * with star times must follow InitUI, and most forwarding calls need the panel built. Wave counts
 * come from EnemyWaveManager.
 */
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
    /// <summary>
    /// mLeftTime counts down while the clock runs and is not clamped; mUseTime counts up over the
    /// same frames but resets only when a new UI is built.
    /// </summary>
    private float mLeftTime;
    private float mUseTime;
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
        // mUseTime resets here and not in SetFightTime.
        mUseTime = 0f;
        mUI = new UIFightHero();
        base.InitUI(mUI);
        mFightMono = new UIFightMono();
        mFightMono.ClassName = "UIFightMono";
        // The mono is registered once per build and unregistered in DestroyUI.
        SceneScriptManager.Reg(mFightMono);
    }

    public void InitFirstUI()
    {
        InitUI();
        mUI.InitFirstFightUi();
    }

    public void FirstAttackShow()
    {
        mUI.FirstAttackShow();
    }

    public void InitSecondUI()
    {
        InitUI();
        mUI.InitSecondFightUi();
    }

    public override void DestroyUI()
    {
        // While the panel is open, this only closes it through UIManager and returns; the cleanup
        // below runs only on a call made when GetUI finds no panel.
        if (UIManager.GetUI(GetUIPath()) != null)
        {
            UIManager.CloseUI(GetUIPath());
            return;
        }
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
        if (mUI == null)
        {
            return;
        }
        mUI.OnUpdate();
        // Skill and boss panels tick with this one even while the clock is stopped.
        FightSkillController.getInstance().OnUpdate();
        FightBossController.getInstance().OnUpdate();
        // The guided fights have no clock.
        if (!FightManager.GetInstance().GetFightStart() || IHelp.GetGamePause() || IHelp.GetFightOver() || IHelp.GetPlayWinAction() || UserGuideController.getInstance().StartCheckFirstFight())
        {
            return;
        }
        // Both counters move by the frame time: a 60 s fight after 12.3 s of ticks leaves 47.7.
        mLeftTime -= Time.deltaTime;
        mUseTime += Time.deltaTime;
        // Ceiling rounds partial seconds up, so 47.2 shows 48 and 0.4 shows 1, and the clamp shows
        // 0 once time goes negative.
        mUI.SetTimeLabel(Mathf.Max(0, (int)System.Math.Ceiling(mLeftTime)));
        if (mLeftTime <= 0f)
        {
            FightManager.GetInstance().FightLose();
        }
    }

    public void SetFightTime(int time, Dictionary<int, int> starTime = null)
    {
        mFightTime = time;
        // Resets the countdown to the full time; without star times, mStarTime keeps its previous
        // value.
        mLeftTime = time;
        if (starTime != null)
        {
            mStarTime = starTime;
            // mUI must already exist here, so this call follows InitUI.
            mUI.InitTimeStars();
        }
    }

    public int GetFightTime()
    {
        return mFightTime;
    }

    public Dictionary<int, int> GetStarTime()
    {
        return mStarTime;
    }

    /// <summary>
    /// One star per threshold the used time stays under: thresholds 60, 90 and 120 with 75 s used
    /// give 2, and a time equal to a threshold earns none. mStarTime must have been set.
    /// </summary>
    public int GetFightStar()
    {
        int star = 0;
        foreach (int time in mStarTime.Values)
        {
            if (GetUseTime() < time)
            {
                star++;
            }
        }
        return star;
    }

    public int GetUseTime()
    {
        // Truncated to whole seconds: 60 s total with 47.7 left gives 12.
        return (int)(mFightTime - mLeftTime);
    }

    public int GetUseLabelTime()
    {
        // Differs from GetUseTime only when SetFightTime runs again within one build, since
        // mUseTime is not reset there.
        return (int)mUseTime;
    }

    public int GetCurrentWave()
    {
        // Both wave getters read EnemyWaveManager, so they are 0 before its Init and after Unload.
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
        // Hides the pause control while the user guide has not finished.
        if (!UserGuideController.getInstance().CheckOver())
        {
            mUI.HidePause();
        }
    }

    public void ChangeHp(int hp, bool isBaby)
    {
        mUI.ChangeHp(hp, isBaby);
    }

    public void ChangeBossHp(int hp)
    {
        mUI.ChangeBossHp(hp);
    }

    public void HideBossHp()
    {
        mUI.HideBossHp();
    }

    public void ChangeWave()
    {
        mUI.ChangeWave();
    }

    public void ShowRound()
    {
        mUI.ShowRound();
    }

    public void Combo()
    {
        mUI.Combo();
    }

    public void ChangeHero(int id)
    {
        mUI.ChangeHero(id);
    }
}

/*
 * Runs one battle scene from resource preload to settlement, for chapter levels (mFightType 1, set
 * by SetCarbon) and round-based label fights (2, set by SetLabelFightInfotmation). The caller runs
 * PreLoadRes, waits for ResLoaded, then calls Init, which finds scene anchors, registers scene
 * scripts, spawns heroes and baby and starts the first wave. CreatDoor and CreateEnemy place
 * enemies at numbered creator points, and each death routed through RemoveFightModel advances
 * waves or handles hero loss and relive. FightWin and FightLose lead through optional story and
 * shop popups to settlement, and UnLoad releases preloaded paths and resets the singleton's
 * per-fight fields.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// All battle state lives in the one shared instance from GetInstance. Fields set during a fight
/// (try ids, combo, result guard, preload list) stay set until UnLoad resets them. A fight must
/// therefore be unloaded before the next PreLoadRes, or the result guard would still be true and
/// FightWin and FightLose would return at once.
/// </summary>
public class FightManager {

    //预加载列表
    List<string> mPreLoadList;
    //是否准备率关卡资源
    bool mResLoaded;
    //场景
    GameObject mScene;
    //场景类型
    int mSceneType = 1;

    //地图ID
    string mMap = string.Empty;
    //关卡数据
    int mChapter=1;
    int mSection=1;
    string mChapterName = string.Empty;
    string mSectionName = string.Empty;
    /// <summary>
    /// Number appended to "FightContainer/RoleCreater_" in InitEnvironment. A value of 2 selects
    /// RoleCreater_2 as the hero and baby spawn point.
    /// </summary>
    int mRoleCreatePos = 1;
    //关卡数据

    //主角数据
    IFightModel mMainFightModel;
    //收服BOSS
    IFightModel mMainBossModel;
    //当前主战斗英雄
    List<IFightModel> mMainFightModels;
    //宝宝创建器
    int mBabyId = 0;
    /// <summary>
    /// Baby unit in the fight, or null when none was spawned. InitBabyModel sets it, and the pause,
    /// resume, lookup, death and relive paths each check it for null before use.
    /// </summary>
    IFightModel mBabyFightModel;

    /// <summary>
    /// Enemies alive in the current wave. CreateEnemyCallBack appends each new enemy and the remove
    /// handlers take dead ones out. An empty list right after a removal is what starts the next
    /// wave or label round.
    /// </summary>
    List<IFightModel> mEnemyFightModel;
    //战场容器
    Transform mFightContrainer;
    //敌人容器
    Dictionary<int, Transform> mEnemyCreater;
    //主角容器
    Transform mRoleCreater;
    //副本类型
    int mChapterType;
    //显示后续副本
    int mShowFightAward;
    //战前剧情
    int mFightStoryId;

    /// <summary>
    /// Position of the active hero, saved when it dies or is swapped. ChangeMainRole puts the
    /// replacement hero at this same spot.
    /// </summary>
    private Vector3 mLastMainRolePos = Vector3.zero;
    //
    Dictionary<int, MStoryData> mStorys;
    /// <summary>
    /// Both dictionaries come from the sub-mission row and are keyed by the upcoming wave number.
    /// CheckStory and CheckEnemyInfo compute that key as EnemyWaveManager's current wave plus one.
    /// </summary>
    Dictionary<int, MEnemyInfoData> mEnemyInfos;

    //预加载场景内特效路径
    string labdoorpath = "force/effect/labeleffects/door";
    /// <summary>
    /// Added to the preload list only by PreLoadLabelRes. The door path above is preloaded for both
    /// fight types because CreatDoor instantiates it.
    /// </summary>
    string labpointpath = "force/effect/labeleffects/point";
    //随机宝宝路径
    string babypath1 = "force/model/card/3000004";
    /// <summary>
    /// These five models are queued only in LoadRoleRes, when no baby was found and mTryBaby is 1.
    /// </summary>
    string babypath2 = "force/model/card/3000005";
    string babypath3 = "force/model/card/3000006";
    string babypath4 = "force/model/card/3000007";
    string babypath5 = "force/model/baby/5000001";

    //是否显示了副本结果
    bool mIsShowFightResult;

    /// <summary>
    /// The state, hint and magic point instances are registered with SceneScriptManager during init
    /// and unregistered in UnLoad. AddToStateModel does nothing while the state instance is null.
    /// </summary>
    ModelStateInstance mModelStateInstance;
    EnemyHintInstance mEnemyHintInstance;

    /// <summary>
    /// Heroes to spawn: the player's formation, or one temporary hero when a try hero is set.
    /// InitMainModel builds one fight model per entry.
    /// </summary>
    List<NpcObject> mFightMainNpcs;
    NpcObject mFightBabyNpc;

    /// <summary>
    /// Sub-mission row of the current level, read in LoadEnemysRes. InitScript uses it again for
    /// the enemy string, and DelayInit for fight time and the star table. Label fights read mRounds
    /// instead.
    /// </summary>
    SubMissionData mSubMissionData;
    //暂存数据
    string mTryUseInfo = string.Empty;
    /// <summary>
    /// -1 means no try hero. Any other value makes LoadRoleRes build a temporary level-1 hero with
    /// this npc id in place of the formation. mTryBabyId follows the same rule for the baby.
    /// </summary>
    int mTryHeroId = -1;
    int mTryBabyId = -1;
    /// <summary>
    /// Highest combo reached this fight. SetCombo only raises it, and every settlement method
    /// passes it to the main role.
    /// </summary>
    int mFightCombo = 0;
    bool mFightStart = false;
    bool mPveBack = false;
    bool mPvlBack = false;
    bool mFightOver = false;
    /// <summary>
    /// Reset to false by both preloads and whenever a boss spawns. While it is true, the remove
    /// handlers ignore the active hero's death.
    /// </summary>
    bool mBossDie = false;

    //战斗类型
    int mFightType = 0;

    //1:关卡副本 //2:魔塔 //3:联网战斗

    MagicPointInstance mMagicPointInstance;

    /// <summary>
    /// When 1, LoadRoleRes preloads the five random baby models if no baby was found. It is set
    /// from the sub-mission's try_baby. It is cleared to 0 when a real baby is found or the
    /// player's VIP level is 4.
    /// </summary>
    int mTryBaby = 0;

    /// <summary>
    /// Gift-shop tab id set in the post-fight story switch (1025 or 1029). ShowWinSuit and
    /// ShowLoseSuit read it after the story closes.
    /// </summary>
    int mGiftId;

    private static FightManager _self = null;

    /// <summary>
    /// Creates the instance on the first call and returns the same one afterwards. Nothing replaces
    /// it, so state carries across fights until UnLoad.
    /// </summary>
    public static FightManager GetInstance()
    {
        if (_self != null)
        {
            return _self;
        }
        else
        {
            _self = new FightManager();
            return _self;
        }
    }

    public int GetTryBaby()
    {
        return mTryBaby;
    }

    public void SetPve(bool pve)
    {
        mPveBack = pve;
    }
    public void SetPvL(bool pvl)
    {
        mPvlBack = pvl;
    }
    public void SetBossDie(bool _bool)
    {
        mBossDie = _bool;
    }

    public int GetFightType()
    {
        return mFightType;
    }

    public void SetFightStart(bool _bool)
    {
        mFightStart = _bool;
    }

    public bool GetFightStart()
    {
        return mFightStart;
    }

    public bool GetBossDie()
    {
        return mBossDie;
    }

    public bool GetPve()
    {
        return mPveBack;
    }

    public int GetCarbonType()
    {
        return mChapterType;
    }
    public bool GetPvl()
    {
        return mPvlBack;
    }

    /// <summary>
    /// Polled after PreLoadRes. It turns true only when OnFightPreLoadComplete runs, and false
    /// again in UnLoad.
    /// </summary>
    public bool ResLoaded() {
        return mResLoaded;
    }

    /// <summary>
    /// Listener added by both preload methods. It removes itself first, so one completion flips the
    /// flag once and each later preload adds a fresh listener.
    /// </summary>
    void OnFightPreLoadComplete(object cea) {
        IClientEventManager.ClientDispatcher.RemoveEventListener("Event_FightPreLoadComplete", OnFightPreLoadComplete);
        mResLoaded = true;
    }

    /// <summary>
    /// Keeps the maximum: with mFightCombo at 7, SetCombo(5) leaves 7 and SetCombo(9) makes it 9.
    /// </summary>
    public void SetCombo(int _combo)
    {
        if (_combo > mFightCombo)
        {
            mFightCombo = _combo;
        }
    }

    /// <summary>
    /// Selects a level fight. Chapter type 0 reads MissionConfig and any other type reads
    /// SMissionConfig, both in LoadEnemysRes and in FightWinLevel.
    /// </summary>
    public void SetCarbon(int type,int chapter,int section) { mChapter = chapter; mSection = section;mChapterType = type;mFightType = 1; }

    public string GetChapterName() { return mChapterName; }
    public string GetSectionName() { return mSectionName; }

    public int GetChapter() { return mChapter; }

    public int GetSection() { return mSection; }

    public int GetChapterType()
    {
        return mChapterType;
    }

    public string GetTryUseInfo()
    {
        return mTryUseInfo;
    }

    /// <summary>
    /// Chooses the preload by mFightType. For any value other than 1 or 2, nothing is queued and no
    /// completion listener is added.
    /// </summary>
    public void PreLoadRes()
    {
        Debug.LogError("load res start:");
        if (mFightType == 1)
        {
            PreLoadLevelRes();
        }
        else if (mFightType == 2)
        {
            PreLoadLabelRes();
        }
        Debug.LogError("load res over:");
    }

    

    /// <summary>
    /// Clears the global over and pause flags and the boss flag so a previous fight's end state
    /// does not carry into this one. The listener is added before AddResTask so the completion
    /// event cannot be missed.
    /// </summary>
    private void PreLoadLevelRes() {
        IHelp.SetFightOver(false);
        IHelp.SetGamePause(false);
        SetBossDie(false);

        IClientEventManager.ClientDispatcher.AddEventListener("Event_FightPreLoadComplete", OnFightPreLoadComplete);
        mPreLoadList = new List<string>();
        mPreLoadList.Add(labdoorpath);
       
        // Enemy data loads first because LoadRoleRes reads the try hero, try baby and mTryBaby
        // values that LoadEnemysRes sets.
        LoadEnemysRes();
        LoadRoleRes();

        // The level id reported to CSharpRoot is "type-chapter-section". For example, type 0,
        // chapter 2, section 5 gives "0-2-5". The same format is used in PreLoadLabelRes,
        // FightWinLevel and FightFail.
        string id = mChapterType + "-" + mChapter + "-" + mSection;
        CSharpRoot.Instance.StartLevel(id);
        // Hands the whole list to the resource manager with the event name that
        // OnFightPreLoadComplete listens for.
        IResManager.Instance.AddResTask(mPreLoadList, "Event_FightPreLoadComplete");
    }

    /// <summary>
    /// Loads the sub-mission row and decides which try hero or try baby applies. It copies story,
    /// wave info, map, scene type and naming data into fields. It then gathers every enemy model,
    /// sound and skill asset into mPreLoadList, each path once.
    /// </summary>
    private void LoadEnemysRes() { 

        // Chapter type 0 reads MissionConfig and other types read SMissionConfig. Both return the
        // same SubMissionData shape.
        if (mChapterType == 0) {
            mSubMissionData = ConfigManager.Instance.MissionConfigClass.GetSubMissionData(mChapter, mSection);
            mChapterName = ConfigManager.Instance.MissionConfigClass.GetMissionData(mChapter).name;

            mTryUseInfo = mSubMissionData.try_obj;
            mTryBaby = mSubMissionData.try_baby;
        }
        else {
            mSubMissionData = ConfigManager.Instance.SMissionConfigClass.GetSubMissionData(mChapter, mSection);
            mChapterName = ConfigManager.Instance.SMissionConfigClass.GetMissionData(mChapter).name;

            mTryUseInfo = mSubMissionData.try_obj;
            mTryBaby = mSubMissionData.try_baby;
        }

        if (mFightType == 2)
        {
            mTryBaby = 1;
        }

        // Try info applies only when GameConfig.GetmNum() is 1. Type 1 keeps the try only if hero
        // part 1 is not owned. Type 0 clears it if item part 1 is owned. Type 2 clears it if any
        // formation baby exists; otherwise it stores part 1 as the try baby.
        if (mTryUseInfo != string.Empty)
        {
            if (GameConfig.GetmNum() == 1)
            {
                int type = int.Parse(mTryUseInfo.Split('-')[0]);
                if (type == 1)
                {
                    int tryId = int.Parse(mTryUseInfo.Split('-')[1]);
                    NpcObject ownedHero = ServiceManager.ServiceScene.GetMainRole().GetNpc(tryId);
                    if (ownedHero != null)
                    {
                        mTryUseInfo = string.Empty;
                    }
                    else
                    {
                        mTryHeroId = int.Parse(mTryUseInfo.Split('-')[1]);
                    }
                }
                else if (type == 0)
                {
                    int tryId = int.Parse(mTryUseInfo.Split('-')[1]);
                    ItemObject ownedItem = ServiceManager.ServiceScene.GetMainRole().GetItem(tryId);
                    if (ownedItem != null)
                    {
                        mTryUseInfo = string.Empty;
                    }
                }
                else if (type == 2)
                {
                    int tryId = int.Parse(mTryUseInfo.Split('-')[1]);
                    NpcObject ownedBaby = ServiceManager.ServiceScene.GetMainRole().GetFormationBabyNpc();
                    if (ownedBaby != null)
                    {
                        mTryUseInfo = string.Empty;
                    }
                    else
                    {
                        mTryBabyId = int.Parse(mTryUseInfo.Split('-')[1]);
                    }
                }
            }
        }
        else if (ComposeController.getInstance().ISshiyong)
        {
            // With no try info from the level, the compose screen's flag can still request a try
            // hero. Its id is used only when the player does not own that hero.
            int tryId = ComposeController.getInstance().IsshiyongID;
            NpcObject ownedHero = ServiceManager.ServiceScene.GetMainRole().GetNpc(tryId);
            if (ownedHero != null)
            {
                mTryUseInfo = string.Empty;
            }
            else
            {
                mTryHeroId = tryId;
            }
        }

        //战斗故事
        mFightStoryId = mSubMissionData.storyid;
        // Wave stories and wave enemy info are later read by CheckStory and CheckEnemyInfo, keyed
        // by wave number.
        mStorys = mSubMissionData.mStroy;
        mEnemyInfos = mSubMissionData.mEnmeyInfo;
        //场景
        mMap = mSubMissionData.map;
        mSceneType = mSubMissionData.sceneType;
        //奖励展示ID
        mShowFightAward = mSubMissionData.show_award;
        Debug.LogError(mMap);
        mSectionName = mSubMissionData.name;
        mRoleCreatePos = mSubMissionData.rolecreate;
        //怪物
        string enemy = mSubMissionData.enemy;
        List<int> enemyIds = new List<int>();
        // Enemy string format: waves split by '|', each wave split by ';' with the enemy list at
        // index 1, enemies split by ',', and the id before '_'. For "a;101_1,102_2|b;101_3" the
        // distinct ids are 101 and 102. Empty wave segments, such as one after a trailing '|', are
        // skipped.
        string[] Waves = enemy.Split('|');
        for (int i = 0; i < Waves.Length; i++)
        {
            if (Waves[i] == string.Empty)
                continue;
            string OneWave = Waves[i];//wave
            string[] temp = OneWave.Split(';');
            string enemyPart = temp[1];//enemy
            string[] Enemys = enemyPart.Split(',');
            for (int m = 0; m < Enemys.Length; m++)
            {
                string[] Enemy = Enemys[m].Split('_');
                int id = int.Parse(Enemy[0]);
                if (!enemyIds.Contains(id))
                    enemyIds.Add(id);
            }
        }

        // Distinct enemy skill ids. A skillId of 0 means the enemy has no skill to preload.
        List<int> skills = new List<int>();

        for (int i = 0; i < enemyIds.Count; i++)
        {
            NpcData npcdata = ConfigManager.Instance.NpcConfigClass.GetNpcData(enemyIds[i]);
            if (npcdata == null) {
                Debug.LogError("npc null:" + enemyIds[i]);
            }
            // A path is added only when absent, so enemies that share a model or sound load it
            // once.
            if (!mPreLoadList.Contains(npcdata.model))
            {
                mPreLoadList.Add(npcdata.model);
            }

            if (npcdata.skillId != 0)
            {
                if (!skills.Contains(npcdata.skillId))
                    skills.Add(npcdata.skillId);
            }

            //敌人预加载npc的三个攻击音效,一个受击音效		
            if (npcdata.attacksound1 != string.Empty)
            {
                if (!mPreLoadList.Contains(npcdata.attacksound1))
                {
                    mPreLoadList.Add(npcdata.attacksound1);
                }
            }
            if (npcdata.attacksound2 != string.Empty)
            {
                if (!mPreLoadList.Contains(npcdata.attacksound2))
                {
                    mPreLoadList.Add(npcdata.attacksound2);
                }
            }
            if (npcdata.attacksound3 != string.Empty)
            {
                if (!mPreLoadList.Contains(npcdata.attacksound3))
                {
                    mPreLoadList.Add(npcdata.attacksound3);
                }
            }
            if (npcdata.beattacksound != string.Empty)
            {
                if (!mPreLoadList.Contains(npcdata.beattacksound))
                {
                    mPreLoadList.Add(npcdata.beattacksound);
                }
            }
        }

        //需要预加载的技能相关的数据，特效等
        for (int i = 0; i < skills.Count; i++)
        {
            // For each distinct skill, every non-empty asset field is added once: hit effect, buff
            // model, two sounds and the AOE warning.
            SkillData skilldata = ConfigManager.Instance.SkillConfigClass.GetSkillData(skills[i]);
            if (skilldata == null) {
                Debug.LogError("skillid:" + skills[i]);
            }
            //播放伤害的特效
            if (skilldata.effect != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.effect))
                {
                    mPreLoadList.Add(skilldata.effect);
                }
            }

            //buf
            if (skilldata.buffmodel != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.buffmodel))
                {
                    mPreLoadList.Add(skilldata.buffmodel);
                }
            }

            //预加载技能音效
            if (skilldata.sound != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.sound))
                {
                    mPreLoadList.Add(skilldata.sound);
                }
            }

            //预加载技能触发音效
            if (skilldata.skillsound != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.skillsound))
                {
                    mPreLoadList.Add(skilldata.skillsound);
                }
            }
            //预加载群敌的预警AOE特效
            if (skilldata.warning != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.warning))
                {
                    mPreLoadList.Add(skilldata.warning);
                }
            }
        }
    }

    /// <summary>
    /// Builds the hero side of the preload. It queues fixed sounds, effects and UI, then gathers
    /// the occupation skill plus fixed skill 4003 and each formation or try hero's model and
    /// sounds. Next come the baby's model and sounds, and last every collected skill's assets. It
    /// also fills mFightMainNpcs and mFightBabyNpc, which InitMainModel and InitBabyModel spawn
    /// from.
    /// </summary>
    private void LoadRoleRes() {

        List<int> skills = new List<int>();
        //主角技能
        int occid = ServiceManager.ServiceScene.GetMainRole().GetOcc();
        OccData occdata = ConfigManager.Instance.OccConfigClass.GetOccData(occid);
        int skillIdMain = occdata.skillId;
        // A skillId of 0 means the occupation has no skill to preload.
        if (skillIdMain != 0)
        {
            if (!skills.Contains(skillIdMain))
            {
                skills.Add(skillIdMain);
            }
        }
		
		//随机宝宝技能
		skills.Add(4003);

        //预加载声音
        mPreLoadList.Add("force/sound/walk");
        mPreLoadList.Add("force/sound/win");
        mPreLoadList.Add("force/sound/lose");
        mPreLoadList.Add("force/sound/boom");
        mPreLoadList.Add("force/effect/beattack");

        //副本战斗音乐
        mPreLoadList.Add("force/sound/fightbg");
        //副本战斗音乐
        mPreLoadList.Add("force/sound/fightbgboss");
        //Boss死亡声音
        mPreLoadList.Add("force/sound/bossdie");
        //加速
        mPreLoadList.Add("force/sound/jiasu");

        //预加载特效
        mPreLoadList.Add("force/effect/qiehuan");
        mPreLoadList.Add("force/effect/fuhuo");
        mPreLoadList.Add("force/effect/chusheng");
        mPreLoadList.Add("force/effect/yan");
        mPreLoadList.Add("force/effect/blue");
        mPreLoadList.Add("force/effect/red");
        mPreLoadList.Add("force/effect/rolearrow");
        mPreLoadList.Add("force/effect/baozha");
        mPreLoadList.Add("force/effect/baozhaboss");
        mPreLoadList.Add("force/effect/jiasu");
        mPreLoadList.Add("force/effect/win");
        mPreLoadList.Add("force/effect/win_jinbi");

        mPreLoadList.Add("force/ui/fightherosui/fightui");
        mPreLoadList.Add("force/ui/battlelabel/numlabel");

        //预加载模型
        mPreLoadList.Add("force/model/hp");
        // Hint prefabs that AddEnemyHint instantiates. The fields are declared further down, but
        // as field initializers they are set before this method runs.
        mPreLoadList.Add(hintpath);
        mPreLoadList.Add(hintbosspath);

        //预加载卡牌模型
        mPreLoadList.Add("force/model/card/4000000");

        //预加载技能特效
        mPreLoadList.Add("force/effect/1000001_shifa");
        mPreLoadList.Add("force/effect/1000001_skill");
        mPreLoadList.Add("force/effect/1000002_shifa");
        mPreLoadList.Add("force/effect/1000002_skill");
        mPreLoadList.Add("force/effect/3000002_skill");
        mPreLoadList.Add("force/effect/3000003_skill");
        mPreLoadList.Add("force/effect/3000005_body");
        mPreLoadList.Add("force/effect/3000005_skill");

        mPreLoadList.Add("force/effect/3000006_skill");
        mPreLoadList.Add("force/effect/5000005_skill");
        mPreLoadList.Add("force/effect/5000001_skill");
        mPreLoadList.Add("force/effect/5000002_skill");
        mPreLoadList.Add("force/effect/5000003_skill");
        mPreLoadList.Add("force/effect/5000004_shifa");
        mPreLoadList.Add("force/effect/5000004_skill");

        mPreLoadList.Add("force/effect/5000006_skill");
        mPreLoadList.Add("force/effect/3000007_shifa");
        mPreLoadList.Add("force/effect/3000007_skill");
        mPreLoadList.Add("force/effect/3000001_skill");

        mPreLoadList.Add("force/effect/3000004_skill");

        mPreLoadList.Add("force/effect/3000009_skill");
        mPreLoadList.Add("force/effect/1000003_skill");
        mPreLoadList.Add("force/effect/1000004_skill");
        mPreLoadList.Add("force/effect/1000005_skill");
        mPreLoadList.Add("force/effect/1000006_shifa");
        mPreLoadList.Add("force/effect/1000006_body");
        mPreLoadList.Add("force/effect/dazhao");

        mPreLoadList.Add("force/model/hero/3000012");
        
        // -1 uses the player's formation. Otherwise a single temporary hero replaces the whole
        // formation.
        if (mTryHeroId == -1)
        {
            mFightMainNpcs = ServiceManager.ServiceScene.GetMainRole().GetFormationNpc();
        }
        else { 
            // The temporary hero gets a random instance id, level 1 and isFormation 1, so
            // InitMainModel makes it the active hero.
            NpcObject obj = new NpcObject();
            obj.id = ServiceManager.ServiceScene.GetRandomNpcId();
            obj.npcId = mTryHeroId;
            obj.level = 1;
            obj.isFight = 1;
            obj.isFormation = 1;
            mFightMainNpcs = new List<NpcObject>();
            mFightMainNpcs.Add(obj);
        }

        NpcObject role = null;
        HeroData roledata = null;

        //创建可以战斗的所有人
        for (int i = 0; i < mFightMainNpcs.Count; i++) {
            // Collects each hero's model, its skill for the shared list preloaded at the end, and
            // its three attack sounds and hit sound.
            role = mFightMainNpcs[i];
            roledata = ConfigManager.Instance.HeroConfigClass.GetHeroData(role.npcId);
            if (!mPreLoadList.Contains(roledata.model))
            {
                mPreLoadList.Add(roledata.model);
            }
            int skillIdMainHero = roledata.skillId;
            if (skillIdMainHero != 0)
            {
                if (!skills.Contains(skillIdMainHero))
                {
                    skills.Add(skillIdMainHero);
                }
            }

            //主角色预加载英雄的三个攻击音效,一个受击声音
            if (roledata.attacksound1 != string.Empty)
            {
                if (!mPreLoadList.Contains(roledata.attacksound1))
                {
                    mPreLoadList.Add(roledata.attacksound1);
                }
            }
            if (roledata.attacksound2 != string.Empty)
            {
                if (!mPreLoadList.Contains(roledata.attacksound2))
                {
                    mPreLoadList.Add(roledata.attacksound2);
                }
            }
            if (roledata.attacksound3 != string.Empty)
            {
                if (!mPreLoadList.Contains(roledata.attacksound3))
                {
                    mPreLoadList.Add(roledata.attacksound3);
                }
            }
            if (roledata.beattacksound != string.Empty)
            {
                if (!mPreLoadList.Contains(roledata.beattacksound))
                {
                    mPreLoadList.Add(roledata.beattacksound);
                }
            }
        }

        // Baby priority: a pending baby id from OkBabyNum first, then the formation baby, then the
        // random-baby models when mTryBaby is 1. Finding a real baby clears mTryBaby.
        roledata = null;

        //进入关卡优先级大于人仙境
        if (mBabyId != 0)
        {
            roledata = ConfigManager.Instance.HeroConfigClass.GetHeroData(mBabyId);
            mTryBaby = 0;
        }

        if (roledata == null)
        {
            mFightBabyNpc = ServiceManager.ServiceScene.GetMainRole().GetFormationBabyNpc();
            if (mFightBabyNpc != null)
            {
                roledata = ConfigManager.Instance.HeroConfigClass.GetHeroData(mFightBabyNpc.npcId);
                mTryBaby = 0;
            }
            else { 
                if (mTryBaby == 1)
                {
                    mPreLoadList.Add(babypath1);
                    mPreLoadList.Add(babypath2); 
                    mPreLoadList.Add(babypath3); 
                    mPreLoadList.Add(babypath4);
                    mPreLoadList.Add(babypath5);
                    
                }
            }
        }

        // Picks the baby object InitBabyModel will spawn: the formation baby, or a temporary
        // level-1 baby when a try baby id is set.
        if (mTryBabyId == -1)
        {
            mFightBabyNpc = ServiceManager.ServiceScene.GetMainRole().GetFormationBabyNpc();
        }
        else {
            NpcObject obj = new NpcObject();
            obj.id = ServiceManager.ServiceScene.GetRandomNpcId();
            obj.npcId = mTryBabyId;
            obj.level = 1;
            obj.isFight = 1;
            obj.isFormation = 1;
			mFightBabyNpc = obj;
        }

        // At VIP level 4 the random-baby flag is cleared. This runs after the random baby paths
        // above may already have been queued.
        int vip = ServiceManager.ServiceScene.GetMainRole().GetVip();
        if (vip == 4) {
            mTryBaby = 0;
        }
		
		
        // roledata here is the baby's data from the priority check above. When it is null, no baby
        // model or sounds are preloaded.
        if(roledata!=null)
        {
            if (!mPreLoadList.Contains(roledata.model))
            {
                mPreLoadList.Add(roledata.model);
            }

            //下面预加载beby的三个攻击音效，和一个被击音效
            if (roledata.attacksound1 != string.Empty)
            {
                if (!mPreLoadList.Contains(roledata.attacksound1))
                {
                    mPreLoadList.Add(roledata.attacksound1);
                }
            }
            if (roledata.attacksound2 != string.Empty)
            {
                if (!mPreLoadList.Contains(roledata.attacksound2))
                {
                    mPreLoadList.Add(roledata.attacksound2);
                }
            }
            if (roledata.attacksound3 != string.Empty)
            {
                if (!mPreLoadList.Contains(roledata.attacksound3))
                {
                    mPreLoadList.Add(roledata.attacksound3);
                }
            }
            if (roledata.beattacksound != string.Empty)
            {
                if (!mPreLoadList.Contains(roledata.beattacksound))
                {
                    mPreLoadList.Add(roledata.beattacksound);
                }
            }		
        }
		
		
       
		
        // Same asset walk as in LoadEnemysRes, over the occupation, fixed and hero skills gathered
        // above.
        for (int i = 0; i < skills.Count; i++)
        {
            SkillData skilldata = ConfigManager.Instance.SkillConfigClass.GetSkillData(skills[i]);
            if (skilldata == null) {
                Debug.LogError("skillid:" + skills[i]);
            }
            //播放伤害的特效
            if (skilldata.effect != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.effect))
                {
                    mPreLoadList.Add(skilldata.effect);
                }
            }

            //buf
            if (skilldata.buffmodel != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.buffmodel))
                {
                    mPreLoadList.Add(skilldata.buffmodel);
                }
            }

            //预加载技能音效
            if (skilldata.sound != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.sound))
                {
                    mPreLoadList.Add(skilldata.sound);
                }
            }

            //预加载技能触发音效
            if (skilldata.skillsound != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.skillsound))
                {
                    mPreLoadList.Add(skilldata.skillsound);
                }
            }
            //预加载群敌的预警AOE特效
            if (skilldata.warning != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.warning))
                {
                    mPreLoadList.Add(skilldata.warning);
                }
            }
        }

        Debug.LogError("load res over:");
    }

    //第一次打开游戏第一次进入战斗
    public void FirstFightInit() {
        //初始场景
        InitEnvironment();
        //初始化脚本
        InitScript();
        //初始化怪物和角色
        InitMainModel();
        //生成UI
        FightHeroController.getInstance().InitFirstUI();
        // The guided first and second fights spawn heroes but neither a baby nor a wave here, and
        // call the guide controller's start hook instead. UserGuideShowBaby spawns the baby later
        // on request.
        UserGuideController.getInstance().FirstFightStart();
    }

    public void SecondFightInit() {
        //初始场景
        InitEnvironment();
        //初始化脚本
        InitScript();
        //初始化怪物和角色
        InitMainModel();
        //生成UI
        FightHeroController.getInstance().InitSecondUI();
        UserGuideController.getInstance().SecondFightStart();
    }

    /// <summary>
    /// Spawns the baby on demand during guided fights. It uses the same selection as InitBabyModel.
    /// </summary>
    public void UserGuideShowBaby() {
        InitBabyModel();
    }

    /// <summary>
    /// Finds the scene objects every fight needs. It recolours the scene, starts the fight BGM, and
    /// takes FightContainer, the hero creator chosen by mRoleCreatePos and enemy creators 1 to 5.
    /// Preload must be done first because the BGM comes from IResManager.GetRes.
    /// </summary>
    private void InitEnvironment() {
        IHelp.SetSettings();
        SceneBGSoundManager.Instance.SetVolume(0.2f);
        Debug.Log("FightManager->Init()");
        //第一步加载场景
        InitSence();
        Debug.LogError("InitEnvironment:" + 1);
        //默认播放战斗BGM
        Object fightbg = IResManager.Instance.GetRes("force/sound/fightbg", "fightbg");
        SceneBGSoundManager.Instance.Play(fightbg);

        mFightContrainer = GameObjectTool.Find("FightContainer").transform;

        Debug.LogError("InitEnvironment:" + 2);

        string rolepath = "FightContainer/RoleCreater_" + mRoleCreatePos;
        mRoleCreater = GameObjectTool.Find(rolepath).transform;

        mEnemyCreater = new Dictionary<int, Transform>();
        // Keys 1 to 5 match the positions used by CreatDoor (door.pos) and CreateEnemyCallBack
        // (creator). A key outside that range is not in the dictionary.
        for (int i = 1; i < 6; i++)
        {
            Transform t = GameObjectTool.Find("FightContainer/EnemyCreater_" + i).transform;
            mEnemyCreater.Add(i, t);
        }

        Debug.LogError("InitEnvironment:" + 3);
        FightSoundManager.Instance.SetStaticSoundPath("force/sound/walk");
    }

    /// <summary>
    /// Scripts for level fights. It passes the raw enemy string to EnemyWaveManager, registers the
    /// state and hint instances, and starts the skill and battle-label managers. It must run after
    /// LoadEnemysRes because it reads mSubMissionData.
    /// </summary>
    private void InitScript() {

        mEnemyFightModel = new List<IFightModel>();

        string enemy = mSubMissionData.enemy;
        // Same '|' and ';' string format that LoadEnemysRes parses for preloading.
        EnemyWaveManager.GetInstance().Init(enemy);

        mModelStateInstance = new ModelStateInstance();
        mModelStateInstance.ClassName = "ModelStateInstance";
        mModelStateInstance.Init();
        SceneScriptManager.Reg(mModelStateInstance);

        mEnemyHintInstance = new EnemyHintInstance();
        mEnemyHintInstance.ClassName = "EnemyHintInstance";
        mEnemyHintInstance.Init();
        SceneScriptManager.Reg(mEnemyHintInstance);
        //启动战斗技能管理器
        FightSkillManager.GetInstance().Init();

        BattleLabelManager.Instance.Init();
    }

    /// <summary>
    /// Entry point after preload. Both branches build the environment and scripts before spawning
    /// units, because spawning uses the container, the creators and the state instance. Label
    /// fights also create the magic point script.
    /// </summary>
    public void Init()
    {
        if (mFightType == 1)
        {
            //第一步加载场景
            InitEnvironment();
            //初始化脚本
            InitScript();
            DelayInit();
        }
        else if (mFightType == 2)
        {
            InitEnvironment();
            InitLabelScript();
            DelayInit2();
        }
    }

    /// <summary>
    /// Heroes spawn before the baby because InitBabyModel sets the baby's leader from
    /// mMainFightModel. The first wave goes through TakeNextWave so a wave-1 story can play first.
    /// </summary>
    private void DelayInit() {
        //第三步初始化怪物和角色
        InitMainModel();
        InitBabyModel();
        //生成UI
        FightHeroController.getInstance().InitUI();
        FightHeroController.getInstance().SetFightTime(mSubMissionData.fight_time ,mSubMissionData.starDic);
        TakeNextWave();
    }

    /// <summary>
    /// Label fights start their first wave directly with no story check. The fight time comes from
    /// round preRoundNum, which starts at 1 and is reset to 1 after each label settlement.
    /// </summary>
    private void DelayInit2() {
        InitMainModel();
        InitBabyModel();
        EnemyWaveManager.GetInstance().NextWave();
        FightHeroController.getInstance().InitUI();
        FightHeroController.getInstance().SetFightTime(mRounds[preRoundNum].fight_time);
        FightHeroController.getInstance().SetTitleHide();
        mMagicPointInstance.CreatPoint();
    }

    public List<IFightModel> GetEnemyModels() {
        return mEnemyFightModel;
    }

    public IFightModel GetMainHero() {
        return mMainFightModel;
    }

    public Transform GetContainer()
    {
        return mFightContrainer;
    }

    public IFightModel GetMainBoss() {
        return mMainBossModel;
    }

    /// <summary>
    /// Does nothing while the state instance is null, such as before InitScript or after UnLoad.
    /// </summary>
    public void AddToStateModel(IFightModel model) {
        if (mModelStateInstance != null) {
            mModelStateInstance.Add(model);
        }
    }

    /// <summary>
    /// Returns every hero except the active one, in formation order, in a new list on each call.
    /// </summary>
    public List<IFightModel> GetOtherFightModels() {
        List<IFightModel> re = new List<IFightModel>();
        for (int i = 0; i < mMainFightModels.Count; i++) {
            if (mMainFightModels[i] != mMainFightModel) {
                re.Add(mMainFightModels[i]);
            }  
        }
        return re;
    }

    //刷出当前战斗英雄
    private void InitMainModel() {

        // Every formation entry gets a model. The entry with isFormation 1 becomes active and the
        // rest shrink to small models with isFight 0. At least one entry needs isFormation 1,
        // because camera and command setup below use mMainFightModel; with several, the last one
        // wins.
        mMainFightModels = new List<IFightModel>();

        for (int i = 0; i < mFightMainNpcs.Count; i++)
        {
            NpcObject role = mFightMainNpcs[i];
            HeroData herodata = ConfigManager.Instance.HeroConfigClass.GetHeroData(role.npcId);
            int id = role.id;
            //创建目标
            string abname = ComTool.GetABNameByPath(herodata.model);
            Object roleObject = IResManager.Instance.GetRes(herodata.model, abname);
            GameObject goRole = GameObjectTool.Instantiate(roleObject);
            goRole.transform.parent = mFightContrainer;
            goRole.transform.localPosition = mRoleCreater.position;
            goRole.name = "role_" + id;

            //创建传送标示
            Object arrowRes = IResManager.Instance.GetRes("force/effect/rolearrow", "rolearrow");
            GameObject goArrow = GameObjectTool.Instantiate(arrowRes);
            goArrow.transform.parent = goRole.transform;
            goArrow.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
            goArrow.transform.localPosition = Vector3.zero;
            goArrow.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            goArrow.name = "rolearrow";

            int quality = herodata.quality;
            Debug.LogError("quality:" + quality);

            // The weapon glow shows when the main role reports a quality-5 weapon for this hero's
            // instance id.
            bool hasquality5weapon = ServiceManager.ServiceScene.GetMainRole().HasQuality5Weapon(id);
            if (hasquality5weapon)
            {
                goRole.GetComponent<RoleController>().ShowWuqiEffect(true);
            }
            else
            {
                goRole.GetComponent<RoleController>().ShowWuqiEffect(false);
            }

            RoleController controller = goRole.GetComponent<RoleController>();
            controller.SetId(id);
            RoleManager.Instance.AddMainRole(controller);
                
            int hero_hp = herodata.hp;
            int fight_hp = ServiceManager.ServiceScene.GetMainRole().GetHeroHp(role);
            int fight_attack = ServiceManager.ServiceScene.GetMainRole().GetHeroAttack(role);
            int def = herodata.hurtmiss;
            // Heroes pass 0 as CreateModel's first argument. The baby passes 3, normal enemies 1
            // and bosses 2.
            IFightModel model = IFightModel.CreateModel(0, 0, id, role.npcId, fight_hp, fight_attack, 0, herodata.crit, herodata.hurtmiss, goRole);

            if (role.isFormation == 1)
            {
                role.isFight = 1;
                mMainFightModel = model;
                RoleManager.Instance.SetMainRole(controller);
            }
            else {
                role.isFight = 0;
                model.ShowLittleModel();
            }

            mMainFightModels.Add(model);
        }

        // Cameras, command input and the state script all follow the active hero. ResetControls
        // repeats this after a swap.
        ShadowCameraController.Instance.SetTarget( mMainFightModel.GetModel().transform);
        
        CommandManager.GetInstance().SetRole(mMainFightModel.GetModel());
        AddToStateModel(mMainFightModel);
        CameraController.Instance.SetTarget(mMainFightModel.GetModel().transform);
    }

    /// <summary>
    /// Re-points every system that tracks the active hero after ChangeMainRole. This covers both
    /// cameras, the role and command managers (with the pending command reset), the baby's leader,
    /// and the target of each enemy that still has a model.
    /// </summary>
    private void ResetControls()
    {
        ShadowCameraController.Instance.SetTarget(mMainFightModel.GetModel().transform);
        RoleController controller = mMainFightModel.GetModel().GetComponent<RoleController>();
        RoleManager.Instance.SetMainRole(controller);
        CommandManager.GetInstance().SetRole(mMainFightModel.GetModel());
        CommandManager.GetInstance().ResetCommand();
        AddToStateModel(mMainFightModel);
        CameraController.Instance.SetTarget(mMainFightModel.GetModel().transform);
        if (mBabyFightModel != null)
        {
            BabyAIAgent aiagent = mBabyFightModel.GetModel().GetComponent<BabyAIAgent>();
            aiagent.SetLeader(mMainFightModel.GetController());
        }

        for (int i = 0; i < mEnemyFightModel.Count; i++)
        {
            if (mEnemyFightModel[i] != null && mEnemyFightModel[i].GetModel() != null)
            {
                EnemyAIAgent agent = mEnemyFightModel[i].GetModel().GetComponent<EnemyAIAgent>();
                agent.SetTarget(controller);
            }
        }
    }

    /// <summary>
    /// Applies a try-use item mid-fight and unpauses. Only type 0 changes anything: each base
    /// property with PropType 1 adds its value to the active hero's attack. Props (1,30) and (2,10)
    /// add 30.
    /// </summary>
    public void SetTryUse(int type,int id) {
        IHelp.SetGamePause(false);
        if (type == 0) { 
            EquitmentData obj = ConfigManager.Instance.ItemsConfigClass.GetEquitmentData(id);
            List<EquitmentProp> data = obj.baseprops;
            for (int i = 0; i < data.Count; i++) {
                EquitmentProp prop = data[i];
                if (prop.PropType == 1 && mMainFightModel!=null) {
                    mMainFightModel.attack += prop.PropValue;
                }
            }
            if (mMainFightModel != null)
            {
                mMainFightModel.mController.ShowWuqiEffect(true);
            }
        }
    }

    //用于试用宝宝买完之后
    public void InitVipBuyBabyModel()
    {
        // Spawns the formation baby after a purchase during a fight, then unpauses the game.
        Debug.LogError("InitVipBuyBabyModel");
        mFightBabyNpc = ServiceManager.ServiceScene.GetMainRole().GetFormationBabyNpc();
        InitBabyModel();
        IHelp.SetGamePause(false);
    }

    //刷出当前宝宝英雄
    private void InitBabyModel()
    {
        // Spawns at most one baby. A pending mBabyId builds a one-off baby with isFormation 4,
        // uses one of the player's baby count and clears mBabyId. mFightBabyNpc then takes
        // precedence when set and the compose try flag is off. With neither, nothing spawns.
        NpcObject babyNpc = null;
        if (mBabyId != 0)
        {
            NpcObject obj = new NpcObject();
            obj.id = ServiceManager.ServiceScene.GetRandomNpcId();
            obj.npcId = mBabyId;
            obj.level = 1;
            obj.isFormation = 4;
            obj.isFight = 0;
            babyNpc = obj;
            ServiceManager.ServiceScene.GetMainRole().DelBabyNum();
            mBabyId = 0;
        }

        if (mFightBabyNpc != null && !ComposeController.getInstance().ISshiyong) {
            babyNpc = mFightBabyNpc;
        }

        Debug.LogError("baby null:" + babyNpc);

        if (babyNpc == null)
        {
            return;
        }

        NpcObject role = babyNpc;
        int npcid = role.npcId;
        HeroData herodata = ConfigManager.Instance.HeroConfigClass.GetHeroData(npcid);
        int id = role.id;
        //创建目标
        string abname = ComTool.GetABNameByPath(herodata.model);
        Object roleObject = IResManager.Instance.GetRes(herodata.model, abname);
        GameObject goRole = GameObjectTool.Instantiate(roleObject);



        // Switches on the quality child objects when the prefab has them.
        if (goRole.transform.FindChild("quality_4") != null)
        {
            goRole.transform.FindChild("quality_4").gameObject.SetActive(true);
        }
        if (goRole.transform.FindChild("quality_5") != null)
        {
            goRole.transform.FindChild("quality_5").gameObject.SetActive(true);
        }

        goRole.transform.parent = mFightContrainer;
        // The NavMeshAgent stays off while the baby is parented and placed 2.5 units along z from
        // the hero creator. It is turned back on once the fight model exists.
        goRole.GetComponent<NavMeshAgent>().enabled = false;
        goRole.transform.localPosition = mRoleCreater.position + new Vector3(0, 0, 2.5f);
        goRole.name = "role_" + id;
        RoleController controller = goRole.GetComponent<RoleController>();
        controller.SetId(id);
        RoleManager.Instance.AddMainRole(controller);

        int hero_hp = herodata.hp;
        int fight_hp = ServiceManager.ServiceScene.GetMainRole().GetHeroHp(role);
        int fight_attack = ServiceManager.ServiceScene.GetMainRole().GetHeroAttack(role);

        IFightModel model = IFightModel.CreateModel(3, 0, id, npcid, fight_hp, fight_attack, 0, herodata.crit, herodata.hurtmiss, goRole);
        mBabyFightModel = model;

        goRole.GetComponent<NavMeshAgent>().enabled = true;
        BabyAIAgent agent = goRole.AddComponent<BabyAIAgent>();
        // AI tuning values are passed through unchanged. The leader is the active hero, so
        // InitMainModel must have run first.
        agent.SetAIData(0, 60, 60, 85, 85, 100, 1, 1);
        agent.SetLeader(mMainFightModel.GetController());
        agent.SetTimeForAttack(1f);
        agent.SetAttackDistance(3.5f);
        NavMeshAgent navmeshagent = goRole.GetComponent<NavMeshAgent>();
        navmeshagent.speed = 7;

        AddToStateModel(model);
    }

    /// <summary>
    /// Swaps the active hero. It saves the old hero's position, hides it, and shows the new one
    /// full size at that spot. It then calls ResetControls, refreshes the hero UI and plays the
    /// switch effect. Both branches do the same swap; only the branch for lastid other than -1
    /// first checks that an active hero exists.
    /// </summary>
    public void ChangeMainRole(int lastid, int newid)
    {
        if (lastid != -1)
        {
            if (mMainFightModel != null)
            {
                //记录位置
                mLastMainRolePos = RoleManager.Instance.GetMainRolePos();
                mMainFightModel.HideModel();

                IFightModel newModel = GetModelById(newid);
                newModel.ShowBigModel();
                newModel.ShowModel();
                mMainFightModel = newModel;

                mMainFightModel.SetPosition(mLastMainRolePos);
                ResetControls();
                FightHeroController.getInstance().SetHeroData();
                FightSkillManager.GetInstance().PlayEffect(mLastMainRolePos, mFightContrainer, "force/effect/qiehuan");
            }
        }
        else
        {
            mLastMainRolePos = RoleManager.Instance.GetMainRolePos();
            mMainFightModel.HideModel();

            IFightModel newModel = GetModelById(newid);
            newModel.ShowBigModel();
            newModel.ShowModel();
            mMainFightModel = newModel;

            mMainFightModel.SetPosition(mLastMainRolePos);
            ResetControls();
            FightHeroController.getInstance().SetHeroData();
            FightSkillManager.GetInstance().PlayEffect(mLastMainRolePos, mFightContrainer, "force/effect/qiehuan");
        }
    }
    public IFightModel GetMainRole()
    {
        return mMainFightModel;
    }

    public IFightModel GetBaby()
    {
        return mBabyFightModel;
    }

    //初始化场景
    private void InitSence() {
        // Recolours named meshes for some map variants: Fight02 with scene type 3, and Fight03
        // with scene type 2 or 3. Other maps and types keep their materials. Each colour channel
        // is a byte value divided by 255.
        mScene = GameObjectTool.Find("scene");
        if (mMap == "Fight02")
        {
            if (mSceneType == 3)
            {
                mScene.transform.FindChild("floor_04").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(72f / 255f, 58f / 255f, 86f / 255f, 1));
                mScene.transform.FindChild("Plane18").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(53f / 255f, 94f / 255f, 128 / 255f, 1));
                mScene.transform.FindChild("Object09").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(74f / 255f, 85f / 255f, 129f / 255f, 1));
                mScene.transform.FindChild("Object11").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(74f / 255f, 85f / 255f, 129f / 255f, 1));
                mScene.transform.FindChild("Box10").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(93f / 255f, 97f / 255f, 178f / 255f, 1));
                mScene.transform.FindChild("Object08").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(93f / 255f, 97f / 255f, 178f / 255f, 1));
                mScene.transform.FindChild("Object10").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(99f / 255f, 125f / 255f, 199f / 255f, 1));
                mScene.transform.FindChild("shuye_03").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(101f / 255f, 104f / 255f, 125f / 255f, 1));
            }
        }
        else if (mMap == "Fight03") {
            Debug.LogError("InitSence1:"+mSceneType);
            if (mSceneType == 2)
            {
                Debug.LogError("InitSence2:"+2);
                mScene.transform.FindChild("Object10").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(199f / 255F, 158f / 255f, 149f / 255f, 1));
                mScene.transform.FindChild("Object11").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(199f / 255F, 158f / 255f, 149f / 255f, 1));
                mScene.transform.FindChild("Object12").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(199f / 255F, 158f / 255f, 149f / 255f, 1));
                mScene.transform.FindChild("Plane43").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(199f / 255F, 158f / 255f, 149f / 255f, 1));
                mScene.transform.FindChild("Plane45").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(199f / 255F, 158f / 255f, 149f / 255f, 1));
                mScene.transform.FindChild("rock_08").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(199f / 255F, 158f / 255f, 149f / 255f, 1));
                mScene.transform.FindChild("xianrenzhang_07").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(199f / 255F, 158f / 255f, 149f / 255f, 1));
                Debug.LogError("InitSence2:" + 3);
            }
            else if (mSceneType == 3)
            {
                Debug.LogError("InitSence:" + 4);
                mScene.transform.FindChild("Object10").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(91f / 255f, 86f / 255f, 116f / 255f, 1));
                mScene.transform.FindChild("Object11").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(91f / 255f, 86f / 255f, 116f / 255f, 1));
                mScene.transform.FindChild("Object12").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(91f / 255f, 86f / 255f, 116f / 255f, 1));
                mScene.transform.FindChild("Plane43").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(91f / 255f, 86f / 255f, 116f / 255f, 1));
                mScene.transform.FindChild("Plane45").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(91f / 255f, 86f / 255f, 116f / 255f, 1));
                mScene.transform.FindChild("rock_08").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(91f / 255f, 86f / 255f, 116f / 255f, 1));
                mScene.transform.FindChild("xianrenzhang_07").GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(91f / 255f, 86f / 255f, 116f / 255f, 1));
                Debug.LogError("InitSence:" + 5);
            }
        }
    }
    
    //----------------刷怪----------------

    //创建一波怪
    public GameObject CreatDoor(EnemyDoor door)
    {
        // Places a door prefab at the enemy creator for door.pos and names it "door_" plus that
        // position.
        string abname = ComTool.GetABNameByPath(labdoorpath);
        Object doorRes = IResManager.Instance.GetRes(labdoorpath, abname);
        GameObject goDoor = GameObjectTool.Instantiate(doorRes);
        goDoor.transform.parent = mFightContrainer;
        goDoor.transform.localPosition = mEnemyCreater[door.pos].localPosition;
        goDoor.name = "door_" + door.pos;
        goDoor.SetActive(true);
        return goDoor;
    }

    /// <summary>
    /// A boss opens the boss UI unless the first guided fight is running. When a fight story is
    /// set, boss creation is delayed 2 seconds through CSharpEnumerator. Every other enemy spawns
    /// at once.
    /// </summary>
    public void CreateEnemy(int enemyId, int creator) {
        NpcData npcdata = ConfigManager.Instance.NpcConfigClass.GetNpcData(enemyId);
        if (npcdata.isBoss == 1)//boss
        {
            
            if (!UserGuideController.getInstance().StartCheckFirstFight())
            {
                FightBossController.getInstance().InitUI();
            }

            if (mFightStoryId != 0)
            {
                
                CSharpEnumerator.Instance.YieldReturn(2f, enemyId, creator, CreateEnemyCallBack); 
            }
            else {
                CreateEnemyCallBack(enemyId, creator);
            }
        }
        else
        {
            CreateEnemyCallBack(enemyId, creator);
        }
    }

    /// <summary>
    /// Checks the over flag first because a delayed boss can arrive after the fight ended. It then
    /// instantiates the enemy, aims its AI at the current main role controller and places it at the
    /// creator.
    /// </summary>
    private void CreateEnemyCallBack(int enemyId, int creator) {
        if (IHelp.GetFightOver()) {
            return;
        }
        NpcData npcdata = ConfigManager.Instance.NpcConfigClass.GetNpcData(enemyId);
        int id = ServiceManager.ServiceScene.GetRandomNpcId();
        //创建目标
        string abname = ComTool.GetABNameByPath(npcdata.model);
        Object npcObject = IResManager.Instance.GetRes(npcdata.model, abname);
        GameObject goNpc = GameObjectTool.Instantiate(npcObject);
        EnemyAIAgent agent = goNpc.AddComponent<EnemyAIAgent>();
        agent.SetTarget(CommandManager.GetInstance().GetMainRoleController());
        agent.SetAttackDistance(npcdata.attackDistance);

        RoleController controller = goNpc.GetComponent<RoleController>();
        controller.SetId(id);
        RoleManager.Instance.AddEnemyRole(controller);

        goNpc.transform.parent = mFightContrainer;
        goNpc.GetComponent<NavMeshAgent>().enabled = false;
        goNpc.transform.localPosition = new Vector3(mEnemyCreater[creator].localPosition.x, mEnemyCreater[creator].localPosition.y, mEnemyCreater[creator].localPosition.z);
        goNpc.name = "npc_" + id;

        int hp = npcdata.hp;
        int attack = npcdata.attack;
        int def = npcdata.def;
        int crit = npcdata.crit;

        // Normal enemies use 1 and bosses 2. A boss also clears the boss-dead flag and shows its
        // HP bar.
        int camp = 1;
        if (npcdata.isBoss == 1)//boss
        {
            SetBossDie(false);
            camp = 2;
            FightHeroController.getInstance().ShowBossHp(enemyId, hp);
            // In Unity's NavMeshAgent a lower avoidancePriority is more important. Bosses (5) and
            // any enemy of scale 1.5 or more are not pushed aside by normal enemies (50).
            goNpc.GetComponent<NavMeshAgent>().avoidancePriority = 5;
        }
        else {
            goNpc.GetComponent<NavMeshAgent>().avoidancePriority = 50;
        }

        if (npcdata.scale >= 1.5f)
        {
            goNpc.GetComponent<NavMeshAgent>().avoidancePriority = 5;
        }

        // The "npc_" name set above is what HideEnemyModel matches when the win pose hides
        // enemies.
        IFightModel model = IFightModel.CreateModel(camp, npcdata.isBoss, id, enemyId, hp, attack, def, crit, npcdata.hurtmiss, goNpc);
        goNpc.GetComponent<NavMeshAgent>().enabled = true;
        model.GetPosition();
        mEnemyFightModel.Add(model);
        AddToStateModel(model);
        AddEnemyHint(npcdata.isBoss, model);

        EnemyWaveManager.GetInstance().CreateEnemyEffect(creator, npcdata.isBoss);
        // A boss with a fight story turns both cameras to the boss and plays the story. PlayStory
        // hides the heroes until StoryCallBack shows them again.
        if (npcdata.isBoss == 1)
        {
            mMainBossModel = model;
            if (mFightStoryId != 0)
            {
                CameraController.Instance.SetTarget(goNpc.transform);
                ShadowCameraController.Instance.SetTarget(goNpc.transform);
                PlayStory(mFightStoryId,StoryCallBack);
            }
        }
    }

    /// <summary>
    /// Plays a spawn effect at the creator position: one effect path for normal enemies, another
    /// for bosses.
    /// </summary>
    public void PlayCreateEnemyEffect(int creator, int isBoss) {
        Vector3 pos = new Vector3(mEnemyCreater[creator].localPosition.x, mEnemyCreater[creator].localPosition.y, mEnemyCreater[creator].localPosition.z);
        if (isBoss != 1)
        {
            FightSkillManager.GetInstance().PlayEffect(pos, mFightContrainer, "force/effect/chusheng");
        }
        else {
            FightSkillManager.GetInstance().PlayEffect(pos, mFightContrainer, "force/effect/fuhuo");
        }
    }

    //----------------刷怪----------------

    public void GamePause() {
        // Pauses through the global flag and unit commands. The active hero's command is cleared,
        // and the living baby and each enemy are paused. GameResume resumes only the baby and the
        // enemies.
        IHelp.SetGamePause(true);
        mMainFightModel.mController.SetCommandNone();
        if (mBabyFightModel != null&&!mBabyFightModel.IsDie())
        {
            mBabyFightModel.mController.SetCommandPause();
        }

        for (int i = 0; i < mEnemyFightModel.Count; i++) {
            mEnemyFightModel[i].mController.SetCommandPause();
        }
    }
    public void GameResume()
    {
        IHelp.SetGamePause(false);
        if (mBabyFightModel != null&&!mBabyFightModel.IsDie())
        {
            mBabyFightModel.mController.SetCommandResume();
        }
        for (int i = 0; i < mEnemyFightModel.Count; i++)
        {
            mEnemyFightModel[i].mController.SetCommandResume();
        }
    }

    /// <summary>
    /// Wave-story variant: pauses and blocks input but leaves the heroes visible. StoryCalBackRound
    /// resumes play and spawns the wave.
    /// </summary>
    private void PlayStoryRound(int id, VoidDelegate callback) {
        Debug.LogError("play story round :" + id);
        GamePause();
        Camera uiCamera = IHelp.GetUICamera();
        uiCamera.transform.parent.FindChild("InputManager").gameObject.SetActive(false);
        StoryController.getInstance().SetStoryId(id, callback);
        StoryController.getInstance().InitUI();
    }

    /// <summary>
    /// Boss-story variant: also hides the active hero and the baby. StoryCallBack shows them again.
    /// </summary>
    private void PlayStory(int id, VoidDelegate callback) {
        GamePause();
        Camera uiCamera = IHelp.GetUICamera();
        uiCamera.transform.parent.FindChild("InputManager").gameObject.SetActive(false);
        if (mMainFightModel != null)
        {
            mMainFightModel.HideModel();
        }
        if (mBabyFightModel != null)
        {
            mBabyFightModel.HideModel();
        }
        StoryController.getInstance().SetStoryId(id, callback);
        StoryController.getInstance().InitUI();
    }

    /// <summary>
    /// Order matters: resume and restore input, show any enemy info for the wave, then start the
    /// wave whose story just played.
    /// </summary>
    private void StoryCalBackRound() {
        StoryCallBack();
        CheckEnemyInfo();
        EnemyWaveManager.GetInstance().NextWave();
    }

    /// <summary>
    /// Re-enables input and returns both cameras to the active hero. A dead baby stays hidden.
    /// </summary>
    private void StoryCallBack() {
        GameResume();
        Camera uiCamera = IHelp.GetUICamera();
        uiCamera.transform.parent.FindChild("InputManager").gameObject.SetActive(true);
        if (mMainFightModel != null)
        {
            mMainFightModel.ShowModel();
            CameraController.Instance.SetTarget(mMainFightModel.mModel.transform);
            ShadowCameraController.Instance.SetTarget(mMainFightModel.mModel.transform);
        }
        if (mBabyFightModel != null && !mBabyFightModel.IsDie())
        {
            mBabyFightModel.ShowModel();
        }
    }

    string hintpath = "force/model/hint";
    string hintbosspath = "force/model/hintboss";

    /// <summary>
    /// Creates an inactive hint under the UI camera's "hints" child: the boss prefab when isboss is
    /// nonzero, otherwise the normal one. It is named "hint" plus the unit id and registered with
    /// the hint script. Both prefabs are in the preload list.
    /// </summary>
    private void AddEnemyHint(int isboss,IFightModel target) {
        Object hintObject = null;
        Transform ui = IHelp.GetUICamera().transform;
        if (isboss == 0)
        {
            string abname = ComTool.GetABNameByPath(hintpath);
            hintObject = IResManager.Instance.GetRes(hintpath, abname);
        }
        else {
            string abname = ComTool.GetABNameByPath(hintbosspath);
            hintObject = IResManager.Instance.GetRes(hintbosspath, abname);
        }

        GameObject hintGo = GameObjectTool.Instantiate(hintObject);
        hintGo.transform.parent = ui.FindChild("hints");
        hintGo.transform.localPosition = Vector3.zero;
        hintGo.transform.localScale = Vector3.one;
        hintGo.transform.localRotation = Quaternion.identity;
        hintGo.name = "hint" + target.id;
        hintGo.gameObject.SetActive(false);

        EnemyHint hint = EnemyHint.CreatHint(isboss, target, hintGo, ui.FindChild("hints").localRotation.eulerAngles);
        mEnemyHintInstance.Add(hint);
    }

    /// <summary>
    /// Searches the baby, then heroes, then enemies. The first id match wins, and null is returned
    /// if nothing matches.
    /// </summary>
    public IFightModel GetModelById(int id) {
        if (mBabyFightModel != null && mBabyFightModel.id == id) {
            return mBabyFightModel;
        }
        for (int i = 0; i < mMainFightModels.Count; i++) {
            if (mMainFightModels[i].id == id)
            {
                return mMainFightModels[i];
            }
        }

        for (int i = 0; i < mEnemyFightModel.Count; i++)
        {
            if (mEnemyFightModel[i].id == id)
            {
                return mEnemyFightModel[i];
            }
        }

        return null;
    }

    /// <summary>
    /// True when every hero is dead, and also when the list is empty.
    /// </summary>
    private bool AllHerosDie()
    {
        bool re = true;
        for (int i = 0; i < mMainFightModels.Count; i++)
        {
            if (!mMainFightModels[i].IsDie())
            {
                re = false;
                break;
            }
        }
        return re;
    }

    /// <summary>
    /// Counts enemies still alive plus any whose model reference is null. A null or empty list
    /// gives 0.
    /// </summary>
    public int GetEnemyCount() {
        if (mEnemyFightModel == null) {
            return 0;
        }
        if (mEnemyFightModel.Count == 0) {
            return 0;
        }
        int count = 0;

        for (int i = 0; i < mEnemyFightModel.Count; i++)
        {
            if (!mEnemyFightModel[i].IsDie() || mEnemyFightModel[i].mModel == null)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Test helpers that deal 100000 damage (passed as -100000) to each enemy. TestSetAllDie also
    /// hits the active hero.
    /// </summary>
    public void TestSetAllDie() {
        mMainFightModel.SetDamageAction(Vector3.zero, -100000, false, true, mMainFightModel.GetController().GetCurrentAttackFlyData(0));
        for (int i = 0; i < mEnemyFightModel.Count; i++) {
            mEnemyFightModel[i].SetDamageAction(Vector3.zero, -100000, false, true, mMainFightModel.GetController().GetCurrentAttackFlyData(0));
        }
    }

    public void TestSetAllEnemyDie() {
        for (int i = 0; i < mEnemyFightModel.Count; i++)
        {
            mEnemyFightModel[i].SetDamageAction(Vector3.zero, -100000, false, true, mMainFightModel.GetController().GetCurrentAttackFlyData(0));
        }
    }

    /// <summary>
    /// Starts the next wave unless a story is set for it. In that case StoryCalBackRound starts the
    /// wave after the story.
    /// </summary>
    public void TakeNextWave() {
        if (!CheckStory())
        {
            EnemyWaveManager.GetInstance().NextWave();
        }
    }

    public void SetCameraTarget() {
        if (mMainFightModel != null)
        {
            CameraController.Instance.SetTarget(mMainFightModel.mModel.transform);
        }
    }

    /// <summary>
    /// The next wave number is the current wave plus one: with wave 2 done, key 3 is looked up in
    /// mStorys. With no story, enemy info for that wave is shown now and false is returned.
    /// </summary>
    private bool CheckStory() {
        int waveid = EnemyWaveManager.GetInstance().GetCurrentWave() + 1;
        Debug.Log("story round :" + waveid);
        if (mStorys.ContainsKey(waveid))
        {
            Debug.LogError("start round");
            PlayStoryRound(mStorys[waveid].storyid,StoryCalBackRound);
            return true;
        }
        CheckEnemyInfo();
        return false;
    }

    private bool CheckEnemyInfo() {
        int waveid = EnemyWaveManager.GetInstance().GetCurrentWave() + 1;
        Debug.Log("enemy round :" + waveid);
        if (mEnemyInfos.ContainsKey(waveid))
        {
            Debug.LogError("int info");
            mEnemyInfos[waveid].ShowEnemyInfo();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Handles deaths in level fights, in three cases: an enemy, the active hero, or the baby. A
    /// dead hero that is neither active nor the baby matches none of them and is ignored.
    /// </summary>
    private void RemoveModel(IFightModel model) {
        //战斗结束后单位死亡 不进行任何回调了
        if (IHelp.GetFightOver()) {
            return;
        }
        //死亡模型在怪物列表里
        if (mEnemyFightModel.Contains(model))
        {
            // A boss death switches back to the normal fight BGM. Any other enemy death plays the
            // explosion effect and sound.
            if (model.boss == 1)
            {
                Object fightbg = IResManager.Instance.GetRes("force/sound/fightbg", "fightbg");
                SceneBGSoundManager.Instance.Play(fightbg);
            }
            else {
                FightSkillManager.GetInstance().PlayEffect(model.GetPosition(), mFightContrainer, "force/effect/baozha");
                FightSoundManager.Instance.PlaySound("force/sound/boom");
            }
            mEnemyFightModel.Remove(model);
            
			// An empty list means the whole wave is down.
			if (mEnemyFightModel.Count == 0)
			{
                //当前一波都死亡，检查下一波。
                TakeNextWave();
			}
        }
        else if (model.id == mMainFightModel.id)
        {
            // Once the boss has died, a hero death no longer leads to a loss.
            if (GetBossDie())
            {
                return;
            }

            // Loss flow. The fight is marked over first, so later deaths are ignored. If the
            // player holds item 4005, a message box offers Relive or FightLose. Otherwise the
            // charge-relive UI opens when config says 1, and FightLose runs if not.
            if (AllHerosDie())
            {
                IHelp.SetFightOver(true);
                int count = ServiceManager.ServiceScene.GetMainRole().GetItemNum(4005);
                if (count > 0)
                {
                    string text = TextItemManager.getInstance().GetText("ReliveTips_1");
                    string need = string.Format(text, count.ToString());
                    MsgBoxController.getInstance().SetContent(need, Relive, FightLose);
                    MsgBoxController.getInstance().InitUI();
                }
                else if (GameConfig.GetChargeRelive() == 1) {
                    FightReliveController.getInstance().InitUI();
                }
                else
                {
                    FightLose();
                }
            }
            else
            {
                // Other heroes remain: the position is saved so a replacement appears there, and
                // the hero UI is told the active hero died.
                if (mMainFightModel != null)
                {
                    //记录位置
                    mLastMainRolePos = mMainFightModel.GetPosition();
                }
                FightHeroController.getInstance().SelectHeroDie(mMainFightModel.id);
            }
        }
        else if (mBabyFightModel != null&&mBabyFightModel.id == model.id)
        {
            // A dead baby is set to state 500 and hidden. Each enemy with a model is retargeted to
            // the main role controller.
            mBabyFightModel.SetState(500);
            mBabyFightModel.HideModel();
            for (int i = 0; i < mEnemyFightModel.Count; i++)
            {
                if (mEnemyFightModel[i] != null && mEnemyFightModel[i].GetModel() != null)
                {
                    EnemyAIAgent agent = mEnemyFightModel[i].GetModel().GetComponent<EnemyAIAgent>();
                    agent.SetTarget(CommandManager.GetInstance().GetMainRoleController());
                }
            }
        }
        
    }

    /// <summary>
    /// Label counterpart of RemoveModel. Waves advance by rounds with magic points. When the player
    /// holds no item 4005, the relive UI opens without a config check.
    /// </summary>
    private void RemoveLabelMode(IFightModel model)
    {
        //战斗结束后单位死亡 不进行任何回调了
        if (IHelp.GetFightOver())
        {
            return;
        }
        if (mEnemyFightModel.Contains(model))
        {
            if (model.boss == 1)
            {
                Object fightbg = IResManager.Instance.GetRes("force/sound/fightbg", "fightbg");
                SceneBGSoundManager.Instance.Play(fightbg);
            }
            else
            {
                FightSkillManager.GetInstance().PlayEffect(model.GetPosition(), mFightContrainer, "force/effect/baozha");
                FightSoundManager.Instance.PlaySound("force/sound/boom");
            }
            mEnemyFightModel.Remove(model);
            
            if (mEnemyFightModel.Count == 0)
            {
                // preRoundNum becomes the round now starting. While it is within mRounds.Count,
                // its time limit is set and the next wave is scheduled after its delay_time. Past
                // that, it is clamped to the count and the wave starts at once.
                preRoundNum++;
                if (preRoundNum <= mRounds.Count)
                {
                    FightHeroController.getInstance().SetFightTime(mRounds[preRoundNum].fight_time);
                    CSharpEnumerator.Instance.YieldReturn(mRounds[preRoundNum].delay_time, EnemyWaveManager.GetInstance().NextWave);

                }
                else {
                    preRoundNum = mRounds.Count;
                    EnemyWaveManager.GetInstance().NextWave();            
                }
                // A magic point is created on odd rounds: moving into round 3 creates one, moving
                // into round 2 does not.
                if(preRoundNum%2!=0){
                    mMagicPointInstance.CreatPoint();
                }
            }
        }
        else if (model.id == mMainFightModel.id)
        {
            if (GetBossDie())
            {
                return;
            }

            if (AllHerosDie())
            {
                IHelp.SetFightOver(true);
                int count = ServiceManager.ServiceScene.GetMainRole().GetItemNum(4005);
                if (count > 0)
                {
                    string text = TextItemManager.getInstance().GetText("ReliveTips_1");
                    string need = string.Format(text, count.ToString());
                    MsgBoxController.getInstance().SetContent(need, Relive, FightLose);
                    MsgBoxController.getInstance().InitUI();
                }
                else
                {
                    FightReliveController.getInstance().InitUI();
                }
            }
            else
            {
                if (mMainFightModel != null)
                {
                    //记录位置
                    mLastMainRolePos = mMainFightModel.GetPosition();
                }
                FightHeroController.getInstance().SelectHeroDie(mMainFightModel.id);
            }
        }
        else if (mBabyFightModel != null&&mBabyFightModel.id == model.id)
        {
            mBabyFightModel.SetState(500);
            mBabyFightModel.HideModel();
            for (int i = 0; i < mEnemyFightModel.Count; i++)
            {
                if (mEnemyFightModel[i] != null && mEnemyFightModel[i].GetModel() != null)
                {
                    EnemyAIAgent agent = mEnemyFightModel[i].GetModel().GetComponent<EnemyAIAgent>();
                    agent.SetTarget(CommandManager.GetInstance().GetMainRoleController());
                }
            }
        }
    }

    /// <summary>
    /// Sends a death to the handler for the current fight type. Deaths after the fight is over are
    /// ignored.
    /// </summary>
    public void RemoveFightModel(IFightModel model)
    {
        if (IHelp.GetFightOver())
        {
            return;
        }
        if (mFightType == 1)
        {
            RemoveModel(model);
        }
        else if (mFightType == 2)
        {
            RemoveLabelMode(model);
        }
    }

    /// <summary>
    /// Accepting the baby offer marks the fight over, stores the configured baby id and reloads the
    /// level map. mBabyId survives the reload, so LoadRoleRes and InitBabyModel spawn that baby
    /// next time.
    /// </summary>
    private void OkBabyNum() {
        IHelp.SetFightOver(true);
        mBabyId = ConfigManager.Instance.GameConfigClass.GetBabyId();
        SubMissionData sdata = ConfigManager.Instance.MissionConfigClass.GetSubMissionData(mChapter, mSection);
        SwitchLevel.LoadLevel(sdata.map);
    }

    /// <summary>
    /// Declining offers the same relive choice as a hero loss. The charge path also logs one
    /// consume with DCItem.
    /// </summary>
    private void CancelBabyNum() {
        int count = ServiceManager.ServiceScene.GetMainRole().GetItemNum(4005);
        if (count > 0)
        {
            string text = TextItemManager.getInstance().GetText("ReliveTips_1");
            string need = string.Format(text, count.ToString());
            MsgBoxController.getInstance().SetContent(need, Relive, FightLose);
            MsgBoxController.getInstance().InitUI();
        }
        else if (GameConfig.GetChargeRelive() == 1) {
            FightReliveController.getInstance().InitUI();
            DCItem.consume("复活券", "消耗品", 1, "复活");
        }
        else
        {
            FightLose();
        }
    }

    private void SDK_Relive() {
        Debug.LogError("sdk->relive");
        FightLose();
    }

    /// <summary>
    /// Clears the over flag and revives the heroes, the active hero and the baby, then reattaches
    /// the baby to the active hero. It removes one item 4005 and reports the use to CSharpRoot. The
    /// message box uses it as its accept callback.
    /// </summary>
    public void Relive()
    {
        IHelp.SetFightOver(false);
        for (int i = 0; i < mMainFightModels.Count; i++)
        {
            mMainFightModels[i].ReLive();
        }
        if (mMainFightModel != null)
        {
            mMainFightModel.ReLive();
        }
        if (mBabyFightModel != null)
        {
            mBabyFightModel.ReLive();
            BabyAIAgent agent = mBabyFightModel.GetModel().GetComponent<BabyAIAgent>();
            agent.SetLeader(mMainFightModel.GetController());
        }
        FightHeroController.getInstance().Relive();
        FightHeroController.getInstance().ShowDanger(false);
        ServiceManager.ServiceScene.GetMainRole().DelItem(4005, 1);
        CSharpRoot.Instance.UseItem("fuhuoquan", 1, 1);
    }

    /// <summary>
    /// Win pose, which needs an active hero. It sets the win flag, moves the camera and turns the
    /// hero to face it. It hides the HP bar, all UI and enemy models, disables input, plays the win
    /// sound, and runs the action with WinActionCallBack afterwards.
    /// </summary>
    private void PlayWinAction() {
        if (mMainFightModel != null)
        {
            IHelp.SetPlayWinAction(true);
            CameraController.Instance.SetTarget(mMainFightModel.mModel.transform);
            CameraController.Instance.SetFov(-72f);
            mMainFightModel.mModel.transform.forward = -IHelp.GetMainCamera().transform.forward;
            mMainFightModel.HideHpBar();
            UIManager.HideAllUI();
            HideEnemyModel();   
            Camera uicamera = IHelp.GetUICamera();
            uicamera.transform.parent.FindChild("InputManager").gameObject.SetActive(false);
            FightSoundManager.Instance.PlaySound("force/sound/win");
            mMainFightModel.mController.PlayWinAction(WinActionCallBack);
        }
    }

    /// <summary>
    /// Level fights only: plays the coin effect at t and hides t.
    /// </summary>
    public void PlayWinMoneyEffect(Transform t) { 
        if(mFightType==1)
        {
            FightSkillManager.GetInstance().PlayEffect(t.position, mFightContrainer, "force/effect/win_jinbi");
            t.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides every sibling of the active hero whose name contains "npc", which matches the enemy
    /// names from CreateEnemyCallBack.
    /// </summary>
    private void HideEnemyModel() {
        int count = mMainFightModel.mModel.transform.parent.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform t = mMainFightModel.mModel.transform.parent.GetChild(i);
            if (t.name.Contains("npc"))
            {
                t.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs after the win pose and shows the UI again. A compose try fight returns to the Main
    /// scene with no settlement. With try info and mNum 1, the story id in part 2 picks a popup
    /// whose close calls WinCallBack. Otherwise it settles at once.
    /// </summary>
    private void WinActionCallBack() {
        UIManager.ShowAllUI();

        if (ComposeController.getInstance().ISshiyong)
        {
            ComposeController.getInstance().ISshiyong = false;
            ComposeController.getInstance().IsToComposeui = true;
            SwitchLevel.LoadLevel("Main");
            return;
        }


        if (mTryUseInfo != string.Empty && GameConfig.GetmNum() == 1)
        {
            IHelp.SetGamePause(true);
            // For "1-2001-3002", story 3002 sets gift tab 1025, plays the story, then opens the
            // suit shop. Stories 3001 and 3004 show their gift popup only when GetZS is "1" and
            // settle otherwise. Story 3006 settles directly.
            int storyid = int.Parse(mTryUseInfo.Split('-')[2]);
            if (storyid == 3001)
            {
                if (GameConfig.GetZS() == "1")
                {
                    StoryController.getInstance().SetStoryId(storyid, ShowWinGift);
                    StoryController.getInstance().InitUI();
                }
                else {
                    WinCallBack();
                }
            }
            if (storyid == 3003)
            {
                StoryController.getInstance().SetStoryId(storyid, ShowWinShop);
                StoryController.getInstance().InitUI();
            }
            else if (storyid == 3004)
            {
                if (GameConfig.GetZS() == "1")
                {
                    StoryController.getInstance().SetStoryId(storyid, ShowWinGift2);
                    StoryController.getInstance().InitUI();
                }
                else {
                    WinCallBack();
                }

            }
            else if (storyid == 3002)
            {
                mGiftId = 1025;
                StoryController.getInstance().SetStoryId(storyid, ShowWinSuit);
                StoryController.getInstance().InitUI();
            }
            else if (storyid == 3005)
            {
                mGiftId = 1029;
                StoryController.getInstance().SetStoryId(storyid, ShowWinSuit);
                StoryController.getInstance().InitUI();
            }
            else if (storyid == 3006) {
                WinCallBack();
            }
        }
        else {
            WinCallBack();
        }
    }

    /// <summary>
    /// Only the first of FightWin or FightLose runs. UnLoad clears the guard for the next fight.
    /// </summary>
    public void FightWin() {
        //汇报信息
        if (mIsShowFightResult)
        {
            return;
        }
        mIsShowFightResult = true;
        PlayWinAction();
    }

    /// <summary>
    /// Unpauses, since the post-fight popups paused the game, runs the guide check, and settles by
    /// fight type.
    /// </summary>
    private void WinCallBack()
     {
        IHelp.SetGamePause(false);
        UserGuideController.getInstance().StartCheck();
        if (mFightType == 1)
        {
            FightWinLevel();
        }
        else if (mFightType == 2)
        {
            FightWinLabel();
        }
    }

    private void LoseCallBack() {
        UserGuideController.getInstance().StartCheck();
        if (mFightType == 1)
        {
            FightFail();
        }
        else if (mFightType == 2)
        {
            LabelFightFail();
        }
    }

    
    /// <summary>
    /// Each win popup sets WinCallBack as its close callback, so settlement continues once it is
    /// closed.
    /// </summary>
    private void ShowWinSuit() {
        GiftShoppingController.getInstance().SetGiftShopTab(mGiftId);
        GiftShoppingController.getInstance().SetCloseCallBack(WinCallBack);
        GiftShoppingController.getInstance().InitUI();
    }

    private void ShowWinShop() {
        ShopController.getInstance().SetCloseCallBack(WinCallBack);
        ShopController.getInstance().InitUI();
    }

    private void ShowWinGift2() {
        List<ChargeData> temp = new List<ChargeData>();
        temp.Add(ConfigManager.Instance.ChargeConfigClass.GetChargeData(1021));
        GiftPopupControllerl2.getInstance().SetShowGiftList(temp);
        GiftPopupControllerl2.getInstance().SetCloseCallBack(WinCallBack);
        GiftPopupControllerl2.getInstance().InitUI();
        temp = null;
    }

    private void ShowWinGift() {
        List<ChargeData> temp = new List<ChargeData>();
        temp.Add(ConfigManager.Instance.ChargeConfigClass.GetChargeData(1020));
        GiftPopupControllerl2.getInstance().SetShowGiftList(temp);
        GiftPopupControllerl2.getInstance().SetCloseCallBack(WinCallBack);
        GiftPopupControllerl2.getInstance().InitUI();
        temp = null;
    }

    /// <summary>
    /// The loss popups mirror the win ones but close into LoseCallBack.
    /// </summary>
    private void ShowLoseSuit() {
        GiftShoppingController.getInstance().SetGiftShopTab(mGiftId);
        GiftShoppingController.getInstance().SetCloseCallBack(LoseCallBack);
        GiftShoppingController.getInstance().InitUI();
    }

    private void ShowLoseShop() {
        ShopController.getInstance().SetCloseCallBack(LoseCallBack);
        ShopController.getInstance().InitUI();
    }

    private void ShowLoseGift()
    {
        List<ChargeData> temp = new List<ChargeData>();
        temp.Add(ConfigManager.Instance.ChargeConfigClass.GetChargeData(1020));
        GiftPopupControllerl2.getInstance().SetShowGiftList(temp);
        GiftPopupControllerl2.getInstance().SetCloseCallBack(LoseCallBack);
        GiftPopupControllerl2.getInstance().InitUI();
        temp = null;
    }

    private void ShowLoseGift2() {
        List<ChargeData> temp = new List<ChargeData>();
        temp.Add(ConfigManager.Instance.ChargeConfigClass.GetChargeData(1021));
        GiftPopupControllerl2.getInstance().SetShowGiftList(temp);
        GiftPopupControllerl2.getInstance().SetCloseCallBack(LoseCallBack);
        GiftPopupControllerl2.getInstance().InitUI();
        temp = null;
    }

    /// <summary>
    /// Reports the level finish, closes the pause UI and message box, and pauses the BGM. During
    /// the first guided fight it returns right after that, with no reward, progress update or over
    /// flag.
    /// </summary>
    private void FightWinLevel() { 
        string id = mChapterType + "-" + mChapter + "-" + mSection;
        CSharpRoot.Instance.FinishLevel(id);
		if (UserGuideController.getInstance().StartCheckFirstFight())
        {
            mMainBossModel = null;
            mFightStart = false;
            MsgBoxController.getInstance().DestroyUI();
            SceneBGSoundManager.Instance.Pause();
            return;
        }
        else {
            UIManager.CloseUI("force/ui/fightherosui/pauseui");
            MsgBoxController.getInstance().DestroyUI();
            SceneBGSoundManager.Instance.Pause();
        }

        // Reloads the row from the same config used in LoadEnemysRes to read the gold drop and the
        // level number.
        SubMissionData data;
        if (mChapterType == 0)
        {
            data = ConfigManager.Instance.MissionConfigClass.GetSubMissionData(mChapter, mSection);
        }
        else {
            data = ConfigManager.Instance.SMissionConfigClass.GetSubMissionData(mChapter, mSection);
        }

        int gold = data.drop_gold;
        int star = FightHeroController.getInstance().GetFightStar();
        int time = FightHeroController.getInstance().GetUseTime();
        int vip = ServiceManager.ServiceScene.GetMainRole().GetVip();
        // Multiplier: VIP 0 to 4 gives 1 + 0.5 × vip (VIP 3 gives 2.5), VIP 5 gives 4 and VIP 6
        // gives 5. With drop_gold 101 and VIP 3, 252.5 is floored to 252. That same amount is
        // reported, added to the role and shown.
        float gvip = 0;
        if (vip <= 4)
        {
            gvip = 1 + 0.5f * vip;
        }
        else if (vip == 5)
        {
            gvip = 4;
        }
        else if (vip == 6)
        {
            gvip = 5;
        }
        gold = Mathf.FloorToInt(gold * gvip);
        CSharpRoot.Instance.BonusCoin(gold);
        SettleFightData settleData = new SettleFightData();
        settleData.isWin = 1;
        settleData.UserTime = time;
        settleData.Gold = gold;
        settleData.Star = star;
        
        mFightStart = false;
        ServiceManager.ServiceScene.GetMainRole().AddCoin(gold);
        SettleFightController.getInstance().SetFgihtData(settleData);
        SettleFightController.getInstance().InitUI();

        // The award popup needs an award id and guide step 10 or more. With mNum 1 and WinBouns
        // "3" it always shows; "0" never; "1" needs odd data.no and step not 6; "2" or any other
        // value needs even data.no. With mNum 0 it needs odd data.no. Level 4 with "2" shows it.
        if (mShowFightAward > 0 && UserGuideController.getInstance().GetStep() >= 10)
        {
            if (GameConfig.GetmNum() == 1)
            {
                if (GameConfig.GetWinBouns() == "-1" || (GameConfig.GetWinBouns() != "1" && GameConfig.GetWinBouns() != "2" && GameConfig.GetWinBouns() != "3" && GameConfig.GetWinBouns() != "0"))
                {
                    if (data.no % 2 == 0)
                    {
                        FightAwardController.getInstance().SetId(mShowFightAward);
                        FightAwardController.getInstance().InitUI();
                        Debug.Log("1-1_1");
                    }
                }
                else if (GameConfig.GetWinBouns() == "2")
                {
                    if (data.no % 2 == 0)
                    {
                        FightAwardController.getInstance().SetId(mShowFightAward);
                        FightAwardController.getInstance().InitUI();
                        Debug.Log("1-1_1");
                    }
                }
                else if (GameConfig.GetWinBouns() == "1")
                {
                    if (UserGuideController.getInstance().GetStep() != 6 && data.no % 2 != 0)
                    {
                        FightAwardController.getInstance().SetId(mShowFightAward);
                        FightAwardController.getInstance().InitUI();
                        Debug.Log("1-1_0");
                    }
                }
                else if (GameConfig.GetWinBouns() == "3")
                {
                    FightAwardController.getInstance().SetId(mShowFightAward);
                    FightAwardController.getInstance().InitUI();
                    Debug.Log("1-1_2");
                }
                else if (GameConfig.GetWinBouns() == "0")
                { }
            }
            else if (GameConfig.GetmNum() == 0)
            {
                if (data.no % 2 != 0)
                {
                    FightAwardController.getInstance().SetId(mShowFightAward);
                    FightAwardController.getInstance().InitUI();
                    Debug.Log("1-1_1");
                }
            }
        }
        // Saves the star rating and combo and checks mission tasks. The fight is marked over last.
        ServiceManager.ServiceScene.GetMainRole().UpdateMission(mChapterType, mChapter, mSection, star);
        ServiceManager.ServiceScene.GetMainRole().SetCombo(mFightCombo);
        ServiceManager.CheckMissionTask(mChapterType, mChapter, mSection);
        IHelp.SetFightOver(true);
    }

    /// <summary>
    /// Label win: stops the BGM, plays the win sound, stores the combo, and marks the fight over
    /// and the PvL flag. It then pays the round reward, opens settlement, and resets the round
    /// counter to 1 for the next label fight.
    /// </summary>
    private void FightWinLabel() {
        Debug.Log("win !!!! ");
        UIManager.CloseUI("force/ui/fightherosui/pauseui");
        MsgBoxController.getInstance().DestroyUI();
        SceneBGSoundManager.Instance.Pause();
        FightSoundManager.Instance.PlaySound("force/sound/win");
        ServiceManager.ServiceScene.GetMainRole().SetCombo(mFightCombo);
        mFightStart = false;
        IHelp.SetFightOver(true);
        SetPvL(true);
        SettleLabelData settleData = new SettleLabelData();
        settleData.isWin = 1;
        // Runs before the settlement UI so that the reward fields are filled in when it opens.
        LabGetReward(settleData);
        SettleLabelController.getInstance().SetFgihtData(settleData);
        SettleLabelController.getInstance().InitUI();
        preRoundNum = 1;
    }

    /// <summary>
    /// Loss counterpart of FightWin, with the same result guard and story switch, ending in
    /// LoseCallBack.
    /// </summary>
    public void FightLose() {
        //汇报信息
        if (mIsShowFightResult)
        {
            return;
        }
        mIsShowFightResult = true;
        
        if (mTryUseInfo != string.Empty && GameConfig.GetmNum() == 1)
        {
            IHelp.SetGamePause(true);
            int storyid = int.Parse(mTryUseInfo.Split('-')[2]);
            if (storyid == 3001) {
                if (GameConfig.GetZS() == "1")
                {
                    StoryController.getInstance().SetStoryId(storyid, ShowLoseGift);
                    StoryController.getInstance().InitUI();
                }
                else {
                    LoseCallBack();
                }
            }
            if (storyid == 3003)
            {
                StoryController.getInstance().SetStoryId(storyid, ShowLoseShop);
                StoryController.getInstance().InitUI();
            }
            else if (storyid == 3004)
            {
                if (GameConfig.GetZS() == "1")
                {
                    StoryController.getInstance().SetStoryId(storyid, ShowLoseGift2);
                    StoryController.getInstance().InitUI();
                }
                else {
                    LoseCallBack();
                }
                
            }
            else if (storyid == 3002) {
                mGiftId = 1025;
                StoryController.getInstance().SetStoryId(storyid, ShowLoseSuit);
                StoryController.getInstance().InitUI();
            }
            else if (storyid == 3005)
            {
                mGiftId = 1029;
                StoryController.getInstance().SetStoryId(storyid, ShowLoseSuit);
                StoryController.getInstance().InitUI();
            }
            else if (storyid == 3006)
            {
                LoseCallBack();
            }
        }
        else {
            LoseCallBack();
        }
    }

    /// <summary>
    /// Reports failure, stops sound and enemies, stores the combo and marks the fight over. A
    /// compose try fight goes back to Main before any settlement UI. After the settlement UI, a
    /// fight with try info stops there.
    /// </summary>
    private void FightFail() {
        string id = mChapterType + "-" + mChapter + "-" + mSection;
        CSharpRoot.Instance.FailLevel(id);
        Debug.LogError("FightLose");
        UIManager.CloseUI("force/ui/fightherosui/pauseui");
        MsgBoxController.getInstance().DestroyUI();
        SceneBGSoundManager.Instance.Pause();
        FightSoundManager.Instance.PlaySound("force/sound/lose");
        SettleFightData settleData = new SettleFightData();
        settleData.isWin = 0;
        mFightStart = false;
        ServiceManager.ServiceScene.GetMainRole().SetCombo(mFightCombo);
        IHelp.SetFightOver(true);
        RoleManager.Instance.SetEnemeyStop();
        if (ComposeController.getInstance().ISshiyong)
        {
            ComposeController.getInstance().ISshiyong = false;
            ComposeController.getInstance().IsToComposeui = true;
            SwitchLevel.LoadLevel("Main");
            return;
        }
        SettleFightController.getInstance().SetFgihtData(settleData);
        SettleFightController.getInstance().InitUI();

        if (mTryUseInfo != string.Empty)
        {
            return;
        }

        if (GameConfig.GetChargeSuit() == 1)
        {
            List<string> data = ServiceManager.ServiceScene.GetMainRole().GetAstrictshops();
            if (!data.Contains("1025"))
            {
            }
        }
    }

    /// <summary>
    /// Label loss: like FightFail, and also disables input and clears the active hero's command.
    /// The reward comes from the last finished round.
    /// </summary>
    private void LabelFightFail() {
        Debug.LogError("LabelFightLose");
        UIManager.CloseUI("force/ui/fightherosui/pauseui");
        MsgBoxController.getInstance().DestroyUI();
        SceneBGSoundManager.Instance.Pause();
        FightSoundManager.Instance.PlaySound("force/sound/lose");
        mFightStart = false;
        ServiceManager.ServiceScene.GetMainRole().SetCombo(mFightCombo);
        IHelp.SetFightOver(true);
        Camera uicamera = IHelp.GetUICamera();
        uicamera.transform.parent.FindChild("InputManager").gameObject.SetActive(false);
        RoleManager.Instance.SetEnemeyStop();
        GetInstance().GetMainHero().mController.SetCommandNone();
        SettleLabelData settleData = new SettleLabelData();
        settleData.isWin = 0;
        LabGetReward(settleData);
        SetPvL(true);
        SettleLabelController.getInstance().SetFgihtData(settleData);
        SettleLabelController.getInstance().InitUI();
        preRoundNum = 1;
    }

    //查询奖励数据，并给与玩家奖励，返回玩家奖励信息
    private SettleLabelData LabGetReward(SettleLabelData data)
    {
        // Picks the reward round: a loss counts the round before the one in progress, a win keeps
        // preRoundNum. Round 0 uses "2,0;6,0". Rewards are "type,num" pairs split by ';'. Type 2
        // adds coins, type 6 adds lab points, and other types are ignored. "2,500;6,20" gives 500
        // coins and 20 points.
        Debug.LogError("preRoundNum" + preRoundNum);
        if (data.isWin != 1) { preRoundNum--; }
        data.Round = preRoundNum;
        string rewardinfos = string.Empty;
        if (preRoundNum == 0)
        {
            rewardinfos = "2,0;6,0";
        }
        else
        {
            rewardinfos = mRounds[preRoundNum].reward;
        }
        Debug.LogError(rewardinfos);
        string[] rewards = rewardinfos.Split(';');
        Debug.LogError("round num :" + data.Round);
        data.UserTime = FightHeroController.getInstance().GetUseLabelTime();
        // Records the lab rank from the round and label time before any reward is applied.
        ServiceManager.ServiceScene.GetMainRole().SetLabRank(data.Round, data.UserTime);
        for (int i = 0; i < rewards.Length; i++)
        {
            string[] reward = rewards[i].Split(',');
            int type = int.Parse(reward[0]);
            int num = int.Parse(reward[1]);
            if (type == 2)
            {
                ServiceManager.ServiceScene.GetMainRole().AddCoin(num);
                data.Gold = num;
            }
            else if (type == 6) { 
                data.OldPoint = ServiceManager.ServiceScene.GetMainRole().GetLabPoint();
                ServiceManager.ServiceScene.GetMainRole().AddLabPoint(num);
                data.Point = num;
            }
        }
        return data;
    }

    /// <summary>
    /// Tears down per-fight state. It unloads the preloaded paths, drops the creators, and resets
    /// the result guard, try values, story id and combo. It shuts down the managers, unregisters
    /// scene scripts and destroys unit models. The lists are nulled, so PreLoadRes and Init must
    /// run again before the next fight.
    /// </summary>
    public void UnLoad()
    {
        Debug.LogError("fight unload");
        IResManager.Instance.UnLoadRes(mPreLoadList);
        mPreLoadList = null;
        mResLoaded = false;

        mEnemyCreater.Clear();
        mEnemyCreater = null;

        mIsShowFightResult = false;
        IHelp.SetPlayWinAction(false);
        mTryHeroId = -1;
        mTryBabyId = -1;
        mTryBaby = 0;
        mFightStoryId = 0;
        mFightCombo = 0;

        mTryUseInfo = string.Empty;

        EnemyWaveManager.GetInstance().Unload();

        FightSkillManager.GetInstance().Unload();
        FightHeroController.getInstance().DestroyUI();

        FightSoundManager.Instance.Destroy();

        CommandManager.GetInstance().UnLoad();

        SceneBGSoundManager.Instance.Destroy();
        ObjectPool.Instance.Destroy();

        //Destroy 脚本

        if (mModelStateInstance != null)
        {
            SceneScriptManager.UnReg(mModelStateInstance);
            mModelStateInstance = null;
        }

        if (mMagicPointInstance != null) {
            SceneScriptManager.UnReg(mMagicPointInstance);
            mMagicPointInstance = null;
        }
        if (mMainFightModel != null) {
            mMainFightModel.Destroy();
            mMainFightModel = null;
        }

        if (mBabyFightModel != null) { 
            mBabyFightModel.Destroy();
            mBabyFightModel = null;
        }

        // Destroys each enemy still listed; entries already removed on death are not in the list.
        for (int i = 0; i < mEnemyFightModel.Count; i++) {
            if (mEnemyFightModel[i] != null)
            {
                mEnemyFightModel[i].Destroy();
            }
        }

        mEnemyFightModel.Clear();
        mEnemyFightModel = null;

        
        if (mEnemyHintInstance != null)
        {
            SceneScriptManager.UnReg(mEnemyHintInstance);
            mEnemyHintInstance.OnDestroy();
            mEnemyHintInstance = null;
        }

        mFightMainNpcs.Clear();
        mFightMainNpcs = null;

        mFightBabyNpc = null;
    }

    /// <summary>
    /// Label preload. The hero side goes first, with the try values still as UnLoad left them, then
    /// the round enemies. Both the door and point effects are queued.
    /// </summary>
    public void PreLoadLabelRes()
    {
        IHelp.SetFightOver(false);
        IHelp.SetGamePause(false);
        SetBossDie(false);
        IClientEventManager.ClientDispatcher.AddEventListener("Event_FightPreLoadComplete", OnFightPreLoadComplete);
        mPreLoadList = new List<string>();
        mPreLoadList.Add(labdoorpath);
        mPreLoadList.Add(labpointpath);

        LoadRoleRes();
        PreLoadLabelEnemeyRes();

        string id = mChapterType + "-" + mChapter + "-" + mSection;
        CSharpRoot.Instance.StartLevel(id);
        IResManager.Instance.AddResTask(mPreLoadList, "Event_FightPreLoadComplete");
    }

    //当前要挑战的怪
    int FightLabelId = 1;

    /// <summary>
    /// Selects a label fight by its id and sets fight type 2.
    /// </summary>
    public void SetLabelFightInfotmation(int id)
    {
        FightLabelId = id;
        mFightType = 2;
    }

    LabelMissionData labeldata;                                 //当前要挑战的数据
    /// <summary>
    /// Round data keyed by round number; preRoundNum indexes it for fight time, delay and reward.
    /// </summary>
    Dictionary<int, LabelRoundData> mRounds;                                 //用于保存怪物波次数据
    private void PreLoadLabelEnemeyRes()
    {
        Debug.LogError("load enemy : " + FightLabelId);
        labeldata = ConfigManager.Instance.MissionLabelConfigClass.GetData(FightLabelId);
        mMap = labeldata.map;
        mSceneType = labeldata.sceneType;
        Debug.LogError(mMap);
        mRoleCreatePos = labeldata.rolecreate;
        mRounds = labeldata.mRounds;
        List<int> enemyIds = new List<int>();
        // Distinct enemy ids across all rounds, each loaded once.
        foreach (LabelRoundData round in mRounds.Values)
        {
            for (int z = 0; z < round.enemys.Count; z++)
            {
                int id = round.enemys[z].id;
                if (!enemyIds.Contains(id))
                {
                    enemyIds.Add(id);
                }
            }
        }
        List<int> skills = new List<int>();
        //预加载生成点特效和怪物出生特效
        skills.Add(5000001);
        // Three fixed skill ids are always included for label fights, besides the enemies' own
        // skills.
        skills.Add(5000002);
        skills.Add(5000003);
        for (int i = 0; i < enemyIds.Count; i++)
        {
            NpcData npcdata = ConfigManager.Instance.NpcConfigClass.GetNpcData(enemyIds[i]);
            if (npcdata == null)
            {
                Debug.LogError("npc null:" + enemyIds[i]);
            }
            if (!mPreLoadList.Contains(npcdata.model))
            {
                mPreLoadList.Add(npcdata.model);
            }

            if (npcdata.skillId != 0)
            {
                if (!skills.Contains(npcdata.skillId))
                    skills.Add(npcdata.skillId);
            }

            //敌人预加载npc的三个攻击音效,一个受击音效		
            if (npcdata.attacksound1 != string.Empty)
            {
                if (!mPreLoadList.Contains(npcdata.attacksound1))
                {
                    mPreLoadList.Add(npcdata.attacksound1);
                }
            }
            if (npcdata.attacksound2 != string.Empty)
            {
                if (!mPreLoadList.Contains(npcdata.attacksound2))
                {
                    mPreLoadList.Add(npcdata.attacksound2);
                }
            }
            if (npcdata.attacksound3 != string.Empty)
            {
                if (!mPreLoadList.Contains(npcdata.attacksound3))
                {
                    mPreLoadList.Add(npcdata.attacksound3);
                }
            }
            if (npcdata.beattacksound != string.Empty)
            {
                if (!mPreLoadList.Contains(npcdata.beattacksound))
                {
                    mPreLoadList.Add(npcdata.beattacksound);
                }
            }
        }

        //需要预加载的技能相关的数据，特效等
        for (int i = 0; i < skills.Count; i++)
        {
            SkillData skilldata = ConfigManager.Instance.SkillConfigClass.GetSkillData(skills[i]);
            if (skilldata == null)
            {
                Debug.LogError("skillid:" + skills[i]);
            }
            //播放伤害的特效
            if (skilldata.effect != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.effect))
                {
                    mPreLoadList.Add(skilldata.effect);
                }
            }

            //buf
            if (skilldata.buffmodel != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.buffmodel))
                {
                    mPreLoadList.Add(skilldata.buffmodel);
                }
            }

            //预加载技能音效
            if (skilldata.sound != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.sound))
                {
                    mPreLoadList.Add(skilldata.sound);
                }
            }

            //预加载技能触发音效
            if (skilldata.skillsound != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.skillsound))
                {
                    mPreLoadList.Add(skilldata.skillsound);
                }
            }
            //预加载群敌的预警AOE特效
            if (skilldata.warning != string.Empty)
            {
                if (!mPreLoadList.Contains(skilldata.warning))
                {
                    mPreLoadList.Add(skilldata.warning);
                }
            }
        }
    }

    /// <summary>
    /// Round counter starting at 1. RemoveLabelMode advances it, LabGetReward lowers it by one on a
    /// loss, and both label settlements reset it to 1.
    /// </summary>
    int preRoundNum = 1;                                        //用来获取当前怪物波数               
    /// <summary>
    /// Scripts for label fights. The wave manager gets the round dictionary, and a magic point
    /// instance is registered beside the state and hint instances.
    /// </summary>
    private void InitLabelScript()
    {
        mEnemyFightModel = new List<IFightModel>();

        EnemyWaveManager.GetInstance().Init(mRounds);

        mModelStateInstance = new ModelStateInstance();
        mModelStateInstance.ClassName = "ModelStateInstance";
        mModelStateInstance.Init();
        SceneScriptManager.Reg(mModelStateInstance);

        mMagicPointInstance = new MagicPointInstance();
        mMagicPointInstance.ClassName = "MagicPointInstance";
        mMagicPointInstance.Init();
        SceneScriptManager.Reg(mMagicPointInstance);

        mEnemyHintInstance = new EnemyHintInstance();
        mEnemyHintInstance.ClassName = "EnemyHintInstance";
        mEnemyHintInstance.Init();
        SceneScriptManager.Reg(mEnemyHintInstance);

        //启动战斗技能管理器
        FightSkillManager.GetInstance().Init();

        BattleLabelManager.Instance.Init();
    }

}

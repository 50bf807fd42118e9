/*
 * Loading step for entering the Main scene, driven one frame at a time by LoadingWatch. Init
 * starts the resource preload, and each OnUpdate polls the main role, runs every config class's
 * Config and then polls resource loading, keeping one readiness flag per source. When all the
 * flags are true it sets LoadComplete, which LoadingWatch waits on before it switches scenes.
 * Progress values are passed to LoadingWatch.SetProgress as each source becomes ready.
 */
using UnityEngine;

public class LoadingMain :ILoadingBase
{
    /// <summary>
    /// One flag per data source. Each flag turns true once the source reports itself ready, and
    /// OnUpdate only completes when every one of them is true.
    /// </summary>
    private bool mItemConfigReady;
    private bool mOccConfigReady;
    private bool mHeroConfigReady;
    private bool mNpcConfigReady;
    private bool mMissionConfigReady;
    private bool mSMissionConfigReady;
    private bool mSkillConfigReady;
    private bool mRoleReady;
    private bool mResReady;
    private bool mSigninConfigReady;
    private bool mShopsConfigReady;
    private bool mTaskConfigReady;
    private bool mMoneyConfigReady;
    private bool mVipConfigReady;
    private bool mChargeShopConfigReady;
    private bool mIntegralShopingConfigReady;
    private LoadingWatch lw;
    private float mDelayIndex;
    private bool mPreloaded;
	private float mDelayTime = 2f;
    public LoadingMain()
		{
		}

        /// <summary>
        /// Resolves the registered LoadingWatch script used for progress reporting and starts the
        /// Main scene resource preload that OnUpdate later polls through ResLoaded.
        /// </summary>
        public override void Init()
        {
            base.Init();
            mPreloaded = false;
            lw = SceneScriptManager.GetIMonoBase("LoadingWatch") as LoadingWatch;
            mRoleReady = false;
            MainSceneManager.GetInstance().PreLoadRes();
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
            // Does nothing until the base class allows execution.
            if (!Excute) return;

            // Checked first, so the frame after the last source becomes ready ends the loading
            // with progress 1 and skips all the polling below.
            if (mRoleReady && mResReady && mOccConfigReady && mHeroConfigReady && mNpcConfigReady && mMissionConfigReady && mSkillConfigReady && mSMissionConfigReady && mItemConfigReady && mTaskConfigReady && mSigninConfigReady && mShopsConfigReady && mMoneyConfigReady && mVipConfigReady && mChargeShopConfigReady && mIntegralShopingConfigReady)
            {
                lw.SetProgress(1f);
                LoadComplete = true;
                return;
            }

            // Each block has the same shape: a source that is not ready is polled or configured
            // again this frame; a ready one reports its fixed progress step and yields 0.1
            // seconds.
            if (!mRoleReady)
            {
                mRoleReady = ServiceManager.ServiceScene.GetMainRole().GetReady();
            }
            else
            {
                lw.SetProgress(0.2f);
                YieldReturn(0.1f);
            }
            if (!mHeroConfigReady)
            {
                // Config is called on every frame until LocalConfiged turns true, so it may run
                // many times for one config class.
                ConfigManager.Instance.HeroConfigClass.Config();
                mHeroConfigReady = ConfigManager.Instance.HeroConfigClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.35f);
                YieldReturn(0.1f);
            }
            if (!mNpcConfigReady)
            {
                ConfigManager.Instance.NpcConfigClass.Config();
                mNpcConfigReady = ConfigManager.Instance.NpcConfigClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.45f);
                YieldReturn(0.1f);
            }

            if (!mMissionConfigReady)
            {
                ConfigManager.Instance.MissionConfigClass.Config();
                mMissionConfigReady = ConfigManager.Instance.MissionConfigClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.45f);
                YieldReturn(0.1f);
            }

            if (!mSMissionConfigReady)
            {
                ConfigManager.Instance.SMissionConfigClass.Config();
                mSMissionConfigReady = ConfigManager.Instance.SMissionConfigClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.5f);
                YieldReturn(0.1f);
            }

            if (!mSkillConfigReady)
            {
                ConfigManager.Instance.SkillConfigClass.Config();
                mSkillConfigReady = ConfigManager.Instance.SkillConfigClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.55f);
                YieldReturn(0.1f);
            }

            if (!mOccConfigReady)
            {
                ConfigManager.Instance.OccConfigClass.Config();
                mOccConfigReady = ConfigManager.Instance.OccConfigClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.65f);
                YieldReturn(0.1f);
            }

            if (!mItemConfigReady)
            {
                ConfigManager.Instance.ItemsConfigClass.Config();
                mItemConfigReady = ConfigManager.Instance.ItemsConfigClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.7f);
                YieldReturn(0.1f);
            }
            if(!mSigninConfigReady)
            {
                ConfigManager.Instance.SignConfigClass.Config();
                mSigninConfigReady = ConfigManager.Instance.SignConfigClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.72f);
                YieldReturn(0.1f);
                
            }
            if (!mShopsConfigReady)
            {
                ConfigManager.Instance.ShopConfigClass.Config();
                mShopsConfigReady = ConfigManager.Instance.ShopConfigClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.75f);
                YieldReturn(0.1f);

            }
            if (!mMoneyConfigReady)
            {
                ConfigManager.Instance.MoneyConfigClass.Config();
                mMoneyConfigReady = ConfigManager.Instance.MoneyConfigClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.75f);
                YieldReturn(0.1f);

            }
            if (!mTaskConfigReady)
            {
                ConfigManager.Instance.TaskConfigClass.Config();
                mTaskConfigReady = ConfigManager.Instance.TaskConfigClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.75f);
                YieldReturn(0.1f);

            }
            if (!mVipConfigReady)
            {
                ConfigManager.Instance.VipConfigClass.Config();
                mVipConfigReady = ConfigManager.Instance.VipConfigClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.75f);
                YieldReturn(0.1f);

            }

            if (!mChargeShopConfigReady)
            {
                ConfigManager.Instance.ChargeShopConfigClass.Config();
                mChargeShopConfigReady = ConfigManager.Instance.ChargeShopConfigClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.75f);
                YieldReturn(0.1f);

            }
            if (!mIntegralShopingConfigReady)
            {
                ConfigManager.Instance.IntegralShopClass.Config();
                mIntegralShopingConfigReady = ConfigManager.Instance.IntegralShopClass.LocalConfiged;
            }
            else
            {
                lw.SetProgress(0.75f);
                YieldReturn(0.1f);

            }
            // Resource progress fills the last quarter of the bar: if the resource manager reports
            // 0.4, the value is 0.75 + 0.25 * 0.4 = 0.85.
            if(!mResReady)
            {
                mResReady = MainSceneManager.GetInstance().ResLoaded();

                float resP = 0.75f + 0.25f * IResManager.Instance.GetProgress();
                lw.SetProgress(resP);
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            lw = null;
		}
	}

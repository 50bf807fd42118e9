/*
 * Chapter map for two mission tables, type 0 and type 1. OnInit builds each one once as a row of
 * chapter prefabs placed side by side under their own container. InitChapters reads the role's
 * furthest open chapter and section, locks every later section, shows earned stars, and maps each
 * unlocked section object to its mission data for OnClickSection. The Normal and Elite buttons
 * switch the visible row through ShowType, and Left and Right step the current chapter through
 * ShowChapter. OnUpdate eases the visible row toward that chapter's offset. Picking a section
 * passes chapter, section, type and stars to CarbonMissionController and opens its detail UI.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SDK.Lib
{
    public class UICarbon : UIBase
    {
        /// <summary>
        /// Chapter c sits at ChapterWidth*(c-1) inside its container, so moving the container to
        /// -ChapterWidth*(c-1) centres chapter c.
        /// </summary>
        private const float ChapterWidth = 1136f;
        /// <summary>
        /// Prefab paths are indexed as [type][chapter-1], with seven entries per type; InitChapters
        /// reads entry c-1 for each chapter up to the table's GetMaxChapter.
        /// </summary>
        private static readonly string[][] ChapterPaths = {
            new string[] { CarbonLevelPath.nChapterPath1, CarbonLevelPath.nChapterPath2, CarbonLevelPath.nChapterPath3, CarbonLevelPath.nChapterPath4, CarbonLevelPath.nChapterPath5, CarbonLevelPath.nChapterPath6, CarbonLevelPath.nChapterPath7 },
            new string[] { CarbonLevelPath.sChapterPath1, CarbonLevelPath.sChapterPath2, CarbonLevelPath.sChapterPath3, CarbonLevelPath.sChapterPath4, CarbonLevelPath.sChapterPath5, CarbonLevelPath.sChapterPath6, CarbonLevelPath.sChapterPath7 }
        };

        private GameObject mClose;
        private GameObject mLeft;
        private GameObject mRight;
        private GameObject mNormal;
        private GameObject mElite;
        private UILabel mName;
        /// <summary>
        /// Each array is indexed by type: the container, the chapter currently shown (kept when
        /// switching type), and the furthest open chapter, which caps the Right button.
        /// </summary>
        private Transform[] mChapters = new Transform[2];
        private int[] mChapter = new int[2];
        private int[] mOpenChapter = new int[2];
        private int mType;
        /// <summary>
        /// Keys are only the unlocked section objects, and each one gets its click handler at the
        /// moment it is added, so OnClickSection's lookup finds data for every click it receives.
        /// </summary>
        private Dictionary<GameObject, SubMissionData> mSections = new Dictionary<GameObject, SubMissionData>();

        public override void OnInit()
        {
            base.OnInit();
            mClose = transform.FindChild("content/LT/close/returnbtn").gameObject;
            mLeft = transform.FindChild("content/CC/btnleft").gameObject;
            mRight = transform.FindChild("content/CC/btnright").gameObject;
            mNormal = transform.FindChild("content/CT/btnnormal").gameObject;
            mElite = transform.FindChild("content/CT/btnelite").gameObject;
            mName = transform.FindChild("content/CT/LabelName").GetComponent<UILabel>();
            // Both rows must exist before ShowType(0), because ShowType toggles both containers;
            // the type 0 row is shown first.
            InitChapters(0);
            InitChapters(1);
            UIEventListener.Get(mClose).onClick = OnClickClose;
            UIEventListener.Get(mLeft).onClick = OnClickLeft;
            UIEventListener.Get(mRight).onClick = OnClickRight;
            UIEventListener.Get(mNormal).onClick = OnClickNormal;
            UIEventListener.Get(mElite).onClick = OnClickElite;
            ShowType(0);
        }

        private void InitChapters(int type)
        {
            RoleObject role = ServiceManager.ServiceScene.GetMainRole();
            // The first two entries are read as the furthest open chapter and the furthest open
            // section within it.
            List<int> open = role.GetMissionChapterSection(type);
            mOpenChapter[type] = open[0];
            mChapter[type] = open[0];
            mChapters[type] = transform.FindChild("content/CC/chapters" + type);
            // Starts the row already on the open chapter, so OnUpdate has nothing to slide at
            // first; open chapter 3 gives x = -2272.
            mChapters[type].localPosition = new Vector3(-ChapterWidth * (open[0] - 1), 0f, 0f);
            for (int c = 1; c <= ConfigManager.Instance.GetMissionTable(type).GetMaxChapter(); c++)
            {
                string path = ChapterPaths[type][c - 1];
                GameObject chapter = GameObjectTool.Instantiate(IResManager.Instance.GetRes(path, ComTool.GetABNameByPath(path)));
                chapter.name = c.ToString();
                chapter.transform.parent = mChapters[type];
                chapter.transform.localPosition = new Vector3(ChapterWidth * (c - 1), 0f, 0f);
                chapter.transform.localScale = Vector3.one;
                foreach (SubMissionData sub in ConfigManager.Instance.GetMissionTable(type).GetMissionData(c).subs)
                {
                    Transform t = chapter.transform.FindChild("section" + sub.section);
                    // With open = [2, 4]: all of chapter 1 is unlocked, chapter 2 sections 1 to 4
                    // are unlocked and 5 onward are locked, and all of chapter 3 is locked.
                    bool locked = c > open[0] || (c == open[0] && sub.section > open[1]);
                    int star = role.GetMissionStar(type, c, sub.section);
                    t.FindChild("LabelName").GetComponent<UILabel>().text = sub.name;
                    t.FindChild("lock").gameObject.SetActive(locked);
                    for (int i = 1; i < 4; i++)
                    {
                        t.FindChild("star" + i).gameObject.SetActive(star >= i);
                    }
                    if (!locked)
                    {
                        mSections[t.gameObject] = sub;
                        UIEventListener.Get(t.gameObject).onClick = OnClickSection;
                    }
                }
            }
        }

        private void ShowType(int type)
        {
            mType = type;
            mChapters[0].gameObject.SetActive(type == 0);
            mChapters[1].gameObject.SetActive(type == 1);
            // Restores the chapter last viewed for this type instead of going back to the open
            // chapter.
            ShowChapter(mChapter[type]);
        }

        private void ShowChapter(int chapter)
        {
            mChapter[mType] = chapter;
            mName.text = ConfigManager.Instance.GetMissionTable(mType).GetMissionData(chapter).name;
            // Left is hidden on chapter 1 and Right is hidden at the furthest open chapter, so the
            // buttons keep the chapter within 1 to mOpenChapter.
            mLeft.SetActive(chapter > 1);
            mRight.SetActive(chapter < mOpenChapter[mType]);
        }

        /// <summary>
        /// Driven once per frame from outside, and does nothing until Inited is set.
        /// </summary>
        public void OnUpdate()
        {
            if (!Inited)
            {
                return;
            }
            Transform t = mChapters[mType];
            float target = -ChapterWidth * (mChapter[mType] - 1);
            // Each call covers a quarter of the remaining distance and snaps once within 1 unit; a
            // full 1136-unit slide settles after about 25 calls.
            float x = t.localPosition.x + (target - t.localPosition.x) * 0.25f;
            if (System.Math.Abs(target - x) < 1f)
            {
                x = target;
            }
            t.localPosition = new Vector3(x, 0f, 0f);
        }

        private void OnClickSection(GameObject go)
        {
            SubMissionData sub = mSections[go];
            // Stars are read fresh from the role for the current type rather than from the data
            // cached at build time.
            int star = ServiceManager.ServiceScene.GetMainRole().GetMissionStar(mType, sub.chapter, sub.section);
            CarbonMissionController.getInstance().SetClickCarbonInfo(sub.chapter, sub.section, mType, star);
            CarbonMissionController.getInstance().InitUI();
        }

        private void OnClickLeft(GameObject go)
        {
            ShowChapter(mChapter[mType] - 1);
        }

        private void OnClickRight(GameObject go)
        {
            ShowChapter(mChapter[mType] + 1);
        }

        private void OnClickNormal(GameObject go)
        {
            ShowType(0);
        }

        private void OnClickElite(GameObject go)
        {
            ShowType(1);
        }

        private void OnClickClose(GameObject go)
        {
            UIManager.CloseUI("force/ui/gamelevelui/gamelevelsui");
        }

        public override void Destroy()
        {
            base.Destroy();
            // Section handlers are removed before the map is cleared, because the map is the only
            // list of those objects.
            foreach (GameObject go in mSections.Keys)
            {
                UIEventListener.Get(go).onClick = null;
            }
            mSections.Clear();
            UIEventListener.Get(mClose).onClick = null;
            UIEventListener.Get(mLeft).onClick = null;
            UIEventListener.Get(mRight).onClick = null;
            UIEventListener.Get(mNormal).onClick = null;
            UIEventListener.Get(mElite).onClick = null;
        }
    }
}

/*
 * Runs a two-page compose screen: on one page several stuff heroes merge into a new hero, on the
 * other several equipment items merge into a new item. Init caches child transforms by fixed
 * paths, builds one ComposeItem row per compose config entry, creates three stuff card slots per
 * page, opens page 0 and registers listeners. A selection (from ShowContent or the controller's
 * "ChangeHeroData" event) is stored in position and mPreItem, and SetCardItemData redraws the info
 * card, stuff slots and compose button from it. A successful compose edits the main role's heroes
 * or items, then chains delayed callbacks that reveal a result panel. isGeting blocks further
 * composes until a click on the hint runs HideGetCardContent.
 */
using UnityEngine;
using SDK.Lib;
using Force;
using System.Collections.Generic;

public class UICompose : UITop
{
    /// <summary>
    /// Rows keyed by each config entry's index field, not by list order. The refresh loops and
    /// ShowContent look up keys 1 through Count, so the indices must run from 1 without gaps or the
    /// lookups throw KeyNotFoundException.
    /// </summary>
    public Dictionary<int, ComposeItem> mHeroItems;
    public Dictionary<int, ComposeItem> mEquitItems;
    /// <summary>
    /// Stuff card slots keyed 0 to 2, filled once by InitStuffItems; SetCardItemData writes into
    /// the first mStuffs.Count of them.
    /// </summary>
    Dictionary<int, ComposeStuffCard> mHeroStuffs;
    Dictionary<int, ComposeStuffCard> mEquitStuffs;

    UIScrollBar mBar;

    /// <summary>
    /// Template row under each list parent, passed to ComposeItem.CreatItem as the root of every
    /// row.
    /// </summary>
    public GameObject mHeroItem;
    public GameObject mEquitment;
    public Transform mHeroParent;
    public Transform mEquitParent;


    public GameObject mHeroComposeBtn;
    public GameObject mEquitComposeBtn;
    public GameObject mHeroBtnTab;
    public GameObject mEquitBtnTab;

    /// <summary>
    /// One button per stuff slot on the hero page. SetCardItemData moves the first two and hides
    /// the third when a recipe has only two stuffs.
    /// </summary>
    GameObject mHeroShiyongBtn1;
    GameObject mHeroShiyongBtn2;
    GameObject mHeroShiyongBtn3;

    public Transform mHeroInfoParent;
    public Transform mEquitInfoParent;

	/// <summary>
	/// Both effects are turned on by a successful compose and turned off again in ShowGetItemPanel
	/// and ShowGetItemPanel2: mComposeEffect for three-stuff hero recipes and every equipment
	/// recipe, mComposeEffect2 for two-stuff hero recipes.
	/// </summary>
	GameObject mComposeEffect;
    GameObject mComposeEffect2;
    /// <summary>
    /// Dictionary key of the selected row, set in ChangeSelcet. ShowNumHint, EventGoGift and the
    /// three HeroShiyongBtn handlers branch on it being 1 or 2.
    /// </summary>
    int position = 0;
    /// <summary>
    /// Make sure each list is built only once; later calls to the Init...List methods take the
    /// refresh path instead.
    /// </summary>
    bool mHeroInited = false;
    bool mEquitInited = false;



    /// <summary>
    /// Copied from the selected item by SetCardItemData. The compose handlers test
    /// mPreItem.IsContent directly but branch on this cached state.
    /// </summary>
    private bool isContent = false;
    private int isContentState = 0;
    /// <summary>
    /// Currently selected row. It stays null until the first ChangeSelcet, which Init triggers
    /// through ShowContent(0); the click handlers rely on that having happened.
    /// </summary>
    private ComposeItem mPreItem = null;

    private Transform mHeroCardTrans;
    private Transform mHeroCardStas;
    private UILabel mHeroCardName;
    private Transform mHeroCardBg;
    private Transform mHeroCardPower;
    /// <summary>
    /// Power digit sprites: index 0 holds child "4" and index 4 holds child "0".
    /// LHelp.SetFightPowerNum fills them in array order.
    /// </summary>
    private UISprite[] mHeroCardPowerNums;

    AsynTexture mHeroCardModel;

    private Transform mHeroStuffTrans;

    private Transform mEquitCardTrans;
    private UILabel mEquitCardName;
    private Transform mEquitCardStas;
    AsynTexture mEquitCardModel;

    private Transform mEquitCardBg;
    private Transform mEquitCardPower;
    private UISprite[] mEquitCardPowerNums;

    private Transform mEquitStuffTrans;

    /// <summary>
    /// Starts at -1 so that the first ShowContent(0) call does not hit the same-page early return.
    /// </summary>
    private int mCurrentPage = -1;

    private UITexture mUITexture;
    private Transform mEnemyTrans;
    private Transform mEnemyCamera;
    /// <summary>
    /// Model instance created by ShowModel and destroyed in HideGetCardContent.
    /// </summary>
    private GameObject mShowModel;

    /// <summary>
    /// Set when a compose succeeds and cleared only in HideGetCardContent. While it is set, both
    /// compose buttons do nothing.
    /// </summary>
    private bool isGeting = false;
    private Transform mGetItemPanel;
    private Transform mGetCard;
    private Transform mGetCard2;
    private Transform mNameLabel;
    private Transform mHint;
    private GameObject mEffect;


    /// <summary>
    /// Empty; all setup runs in OnInit through Init.
    /// </summary>
    public UICompose() 
    {
    }

    /// <summary>
    /// Calls the base setup before Init, because Init uses members of UITop such as transform
    /// lookups and SetSortOrder.
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        Init();
    }

    /// <summary>
    /// After the base close runs, the main city controller is asked to show its model again.
    /// </summary>
    protected override void OnClickClose(GameObject go)
    {
        base.OnClickClose(go);
        MainCityController.getInstance().ShowModel();
    }

    /// <summary>
    /// Every FindChild below throws a NullReferenceException if the prefab lacks that path. The
    /// steps are ordered: transforms are cached first, then the lists and stuff slots are built,
    /// then ShowContent selects a row, and listeners come last because they reference the cached
    /// buttons.
    /// </summary>
    void Init()
    {
        mHeroItems = new Dictionary<int, ComposeItem>();
        mEquitItems = new Dictionary<int, ComposeItem>();
        mHeroStuffs = new Dictionary<int, ComposeStuffCard>();
        mEquitStuffs = new Dictionary<int, ComposeStuffCard>();

        // Scroll view containers for the two lists; ShowContent keeps only one of them active.
        mHeroParent = transform.FindChild("content/CT/compose/scrollview/heroparent");
        mEquitParent = transform.FindChild("content/CT/compose/scrollview/equitparent");

        mHeroItem = mHeroParent.Find("item").gameObject;
        mEquitment = mEquitParent.Find("item").gameObject;
        // The scroll view's panel gets the same sort order treatment as the rest of this UI.
        SetSortOrder(mHeroParent.parent.GetComponent<UIPanel>());

        // ShowContent resets this bar to 0 on every page change.
        mBar = transform.FindChild("content/CT/compose/bar").GetComponent<UIScrollBar>();
        mHeroInfoParent = transform.FindChild("content/CC/heropanel");
        mEquitInfoParent = transform.FindChild("content/CC/equitpanel");
        mHeroBtnTab = transform.FindChild("content/CB/bottom/btns/btn01").gameObject;
        mEquitBtnTab = transform.FindChild("content/CB/bottom/btns/btn02").gameObject;

        // Both effects sit under the centre content and stay hidden until a compose succeeds.
        mComposeEffect = transform.FindChild("content/CC/effect").gameObject;
        mComposeEffect2 = transform.FindChild("content/CC/effect2").gameObject;

        //英雄
        mHeroCardTrans = mHeroInfoParent.FindChild("card");
        // Hero info card parts that SetCardItemData redraws on every selection.
        mHeroCardStas = mHeroCardTrans.FindChild("stars");
        mHeroCardName = mHeroCardTrans.FindChild("name").GetComponent<UILabel>();
        mHeroCardBg = mHeroCardTrans.FindChild("bg");
        mHeroCardPower = mHeroCardTrans.FindChild("power/num");
        // Same reversed child order as the equipment digits below.
        mHeroCardPowerNums = new UISprite[5];
        mHeroCardPowerNums[0] = mHeroCardPower.FindChild("4").GetComponent<UISprite>();
        mHeroCardPowerNums[1] = mHeroCardPower.FindChild("3").GetComponent<UISprite>();
        mHeroCardPowerNums[2] = mHeroCardPower.FindChild("2").GetComponent<UISprite>();
        mHeroCardPowerNums[3] = mHeroCardPower.FindChild("1").GetComponent<UISprite>();
        mHeroCardPowerNums[4] = mHeroCardPower.FindChild("0").GetComponent<UISprite>();

        mHeroCardModel = mHeroCardTrans.FindChild("pic").GetComponent<AsynTexture>();
        mHeroStuffTrans = mHeroInfoParent.FindChild("stuffcards");
        // Hero compose button; RisEventListener binds it to ClickComposeHeroBtn.
        mHeroComposeBtn = mHeroInfoParent.FindChild("btn").gameObject;

        mHeroShiyongBtn1 = mHeroInfoParent.FindChild("btn1").gameObject;
        mHeroShiyongBtn2 = mHeroInfoParent.FindChild("btn2").gameObject;
        mHeroShiyongBtn3 = mHeroInfoParent.FindChild("btn3").gameObject;

        //神器
        mEquitCardTrans = mEquitInfoParent.FindChild("card");
        // Equipment info card parts, matching the hero card except that it has no nature tag or
        // per-slot buttons.
        mEquitCardStas = mEquitCardTrans.FindChild("stars");
		mEquitCardModel = mEquitCardTrans.FindChild("pic").GetComponent<AsynTexture>();
        mEquitCardName = mEquitCardTrans.FindChild("name").GetComponent<UILabel>();
        mEquitStuffTrans = mEquitInfoParent.FindChild("stuffcards");
        mEquitComposeBtn = mEquitInfoParent.FindChild("btn").gameObject;


        // Equipment card background and power digits, read the same way as the hero card's.
        mEquitCardBg = mEquitCardTrans.FindChild("bg");
        mEquitCardPower = mEquitCardTrans.FindChild("power/num");
        mEquitCardPowerNums = new UISprite[5];
        mEquitCardPowerNums[0] = mEquitCardPower.FindChild("4").GetComponent<UISprite>();
        mEquitCardPowerNums[1] = mEquitCardPower.FindChild("3").GetComponent<UISprite>();
        mEquitCardPowerNums[2] = mEquitCardPower.FindChild("2").GetComponent<UISprite>();
        mEquitCardPowerNums[3] = mEquitCardPower.FindChild("1").GetComponent<UISprite>();
        mEquitCardPowerNums[4] = mEquitCardPower.FindChild("0").GetComponent<UISprite>();

        // Result panel shown after a compose. mGetCard is used for heroes and mGetCard2 for
        // equipment, and mHint acts as its close button.
        mGetItemPanel = transform.FindChild("content/CC/getcomposepanel");
        mGetCard = mGetItemPanel.FindChild("card");
        mGetCard2 = mGetItemPanel.FindChild("card2");
        mNameLabel = mGetItemPanel.FindChild("label/name");
        mHint = mGetItemPanel.FindChild("hint");
		mEffect = mGetItemPanel.FindChild("effect").gameObject;

        mUITexture = mGetItemPanel.FindChild("pic").GetComponent<UITexture>();
        // EnemyTrans is found by a global scene lookup rather than under this UI. ShowModel
        // parents the spawned model here, and its EnemyCamera child is switched on to render it.
        mEnemyTrans = GameObjectTool.Find("EnemyTrans").transform;
        mEnemyCamera = mEnemyTrans.FindChild("EnemyCamera");
       


        // The result panel gets the base sort order plus one, so it draws above the list panel
        // given the same base.
        SetSortOrder(mGetItemPanel.GetComponent<UIPanel>());
        mGetItemPanel.GetComponent<UIPanel>().sortingOrder += 1;

        InitHeroComposeList();
        InitEquitCompseList();

        // Needs mHeroStuffTrans and mEquitStuffTrans, which are cached above.
        InitStuffItems();

        // Opens the hero page, which also selects row key 1 through ChangeSelcet.
        ShowContent(0);

        RisEventListener();
    }

    /// <summary>
    /// Shows the composed hero as a live 3D model. It looks up the hero config's model path, points
    /// mUITexture at the EnemyRender render texture, creates the model through IResManager under
    /// mEnemyTrans, and switches on the texture and the enemy camera.
    /// </summary>
    void ShowModel(int id)
    {
        HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(id);
        string modelPath = heroData.model;


        RenderTexture rt = Resources.Load("force/render/EnemyRender", typeof(RenderTexture)) as RenderTexture;

        mUITexture.mainTexture = rt;

        string abName = ComTool.GetABNameByPath(modelPath);
        // The asset bundle name is derived from the model path by ComTool and passed along with
        // the path.
        UnityEngine.Object tmpRes = IResManager.Instance.GetRes(modelPath, abName);

        mShowModel = GameObjectTool.Instantiate(tmpRes);

        mShowModel.transform.parent = mEnemyTrans;
        mShowModel.transform.localPosition = Vector3.zero;
        mShowModel.transform.localScale = new Vector3(1, 1, 1);
        // The prefab must carry DamageController and BoxCollider, or GetComponent returns null
        // here and the call throws.
        mShowModel.GetComponent<DamageController>().enabled = false;
        mShowModel.GetComponent<BoxCollider>().enabled = false;
        // EnemyRound is given the model's own transform.
        mShowModel.AddComponent<EnemyRound>().SetModel(mShowModel.transform);

        // IHelp.SetLayer moves the model onto layer 10.
        IHelp.SetLayer(mShowModel.transform, 10);

        mUITexture.gameObject.SetActive(true);
        mEnemyCamera.gameObject.SetActive(true);

    }

    /// <summary>
    /// Looks up the AudioSource under content/CC on each call and plays it 0.2 seconds later, but
    /// only when IHelp.GetSound() returns 1.
    /// </summary>
    public void PlayBuySuccessedSound()
    {
        AudioSource m_AudioSource = transform.FindChild("content/CC").GetComponent<AudioSource>();

        if (m_AudioSource != null && IHelp.GetSound() == 1)
        {
            m_AudioSource.PlayDelayed(0.2f);
        }
    }

    /// <summary>
    /// Uses the same AudioSource, delay and sound-setting check as PlayBuySuccessedSound.
    /// </summary>
    public void PlayCannotContentSound()
    {
        AudioSource m_AudioSource = transform.FindChild("content/CC").GetComponent<AudioSource>();

        if (m_AudioSource != null && IHelp.GetSound() == 1)
        {
            m_AudioSource.PlayDelayed(0.2f);
        }
    }


    /// <summary>
    /// Opens hero details for the selected row. The detail controller gets type 4 and the compose
    /// target id before InitUi builds its view.
    /// </summary>
    void HeroCardItemClickEvent(GameObject go)
    {
        ComposeItem composemItem = mHeroItems[this.position];

        HeroDetailController.getInstance().SetType(4);
        HeroDetailController.getInstance().SetData(composemItem.data.id);
        HeroDetailController.getInstance().InitUi();
    }

    /// <summary>
    /// Equipment counterpart of HeroCardItemClickEvent, reading mEquitItems with the same position
    /// key.
    /// </summary>
    void EquipCardItemClickEvent(GameObject go)
    {
        ComposeItem composemItem = mEquitItems[this.position];

        EquitmentDetailController.getInstance().SetType(4);
        EquitmentDetailController.getInstance().SetData(composemItem.data.id);
        EquitmentDetailController.getInstance().InitUi();
    }

    /// <summary>
    /// The first call builds one row per entry of compose config 0. Each row is spaced -115 on y,
    /// and the list's "btm" child is moved to the last row's offset. With three entries, rows sit
    /// at 0, -115 and -230 and btm at -230; with none, itemc is clamped to 0 and btm stays at 0.
    /// </summary>
    void InitHeroComposeList()
    {
        if (mHeroInited == true)
        {
            // Refresh path: asks each existing row to update its display instead of building the
            // rows again.
            for (int i = 1; i <= mHeroItems.Count; i++)
            {
                mHeroItems[i].GetShowItem();
            }
            return;
        }

        mHeroInited = true;

        ComposeListData Hcomposelist = ConfigManager.Instance.ComposeConfigClass.GetComposemData(0);

        for (int i = 0; i < Hcomposelist.ComposeList.Count; i++)
        {
            float length = -115;

            ComposeItem composemItem = null;
            DragItemData Heroitemdata = new DragItemData();
            Heroitemdata.position = new Vector3(0, i * length, 0);
            Heroitemdata.scale = Vector3.one;
            Heroitemdata.parent = mHeroParent;
            Heroitemdata.root = mHeroItem;
            // Passes the list position as the row's drag index. The dictionary key below comes
            // from the config index, which can differ.
            Heroitemdata.index = i;
            composemItem = ComposeItem.CreatItem(0, Hcomposelist.ComposeList[i], Heroitemdata);
            // Dictionary.Add throws ArgumentException if two config entries share an index.
            mHeroItems.Add(Hcomposelist.ComposeList[i].index, composemItem);
        }

        int itemc = Hcomposelist.ComposeList.Count - 1;
        if(itemc < 0)
        {
            itemc = 0;
        }
        mHeroParent.FindChild("btm").localPosition = new Vector3(0,-115 * itemc,0);
    }

    /// <summary>
    /// Same build-once-then-refresh logic as InitHeroComposeList, using compose config 1, the
    /// equipment parent and type 1.
    /// </summary>
    void InitEquitCompseList()
    {
        if (mEquitInited == true)
        {
            for (int i = 1; i <= mEquitItems.Count; i++)
            {
                mEquitItems[i].GetShowItem();
            }
            return;
        }

        mEquitInited = true;

        ComposeListData Ecomposelist = ConfigManager.Instance.ComposeConfigClass.GetComposemData(1);

        for (int i = 0; i < Ecomposelist.ComposeList.Count; i++)
        {
            float length = -115;

            ComposeItem composemItem = null;
            DragItemData Equititemdata = new DragItemData();
            Equititemdata.position = new Vector3(0, i * length, 0);
            Equititemdata.scale = Vector3.one;
            Equititemdata.parent = mEquitParent;
            Equititemdata.root = mEquitment;
            Equititemdata.index = i;
            composemItem = ComposeItem.CreatItem(1, Ecomposelist.ComposeList[i], Equititemdata);
            mEquitItems.Add(Ecomposelist.ComposeList[i].index, composemItem);
        }

        int itemc = Ecomposelist.ComposeList.Count - 1;
        if (itemc < 0)
        {
            itemc = 0;
        }
        mEquitParent.FindChild("btm").localPosition = new Vector3(0,-115 * itemc,0);
    }


    /// <summary>
    /// Creates three slots per page from children itemcard0 to 2 and graycard0 to 2. Type 0 marks
    /// hero slots and type 1 marks equipment slots. Recipes with more than three stuffs would have
    /// no slot at key 3.
    /// </summary>
    void InitStuffItems()
    {
        for (int i = 0; i < 3; i++)
        {
            GameObject item = mHeroStuffTrans.FindChild("itemcard" + i).gameObject;
            GameObject grayItem = mHeroStuffTrans.FindChild("graycard" + i).gameObject;
            ComposeStuffCard stuffitem = ComposeStuffCard.CreatItem(0, item, grayItem);
            mHeroStuffs.Add(i, stuffitem);
        }

        for (int i = 0; i < 3; i++)
        {
            GameObject item = mEquitStuffTrans.FindChild("itemcard" + i).gameObject;
            GameObject grayItem = mEquitStuffTrans.FindChild("graycard" + i).gameObject;
            ComposeStuffCard stuffitem = ComposeStuffCard.CreatItem(1, item, grayItem);
            mEquitStuffs.Add(i, stuffitem);
        }
    }

    /// <summary>
    /// Handler for the "ChangeHeroData" event and for ShowContent. args must be a boxed int row
    /// key. The previous row is deselected, the new row is taken from the dictionary of
    /// mCurrentPage, then it is selected and drawn. If mCurrentPage is neither 0 nor 1, mPreItem
    /// keeps the old row.
    /// </summary>
    void ChangeSelcet(object args)
    {
        position = (int)args;
        if (mPreItem != null)
        {
            // Deselects the earlier row first, so only one row shows as selected.
            mPreItem.CancelItem();
        }
        if (mCurrentPage == 0)
        {
            mPreItem = mHeroItems[position];
        }
        else if (mCurrentPage == 1)
        {
            mPreItem = mEquitItems[position];
        }
        mPreItem.SelectItem();

        SetCardItemData(mPreItem);
    }

    /// <summary>
    /// Redraws the info card for a row. The slot layout depends on the stuff count and is only
    /// applied to hero-page transforms. Then one of two branches fills the hero card (type 0) or
    /// the equipment card (type 1). With any other stuff count the layout is left as it was.
    /// </summary>
    void SetCardItemData(ComposeItem item)
    {
        int stuffC = item.mStuffs.Count;
        // Two stuffs: slot 2 and its button are hidden, and slots 0 and 1 move to x 40 and 320
        // with their buttons at x 140 and 420.
        if (stuffC == 2)
        {
            mHeroStuffTrans.FindChild("itemcard2").gameObject.SetActive(false);
            mHeroStuffTrans.FindChild("graycard2").gameObject.SetActive(false);
            mHeroStuffTrans.FindChild("itemcard0").localPosition = new Vector3(40, 116, 0);
            mHeroStuffTrans.FindChild("graycard0").localPosition = new Vector3(40, 116, 0);
            mHeroShiyongBtn1.transform.localPosition = new Vector3(140, -100, 0);

            mHeroStuffTrans.FindChild("itemcard1").localPosition = new Vector3(320, 116, 0);
            mHeroStuffTrans.FindChild("graycard1").localPosition = new Vector3(320, 116, 0);
            mHeroShiyongBtn2.transform.localPosition = new Vector3(420, -100, 0);

            mHeroShiyongBtn3.SetActive(false);
        }
        else if (stuffC == 3)
        {
            mHeroStuffTrans.FindChild("itemcard0").localPosition = new Vector3(-37, 116, 0);
            mHeroStuffTrans.FindChild("graycard0").localPosition = new Vector3(-37, 116, 0);
            mHeroShiyongBtn1.transform.localPosition = new Vector3(65, -100, 0);

            mHeroStuffTrans.FindChild("itemcard1").localPosition = new Vector3(194, 116, 0);
            mHeroStuffTrans.FindChild("graycard1").localPosition = new Vector3(194, 116, 0);
            mHeroShiyongBtn2.transform.localPosition = new Vector3(300, -100, 0);

            mHeroShiyongBtn3.SetActive(true);
        }
        if (item.type == 0)
        {


            ComposeData compose = item.data;
            HeroData heroData = ConfigManager.Instance.HeroConfigClass.GetHeroData(compose.id);
            int mQuality = heroData.quality;
            mHeroCardName.text = heroData.name;

            // Power is computed from attack and hp by LHelp.GetHeroPower.
            int _power = LHelp.GetHeroPower(heroData.attack, heroData.hp);

            // The digit group is shifted left by 17 units for each digit short of five. Power 1234
            // has 4 digits, so num is 1 and x is -17; power 56789 gives x 0.
            int num = 5 - _power.ToString().Length;
            Vector3 pos = mHeroCardPower.localPosition;
            pos.x = 0;
            pos.x -= num * 17;
            mHeroCardPower.localPosition = pos;
            LHelp.SetFightPowerNum("gj", LabelHelp.ParseNum(_power), mHeroCardPowerNums);

            mHeroCardBg.FindChild("top/l").GetComponent<UISprite>().spriteName = LHelp.GetQualityTopSpriteName(heroData.quality);
            mHeroCardBg.FindChild("top/r").GetComponent<UISprite>().spriteName = LHelp.GetQualityTopSpriteName(heroData.quality);
            mHeroCardBg.FindChild("btm/l").GetComponent<UISprite>().spriteName = LHelp.GetQualityBtmSpriteName(heroData.quality);
            mHeroCardBg.FindChild("btm/r").GetComponent<UISprite>().spriteName = LHelp.GetQualityBtmSpriteName(heroData.quality);
            mHeroCardBg.FindChild("centre").GetComponent<UISprite>().spriteName = LHelp.GetQualityCentreSpriteName(heroData.quality);

            // The nature tag is shown only for a nonzero natural value.
            if (heroData.natural != 0)
            {
                mHeroCardTrans.FindChild("tag").gameObject.SetActive(true);
                mHeroCardTrans.FindChild("tag/nature").GetComponent<UISprite>().spriteName = LHelp.GetNatualSpriteName(heroData.natural);
            }
            else
            {

                mHeroCardTrans.FindChild("tag").gameObject.SetActive(false);
            }

            // The old picture is cleared before the new model icon is set.
            mHeroCardModel.ClearData();
            mHeroCardModel.SetData(heroData.modelicon, Vector3.one);

            // Star i is shown when quality is at least i. Quality 4 shows stars 1 to 4 and hides 5
            // and 6; quality 0 or lower hides all six.
            for (int i = 1; i <= 6; i++)
            {
                if (mQuality >= i)
                {
                    mHeroCardStas.FindChild(i.ToString()).gameObject.SetActive(true);
                }
                else
                {
                    mHeroCardStas.FindChild(i.ToString()).gameObject.SetActive(false);
                }
            }
            // Hero slots are keyed 0 to 2, so a recipe with more than three stuffs throws here.
            for (int i = 0; i < item.mStuffs.Count; i++)
            {
                mHeroStuffs[i].SetData(item.mStuffs[i]);
            }

            // Cached for the compose handler, which branches on isContentState.
            isContent = item.IsContent;
            isContentState = item.State;

            // Not ready: the button is tinted black and its press scaling is turned off. The click
            // listener stays bound, so ClickComposeHeroBtn still runs and shows the "noCompose"
            // hint.
            if (!isContent)
            {
                mHeroComposeBtn.GetComponent<UISprite>().color = new Color(0, 0, 0);
                mHeroComposeBtn.GetComponent<UIButtonScale>().enabled = false;
            }
            else
            {
                mHeroComposeBtn.GetComponent<UISprite>().color = Color.white;
                mHeroComposeBtn.GetComponent<UIButtonScale>().enabled = true;
            }
        }
        else if (item.type == 1)
        {
            ComposeData compose = item.data;
            ItemsData itemData = ConfigManager.Instance.ItemsConfigClass.GetItemData(compose.id);
            int mQuality = itemData.quality;
            mEquitCardName.text = itemData.name;

            mEquitCardModel.ClearData();
            mEquitCardModel.SetData(itemData.cardmode, Vector3.one);

            // Subtype 1 uses the attack label sprite and subtype 2 the blood label sprite. Any
            // other subtype keeps whatever sprite was set before.
            if (itemData.subtype == 1)
            {
                mEquitCardTrans.FindChild("power/label").GetComponent<UISprite>().spriteName = "attackfont";
            }
            else if (itemData.subtype == 2)
            {
                mEquitCardTrans.FindChild("power/label").GetComponent<UISprite>().spriteName = "bloodfont";
            }

            // The item config must be an EquitmentData or this cast throws InvalidCastException.
            // Its first base property value is shown as power.
            int _power = ((EquitmentData)itemData).baseprops[0].PropValue;

            // Same five-digit offset rule as the hero card.
            int num = 5 - _power.ToString().Length;
            Vector3 pos = mEquitCardPower.localPosition;
            pos.x = 0;
            pos.x -= num * 17;
            mEquitCardPower.localPosition = pos;
            LHelp.SetFightPowerNum("gj", LabelHelp.ParseNum(_power), mEquitCardPowerNums);

            mEquitCardBg.FindChild("top/l").GetComponent<UISprite>().spriteName = LHelp.GetQualityTopSpriteName(itemData.quality);
            mEquitCardBg.FindChild("top/r").GetComponent<UISprite>().spriteName = LHelp.GetQualityTopSpriteName(itemData.quality);
            mEquitCardBg.FindChild("btm/l").GetComponent<UISprite>().spriteName = LHelp.GetQualityBtmSpriteName(itemData.quality);
            mEquitCardBg.FindChild("btm/r").GetComponent<UISprite>().spriteName = LHelp.GetQualityBtmSpriteName(itemData.quality);
            mEquitCardBg.FindChild("centre").GetComponent<UISprite>().spriteName = LHelp.GetQualityCentreSpriteName(itemData.quality);

            for (int i = 1; i <= 6; i++)
            {
                if (mQuality >= i)
                {
                    mEquitCardStas.FindChild(i.ToString()).gameObject.SetActive(true);
                }
                else
                {
                    mEquitCardStas.FindChild(i.ToString()).gameObject.SetActive(false);
                }
            }
            // Equipment slots, keyed 0 to 2 like the hero slots.
            for (int i = 0; i < item.mStuffs.Count; i++)
            {
                mEquitStuffs[i].SetData(item.mStuffs[i]);
            }

            isContent = item.IsContent;
            isContentState = item.State;

            if (!isContent)
            {
                mEquitComposeBtn.GetComponent<UISprite>().color = new Color(0, 0, 0);
                // Unlike the hero button, the equipment button's label sprite is tinted as well.
                mEquitComposeBtn.transform.FindChild("label").GetComponent<UISprite>().color = new Color(0, 0, 0);
                mEquitComposeBtn.GetComponent<UIButtonScale>().enabled = false;
            }
            else
            {
                mEquitComposeBtn.GetComponent<UISprite>().color = Color.white;
                mEquitComposeBtn.transform.FindChild("label").GetComponent<UISprite>().color = Color.white;
                mEquitComposeBtn.GetComponent<UIButtonScale>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Switches pages. Asking for the page already shown does nothing. Otherwise the scrollbar is
    /// reset, the panels, lists and tab sprites are toggled, the page's list is built or refreshed,
    /// and row key 1 is selected.
    /// </summary>
    void ShowContent(int index)
    {
        if (mCurrentPage == index)
        {
            return;
        }
        mBar.value = 0;
        if (index == 0)
        {
            mHeroInfoParent.gameObject.SetActive(true);
            mEquitInfoParent.gameObject.SetActive(false);

            mHeroParent.gameObject.SetActive(true);
            mEquitParent.gameObject.SetActive(false);

            // The active tab gets the "lightbtn" sprite and the other tab "commonbtn". Each tab
            // label switches between its 01 and 02 sprite.
            mHeroBtnTab.GetComponent<UISprite>().spriteName = "lightbtn";
            mEquitBtnTab.GetComponent<UISprite>().spriteName = "commonbtn";

            mHeroBtnTab.transform.FindChild("label").GetComponent<UISprite>().spriteName = "jijiaheti01";
            mEquitBtnTab.transform.FindChild("label").GetComponent<UISprite>().spriteName = "zhuangbeiheti02";

            InitHeroComposeList();
        }
        else if (index == 1)
        {
            mHeroInfoParent.gameObject.SetActive(false);
            mEquitInfoParent.gameObject.SetActive(true);

            mHeroParent.gameObject.SetActive(false);
            mEquitParent.gameObject.SetActive(true);

            mHeroBtnTab.GetComponent<UISprite>().spriteName = "commonbtn";
            mEquitBtnTab.GetComponent<UISprite>().spriteName = "lightbtn";

            mHeroBtnTab.transform.FindChild("label").GetComponent<UISprite>().spriteName = "jijiaheti02";
            mEquitBtnTab.transform.FindChild("label").GetComponent<UISprite>().spriteName = "zhuangbeiheti01";

            InitEquitCompseList();
        }
        // Must be set before ChangeSelcet, which picks the dictionary from mCurrentPage.
        mCurrentPage = index;

        // Every page change resets the selection to row key 1, so each page's config needs an
        // entry with index 1.
        ChangeSelcet(1);

    }

    void ClickHeroTabEvent(GameObject go)
    {
        ShowContent(0);
    }

    void ClickEquitTabEvent(GameObject go)
    {
        ShowContent(1);
    }

    /// <summary>
    /// Runs the hero compose when the selected row is ready and its state is ENOUGH. It frees each
    /// stuff hero's gear, deletes the stuff heroes, adds the target hero and puts it in formation,
    /// then fills the result card and starts the delayed result chain. For state STUFF_UPGRADE it
    /// shows a formation hint. If the row is not ready it shows the "noCompose" hint.
    /// </summary>
    void ClickComposeHeroBtn(GameObject go)
    {
        if (isGeting) return;
		Debug.LogError(" content :" + mPreItem.IsContent);
        if (mPreItem.IsContent)
        {
            if (isContentState == (int)ComposeState.ENOUGH)
            {
                // Set before any role data changes, so the button stays blocked until
                // HideGetCardContent.
                isGeting = true;
				for(int i=0; i<mPreItem.mStuffs.Count; i++)
				{
					
					StuffStateData mStuff = mPreItem.mStuffs[i];
					// The weapon and equipment linked to a stuff hero have equipheroid reset to 0
					// before that hero is deleted, so no item keeps the id of a removed hero.
					ItemObject mWeapon = ServiceManager.ServiceScene.GetMainRole().GetWeaponByEquitHeroId(mStuff.herodata.id);
					ItemObject mEquitment = ServiceManager.ServiceScene.GetMainRole().GetEquipmentByEquitHeroId(mStuff.herodata.id);
					if (mWeapon != null)
					{
						mWeapon.equipheroid = 0;
					}
					if (mEquitment != null)
					{
						mEquitment.equipheroid = 0;
					}
					
					ServiceManager.ServiceScene.GetMainRole().DelNpc(mPreItem.mStuffs[i].herodata.id);					
				}

                // The new hero is created from the compose target's config id.
                NpcObject mobj = ServiceManager.AddNPC(mPreItem.data.id);
                // The main hero's isFormation is set to 0 and saved first, then the new hero is
                // placed in formation slot 1.
                NpcObject heroMain = ServiceManager.ServiceScene.GetMainRole().GetMainHeroNpc();
                if (heroMain != null)
                {
                    heroMain.isFormation = 0;
                    ServiceManager.UpdateNpcInfo(heroMain);
                }
                ServiceManager.ServiceScene.GetMainRole().SetHeroFormationOn(mobj, 1);
                // Task check 6 is run after a hero compose; the equipment compose uses 7.
                ServiceManager.CheckUserTask(6);
                mGetCard.gameObject.SetActive(true);
                mGetCard2.gameObject.SetActive(false);

                HeroData data = ConfigManager.Instance.HeroConfigClass.GetHeroData(mPreItem.data.id);
                string name = TextItemManager.getInstance().GetText("composeHeroName") + data.name;
                MsgHintController.getInstance().Hint(name);
                // ShowNumHint runs 1.5 seconds later and reads position at that moment.
                CSharpEnumerator.Instance.YieldReturn(1.5f,ShowNumHint);
                mGetCard.FindChild("name").GetComponent<UILabel>().text = data.name;

                Transform bgTran = mGetCard.transform.FindChild("bg");
                bgTran.FindChild("top/l").GetComponent<UISprite>().spriteName = LHelp.GetQualityTopSpriteName(data.quality);
                bgTran.FindChild("top/r").GetComponent<UISprite>().spriteName = LHelp.GetQualityTopSpriteName(data.quality);
                bgTran.FindChild("btm/l").GetComponent<UISprite>().spriteName = LHelp.GetQualityBtmSpriteName(data.quality);
                bgTran.FindChild("btm/r").GetComponent<UISprite>().spriteName = LHelp.GetQualityBtmSpriteName(data.quality);
                bgTran.FindChild("centre").GetComponent<UISprite>().spriteName = LHelp.GetQualityCentreSpriteName(data.quality);

                // Builds a fresh digit array for the result card, in the same reversed child order
                // that Init uses.
                Transform tran = mGetCard.FindChild("power/num");
                UISprite[] nums = new UISprite[5];
                nums[0] = tran.FindChild("4").GetComponent<UISprite>();
                nums[1] = tran.FindChild("3").GetComponent<UISprite>();
                nums[2] = tran.FindChild("2").GetComponent<UISprite>();
                nums[3] = tran.FindChild("1").GetComponent<UISprite>();
                nums[4] = tran.FindChild("0").GetComponent<UISprite>();

                int _power = LHelp.GetHeroPower(data.attack, data.hp);

                // Same five-digit offset rule as SetCardItemData: a three-digit power gives x -34.
                int num = 5 - _power.ToString().Length;
                Vector3 pos = tran.localPosition;
                pos.x = 0;
                pos.x -= num * 17;
                tran.localPosition = pos;
                LHelp.SetFightPowerNum("gj", LabelHelp.ParseNum(_power), nums);

                if (data.natural != 0)
                {
                    mGetCard.FindChild("tag").gameObject.SetActive(true);
                    mGetCard.FindChild("tag/nature").GetComponent<UISprite>().spriteName = LHelp.GetNatualSpriteName(data.natural);
                }
                else
                {

                    mGetCard.FindChild("tag").gameObject.SetActive(false);
                }

                mGetCard.FindChild("pic").GetComponent<AsynTexture>().ClearData();
                mGetCard.FindChild("pic").GetComponent<AsynTexture>().SetData(data.modelicon, Vector3.one);

                mNameLabel.GetComponent<UILabel>().text = data.name;

                Transform cardBG = mGetCard.FindChild("stars");
                int mQuality = data.quality;
                for (int i = 1; i <= 6; i++)
                {
                    if (mQuality >= i)
                    {
                        cardBG.FindChild(i.ToString()).gameObject.SetActive(true);
                    }
                    else
                    {
                        cardBG.FindChild(i.ToString()).gameObject.SetActive(false);
                    }
                }

                // The effect depends on the recipe's stuff count; other counts show no effect.
                if (mPreItem.mStuffs.Count == 2)
                {
                    mComposeEffect2.SetActive(true);
                }
                else if (mPreItem.mStuffs.Count == 3)
                {
                    mComposeEffect.SetActive(true);
                }

                // The result panel opens 1.0 second after the click. By then both compose effects
                // have played, and ShowGetItemPanel hides them.
                CSharpEnumerator.Instance.YieldReturn(1.0f,ShowGetItemPanel);
				PlayBuySuccessedSound();
                // Fires "event_017" on CSharpRoot and reports the gain through DCItem with fixed
                // arguments.
                CSharpRoot.Instance.SendEvent("event_017");
                DCItem.get("获得合体星神", "星神", 1, "合体获得");
            }
            else if (isContentState == (int)ComposeState.STUFF_UPGRADE)
            {
                // Names the first stuff in FORMATION state, looked up by its herodata.npcId. If no
                // stuff matches, an empty name is formatted into the hint.
                string name = string.Empty;
                for (int i = 0; i < mPreItem.mStuffs.Count; i++)
                {
                    if (mPreItem.mStuffs[i].state == (int)ComposeStuffState.FORMATION)
                    {
                        HeroData data = ConfigManager.Instance.HeroConfigClass.GetHeroData(mPreItem.mStuffs[i].herodata.npcId);
                        name = data.name;
                        break;
                    }
                }
                string msg = TextItemManager.getInstance().GetText("compose_hint_hero_formation");
                MsgHintController.getInstance().Hint(string.Format(msg, name));
            }
        }
        else
        {
            MsgHintController.getInstance().Hint(TextItemManager.getInstance().GetText("noCompose"));
            // When the charge diamond type is 1, the branch body is empty, so only the hint above
            // is shown.
            if (GameConfig.GetChargeDiamondType() == 1)
            {

            }
        }
        // Runs on every path that gets past the isGeting check, including a successful compose, so
        // mGetCard ends inactive. The text and sprites set above remain on it.
        mGetCard.gameObject.SetActive(false);
    }

    /// <summary>
    /// Scheduled by the hero compose. Positions 1 and 2 each pass a fixed pair of strings to
    /// UpdataHint; any other position shows nothing.
    /// </summary>
    public void ShowNumHint()
    {
        if (position == 1)
        {
            MsgHintController.getInstance().UpdataHint("42000","+6000");
        }
        else if (position == 2)
        {
            MsgHintController.getInstance().UpdataHint("28000","+40000");
        }
        
    }


    /// <summary>
    /// Runs the equipment compose when the selected row is ready and its state is ENOUGH. It frees
    /// the diamonds in each stuff item, deletes one of each stuff item, adds the target item and
    /// equips it on the main hero, then fills mGetCard2 and starts the delayed chain through
    /// ShowGetItemPanel2. For state STUFF_EQUIPMENTING it names the equipped stuff in a hint.
    /// </summary>
    void ClickComposeEquitBtn(GameObject go)
    {
        if (isGeting) return;

        if (mPreItem.IsContent)
        {
            if (isContentState == (int)ComposeState.ENOUGH)
            {
                isGeting = true;

                for (int i = 0; i < mPreItem.mStuffs.Count; i++)
                {
                    StuffStateData mStuff = mPreItem.mStuffs[i];
                    // Each diamond fitted into the stuff equipment gets equipitemid 0 before its
                    // host is deleted.
                    List<ItemObject> lstDiamonds = ServiceManager.ServiceScene.GetMainRole().GetDiamonodsByEquipmentId(mStuff.equitdata.itemid);
                    foreach (ItemObject diamond in lstDiamonds)
                    {
                        diamond.equipitemid = 0;
                    }

                    ServiceManager.ServiceScene.GetMainRole().DelItem(mPreItem.mStuffs[i].equitdata.itemid, 1);
                }

                //增加装备
                ItemObject mItem = ServiceManager.AddItem(mPreItem.data.id, 1);
                // The subtype comes from the config of the item just added.
                ItemsData itemsData = ConfigManager.Instance.ItemsConfigClass.GetItemData(mItem.itemid);

                NpcObject heroMain = ServiceManager.ServiceScene.GetMainRole().GetMainHeroNpc();
                // Subtype 1 goes into the weapon slot and subtype 2 into the equipment slot. Other
                // subtypes are added to the role but not equipped.
                if (itemsData.subtype == 1)
                {
                    ServiceManager.ServiceScene.GetMainRole().SetHeroWeapon(heroMain, mItem);
                }
                else if (itemsData.subtype == 2)
                {
                    ServiceManager.ServiceScene.GetMainRole().SetHeroEquitment(heroMain, mItem);
                }

                ServiceManager.CheckUserTask(7);

                mGetCard.gameObject.SetActive(false);
                mGetCard2.gameObject.SetActive(true);

                ItemsData data = ConfigManager.Instance.ItemsConfigClass.GetItemData(mPreItem.data.id);
                mGetCard2.FindChild("name").GetComponent<UILabel>().text = data.name;

                mGetCard2.FindChild("pic").GetComponent<AsynTexture>().ClearData();
                mGetCard2.FindChild("pic").GetComponent<AsynTexture>().SetData(data.cardmode, Vector3.one);

                Transform bgTran = mGetCard2.transform.FindChild("bg");
                bgTran.FindChild("top/l").GetComponent<UISprite>().spriteName = LHelp.GetQualityTopSpriteName(data.quality);
                bgTran.FindChild("top/r").GetComponent<UISprite>().spriteName = LHelp.GetQualityTopSpriteName(data.quality);
                bgTran.FindChild("btm/l").GetComponent<UISprite>().spriteName = LHelp.GetQualityBtmSpriteName(data.quality);
                bgTran.FindChild("btm/r").GetComponent<UISprite>().spriteName = LHelp.GetQualityBtmSpriteName(data.quality);
                bgTran.FindChild("centre").GetComponent<UISprite>().spriteName = LHelp.GetQualityCentreSpriteName(data.quality);

                mNameLabel.GetComponent<UILabel>().text = data.name;

                Transform cardBG = mGetCard2.FindChild("stars");
                int mQuality = data.quality;
                for (int i = 1; i <= 6; i++)
                {
                    if (mQuality >= i)
                    {
                        cardBG.FindChild(i.ToString()).gameObject.SetActive(true);
                    }
                    else
                    {
                        cardBG.FindChild(i.ToString()).gameObject.SetActive(false);
                    }
                }

                // Equipment composes always use mComposeEffect, whatever the stuff count.
                mComposeEffect.SetActive(true);

                // Same 1.0 second delay as the hero flow, but it leads to the equipment variant of
                // the panel.
                CSharpEnumerator.Instance.YieldReturn(1.0f,ShowGetItemPanel2);
				PlayBuySuccessedSound();

                CSharpRoot.Instance.SendEvent("event_018");

            }
            else if (isContentState == (int)ComposeState.STUFF_EQUIPMENTING)
            {
                // Names the first stuff in FORMATION state, read from the item config through
                // equitdata.itemid.
                string name = string.Empty;
                for (int i = 0; i < mPreItem.mStuffs.Count; i++)
                {
                    if (mPreItem.mStuffs[i].state == (int)ComposeStuffState.FORMATION)
                    {
                        ItemsData data = ConfigManager.Instance.ItemsConfigClass.GetItemData(mPreItem.mStuffs[i].equitdata.itemid);
                        name = data.name;
                        break;
                    }
                }
                string msg = TextItemManager.getInstance().GetText("compose_hint_equip_equiped");
                MsgHintController.getInstance().Hint(string.Format(msg, name));
            }
            
        }
        else
        {
			// If the row is not ready and the charge diamond type is 1, the diamond shop opens
			// with type 1; otherwise nothing happens.
			if(GameConfig.GetChargeDiamondType() == 1)
			{
				NotDiamondshopController.getInstance().SetType(1);			
				NotDiamondshopController.getInstance().InitUI();	
			}
        }
    }

    /// <summary>
    /// Handler for the "ShowUnGetCard" event. args must be a StuffStateData. Its gettype picks
    /// where the player is sent to obtain a missing stuff, and each target handler closes this UI
    /// first. LINT_CARBON leads to EventGoLottery and LINT_NEXTCARBON to EventGoCarbon.
    /// </summary>
    void ShowDisGetCard(object data)
    {
        StuffStateData mData = (StuffStateData)data;
        int mType = mData.gettype;
        if (mType == (int)ComposeStuffGetLintType.LINT_LOTTERY)
        {
            // For the LEGEND value of GameConfig.GetmNum(), a fixed hint is shown only when both
            // the number-type and pay-channel checks match. Otherwise nothing happens. For NAKED
            // the gift screen opens.
            if (GameConfig.GetmNum() == (int)mlinType.LEGEND)              //版本
            {
                if (CSharpRoot.Instance.GetNumType() == ((int)mchannelType.child).ToString() && GameConfig.GetPayChannel() == (int)mchannelType.googles)
                {
                    MsgHintController.getInstance().Hint("暂未开放此礼包！敬请期待！");
                }
            }
            else if (GameConfig.GetmNum() == (int)mlinType.NAKED)               //版本
            {
                EventGoGift(null);
 
            }
        }
        else if (mType == (int)ComposeStuffGetLintType.LINT_SHOP)
        {
            EventGoShop(null);
        }
        else if (mType == (int)ComposeStuffGetLintType.LINT_CARBON)
        {
            EventGoLottery(null);
        }
        else if (mType == (int)ComposeStuffGetLintType.LINT_NEXTCARBON)
        {
            EventGoCarbon(null);
        }
        else if (mType == (int)ComposeStuffGetLintType.LINT_VIP)
        {
            EventGoVip(null);
        }
    }

    void HideUnGetCard(GameObject go)
    {
    }

    /// <summary>
    /// Starts the hero result reveal, but only while UIRoot is non-null. It hides the effects and
    /// both lists, shows the result panel and mEffect, hides the hint, name and card so they can
    /// appear in steps, and schedules ShowCard 0.3 seconds later.
    /// </summary>
    void ShowGetItemPanel()
    {
        if (UIRoot != null)
        {
            mComposeEffect.SetActive(false);
            mComposeEffect2.SetActive(false);
            mGetItemPanel.gameObject.SetActive(true);
            mHeroParent.gameObject.SetActive(false);
            mEquitParent.gameObject.SetActive(false);
			mEffect.SetActive(true);
            mHint.gameObject.SetActive(false);
            mNameLabel.gameObject.SetActive(false);
            mGetCard.gameObject.SetActive(false);

            CSharpEnumerator.Instance.YieldReturn(0.3f, ShowCard);
        }
    }

    /// <summary>
    /// Equipment counterpart of ShowGetItemPanel. It hides mGetCard2 and schedules ShowCard2.
    /// </summary>
    void ShowGetItemPanel2()
    {
        if (UIRoot != null)
        {
            mComposeEffect.SetActive(false);
            mComposeEffect2.SetActive(false);
            mGetItemPanel.gameObject.SetActive(true);
            mHeroParent.gameObject.SetActive(false);
            mEquitParent.gameObject.SetActive(false);
			mEffect.SetActive(true);
            mHint.gameObject.SetActive(false);
            mNameLabel.gameObject.SetActive(false);
            mGetCard2.gameObject.SetActive(false);

            CSharpEnumerator.Instance.YieldReturn(0.3f, ShowCard2);
        }
    }

    /// <summary>
    /// Shows the equipment card and scales it up from half size over 0.3 seconds. ShowLabel follows
    /// after another 0.3 seconds.
    /// </summary>
    void ShowCard2()
    {
        if (mGetCard2 != null)
        {
            mGetCard2.gameObject.SetActive(true);
            iTween.ScaleFrom(mGetCard2.gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.3f));

            CSharpEnumerator.Instance.YieldReturn(0.3f, ShowLabel);

        }
    }

    /// <summary>
    /// Runs an iTween scale-from-half on mGetCard over 0.3 seconds, then schedules ShowLabel after
    /// 0.3 seconds.
    /// </summary>
    void ShowCard()
    {
        if (mGetCard != null)
        {
            mGetCard.gameObject.SetActive(false);
            iTween.ScaleFrom(mGetCard.gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.3f));

            CSharpEnumerator.Instance.YieldReturn(0.3f,ShowLabel);

        }
    }

    /// <summary>
    /// For a hero row, the 3D model is spawned. The name label then slides in from local y -240
    /// over 0.4 seconds, and ShowHint follows after 0.5 seconds. From the click, the steps fall at
    /// about 1.0, 1.3, 1.6 and 2.1 seconds.
    /// </summary>
    void ShowLabel()
    {
        if (mNameLabel != null)
        {
            if (mPreItem.type == 0)
                ShowModel(mPreItem.data.id);

            mNameLabel.gameObject.SetActive(true);
            iTween.MoveFrom(mNameLabel.gameObject, iTween.Hash("y", -240f, "time", 0.4f, "islocal", true));

            CSharpEnumerator.Instance.YieldReturn(0.5f,ShowHint);

        }
    }

    /// <summary>
    /// The hint appears last. It is the click target bound to HideGetCardContent, so the panel can
    /// only be closed once the whole chain has run.
    /// </summary>
    void ShowHint()
    {
        if (mHint != null)
        {
            mHint.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Closes the result panel. It unblocks composing, restores the list of the current page,
    /// reruns the selected row's content check now that its stuffs are consumed, and redraws the
    /// card before the spawned model is destroyed.
    /// </summary>
    void HideGetCardContent(GameObject go)
    {
        isGeting = false;
        mGetItemPanel.gameObject.SetActive(false);
        if (mCurrentPage == 0)
        {
            mHeroParent.gameObject.SetActive(true);
        }
        else if (mCurrentPage == 1)
        {
            mEquitParent.gameObject.SetActive(true);
        }
        mPreItem.CheckContent();
		Debug.LogError("content :" + mPreItem.IsContent);
        SetCardItemData(mPreItem);

        GameObjectTool.Destroy(mShowModel);
    }


    void EventGoShop(GameObject go)
    {
        // Each jump closes this UI by its resource path before opening the target screen.
        UIManager.CloseUI("force/ui/composeui/composeui");
        // The shop controller gets flag 1 before InitUI builds it.
        ShopController.getInstance().Setflay(1);
        ShopController.getInstance().InitUI();
    }

    void EventGoLottery(GameObject go)
    {
        UIManager.CloseUI("force/ui/composeui/composeui");
        LotteryController.getInstance().InitUI();
        
    }

    void EventGoCarbon(GameObject go)
    {
        UIManager.CloseUI("force/ui/composeui/composeui");
        CarbonController.getInstance().InitUI();
    }

    /// <summary>
    /// Closes this UI, then opens a gift shop tab, but only when GameConfig.GetChargeSuit() returns
    /// 1. Position 1 maps to tab 1025 and position 2 to tab 1029, each gated by
    /// CheckGiftShopOverCount with the COMPOSE limit. When that check fails, the "suitgift_limit"
    /// hint is shown instead.
    /// </summary>
    void EventGoGift(GameObject go)
    { 

        UIManager.CloseUI("force/ui/composeui/composeui");
		if(GameConfig.GetChargeSuit() == 1)
		{
	        List<int> ids = ConfigManager.Instance.ChargeShopConfigClass.GetAllGiftShopId();
	        List<string> lstBuys = ServiceManager.ServiceScene.GetMainRole().GetAstrictshops();
	
	        if (position == 1)
	        {
				if(ServiceManager.ServiceScene.GetMainRole().CheckGiftShopOverCount("1025",(int)ShopLimitType.COMPOSE))
				{
	            	GiftShoppingController.getInstance().SetGiftShopTab(1025);
	            	GiftShoppingController.getInstance().InitUI();	
				}
				else
				{
					MsgHintController.getInstance().Hint(TextItemManager.getInstance().GetText("suitgift_limit"));
				}
	        }
	        else if (position == 2)
	        {
				if(ServiceManager.ServiceScene.GetMainRole().CheckGiftShopOverCount("1029",(int)ShopLimitType.COMPOSE))
				{
	            	GiftShoppingController.getInstance().SetGiftShopTab(1029);
	            	GiftShoppingController.getInstance().InitUI();
				}
				else
				{
					MsgHintController.getInstance().Hint(TextItemManager.getInstance().GetText("suitgift_limit"));
				}
	
	        }
	        else
	        {
	 
	        }
		}
    }

    void EventGoVip(GameObject go)
    {
        UIManager.CloseUI("force/ui/composeui/composeui");
        VipController.getInstance().InitUI();
    }


    /// <summary>
    /// Starts a stage run for the first stuff. It sets the controller's ISshiyong flag, sets the
    /// fight carbon to elite type ELITE_SHIYONG level 1, and stores the first stuff id of the
    /// selected hero recipe in IsshiyongID before loading that sub mission's map.
    /// </summary>
    void HeroShiyongBtn1Click(GameObject go)
    {
        ComposeController.getInstance().ISshiyong = true;
        FightManager.GetInstance().SetCarbon((int)CarbonType.ELITE, (int)EliteCarbonType.ELITE_SHIYONG, 1);
        SubMissionData subData = null;

        subData = ConfigManager.Instance.MissionConfigClass.GetSubMissionData((int)EliteCarbonType.ELITE_SHIYONG, 1);

        ComposeListData Hcomposelist = ConfigManager.Instance.ComposeConfigClass.GetComposemData(0);
        ComposeData composem = null;
        // Only positions 1 and 2 are mapped, to hero compose entries 0 and 1. The handler needs
        // one of them, since composem is dereferenced next.
        if (position == 1)
        {
            composem = Hcomposelist.ComposeList[0];
        }
        else if (position == 2)
        {
            composem = Hcomposelist.ComposeList[1];
        }
        ComposeStuff Stuff = composem.mStuffs[0];
        int shiyongid = Stuff.id;

        ComposeController.getInstance().IsshiyongID = shiyongid;

        SwitchLevel.LoadLevel(subData.map);
	}

    /// <summary>
    /// Same as HeroShiyongBtn1Click, but stores the id of the recipe's second stuff.
    /// </summary>
    void HeroShiyongBtn2Click(GameObject go)
    {
        ComposeController.getInstance().ISshiyong = true;
        FightManager.GetInstance().SetCarbon((int)CarbonType.ELITE, (int)EliteCarbonType.ELITE_SHIYONG, 1);
        SubMissionData subData = null;

        subData = ConfigManager.Instance.MissionConfigClass.GetSubMissionData((int)EliteCarbonType.ELITE_SHIYONG, 1);

        ComposeListData Hcomposelist = ConfigManager.Instance.ComposeConfigClass.GetComposemData(0);
        ComposeData composem = null;

        if (position == 1)
        {
            composem = Hcomposelist.ComposeList[0];
        }
        else if (position == 2)
        {
            composem = Hcomposelist.ComposeList[1];
        }
        ComposeStuff Stuff = composem.mStuffs[1];
        int shiyongid = Stuff.id;

        ComposeController.getInstance().IsshiyongID = shiyongid;

        SwitchLevel.LoadLevel(subData.map);
	}
    /// <summary>
    /// Same as the other two, but reads the third stuff. Its button is shown only for three-stuff
    /// recipes.
    /// </summary>
    void HeroShiyongBtn3Click(GameObject go)
    {
        ComposeController.getInstance().ISshiyong = true;
        FightManager.GetInstance().SetCarbon((int)CarbonType.ELITE, (int)EliteCarbonType.ELITE_SHIYONG, 1);
        SubMissionData subData = null;

        subData = ConfigManager.Instance.MissionConfigClass.GetSubMissionData((int)EliteCarbonType.ELITE_SHIYONG, 1);

        ComposeListData Hcomposelist = ConfigManager.Instance.ComposeConfigClass.GetComposemData(0);
        ComposeData composem = null;
        if (position == 1)
        {
            composem = Hcomposelist.ComposeList[0];
        }
        else if (position == 2)
        {
            composem = Hcomposelist.ComposeList[1];
        }
        ComposeStuff Stuff = composem.mStuffs[2];
        int shiyongid = Stuff.id;

        ComposeController.getInstance().IsshiyongID = shiyongid;

        SwitchLevel.LoadLevel(subData.map);
    }

    /// <summary>
    /// Subscribes to two ComposeController events and sets the click handlers. Setting onClick
    /// replaces any earlier delegate on that object.
    /// </summary>
    void RisEventListener()
    {
        ComposeController.getInstance().AddEventListener("ChangeHeroData", ChangeSelcet);
        ComposeController.getInstance().AddEventListener("ShowUnGetCard", ShowDisGetCard);

        UIEventListener.Get(mHeroBtnTab).onClick = ClickHeroTabEvent;
        UIEventListener.Get(mEquitBtnTab).onClick = ClickEquitTabEvent;
        UIEventListener.Get(mHeroComposeBtn).onClick = ClickComposeHeroBtn;
        UIEventListener.Get(mEquitComposeBtn).onClick = ClickComposeEquitBtn;
        UIEventListener.Get(mHint.gameObject).onClick = HideGetCardContent;
        UIEventListener.Get(mHeroCardTrans.gameObject).onClick = HeroCardItemClickEvent;
        UIEventListener.Get(mEquitCardTrans.gameObject).onClick = EquipCardItemClickEvent;

        UIEventListener.Get(mHeroShiyongBtn1).onClick = HeroShiyongBtn1Click;
        UIEventListener.Get(mHeroShiyongBtn2).onClick = HeroShiyongBtn2Click;
        UIEventListener.Get(mHeroShiyongBtn3).onClick = HeroShiyongBtn3Click;

    }

    /// <summary>
    /// Reverses RisEventListener: it removes the same controller delegates and nulls each onClick.
    /// </summary>
    void RemoveListener()
    {
        ComposeController.getInstance().RemoveEventListener("ChangeHeroData", ChangeSelcet);
        ComposeController.getInstance().RemoveEventListener("ShowUnGetCard", ShowDisGetCard);

        UIEventListener.Get(mHeroBtnTab).onClick = null;
        UIEventListener.Get(mEquitBtnTab).onClick = null;
        UIEventListener.Get(mHeroComposeBtn).onClick = null;
        UIEventListener.Get(mEquitComposeBtn).onClick = null;
        UIEventListener.Get(mHint.gameObject).onClick = null;
        UIEventListener.Get(mHeroCardTrans.gameObject).onClick = null;
        UIEventListener.Get(mEquitCardTrans.gameObject).onClick = null;

        UIEventListener.Get(mHeroShiyongBtn1).onClick = null;
        UIEventListener.Get(mHeroShiyongBtn2).onClick = null;
        UIEventListener.Get(mHeroShiyongBtn3).onClick = null;
    }




    /// <summary>
    /// Listeners are removed before the base teardown, so the ComposeController instance holds no
    /// delegates into this object afterwards.
    /// </summary>
    public override void Destroy()
    {
        RemoveListener();
        mUITexture = null;
        base.Destroy();
    }
}

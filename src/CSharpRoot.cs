using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CLRSharp;
using System.IO;
using Mono.Cecil.Cil;
using Mono.Cecil.Pdb;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml;
using AdvancedInspector;

public class CSharpRoot : MonoBehaviour
{
    private CLRSharp_Environment env;
    private ICLRType wantType;
    public static CSharpRoot Instance;
    private ThreadContext context;

    private string URL_ANDROID = "Android";

    private string URL_SERVER_XML = "/unforce/UnforceAndroidXML.xml";
    private string URL_SERVER_RES = string.Empty;
    private string URL_PATH = "http://data.example/cdn/DragonFighter/Release/";

    private string URL_SERVER_CONFIG = string.Empty;
    private string URL_NUM_CONFIG = string.Empty;
    private string CHANNEL_NAME = "RENBENEXGame";
    private string REGION_NAME = "00";
    private string VERSION_NAME = "4.3";
    private string NUM_TYPE = "-1";


    public bool LSharpEnvInited = false;
    private bool mWebInited = false;
    public ResourcesUpdater mUpdater;

    #region MethodInstance

    private IMethod method;
    private IMethod methodAssetsLoadComplete;
    private IMethod methodUpdate;
    private IMethod methodFixedUpdate;
    private IMethod methodLateUpdate;
    private IMethod methodRecieveS2C;
    private IMethod methodLinkResult;
    private IMethod methodFunctionType;
    private IMethod methodQuit;
    private IMethod methodAllLoaded;
    private IMethod methodPayCallBack;
    private IMethod methodExchangeCallBack;
    private IMethod methodNetErrorCallBack;

    #endregion MethodInstance

    #region FieldInstance

    private UILabel mUpdateLabel;
    private string webConfig;
    private List<string> WebConfigMembers;
    private int mClosingIndex;
    private bool mClosing;

    #endregion FieldInstance



    private void OnApplicationQuit()
    {
        DBVersionManager.CloseLocalDB();
    }

    public void SdkExit()
    {

        RENBENEXGame.Exit();
    }
    public string GetChannelName()
    {
        return CHANNEL_NAME;
    }

    public string GetNumType()
    {
        return NUM_TYPE;
    }


    public CSharpRoot()
    {
    }
    void Awake()
    {
        Instance = this;
        Application.targetFrameRate = 45;
        IAPPropID.Init();
        CHANNEL_NAME = RENBENEXGame.GetChannelId();
        REGION_NAME = RENBENEXGame.GetRegionID();
        VERSION_NAME = Application.version;
        NUM_TYPE = RENBENEXGame.GetNumType();
        URL_SERVER_CONFIG = URL_PATH + CHANNEL_NAME + "/" + REGION_NAME + "/" + VERSION_NAME + "/Config.xml";
        URL_NUM_CONFIG = URL_PATH + REGION_NAME + "/" + NUM_TYPE + "/Config.txt";
        Debug.Log(URL_SERVER_CONFIG);
        Debug.Log(URL_NUM_CONFIG);
        DontDestroyOnLoad(gameObject);
        WebGet();
    }

    void Start()
    {
        Debug.Log("Init Umeng SDK");

        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "");
        Umeng.Analytics.SetLogEnabled(true);
        Umeng.Analytics.SetLogEncryptEnabled(true);

    }
    IEnumerator CheckOnline()
    {
        yield return new WaitForSeconds(2.0f);

        if (!mWebInited)
        {
            mWebInited = true;
            StartCoroutine(StartCheck());
        }
    }


    IEnumerator DontCheckUpdate()
    {
        yield return new WaitForSeconds(0.3f);

        CheckUpdate(false);
    }

    void WebGet()
    {
        WebGetMsg msg = new WebGetMsg();
        msg.absolutePath = URL_SERVER_CONFIG;
        msg.SetUrl(URL_SERVER_CONFIG);
        CThreadManager.GetInstance().PushMsg(enumThreadID.enumThread_Web, msg);
        StartCoroutine(CheckOnline());
        StartCoroutine(GetNumConfig());
    }
    IEnumerator GetNumConfig()
    {
        WWW www = new WWW(URL_NUM_CONFIG);
        yield return www;

        if (www.error == null)
        {
            Debug.LogError(www.text);
            if (www.text == "1")
            {
                GameConfig.SetWhite1(1);
            }
        }
        else
        {
            Debug.LogError(www.error);
		}
    }
    public void WebGetFail()
    {
        Debug.LogError("WebGetFail");
        if (mWebInited)
            return;
        mWebInited = true;
        StartCoroutine(StartCheck());
    }
    public void ReadLocalXML()
    {
        TextAsset binAsset = Resources.Load("force/config/Test", typeof(TextAsset)) as TextAsset;
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(binAsset.text);
        SetXMLInfo2(xml);
    }

    private void SetXMLInfo2(XmlDocument xml)
    {
        Debug.Log("Local Data is Dispose ..........");

        XmlNode node = null;

        node = xml.SelectSingleNode("root/VersionType");
        GameConfig.SetVersionType(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/VersionCode");
        GameConfig.SetVersionCode(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/PayType");
        GameConfig.SetPayType(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/OpValid1");
        GameConfig.SetOpValid1(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/OpValid2");
        GameConfig.SetOpValid2(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/OpValid3");
        GameConfig.SetOpValid3(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/WindowPlace");
        GameConfig.SetWindowPlace(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/WindowPack");
        GameConfig.SetWindowPack(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/PackRandom");
        GameConfig.SetPackRandom(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/WindowTime");
        GameConfig.SetWindowTime(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/LoadingWindow");
        GameConfig.SetLoadingWindow(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/Pack");
        GameConfig.SetPack(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/ClosePlace");
        GameConfig.SetClosePlace(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/CloseStyle");
        GameConfig.SetCloseStyle(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/ButtonSize");
        GameConfig.SetButtonSize(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/ButtonStyle");
        GameConfig.SetButtonStyle(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/BuyStyle");
        GameConfig.SetBuyStyle(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/Finger");
        GameConfig.SetFinger(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/WinBouns");
        GameConfig.SetWinBouns(node.Attributes.GetNamedItem("value").Value);
        node = xml.SelectSingleNode("root/LineBouns");
        GameConfig.SetLineBouns(node.Attributes.GetNamedItem("value").Value);

    }


    public void PayWebGet()
    {
        PayWebGetMsg msg = new PayWebGetMsg();
        msg.absolutePath = URL_SERVER_CONFIG;
        msg.SetUrl(URL_SERVER_CONFIG);
        CThreadManager.GetInstance().PushMsg(enumThreadID.enumThread_Web, msg);
    }
    public void PaySetXMLInfo(XmlDocument xml)
    {
        Debug.LogError("PaySetXMLInfo");
        GameConfig.SetWebGet(true);

        XmlNode node = null;

        node = xml.SelectSingleNode("root/PayChannel");
        Debug.Log("int.Parse(node.Attributes.GetNamedItem().Value)" + int.Parse(node.Attributes.GetNamedItem("id").Value));
        GameConfig.SetPayChannel(int.Parse(node.Attributes.GetNamedItem("id").Value));
        SetPayChannel();
    }

	public void SetWebconfig(string configtxt)
	{
		Debug.LogError ("SetXMLInfotrue:" + mWebInited);
		webConfig = configtxt;
	}
    public void SetXMLInfo(XmlDocument xml)
    {
        Debug.LogError("SetXMLInfotrue:" + mWebInited);
        if (mWebInited)
            return;
			mWebInited = true;

        GameConfig.SetWebGet(true);

        XmlNode node = null;

        node = xml.SelectSingleNode("root/ChargeCoinType");
        GameConfig.SetChargeCoinType(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeDiamondType");
        GameConfig.SetChargeDiamondType(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeNewUser");
        GameConfig.SetChargeNewUser(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeUpdateHero");
        GameConfig.SetChargeUpdateHero(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeUpdateEquip");
        GameConfig.SetChargeUpdateEquip(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeUpdateSettle");
        GameConfig.SetChargeUpdateSettle(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeMaxHero");
        GameConfig.SetChargeMaxHero(int.Parse(node.Attributes.GetNamedItem("id").Value));
        Debug.LogError("SetChargeMaxHero :" + int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeMaxEquip");
        GameConfig.SetChargeMaxEquip(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeMaxSettle");
        GameConfig.SetChargeMaxSettle(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeMaxGuide");
        GameConfig.SetChargeMaxGuide(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeBtn");
        GameConfig.SetChargeBtn(node.Attributes.GetNamedItem("id").Value);
        node = xml.SelectSingleNode("root/ChargeWin");
        GameConfig.SetChargeWin(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeWinGuide");
        GameConfig.SetChargeWinGuide(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeSuper");
        GameConfig.SetChargeSuper(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeRelive");
        GameConfig.SetChargeRelive(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeCoinOnline");
        GameConfig.SetChargeCoinOnline(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeSuit");
        GameConfig.SetChargeSuit(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeLucky");
        GameConfig.SetChargeLucky(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/ChargeSuperSkill");
        GameConfig.SetChargeSuperSkill(int.Parse(node.Attributes.GetNamedItem("id").Value));
        node = xml.SelectSingleNode("root/Notice");
        GameConfig.SetNoticeOn(int.Parse(node.Attributes.GetNamedItem("id").Value));
        GameConfig.SetNoticeTitle(node.Attributes.GetNamedItem("title").Value);
        GameConfig.SetNoticeContent(node.Attributes.GetNamedItem("content").Value);
        GameConfig.SetNoticeCopyRight(node.Attributes.GetNamedItem("copyright").Value);
        node = xml.SelectSingleNode("root/White");
        GameConfig.SetWhite(int.Parse(node.Attributes.GetNamedItem("id").Value));

        node = xml.SelectSingleNode("root/PayChannel");
        if (node != null)
        {
            GameConfig.SetPayChannel(int.Parse(node.Attributes.GetNamedItem("id").Value));
        }

        node = xml.SelectSingleNode("root/ExitChannel");
        if (node != null)
        {
            GameConfig.SetExitChannel(int.Parse(node.Attributes.GetNamedItem("id").Value));
        }

        if (webConfig != null)
        {
            LitJson.JsonData result = LitJson.JsonMapper.ToObject(webConfig);

            Debug.LogError(result[0]["p1"]);
            string mychanner = RENBENEXGame.GetMarChannelId();

            for (int i = 0; i < result.Count; i++)
            {
                if (mychanner == result[i]["p1"].ToString())
                {
                    Debug.LogError(result[i]["p1"]);
                    if (Application.version == result[i]["p2"].ToString())
                    {
                        GameConfig.SetVersionCode(result[i]["p3"].ToString());
                        GameConfig.SetPayType(result[i]["p4"].ToString());
                        GameConfig.SetOpValid1(result[i]["p5"].ToString());
                        GameConfig.SetOpValid2(result[i]["p6"].ToString());
                        GameConfig.SetOpValid3(result[i]["p7"].ToString());
                        GameConfig.SetWindowPlace(result[i]["p8"].ToString());
                        GameConfig.SetWindowPack(result[i]["p9"].ToString());
                        GameConfig.SetPackRandom(result[i]["p10"].ToString());
                        GameConfig.SetWindowTime(result[i]["p11"].ToString());
                        GameConfig.SetLoadingWindow(result[i]["p12"].ToString());
                        GameConfig.SetPack(result[i]["p13"].ToString());
                        GameConfig.SetClosePlace(result[i]["p14"].ToString());
                        GameConfig.SetCloseStyle(result[i]["p15"].ToString());
                        GameConfig.SetButtonSize(result[i]["p16"].ToString());
                        GameConfig.SetButtonStyle(result[i]["p17"].ToString());
                        GameConfig.SetFinger(result[i]["p18"].ToString());
                        GameConfig.SetWinBouns(result[i]["p19"].ToString());
                        GameConfig.SetLineBouns(result[i]["p20"].ToString());
                        GameConfig.SetZS(result[i]["p21"].ToString());
                    }
                    else
                    {
                        GameConfig.SetVersionCode("0");
                        GameConfig.SetPayType("0");
                        GameConfig.SetOpValid1("0");
                        GameConfig.SetOpValid2("0");
                        GameConfig.SetOpValid3("0");
                        GameConfig.SetWindowPlace("0-1-2-3-4-5-6");
                        GameConfig.SetWindowPack("0-0-0-0-0-0-0");
                        GameConfig.SetPackRandom("0");
                        GameConfig.SetWindowTime("0");
                        GameConfig.SetLoadingWindow("0");
                        GameConfig.SetPack("0");
                        GameConfig.SetClosePlace("0");
                        GameConfig.SetCloseStyle("0");
                        GameConfig.SetButtonSize("0");
                        GameConfig.SetButtonStyle("0");
                        GameConfig.SetFinger("0");
                        GameConfig.SetWinBouns("0");
                        GameConfig.SetLineBouns("0");
                        GameConfig.SetZS("0");
                    }
                    break;
                }
                else if (Application.version == result[0]["p2"].ToString())
                {
                    GameConfig.SetVersionCode(result[0]["p3"].ToString());
                    GameConfig.SetPayType(result[0]["p4"].ToString());
                    GameConfig.SetOpValid1(result[0]["p5"].ToString());
                    GameConfig.SetOpValid2(result[0]["p6"].ToString());
                    GameConfig.SetOpValid3(result[0]["p7"].ToString());
                    GameConfig.SetWindowPlace(result[0]["p8"].ToString());
                    GameConfig.SetWindowPack(result[0]["p9"].ToString());
                    GameConfig.SetPackRandom(result[0]["p10"].ToString());
                    GameConfig.SetWindowTime(result[0]["p11"].ToString());
                    GameConfig.SetLoadingWindow(result[0]["p12"].ToString());
                    GameConfig.SetPack(result[0]["p13"].ToString());
                    GameConfig.SetClosePlace(result[0]["p14"].ToString());
                    GameConfig.SetCloseStyle(result[0]["p15"].ToString());
                    GameConfig.SetButtonSize(result[0]["p16"].ToString());
                    GameConfig.SetButtonStyle(result[0]["p17"].ToString());
                    GameConfig.SetFinger(result[0]["p18"].ToString());
                    GameConfig.SetWinBouns(result[0]["p19"].ToString());
                    GameConfig.SetLineBouns(result[0]["p20"].ToString());
                    GameConfig.SetZS(result[0]["p21"].ToString());
                }
                else
                {
                    GameConfig.SetVersionCode("0");
                    GameConfig.SetPayType("0");
                    GameConfig.SetOpValid1("0");
                    GameConfig.SetOpValid2("0");
                    GameConfig.SetOpValid3("0");
                    GameConfig.SetWindowPlace("0-1-2-3-4-5-6");
                    GameConfig.SetWindowPack("0-0-0-0-0-0-0");
                    GameConfig.SetPackRandom("0");
                    GameConfig.SetWindowTime("0");
                    GameConfig.SetLoadingWindow("0");
                    GameConfig.SetPack("0");
                    GameConfig.SetClosePlace("0");
                    GameConfig.SetCloseStyle("0");
                    GameConfig.SetButtonSize("0");
                    GameConfig.SetButtonStyle("0");
                    GameConfig.SetFinger("0");
                    GameConfig.SetWinBouns("0");
                    GameConfig.SetLineBouns("0");
                    GameConfig.SetZS("0");
                }

            }
        }
        URL_SERVER_RES = GameConfig.GetAssetUrl();
        StartCoroutine(StartCheck());
    }
    private void SetPayChannel()
    {
        int t = GameConfig.GetPayChannel();
        if (t == 0)
        {
            RENBENEXGame.SetPayChannel("0");
        }
        else if (t == 1)
        {
            RENBENEXGame.SetPayChannel("1");
        }
        else if (t == 2)
        {
            RENBENEXGame.SetPayChannel("2");
        }
    }
    IEnumerator GetServerConfig()
    {
        Debug.Log("GetServerConfig");
        WWW www = new WWW(ComTool.FormatTickUrl(URL_SERVER_CONFIG));

        yield return www;


        if (www.error == null)
        {
            string content = www.text;

            XmlDocument xml = new XmlDocument();

            try
            {
                xml.LoadXml(content);
                Debug.Log("获取服务器配置");
                SetXMLInfo(xml);
            }
            catch (Exception e)
            {
                Debug.LogError("xml format error:" + e.ToString());
            }
            www.Dispose();
        }
        else
        {
            Debug.LogError("Config www net error:" + www.error);
            StartCoroutine(StartCheck());
        }

    }

    void InitLSharpEnv(byte[] dllBytes, byte[] pdbBytes)
    {
        //自定义一个日志器
        Debug.LogError("InitLSharpEnv...");
        env = new CLRSharp_Environment(new Logger());

        MemoryStream memory = new MemoryStream(dllBytes);
        bool Deployment = false;
#if UNITY_EDITOR || UNITY_WIN || UNITY_ANDROID
        Deployment = true;
#endif
        if (Deployment)
        {
            byte[] dll = memory.ToArray();
            Assembly assembly = Assembly.Load(dll);
            env.AddSerachAssembly(assembly);
        }
        else
        {
            MemoryStream pdb = new MemoryStream(pdbBytes);
            env.LoadModule(memory, pdb, new PdbReaderProvider());
        }

        Debug.LogError("LoadModule LSharpDll.dll done.");

        context = new ThreadContext(env);

        Debug.LogError("Create ThreadContext for L#.");

        wantType = env.GetType("LSharpDLL.LSharpInterface");

        Debug.LogError("GetType:" + wantType.Name);


        try
        {
            OnInit();
        }
        catch (Exception e)
        {


            Debug.LogError(e.ToString());
        }

        LSharpEnvInited = true;
    }

    IEnumerator StartCheck()
    {
        Debug.LogError("StartCheck");
        SetPayChannel();
        yield return new WaitForSeconds(0.5f);

        CheckUpdate(false);
    }
    void MovingRes()
    {
    }

    void MoveResFinished()
    {
        DebugTool.Log("MoveResFinished");

        mUpdater.SetResServerUrl(URL_SERVER_RES + URL_ANDROID);
        mUpdater.CheckUpdateEvent += CheckUpdate;
        mUpdater.OnUpdatingEvent += Updating;
        mUpdater.CheckUpdater();
    }

    private void CheckUpdate(bool isNeedUpdate)
    {
        Debug.LogError("CheckUpdate:" + Time.realtimeSinceStartup);
        DebugTool.Log("isNeedUpdate:" + isNeedUpdate);

        if (!isNeedUpdate)
        {
            IResManager.Instance.Prepare(OnAssetsPrepareComplete, OnAssetsLoadComplete);
        }
        else
        {
            Debug.Log("Size:" + mUpdater.UpdateTotalSize + " Num:" + mUpdater.UpdateTotalNumber);
            mUpdater.StartUpdate();
        }
    }

    private void Updating()
    {
        if (mUpdateLabel == null)
        {
            mUpdateLabel = GameObject.Find("UI Root/Label").GetComponent<UILabel>();
        }
        mUpdateLabel.text = "Size:" + mUpdater.UpdatedSize + " TotalSize:" + mUpdater.UpdateTotalSize + "Number " + mUpdater.UpdatedNumber + " TotalNum" + mUpdater.UpdateTotalNumber;
    }


    private void OnInit()
    {

        InitInterface();
    }
    private void InitInterface()
    {
        LSharpDLL.LSharpInterface.Init();
    }

    void Update()
    {

        LSharpDLL.LSharpInterface.Update();

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            RENBENEXGame.Exit();
        }

        if (LinkSuccessTag)
        {
            LinkSuccessTag = false;
            this.OnLinkResult(1);
        }

        if (LinkFailedTag)
        {
            LinkFailedTag = false;
            this.OnLinkResult(0);
        }


    }


    void FixedUpdate()
    {
    }

    void LateUpdate()
    {
        LSharpDLL.LSharpInterface.LateUpdate();
    }

    private void OnAssetsPrepareComplete()
    {
        LSharpDLL.LSharpInterface.Init();
    }

    private void OnAssetsLoadComplete(string callBackEvent)
    {
        LSharpDLL.LSharpInterface.AssetsLoadComplete(callBackEvent);

        IClientEventManager.ClientDispatcher.AddEventListener("Event_PopupGift", InitPopupGift);
    }

    void OnLinkResult(int result)
    {
        LSharpDLL.LSharpInterface.OnLinkResult(result);
    }

    public void ReceiveS2C(byte[] buff, int startIndex, int len)
    {
        LSharpDLL.LSharpInterface.ReceiveS2C(buff, startIndex, len);
    }

    public void FunctionType(int type, string param)
    {
        LSharpDLL.LSharpInterface.FunctionType(type, param);
    }

    public void RegTypes()
    {
        env.GetType(typeof(System.Collections.Generic.List<int>));
        env.GetType(typeof(System.Collections.Generic.List<string>));
        env.GetType(typeof(System.Collections.Generic.List<Vector2>));
        env.GetType(typeof(System.Collections.Generic.List<Vector3>));
        env.GetType(typeof(System.Collections.Generic.List<GameObject>));
        env.GetType(typeof(System.Collections.Generic.List<object>));
        env.GetType(typeof(BetterList<byte>));

        env.GetType(typeof(System.Action<object>));

        env.GetType(typeof(System.Collections.Generic.List<Action<object>>));


        env.GetType(typeof(System.Collections.Generic.Dictionary<string, List<Action<object>>>));
        env.GetType(typeof(System.Collections.Generic.Dictionary<string, string>));
        env.GetType(typeof(System.Collections.Generic.Dictionary<string, object>));
        env.GetType(typeof(System.Collections.Generic.Dictionary<Int32, object>));
        env.GetType(typeof(System.Collections.Generic.Dictionary<string, GameObject>));

        Delegate_Binder.RegBind(typeof(UIEventListener.VoidDelegate), new Delegate_BindTool<GameObject>());
        Delegate_Binder.RegBind(typeof(GameObjectDelegate), new Delegate_BindTool<GameObject>());
        Delegate_Binder.RegBind(typeof(VoidDelegate), new Delegate_BindTool());
        Delegate_Binder.RegBind(typeof(StringDelegate), new Delegate_BindTool<string>());
        Delegate_Binder.RegBind(typeof(ObjectDelegate), new Delegate_BindTool<object>());
        Delegate_Binder.RegBind(typeof(StringObjDelegate), new Delegate_BindTool<string, object>());
        Delegate_Binder.RegBind(typeof(Action<System.Object>), new Delegate_BindTool<object>());

    }

    public void SetLinkState(int result)
    {
        if (result == 1)
        {
            this.LinkSuccessTag = true;
        }
        else
        {
            this.LinkFailedTag = true;
        }
    }
    public bool LinkSuccessTag = false;
    public bool LinkFailedTag = false;
    NetReceiver m_Receiver;
    private void DoNetBuffer()
    {



        List<SocketBuffData> buffers = CSharpInterface.mCNetLink.GetBuffers();

        if (buffers == null)
            return;

        if (buffers.Count > 0)
        {
            SocketBuffData data = buffers[0];

            byte[] buff = data.buffer;

            buffers.RemoveAt(0);

            m_Receiver.OnGetStream(buff, 0, data.len);
        }

    }
    #region 统计

    public void ProfileSignIn(string userid)
    {
        Umeng.GA.ProfileSignIn(userid);
    }

    public void ProfileSignOff()
    {
        Umeng.GA.ProfileSignOff();
    }

    public void SetUserLevel(int maxLevel)
    {
        Umeng.GA.SetUserLevel(maxLevel);
    }

    public void StartLevel(string level)
    {
        Umeng.GA.StartLevel(level);
    }

    public void FinishLevel(string level)
    {
        Umeng.GA.FinishLevel(level);
    }

    public void FailLevel(string level)
    {
        Umeng.GA.FailLevel(level);
    }

    public void UseItem(string item, int amount, double price)
    {
        Umeng.GA.Use(item, amount, price);
    }

    public void BuyItem(string item, int amount, double price)
    {
        Umeng.GA.Buy(item, amount, price);
    }

    public void BonusCoin(double coin)
    {
        Umeng.GA.Bonus(coin, Umeng.GA.BonusSource.Source4);
    }

    public void BonusDiamond(int diamond)
    {
        Umeng.GA.Bonus("diamond", diamond, 10, Umeng.GA.BonusSource.Source4);
    }

    public void PayCallBack(string id)
    {

        Time.timeScale = 1.0f;
        LSharpDLL.LSharpInterface.PlayCallBack(id);

        if (id != "-1")
        {
            string key = IAPPropID.GetKey(id);
            
             GiftCostData data = ConfigManager.Instance.CostConfigClass.GetData(key);
            
             Umeng.GA.Pay(data.sale, Umeng.GA.PaySource.Source9, id, 1, 1.0);
             Umeng.GA.Buy(id, 1, data.sale);
             
             FA.Instance.Order(id, (float)data.sale);
            IHelp.SetGamePause(false);
        }
        else
        {

            Debug.LogError("取消购买");
            IHelp.SetGamePause(false);

        }

    }

    public void EditorPayCallBack(string key)
    {
        Debug.LogError("EditorPayCallBack:" + key);
        Time.timeScale = 1.0f;
        string id = IAPPropID.GetId(key);
        LSharpDLL.LSharpInterface.PlayCallBack(id);
    }


    public void SendEvent(string eventId)
    {
        Umeng.Analytics.Event(eventId);
    }

    public void SendEventNew(string eventId)
    {
        Debug.Log("Um Send EventId ====>" + eventId);
        Umeng.Analytics.Event(eventId);
    }


    #endregion

    public void ExchangeCallBack(string id)
    {
        LSharpDLL.LSharpInterface.ExchangeCallBack(id);

    }

    public void NetErrorCallBack()
    {
        LSharpDLL.LSharpInterface.NetErrorCallBack();

    }

    private void InitPopupGift(object ob)
    {
        System.Collections.Generic.List<ChargeData> templist = (System.Collections.Generic.List<ChargeData>)ob;
        GiftPopupController.getInstance().SetShowGiftList(templist);
        GiftPopupController.getInstance().InitUI();
    }

    //自定义的日志器
    public class Logger : ICLRSharp_Logger
    {
        public Logger()
        {

        }
        public void Log(string str)
        {
            Debug.Log(str);
        }

        public void Log_Error(string str)
        {
            Debug.LogError(str);
        }

        public void Log_Warning(string str)
        {
            Debug.LogWarning(str);
        }
    }
}

/*
 * Holds game-wide settings as static fields behind get/set pairs: asset and server URLs, platform
 * key and secret, game and channel ids, the server list, payment switches, notice text, whitelist
 * flags, role data, and a block of string-coded popup and advertising options. Most payment and
 * notice setters also write the value to PlayerPrefs, but most getters return only the in-memory
 * field; GetChargeBtn, GetNoticeOn and GetWhite are the only ones that read PlayerPrefs back. The
 * window place and pack strings feed InitPopupGiftDic, which turns them into a map from screen to
 * gift list. GetPopupGiftDic builds that map lazily on first use, so those two strings must be set
 * before then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameConfig  {
  private static string assetUrl = string.Empty;
  /// <summary>
  /// Computed once, when the class is first used, by appending the file name to Unity's
  /// per-application persistent data folder. Because it is a public static field rather than a
  /// getter, any caller can reassign it.
  /// </summary>
  public static string DBUserInfoLocalPath = Application.persistentDataPath + "/UserInfo_Format.db";

  public static void SetAssetUrl(string url) {
    assetUrl = url;
  }

  public static string GetAssetUrl() {
    return assetUrl;
  }

  /// <summary>
  /// The key and the secret start empty and live only in memory. Unlike the charge settings they
  /// are never written to PlayerPrefs, so they must be set again on every launch.
  /// </summary>
  private static string platKey = string.Empty;

  public static void SetPlatKey(string key) {
    platKey = key;
  }

  public static string GetPlatKey() {
    return platKey;
  }

  private static string platSecret = string.Empty;

  public static void SetPlatSecret(string secret) {
    platSecret = secret;
  }

  public static string GetPlatSecret() {
    return platSecret;
  }

  /// <summary>
  /// Defaults to 1 until SetGameId is called.
  /// </summary>
  private static int gameId = 1;

  public static void SetGameId(int gid) {
    gameId = gid;
  }

  public static int GetGameId() {
    return gameId;
  }

  /// <summary>
  /// The channel id and the server URL also start as empty strings and are held only in memory,
  /// like the platform values above.
  /// </summary>
  private static string channelId = string.Empty;

  public static void SetChannelId(string cid) {
    channelId = cid;
  }

  public static string GetChannelId() {
    return channelId;
  }

  private static string serverUrl = string.Empty;

  public static void SetServerUrl(string url) {
    serverUrl = url;
  }

  public static string GetServerUrl() {
    return serverUrl;
  }

  /// <summary>
  /// Stays null until SetServerList runs, so callers of GetServerList must handle null. The setter
  /// keeps the caller's own list object, so later changes to that list show up here too.
  /// </summary>
  private static List<ServerData> mServerList = null;
  public static void SetServerList(List<ServerData> list) {
    mServerList = list;
  }

  public static List<ServerData> GetServerList() {
    return mServerList;
  }

   #region 获取充值配置的数据

    /// <summary>
    /// Every int charge switch in this region follows one pattern. The setter updates the field and
    /// saves it under a PlayerPrefs key equal to the field name without its leading m. The getter
    /// returns only the field. After a restart a getter therefore yields the field's initial value
    /// until its setter runs again, even though PlayerPrefs still holds the saved one.
    /// </summary>
    private static int mChargeCoinType = 1;

    //充值配置请求成功后存储金币类型（是否是SDK计费）.
    public static void SetChargeCoinType(int type) {
        // The field is updated first, so GetChargeCoinType sees the new value for the rest of this
        // session whatever happens to the saved copy.
        mChargeCoinType = type;
        PlayerPrefs.SetInt("ChargeCoinType", type);
    }

    public static int GetChargeCoinType() {
        // Returns the initial 1 until SetChargeCoinType has run in the current session.
        return mChargeCoinType;
    }
    private static int mChargeDiamondType = 1;

    //充值配置请求成功后存储钻石类型（是否是SDK计费）.
    public static void SetChargeDiamondType(int type) {
        mChargeDiamondType = type;
        PlayerPrefs.SetInt("ChargeDiamondType", type);
    }

    public static int GetChargeDiamondType() {
        return mChargeDiamondType;
    }


    private static int mChargeNewUser = 1;

    /* 0没有 1支付宝 2 微信支付** 充值配置请求成功后存储新人礼包开关 */
    public static void SetChargeNewUser(int id) {
        // The value is stored as given; nothing here limits it to the codes listed above.
        mChargeNewUser = id;
        PlayerPrefs.SetInt("ChargeNewUser", id);
    }

    public static int GetChargeNewUser() {
        return mChargeNewUser;
    }


    private static int mChargeUpdateHero = 1;

    public static void SetChargeUpdateHero(int id) {
        mChargeUpdateHero = id;
        PlayerPrefs.SetInt("ChargeUpdateHero", id);
    }

    public static int GetChargeUpdateHero() {
        return mChargeUpdateHero;
    }

    private static int mChargeUpdateEquip = 1;

    public static void SetChargeUpdateEquip(int id) {
        mChargeUpdateEquip = id;
        PlayerPrefs.SetInt("ChargeUpdateEquip", id);
    }

    public static int GetChargeUpdateEquip() {
        return mChargeUpdateEquip;
    }

    private static int mChargeUpdateSettle = 1;

    public static void SetChargeUpdateSettle(int id) {
        mChargeUpdateSettle = id;
        PlayerPrefs.SetInt("ChargeUpdateSettle", id);
    }

    public static int GetChargeUpdateSettle() {
        return mChargeUpdateSettle;
    }

    private static int mChargeMaxHero = 1;

    public static void SetChargeMaxHero(int id) {
        mChargeMaxHero = id;
        PlayerPrefs.SetInt("ChargeMaxHero", id);
    }

    public static int GetChargeMaxHero() {
        return mChargeMaxHero;
    }

    private static int mChargeMaxEquip = 1;

    public static void SetChargeMaxEquip(int id) {
        mChargeMaxEquip = id;
        PlayerPrefs.SetInt("ChargeMaxEquip", id);
    }

    public static int GetChargeMaxEquip() {
        return mChargeMaxEquip;
    }

    private static int mChargeMaxSettle = 1;

    public static void SetChargeMaxSettle(int id) {
        mChargeMaxSettle = id;
        PlayerPrefs.SetInt("ChargeMaxSettle", id);
    }

    public static int GetChargeMaxSettle() {
        return mChargeMaxSettle;
    }

    private static int mChargeMaxGuide = 1;

    public static void SetChargeMaxGuide(int id) {
        mChargeMaxGuide = id;
        PlayerPrefs.SetInt("ChargeMaxGuide", id);
    }

    public static int GetChargeMaxGuide() {
        return mChargeMaxGuide;
    }

    /// <summary>
    /// Holds semicolon-separated groups of comma-separated 0/1 flags. The default has four flags in
    /// each of the first two groups and one flag in each of the last two. GetChargeBtn reads the
    /// saved PlayerPrefs copy, not this field.
    /// </summary>
    private static string mChargeBtn = "1,1,1,1;1,1,1,1;1;1";
    public static void SetChargeBtn(string str) {
        mChargeBtn = str;
        PlayerPrefs.SetString("ChargeBtn", str);
    }

    /// <summary>
    /// Says whether button index of group type is enabled by splitting the saved string twice: on
    /// ';' to pick the group, then on ',' to pick the flag. Example with "1,1,0,1;1,1,1,1;1;1":
    /// type 0, index 2 gives "0", so the result is false; type 3, index 0 gives "1", so the result
    /// is true. Only the exact text "1" counts as enabled.
    /// </summary>
    public static bool GetChargeBtn(int type, int index) {
        // This local variable hides the static field of the same name, so only the value saved
        // through SetChargeBtn is read here.
        string mChargeBtn = PlayerPrefs.GetString("ChargeBtn", string.Empty);
        // When nothing has been saved yet, every button is treated as enabled.
        if (mChargeBtn == string.Empty) {
            return true;
        }
        // With the default string this yields four groups, and groups 2 and 3 each hold a single
        // flag, so only index 0 is valid in them.
        string[] arr = mChargeBtn.Split(';');
        // type must be below the number of groups and index below the number of flags in that
        // group; otherwise the array access throws IndexOutOfRangeException.
        string value = arr[type];
        string[] strType = value.Split(',');
        if (strType[index] == "1") {
            return true;
        }
        return false;
    }

    private static int mChargeWin = 1;

    public static void SetChargeWin(int id) {
        mChargeWin = id;
        PlayerPrefs.SetInt("ChargeWin", id);
    }

    public static int GetChargeWin() {
        return mChargeWin;
    }

    private static int mChargeWinGuide = 1;

    public static void SetChargeWinGuide(int id) {
        mChargeWinGuide = id;
        PlayerPrefs.SetInt("ChargeWinGuide", id);
    }

    public static int GetChargeWinGuide() {
        return mChargeWinGuide;
    }

    /// <summary>
    /// Unlike the other charge switches, this one starts at 0.
    /// </summary>
    private static int mChargeSuper = 0;

    public static void SetChargeSuper(int id) {
        mChargeSuper = id;
        PlayerPrefs.SetInt("ChargeSuper", id);
    }

    public static int GetChargeSuper() {
        return mChargeSuper;
    }

    private static int mChargeRelive = 1;

    public static void SetChargeRelive(int id) {
        mChargeRelive = id;
        PlayerPrefs.SetInt("ChargeRelive", id);
    }

    public static int GetChargeRelive() {
        return mChargeRelive;
    }

    private static int mChargeCoinOnline = 1;

    public static void SetChargeCoinOnline(int id) {
        mChargeCoinOnline = id;
        PlayerPrefs.SetInt("ChargeCoinOnline", id);
    }

    public static int GetChargeCoinOnline() {
        return mChargeCoinOnline;
    }

    private static int mChargeSuit = 1;

    public static void SetChargeSuit(int id) {
        mChargeSuit = id;
        PlayerPrefs.SetInt("ChargeSuit", id);
    }

    public static int GetChargeSuit() {
        return mChargeSuit;
    }

    //幸运转盘
    private static int mChargeLucky = 1;

    public static void SetChargeLucky(int id) {
        mChargeLucky = id;
        PlayerPrefs.SetInt("ChargeLucky", id);
    }

    public static int GetChargeLucky() {
        return mChargeLucky;
    }

    private static int mChargeSuperSkill = 1;

    public static void SetChargeSuperSkill(int id) {
        mChargeSuperSkill = id;
        PlayerPrefs.SetInt("ChargeSuperSkill", id);
    }

    public static int GetChargeSuperSkill() {
        return mChargeSuperSkill;
    }
    #endregion

    //公告开关
    private static int mNoticeOn = 1;

    public static void SetNoticeOn(int on) {
        mNoticeOn = on;
        PlayerPrefs.SetInt("NoticeOn", on);
    }

    /// <summary>
    /// Prefers the saved PlayerPrefs value, so a value set in an earlier session survives a
    /// restart, unlike most getters here. When nothing is saved, GetInt returns the -1 default and
    /// the in-memory field (initially 1) is used instead.
    /// </summary>
    public static int GetNoticeOn() {
        int on = PlayerPrefs.GetInt("NoticeOn", -1);
        // A saved -1 cannot be told apart from nothing saved, so saving -1 falls back to the
        // field.
        if (on != -1) {
            return on;
        }
        return mNoticeOn;
    }
    //公告标题
    private static string mNoticeTitle = "《星甲风暴，强势来袭》";

    public static void SetNoticeTitle(string title) {
        mNoticeTitle = title;
        PlayerPrefs.SetString("NoticeTitle", title);
    }

    public static string GetNoticeTitle() {
        return mNoticeTitle;
    }

    //公告内容
    private static string mNoticeContent = "全新神兽战队震撼来袭，掀起一股无与伦比的星甲风暴，对抗机械兽，守护地球，重燃久违的激情！";

    public static void SetNoticeContent(string content) {
        mNoticeContent = content;
        PlayerPrefs.SetString("NoticeContent", content);
    }

    public static string GetNoticeContent() {
        return mNoticeContent;
    }

    //公告版权
    private static string mNoticeCopyRight = string.Empty;

    public static void SetNoticeCopyRight(string copyright) {
        mNoticeCopyRight = copyright;
        PlayerPrefs.SetString("NoticeCopyRight", copyright);
    }

    public static string GetNoticeCopyRight() {
        return mNoticeCopyRight;
    }
    //白名单
    private static int mWhite = 1;
    /// <summary>
    /// There are two whitelist flags, each with its own setter; GetWhite reads only their saved
    /// PlayerPrefs copies and never these fields.
    /// </summary>
    private static int mWhite1 = 1;

    public static void SetWhite1(int white) {
        mWhite1 = white;
        PlayerPrefs.SetInt("White1", white);
    }
    //配置
    public static void SetWhite(int white) {
        mWhite = white;
        PlayerPrefs.SetInt("White", white);
    }
    //获取
    public static int GetWhite() {
        // Returns 0 only when both saved flags are exactly 0. Any other mix returns 1, including
        // when either flag was never saved and GetInt yields -1. Example: White=0 and White1=1
        // gives 1, while White=0 and White1=0 gives 0.
        int setting = PlayerPrefs.GetInt("White", -1);
        int web = PlayerPrefs.GetInt("White1", -1);
        // Both conditions are needed, so a 0 from one source alone never turns the result to 0.
        if (setting == 0 && web == 0) {
            return 0;
        } else {
            return 1;
        }
    }
    #region 从cp端带回的角色数据
    /// <summary>
    /// The role values are held only in memory and never persisted; each keeps its initial
    /// placeholder until its setter runs.
    /// </summary>
    private static int mRoleId = 0;

    public static void SetRoleId(int roleid) {
        mRoleId = roleid;
    }

    public static int GetRoleId() {
        return mRoleId;
    }

    private static string mRoleName = "无";

    public static void SetRoleName(string rolename) {
        mRoleName = rolename;
    }

    public static string GetRoleName() {
        return mRoleName;
    }

    private static int mRoleLevel = 1;

    public static void SetRoleLevel(int level) {
        mRoleLevel = level;
    }

    public static int GetRoleLevel() {
        return mRoleLevel;
    }

    private static int mRolePower = 123456;

    public static void SetRolePower(int rolepower) {
        mRolePower = rolepower;
    }

    public static int GetRolePower() {
        return mRolePower;
    }

    private static int mRoleVIP = 0;

    public static void SetRoleVIP(int vipNum) {
        mRoleVIP = vipNum;
    }

    public static int GetRoleVIP() {
        return mRoleVIP;
    }

    /// <summary>
    /// These three return fixed tag strings and depend on no stored state.
    /// </summary>
    public static string getCreatRoleB() {
        return "creatRole";
    }

    public static string GetLevelUpB() {
        return "levelup";
    }

    public static string GetEnterServerB() {
        return "enterServer";
    }
    #endregion

    //1 九酷sdk 2 vivo sdk;
    private static int mPayChannel = 1;

    public static void SetPayChannel(int paychannel) {
        mPayChannel = paychannel;

        // Besides storing the channel, this writes the new value through Debug.LogError on every
        // call, so each change appears in the error-level log.
        Debug.LogError("SetPayChannel   GameConfig1111111111111111:" + mPayChannel);
    }

    public static int GetPayChannel() {
        return mPayChannel;
    }

    private static bool mWebGet = false;
    //判断网络获取成功与否
    public static void SetWebGet(bool b) {
        mWebGet = b;
    }

    public static bool GetWebGet() {
        return mWebGet;
    }

    //多盟广告 0关闭 1第一次进游戏不弹 2第二次进游戏才弹
    private static int mShowAds = 0;

    public static void SetShowAds(int ads) {
        mShowAds = ads;
    }

    public static int GetShowAds() {
        return mShowAds;
    }

    //退出的渠道
    private static int mExitChannel = 1;

    public static void SetExitChannel(int channel) {
        mExitChannel = channel;
    }

    public static int GetExitChannel() {
        return mExitChannel;
    }

    private static int mNum = 1;

    /// <summary>
    /// No setter assigns mNum, so this returns 1.
    /// </summary>
    public static int GetmNum() {
        return mNum;
    }


    #region  新的广点通弹界面配置

    //0 默认：com.tencent.mobwin.game.type.GameWallTyp
    //1 充值成功1次/不区分商品种类（金币、钻石、其他）:com.tencent.mobwin.game.type.PaySuccessTyp
    //2 充值成功1次/区分商品种类   com.tencent.mobwin.game.type.PaySuccessDiffTyp
    //3 充值成功每4次/区分商品种类   com.tencent.mobwin.game.type.PaySuccessDiff4Typ
    //4 充值成功每次/区分商品种类  com.tencent.mobwin.game.type.PaySuccessDiffEveryTyp
    private static string VersionType = "0";
    //新的广点通弹界面配置
    public static void SetVersionType(string value) {
        // Like every option in this region, the value is stored as a raw string in memory only,
        // with no persistence or validation. Among these options only WindowPlace and WindowPack
        // are parsed within this class, by InitPopupGiftDic.
        VersionType = value;
    }

    public static string GetVersionType() {
        return VersionType;
    }

    //"购买商品类型配置:
    //0 默认,
    //1 购买金币成功回调,
    //2 购买钻石成功回调,
    //3 购买vip道馆钥匙成功回调,配合VersionType=4,
    //4 购买礼包成功回调,配合VersionType=4,
    //5 购买星甲风暴战队成功回调,配合VersionType=4,
    //6 购买星甲飓风战队成功回调,配合VersionType=4,
    //7 购买超值战队成功回调,配合VersionType=4 "
    private static string VersionCode = "0";

    public static void SetVersionCode(string value) {
        VersionCode = value;
    }

    public static string GetVersionCode() {
        return VersionCode;
    }

    //购买商品上传的类型
    private static string PayType = string.Empty;//0:普通礼包 1:传奇礼包 3:累计总额礼包 4:关卡礼包 5:特殊礼包  8:绑钻购买 9:付费钻石

    public static void SetPayType(string value) {
        PayType = value;
    }

    public static string GetPayType() {
        return PayType;
    }

    //"广点通窗口开关:
    //1为开，0为关（强弹类型）
    //用来控制合并调整
    //欢迎界面
    //在线奖励界面
    //主城界面
    //模拟战斗界面"
    private static string OpValid1 = "0";

    public static void SetOpValid1(string value) {
        OpValid1 = value;
    }

    public static string GetOpValid1() {
        return OpValid1;
    }

    //"广点通窗口开关:
    //1为开，0为关（提示类型）
    //用来控制合并调整
    //移动版 ：
    //购买界面
    //道具界面
    //vip道馆界面
    //超值礼包界面"
    private static string OpValid2 = "0";

    public static void SetOpValid2(string value) {
        OpValid2 = value;
    }

    public static string GetOpValid2() {
        return OpValid2;
    }

    //"广点通窗口开关:
    //1为开，0为关（继承类型）
    //用来控制合并调整
    //继承“胜利窗口”类型弹窗的窗口开关
    //胜利
    //失败
    //领取10元
    //钻石购买
    //金币购买
    //体力购买
    //商店购买
    //领取战队
    //进度礼包
    //新手礼包
    //战力礼包
    //战队升级礼包
    //战队升星礼包
    //失败礼包
    //胜利礼包
    //月卡领取 领取月卡"
    private static string OpValid3 = "0";

    public static void SetOpValid3(string value) {
        OpValid3 = value;
    }

    public static string GetOpValid3() {
        return OpValid3;
    }

    /// <summary>
    /// A dash-separated list of place codes read by InitPopupGiftDic. The default lists all seven
    /// codes, 0 through 6, one per screen key. Position j here pairs with group j of WindowPack.
    /// </summary>
    private static string WindowPlace = "0-1-2-3-4-5-6";

    /// <summary>
    /// Changing this after GetPopupGiftDic has built its map does not affect that map unless
    /// InitPopupGiftDic is called again.
    /// </summary>
    public static void SetWindowPlace(string value) {
        WindowPlace = value;
    }

    public static string GetWindowPlace() {
        return WindowPlace;
    }

    //"客户端控制礼包
    //何地
    //何时
    //何样
    //何内容
    //礼包点击规则及礼包购买类型"
    private static string WindowPack = "0-0-0-0-0-0-0";

    /// <summary>
    /// A dash-separated list of groups, one per entry of WindowPlace, each a comma-separated list
    /// of pack codes 0 to 7. The default gives every place a single 0, which becomes
    /// WindowsPack.none. There must be at least as many groups as the highest position in
    /// WindowPlace that holds a recognised code.
    /// </summary>
    public static void SetWindowPack(string value) {
        WindowPack = value;
    }

    public static string GetWindowPack() {
        return WindowPack;
    }

    //弹出顺序
    //"1-2-3-4-5-6-7-8 
    //1金币 
    //2钻石 
    //3 vip钥匙 
    //4 超值大礼包 
    //5 星甲风暴战队 
    //6 星甲飓风战队 
    //7 超值战队礼包 
    //8 所有物品礼包 
    //如果随机抽取得包不在WindowType和WindowPack里就显示一个特定的包或者不显示"
    private static string PackRandom = "0";
    public static void SetPackRandom(string value) {
        PackRandom = value;
    }

    public static string GetPackRandom() {
        return PackRandom;
    }

    //停留展示时间
    private static string WindowTime = "0";
    public static void SetWindowTime(string value) {
        WindowTime = value;
    }

    public static string GetWindowTime() {
        return WindowTime;
    }

    //窗口出现
    //0                       动态出现窗口
    //1                       延时前面的界面
    //2                       推迟动画之后出现
    //3                       开启全新界面
    //4                       直接弹窗，瞬间出现界面
    //5、							静态出现窗口（界面动画结束后在逐步出现开关）
    private static string LoadingWindow = "0";
    public static void SetLoadingWindow(string value) {
        LoadingWindow = value;
    }

    public static string GetLoadingWindow() {
        return LoadingWindow;
    }

    //弹出样式
    //0   小图出现
    //1   三倍大图
    //2   延时动画
    //3   开启全新界面
    //4   两倍大图需要后台提交2倍图与原图
    //5   默认款
    private static string Pack = "0";
    public static void SetPack(string value) {
        Pack = value;
    }

    public static string GetPack() {
        return Pack;
    }

    //关闭界面位置控制
    //0  不关闭窗口
    //1  关闭窗口在下方
    //2  关闭窗口在上方
    private static string ClosePlace = "0";
    public static void SetClosePlace(string value) {
        ClosePlace = value;
    }

    public static string GetClosePlace() {
        return ClosePlace;
    }

    //窗口的样式
    //0  静态和小红点静止显示
    //1  小红点静止，界面强制显示
    //2  小红点动态
    //3  界面不显示，动静结合
    //4  小红点在外面不动，点击界面
    //5  小红点静止动态结合
    //6  小红点在界面内，在右上角动态
    private static string CloseStyle = "0";
    public static void SetCloseStyle(string value) {
        CloseStyle = value;
    }

    public static string GetCloseStyle() {
        return CloseStyle;
    }

    //按钮大小
    //0  正常大小
    //1  放大倍数
    //2  按钮价值比
    private static string ButtonSize = "0";
    public static void SetButtonSize(string value) {
        ButtonSize = value;
    }

    public static string GetButtonSize() {
        return ButtonSize;
    }

    //按钮样式
    //0  两个按钮1购买1关闭   
    //1  1个按钮1购买
    private static string ButtonStyle = "0";
    public static void SetButtonStyle(string value) {
        ButtonStyle = value;
    }

    public static string GetButtonStyle() {
        return ButtonStyle;
    }

    //buy按钮的样式  
    //0 红色
    //1 黄色
    //2 金币和钻石推荐文字
    private static string BuyStyle = "0";
    public static void SetBuyStyle(string value) {
        BuyStyle = value;
    }

    public static string GetBuyStyle() {
        return BuyStyle;
    }

    //点击窗口是否有小手
    //0 小手
    //1 无
    private static string Finger = "0";
    public static void SetFinger(string value) {
        Finger = value;
    }

    public static string GetFinger() {
        return Finger;
    }

    //胜利弹界面奖励
    //"-1,0,1,2,3,4,5,6,7
    //-1 界面不弹
    //0 金币50万
    //1 钻石500
    //2  vip钥匙1个
    //3 超值大礼包
    //4 星甲风暴战队
    //5 星甲飓风战队
    //    6 超值战队礼包
    //    7 所有物品各一个"

    private static string WinBouns = "-1";
    public static void SetWinBouns(string value) {
        WinBouns = value;
    }

    public static string GetWinBouns() {
        return WinBouns;
    }

    //进度礼包奖励
    //"0,1,2,3,4,5,6,7
    //0 金币50万
    //1 钻石500
    //2  vip钥匙1个
    //3 超值大礼包
    //4 星甲风暴战队
    //5 星甲飓风战队
    //6 超值战队礼包
    //7 所有物品各一个"
    private static string LineBouns = "0";
    public static void SetLineBouns(string value) {
        LineBouns = value;
    }

    public static string GetLineBouns() {
        return LineBouns;
    }

    //进度礼包proxy有值代表进度触发
    //战力触发
    private static string ZS = "0";
    public static void SetZS(string value) {
        ZS = value;
    }

    public static string GetZS() {
        return ZS;
    }

    #endregion

    /// <summary>
    /// Built by InitPopupGiftDic and handed out by GetPopupGiftDic; null until the first build.
    /// </summary>
    private static Dictionary<WindowsPlace, List<WindowsPack>> PopupGiftDic;
    /// <summary>
    /// Set only after a build finishes, so a build that throws midway leaves it false, and the next
    /// GetPopupGiftDic call starts over with a new dictionary.
    /// </summary>
    private static bool isInit = false;

    /// <summary>
    /// Each position j pairs place code strPlaceArr[j] with pack group strPackArr[j]. Place codes 0
    /// to 6 select one WindowsPlace key, and the group's comma-separated codes 0 to 7 become
    /// WindowsPack values in the same order. Example: WindowPlace "0-2" with WindowPack "1,2-7"
    /// gives UI_MainCity → [coin_500000, diamond_500] and UI_SettleFight_Win → [all]. Place or pack
    /// codes outside those ranges are skipped without error.
    /// </summary>
    public static void InitPopupGiftDic() {
        // Each call builds a fresh dictionary, so calling this again after changing WindowPlace or
        // WindowPack replaces the old map rather than merging into it.
        PopupGiftDic = new Dictionary<WindowsPlace, List<WindowsPack>>();

        string[] strPlaceArr = GetWindowPlace().Split('-');
        string[] strPackArr = GetWindowPack().Split('-');

        // Every branch below runs the same pack-code mapping and differs only in its WindowsPlace
        // key, so any change to the code table has to be made in all seven branches.
        for (int j = 0; j < strPlaceArr.Length; j++) {
            //主城
            if (strPlaceArr[j] == "0") {
                // Throws IndexOutOfRangeException if WindowPack has no group at this position.
                string[] strPacks = strPackArr[j].Split(',');

                List<WindowsPack> pack = new List<WindowsPack>();
                foreach (string item in strPacks) {
                    if (item == "0") {
                        // Code 0 still adds an entry, so a place with the default group gets a
                        // one-element list rather than an empty one. Repeated codes give repeated
                        // entries.
                        pack.Add(WindowsPack.none);
                    } else if (item == "1") {
                        pack.Add(WindowsPack.coin_500000);
                    } else if (item == "2") {
                        pack.Add(WindowsPack.diamond_500);
                    } else if (item == "3") {
                        pack.Add(WindowsPack.vip_1);
                    } else if (item == "4") {
                        pack.Add(WindowsPack.super_gift);
                    } else if (item == "5") {
                        pack.Add(WindowsPack.xingJiaFeng_suit);
                    } else if (item == "6") {
                        pack.Add(WindowsPack.xingJiaLong_suit);
                    } else if (item == "7") {
                        pack.Add(WindowsPack.all);
                    }
                }
                // Dictionary.Add throws ArgumentException if the same place code appears twice in
                // WindowPlace.
                PopupGiftDic.Add(WindowsPlace.UI_MainCity, pack);
            }
            //副本挑战界面
            else if (strPlaceArr[j] == "1") {
                string[] strPacks = strPackArr[j].Split(',');
                List<WindowsPack> pack = new List<WindowsPack>();
                foreach (string item in strPacks) {
                    if (item == "0") {
                        pack.Add(WindowsPack.none);
                    } else if (item == "1") {
                        pack.Add(WindowsPack.coin_500000);
                    } else if (item == "2") {
                        pack.Add(WindowsPack.diamond_500);
                    } else if (item == "3") {
                        pack.Add(WindowsPack.vip_1);
                    } else if (item == "4") {
                        pack.Add(WindowsPack.super_gift);
                    } else if (item == "5") {
                        pack.Add(WindowsPack.xingJiaFeng_suit);
                    } else if (item == "6") {
                        pack.Add(WindowsPack.xingJiaLong_suit);
                    } else if (item == "7") {
                        pack.Add(WindowsPack.all);
                    }
                }
                PopupGiftDic.Add(WindowsPlace.UI_Carbon, pack);
            }
            //战斗胜利界面
            else if (strPlaceArr[j] == "2") {
                string[] strPacks = strPackArr[j].Split(',');
                List<WindowsPack> pack = new List<WindowsPack>();
                foreach (string item in strPacks) {
                    if (item == "0") {
                        pack.Add(WindowsPack.none);
                    } else if (item == "1") {
                        pack.Add(WindowsPack.coin_500000);
                    } else if (item == "2") {
                        pack.Add(WindowsPack.diamond_500);
                    } else if (item == "3") {
                        pack.Add(WindowsPack.vip_1);
                    } else if (item == "4") {
                        pack.Add(WindowsPack.super_gift);
                    } else if (item == "5") {
                        pack.Add(WindowsPack.xingJiaFeng_suit);
                    } else if (item == "6") {
                        pack.Add(WindowsPack.xingJiaLong_suit);
                    } else if (item == "7") {
                        pack.Add(WindowsPack.all);
                    }
                }
                PopupGiftDic.Add(WindowsPlace.UI_SettleFight_Win, pack);
            }
            //在线奖励界面
            else if (strPlaceArr[j] == "3") {
                string[] strPacks = strPackArr[j].Split(',');
                List<WindowsPack> pack = new List<WindowsPack>();
                foreach (string item in strPacks) {
                    if (item == "0") {
                        pack.Add(WindowsPack.none);
                    } else if (item == "1") {
                        pack.Add(WindowsPack.coin_500000);
                    } else if (item == "2") {
                        pack.Add(WindowsPack.diamond_500);
                    } else if (item == "3") {
                        pack.Add(WindowsPack.vip_1);
                    } else if (item == "4") {
                        pack.Add(WindowsPack.super_gift);
                    } else if (item == "5") {
                        pack.Add(WindowsPack.xingJiaFeng_suit);
                    } else if (item == "6") {
                        pack.Add(WindowsPack.xingJiaLong_suit);
                    } else if (item == "7") {
                        pack.Add(WindowsPack.all);
                    }
                }
                PopupGiftDic.Add(WindowsPlace.UI_OnlineAward, pack);
            }
            //战斗失败界面
            else if (strPlaceArr[j] == "4") {
                string[] strPacks = strPackArr[j].Split(',');

                List<WindowsPack> pack = new List<WindowsPack>();
                foreach (string item in strPacks) {
                    if (item == "0") {
                        pack.Add(WindowsPack.none);
                    } else if (item == "1") {
                        pack.Add(WindowsPack.coin_500000);
                    } else if (item == "2") {
                        pack.Add(WindowsPack.diamond_500);
                    } else if (item == "3") {
                        pack.Add(WindowsPack.vip_1);
                    } else if (item == "4") {
                        pack.Add(WindowsPack.super_gift);
                    } else if (item == "5") {
                        pack.Add(WindowsPack.xingJiaFeng_suit);
                    } else if (item == "6") {
                        pack.Add(WindowsPack.xingJiaLong_suit);
                    } else if (item == "7") {
                        pack.Add(WindowsPack.all);
                    }
                }
                PopupGiftDic.Add(WindowsPlace.UI_SettleFight_Lose, pack);
            }
            //商店界面
            else if (strPlaceArr[j] == "5") {
                string[] strPacks = strPackArr[j].Split(',');
                List<WindowsPack> pack = new List<WindowsPack>();
                foreach (string item in strPacks) {
                    if (item == "0") {
                        pack.Add(WindowsPack.none);
                    } else if (item == "1") {
                        pack.Add(WindowsPack.coin_500000);
                    } else if (item == "2") {
                        pack.Add(WindowsPack.diamond_500);
                    } else if (item == "3") {
                        pack.Add(WindowsPack.vip_1);
                    } else if (item == "4") {
                        pack.Add(WindowsPack.super_gift);
                    } else if (item == "5") {
                        pack.Add(WindowsPack.xingJiaFeng_suit);
                    } else if (item == "6") {
                        pack.Add(WindowsPack.xingJiaLong_suit);
                    } else if (item == "7") {
                        pack.Add(WindowsPack.all);
                    }
                }
                PopupGiftDic.Add(WindowsPlace.UI_Shopping, pack);
            }
            //组队界面
            else if (strPlaceArr[j] == "6") {
                string[] strPacks = strPackArr[j].Split(',');

                List<WindowsPack> pack = new List<WindowsPack>();
                foreach (string item in strPacks) {
                    if (item == "0") {
                        pack.Add(WindowsPack.none);
                    } else if (item == "1") {
                        pack.Add(WindowsPack.coin_500000);
                    } else if (item == "2") {
                        pack.Add(WindowsPack.diamond_500);
                    } else if (item == "3") {
                        pack.Add(WindowsPack.vip_1);
                    } else if (item == "4") {
                        pack.Add(WindowsPack.super_gift);
                    } else if (item == "5") {
                        pack.Add(WindowsPack.xingJiaFeng_suit);
                    } else if (item == "6") {
                        pack.Add(WindowsPack.xingJiaLong_suit);
                    } else if (item == "7") {
                        pack.Add(WindowsPack.all);
                    }
                }
                // This is the last recognised place code; any other code, such as 7, adds nothing
                // to the map.
                PopupGiftDic.Add(WindowsPlace.UI_TeamFomation, pack);
            }
        }
        // Reached only when every place was added without an exception.
        isInit = true;
    }

    /// <summary>
    /// A lazy accessor that builds the map on the first call and afterwards returns the same
    /// dictionary instance, so a caller that modifies it changes what later callers see.
    /// </summary>
    public static Dictionary<WindowsPlace, List<WindowsPack>> GetPopupGiftDic() {
        if (!isInit) {
            InitPopupGiftDic();
        }
        return PopupGiftDic;
    }
}

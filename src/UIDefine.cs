/*
 * Maps UI screens, plus two icon images, to resource path strings held as constants in one static
 * class. Every path is lowercase and slash-separated and starts with the same root folder, and
 * screens that belong together share a subfolder. Nothing here loads, validates or lists the
 * paths, so a mistyped value only shows up when code using that constant tries to load it.
 */
using UnityEngine;

/// <summary>
/// Static and made only of const strings, so it has no state and no order of use; each value is
/// fixed into referencing code when that code is built.
/// </summary>
public static class UIDefine 
{
    #region ui定义
    /// <summary>
    /// Each constant names a screen by the folder-and-file path of its asset; changing a string
    /// points callers at a different asset without changing the constant name they use.
    /// </summary>
    public const string UI_MainCity = "force/ui/maincity/uimaincity";//主城
    public const string UI_Login = "force/ui/loginui/loginui";//登陆界面
    public const string UI_TeamFomation = "force/ui/teamfrmation/teamfomationui";//队伍编队界面
    public const string UI_Compose = "force/ui/composeui/composeui";//合成界面
    public const string UI_Adjustments = "force/ui/adjustmentsui/adjustmentsui";//调整界面
    public const string UI_RandomName = "force/ui/randomnameui/randomnameui";//随机名字
    public const string UI_Backpack = "force/ui/backpackui/backpackui";//背包ui
    public const string UI_HeroInfo = "force/ui/growupui/herogrowupui";//英雄信息
    public const string UI_Equipmentinfo = "force/ui/growupui/equipgrowupui";//装备信息
    public const string UI_Equipmentpanel = "force/ui/growupui/equipmentpanel";//装备栏
    public const string UI_ChooseGem = "force/ui/backpackui/choosegemui";//选择宝石

    public const string UI_Signin = "force/ui/signinui/signinuinew"; //签到

    public const string UI_GoldShop = "force/ui/goldshopui/goldshopui"; //金币商店

    public const string UI_DiamondShop = "force/ui/diamondshopui/diamondshopui";//钻石商店
    public const string UI_Vip = "force/ui/vipui/vipui";//vip

    public const string UI_Tasks = "force/ui/tasksui/tasksui"; //任务
    public const string UI_UserGuide = "force/ui/userguide/userguideui";//用户引导

    public const string UI_Shopping = "force/ui/shopping/shopping";//购物城
    public const string UI_IntegralShoping = "force/ui/integralshopping/integralshopping";//积分商城
    public const string UI_IntegralRank = "force/ui/integralrank/integralrank";//积分排行

    public const string UI_GiftShopping = "force/ui/giftshopping/giftshopping";//礼包面版
    public const string UI_Detailinfo = "force/ui/shopping/detailinfo";//奖品详细面版

    public const string UI_guardlab = "force/ui/guardlabui/guardlabui";//守卫之塔面版

    /// <summary>
    /// The fight screens, from here through the award panel and the fight equipment entry further
    /// down, all live in the same fightherosui subfolder.
    /// </summary>
    public const string UI_FightUI = "force/ui/fightherosui/fightui";//战斗UI
    public const string UI_BossUI = "force/ui/fightherosui/bossui"; //boss UI
    public const string UI_PauseUI = "force/ui/fightherosui/pauseui"; //暂停UI

    public const string UI_FightSkillUI = "force/ui/fightherosui/fightskillui";//技能UI
    public const string UI_Story = "force/ui/storyui/storyui";        //战旗故事

    public const string UI_Relive = "force/ui/fightherosui/reliveui"; //复活界面

    public const string UI_FightAward = "force/ui/fightherosui/fightawardui";//获取物品详细面板

    /// <summary>
    /// Two of these three share the chargeui subfolder with the online award panel below, while the
    /// middle one sits beside the diamond shop.
    /// </summary>
    public const string UI_NovicePackage = "force/ui/chargeui/novicepackage";
    public const string UI_NotDiamondShop = "force/ui/diamondshopui/notdiamondshopui";
    public const string UI_EndNovicePackage = "force/ui/chargeui/endnovicepackage";

    public const string UI_MaxUpgrade = "force/ui/growupui/upgrade";//一键升级
    public const string UI_UpStar = "force/ui/growupui/upstar";//升星

    public const string UI_OnlineAward = "force/ui/chargeui/onlineawardui";//在线领取面板

    public const string UI_UpGradeReward = "force/ui/growupui/upgradereward";//升级表现

    public const string UI_SuitgiftBag = "force/ui/suitgiftbagui/suitgiftbagui";//套装礼包界面

    /// <summary>
    /// The level screens share the gamelevelui subfolder, but their file names differ from their
    /// constant names, for example missiondetailsui behind UI_CarbonMissionPanel.
    /// </summary>
    public const string UI_CarbonMissionPanel = "force/ui/gamelevelui/missiondetailsui";//任务界面
    public const string UI_Carbon = "force/ui/gamelevelui/gamelevelsui";//关卡界面
    public const string UI_CarbonLabel = "force/ui/gamelevelui/gamelabelui";//关卡label界面

    public const string UI_Starreward = "force/ui/gamelevelui/starrewardui";//星级奖励界面

    public const string UI_SettleFight = "force/ui/settlementui/settlementui";//结算界面
    public const string UI_SettleLabel = "force/ui/settlementui/settlementlabelui";//结算数值界面

    public const string UI_EnemyInfo = "force/ui/newenemyinfo/enemyinfo";//敌人信息
    /// <summary>
    /// The msgboxui subfolder also holds UI_Gonggao and UI_Guanyu further down, so four constants
    /// point into it.
    /// </summary>
    public const string UI_BuyUI = "force/ui/msgboxui/buyui";
    public const string UI_MsgBoxUI = "force/ui/msgboxui/msgboxui";//提示界面

    public const string UI_Lottery = "force/ui/lotteryui/lotteryui";//抽奖
    public const string UI_LotteryPreView = "force/ui/lotteryui/lotterycardsui";//抽奖界面

    public const string UI_EquipmentDetail = "force/ui/detailui/equipmentdetailui";//装备信息界面
    public const string UI_HeroDetail = "force/ui/detailui/herodetailui";//英雄信息界面
    public const string UI_PartnerDetail = "force/ui/detailui/parnterdetailui";//伙伴信息界面
    public const string UI_PropDetail = "force/ui/detailui/itemdetailui";//物品信息界面

    /// <summary>
    /// These two point at item icon images rather than screens, so they sit under the icons root
    /// instead of the ui one.
    /// </summary>
    public const string UI_CoinPicPath = "force/icons/item/coin";
    public const string UI_GoldPicPath = "force/icons/item/gold";

    /// <summary>
    /// All five tip constants hold the identical path, so whichever one a caller uses, the same
    /// asset is opened; editing one string changes only that constant, not the other four.
    /// </summary>
    public const string UI_TipsHero = "force/ui/tipsui/herotipsui";//英雄tip界面
    public const string UI_TipsEquip = "force/ui/tipsui/herotipsui";//装备tip
    public const string UI_TipsProp = "force/ui/tipsui/herotipsui";//物品tip界面
    public const string UI_TipsGem = "force/ui/tipsui/herotipsui";//宝石tip界面
    public const string UI_TipsPiece = "force/ui/tipsui/herotipsui";//碎片tip界面

    public const string UI_FightEquip = "force/ui/fightherosui/fightequipment";//战斗装备

    public const string UI_TryUse = "force/ui/tryuse/tryuseui";//试用
    public const string UI_Notice = "force/ui/noticeui/noticeui";//公告

    public const string UI_Exchange = "force/ui/exchangeui/exchangeui"; //兑换码界面

    public const string UI_Gonggao = "force/ui/msgboxui/gonggaoui";
    public const string UI_Guanyu = "force/ui/msgboxui/guanyuui";


    /// <summary>
    /// UI_PopupGift2 at the end uses this same giftpopup subfolder with a different file name,
    /// giftpopupl2.
    /// </summary>
    public const string UI_PopupGift = "force/ui/giftpopup/giftpopup";//开场礼包
    public const string UI_Exit = "force/ui/exit/exitui";//退出界面


    public const string UI_PopupGift2 = "force/ui/giftpopup/giftpopupl2";
    #endregion
}

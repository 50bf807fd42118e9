/*
 * Maps readable event names to the identifiers Event_1 through Event_33, numbered in declaration
 * order.
 */
using UnityEngine;

/// <summary>
/// The fields are static but neither const nor readonly, so any code can reassign an identifier at
/// runtime, and every later read sees the new value.
/// </summary>
public static class UmEventDefine
{
    public static string loadingpicture_buy = "Event_1";
    public static string loadingpicture2_buy = "Event_2";
    public static string loadingpicture1_buy = "Event_3";
    public static string loadingpicturevip2_buy = "Event_4";
    public static string loadingpicturevip3_buy = "Event_5";
    public static string loadingpicturevip4_buy = "Event_6";
    public static string OnClickBtn = "Event_7";
    public static string Init = "Event_8";
    /// <summary>
    /// Only the 70, 300 and 500 gold amounts have purchase events; these are the same Gold keys
    /// that Init, SetMiGuCharge and SetWoStoreCharge hold.
    /// </summary>
    public static string buy_gold_70 = "Event_9";
    public static string buy_gold_300 = "Event_10";
    public static string buy_gold_500 = "Event_11";
    public static string Win_Charge = "Event_12";
    public static string buy_xj = "Event_13";
    /// <summary>
    /// InitCurrencyGift and InitCurrentGift differ by only a few letters but map to distinct
    /// identifiers, Event_14 and Event_15.
    /// </summary>
    public static string InitCurrencyGift = "Event_14";
    public static string InitCurrentGift = "Event_15";
    public static string buy_NewPlayer_Charge = "Event_16";
    public static string buy_Super_Charge = "Event_17";
    public static string buy_Suit_Charge = "Event_18";
    public static string buy_Suit_Charge1 = "Event_19";
    /// <summary>
    /// Coin purchase events likewise cover only the 70000, 150000 and 500000 amounts.
    /// </summary>
    public static string buy_coin_70000 = "Event_20";
    public static string buy_coin_150000 = "Event_21";
    public static string buy_coin_500000 = "Event_22";
    public static string ClickNormaolLotteryTenBtn = "Event_23";
    public static string ClickSupterLotteryTenBtn = "Event_24";
    public static string UpdateHeroBtn = "Event_25";
    public static string AgainBtn = "Event_26";
    public static string ShopBtn = "Event_27";
    public static string VIPBtn = "Event_28";
    public static string CardWeaponSetInEvent = "Event_29";
    /// <summary>
    /// buyVIP1 to buyVIP4 cover four VIP levels; no event is defined here for VIP_5 or VIP_6.
    /// </summary>
    public static string buyVIP1 = "Event_30";
    public static string buyVIP2 = "Event_31";
    public static string buyVIP3 = "Event_32";
    public static string buyVIP4 = "Event_33";
}

/*
 * Maps item keys to two-part strings and lets callers swap in one of several full tables at
 * runtime. IAPPropKey names the key strings. IAPPropID holds one static dictionary: Init creates
 * and fills it, and each Set…Charge method clears it and refills it with its own table. Lookups
 * read whichever table was loaded last and return the whole value, its part before the underscore,
 * or the key whose value matches an id on either part. Init must run first, because every other
 * member reads the dictionary, and it is null until then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tables in IAPPropID use identical string literals rather than these constants, so a renamed
/// constant no longer matches any table entry.
/// </summary>
public class IAPPropKey
{
    public const string Coin_20000 = "Coin_20000";
    public const string Coin_70000 = "Coin_70000";
    public const string Coin_150000 = "Coin_150000";
    public const string Coin_300000 = "Coin_300000";
    public const string Coin_500000 = "Coin_500000";
    public const string Gold_20 = "Gold_20";
    public const string Gold_70 = "Gold_70";
    public const string Gold_150 = "Gold_150";
    public const string Gold_300 = "Gold_300";
    public const string Gold_500 = "Gold_500";
    public const string VIP_1 = "VIP_1";
    public const string VIP_2 = "VIP_2";
    public const string VIP_3 = "VIP_3";
    public const string VIP_4 = "VIP_4";
    public const string VIP_5 = "VIP_5";
    public const string VIP_6 = "VIP_6";
    /// <summary>
    /// Strong_Skill appears in every table except the one Init builds.
    /// </summary>
    public const string Super_Skill = "Super_Skill";
    public const string Strong_Skill = "Strong_Skill";
    
    public const string Update_Charge = "Update_Charge";
    public const string Win_Charge = "Win_Charge";
    public const string Super_Charge = "Super_Charge";
    public const string Relive_Charge = "Relive_Charge";
    public const string CoinGet_Charge = "CoinGet_Charge";
    public const string Suit_Charge = "Suit_Charge";
    public const string Suit_Charge1 = "Suit_Charge1";
    public const string Lucky_Charge = "Lucky_Charge";
    public const string SuperSkill_Charge = "SuperSkill_Charge";
    public const string NewPlayer_Charge = "NewPlayer_Charge";
    public const string Equip_Max = "Equip_Max";
    public const string Hero_Max = "Hero_Max";
    public const string Equip_Evo4 = "Equip_Evo4";
    public const string Hero_Evo4 = "Hero_Evo4";
    public const string Equip_Evo5 = "Equip_Evo5";
    public const string Hero_Evo5 = "Hero_Evo5";
    public const string Upstar_Evo = "Upstar_Evo";
    public const string Upgrade_Max = "Upgrade_Max";
}

/// <summary>
/// Static only, so one table is active for the whole process at a time, and each load replaces the
/// previous table entirely.
/// </summary>
public class IAPPropID
{
    /// <summary>
    /// Null until Init runs. Values are "first_second" strings, which the lookup methods split on
    /// the underscore.
    /// </summary>
    private static Dictionary<string, string> mDic = null;

    public static void Init()
    {
        // Allocates a new dictionary, so calling Init again discards any table a Set…Charge method
        // loaded.
        mDic = new Dictionary<string, string>();
        mDic.Add("Coin_70000", "1_5399509");
        mDic.Add("Coin_150000", "2_5399510");
        mDic.Add("Coin_500000", "3_5399512");
        mDic.Add("Gold_70", "4_5399514");
        mDic.Add("Gold_300", "5_5399516");
        mDic.Add("Gold_500", "6_5399517");
        mDic.Add("VIP_1", "7_5399518");
        mDic.Add("VIP_2", "16_5399519");
        mDic.Add("VIP_3", "17_5399520");
        mDic.Add("VIP_4", "18_5399521");
        mDic.Add("Super_Skill", "8_5399522");
        mDic.Add("Win_Charge", "9_5399526");
        mDic.Add("Super_Charge", "10_5402319");
        mDic.Add("Relive_Charge", "11_5399528");
        // Some first parts carry leading zeros, as "021" does here. Matching is an exact string
        // comparison, so looking up "21" will not find this entry.
        mDic.Add("CoinGet_Charge", "021_5399529");
        mDic.Add("Suit_Charge", "13_5399530");
        mDic.Add("Lucky_Charge", "027_5402320");
        mDic.Add("SuperSkill_Charge", "028_5402321");
        mDic.Add("NewPlayer_Charge", "19_5399524");
        mDic.Add("Equip_Max", "029_5402322");
        mDic.Add("Hero_Max", "030_5402323");
        mDic.Add("Hero_Evo4", "034_5420430");
        mDic.Add("Equip_Evo4", "032_5420428");
        mDic.Add("Hero_Evo5", "035_5420431");
        mDic.Add("Equip_Evo5", "033_5420429");
        mDic.Add("Suit_Charge1", "12_5429341");
        mDic.Add("Update_Charge", "20_5399525");
        // VIP_4, Upgrade_Max and Upstar_Evo share the second part 5399521 in this table, so a
        // lookup by that part cannot tell them apart.
        mDic.Add("Upgrade_Max", "14_5399521");
        mDic.Add("Upstar_Evo", "15_5399521");
    }

    /// <summary>
    /// Loads a table with three-digit first parts and five-digit second parts. It has no
    /// Suit_Charge1, Upgrade_Max, Upstar_Evo, VIP_5 or VIP_6 entries, so GetIDS and GetId throw for
    /// those keys after this call.
    /// </summary>
    public static void SetBaiduCharge()
    {
        // Clearing first is required: Dictionary.Add throws ArgumentException on an existing key,
        // and keys missing from this table must not linger from the previous one.
        mDic.Clear();
        mDic.Add("Coin_20000", "001_16437");
        mDic.Add("Coin_70000", "002_16438");
        mDic.Add("Coin_150000", "003_16439");
        mDic.Add("Coin_300000", "004_16440");
        mDic.Add("Coin_500000", "005_16442");
        mDic.Add("Gold_20", "006_16443");
        mDic.Add("Gold_70", "007_16444");
        mDic.Add("Gold_150", "008_16445");
        mDic.Add("Gold_300", "009_16446");
        mDic.Add("Gold_500", "010_16447");
        mDic.Add("VIP_1", "011_16448");
        mDic.Add("VIP_2", "012_16450");
        mDic.Add("VIP_3", "013_16452");
        mDic.Add("VIP_4", "014_16453");
        mDic.Add("Super_Skill", "015_16454");
        mDic.Add("Strong_Skill", "016_16455");
        mDic.Add("Update_Charge", "017_16457");
        mDic.Add("Win_Charge", "018_16458");
        mDic.Add("Super_Charge", "026_16463");
        mDic.Add("Relive_Charge", "020_16459");
        mDic.Add("CoinGet_Charge", "021_16460");
        mDic.Add("Suit_Charge", "022_16461");
        mDic.Add("Lucky_Charge", "027_16464");
        mDic.Add("SuperSkill_Charge", "028_16465");
        mDic.Add("NewPlayer_Charge", "031_16456");
        mDic.Add("Equip_Max", "029_16466");
        mDic.Add("Hero_Max", "030_16467");
        mDic.Add("Hero_Evo4", "034_16470");
        mDic.Add("Equip_Evo4", "032_16468");
        mDic.Add("Hero_Evo5", "035_16471");
        mDic.Add("Equip_Evo5", "033_16469");
    }

    /// <summary>
    /// Needs Init to have run, because it clears the existing dictionary instead of creating one.
    /// The table has no CoinGet_Charge, Coin_20000 or Gold_20 entries, so GetId throws
    /// KeyNotFoundException for those keys.
    /// </summary>
    public static void SetMiGuCharge()
    {
        mDic.Clear();
        mDic.Add("Coin_70000", "001_5399509"); //70000
        mDic.Add("Coin_150000", "002_5399510"); //150000
        mDic.Add("Coin_500000", "003_5399512"); //500000
        mDic.Add("Gold_70", "004_5399514"); //70
        mDic.Add("Gold_300", "005_5399516"); //300
        mDic.Add("Gold_500", "006_5399517"); //500

        mDic.Add("VIP_1", "007_5399518");
        mDic.Add("Super_Skill", "008_5399522"); //基因必杀
        mDic.Add("Win_Charge", "009_5399526");

        mDic.Add("Super_Charge", "010_5402319");   // 冲锋英雄
        mDic.Add("Relive_Charge", "011_5399528");  // 再起枪组
        mDic.Add("Suit_Charge1", "012_5429341");  //换装引导 

        mDic.Add("Suit_Charge", "013_5399530"); //精锐套装

        mDic.Add("Upgrade_Max", "014_5399521"); //"英雄专属进阶"
        mDic.Add("Upstar_Evo", "015_5399521"); //"英雄专属升星"

        mDic.Add("VIP_2", "016_5399519");
        mDic.Add("VIP_3", "017_5399520");
        mDic.Add("VIP_4", "018_5399521");
        mDic.Add("NewPlayer_Charge", "019_5399524"); //英大礼包
        mDic.Add("Update_Charge", "020_5399525"); //更新礼包
        mDic.Add("Lucky_Charge", "021_5402320"); //幸运包
        mDic.Add("SuperSkill_Charge", "022_5402321");//小兵必杀礼包

        mDic.Add("Strong_Skill", "031_5391231");//"强力神技"

        mDic.Add("Equip_Max", "029_5402322");//墨晶升级
        mDic.Add("Hero_Max", "030_5402323");//神秘枪魂升级

        mDic.Add("Hero_Evo4", "034_5420430");//小兵英雄混合双倍渠道
        mDic.Add("Equip_Evo4", "032_5420428");//武器强化双倍渠道
        mDic.Add("Hero_Evo5", "035_5420431");//满状态小兵英雄混合双倍渠道
        mDic.Add("Equip_Evo5", "033_5420429");//满状态武器强化双倍渠道


    }

    /// <summary>
    /// Fills exactly the same key-value pairs as SetMiGuCharge, added in a slightly different
    /// order.
    /// </summary>
    public static void SetWoStoreCharge()
    {
        mDic.Clear();
        mDic.Add("Coin_70000", "001_5399509");  // 70000
        mDic.Add("Coin_150000", "002_5399510");  // 150000
        mDic.Add("Coin_500000", "003_5399512");  // 500000
        mDic.Add("Gold_70", "004_5399514"); // 70
        mDic.Add("Gold_300", "005_5399516");  // 300
        mDic.Add("Gold_500", "006_5399517");  //500

        mDic.Add("VIP_1", "007_5399518");
        mDic.Add("Super_Skill", "008_5399522");  // 基因必杀
        mDic.Add("Win_Charge", "009_5399526");

        mDic.Add("Super_Charge", "010_5402319");  // 冲锋英雄
        mDic.Add("Relive_Charge", "011_5399528");  //  再起枪组
        mDic.Add("Suit_Charge", "013_5399530");  // 精锐套装
        mDic.Add("Suit_Charge1", "012_5429341");  //换装引导

        mDic.Add("Upgrade_Max", "014_5399521");  //"英雄专属进阶"
        mDic.Add("Upstar_Evo", "015_5399521");  //"英雄专属升星"

        mDic.Add("VIP_2", "016_5399519");
        mDic.Add("VIP_3", "017_5399520");
        mDic.Add("VIP_4", "018_5399521");
        mDic.Add("NewPlayer_Charge", "019_5399524");  //英大礼包
        mDic.Add("Update_Charge", "020_5399525");  //更新礼包
        mDic.Add("Lucky_Charge", "021_5402320");  //幸运包
        mDic.Add("SuperSkill_Charge", "022_5402321");  //小兵必杀礼包

        mDic.Add("Strong_Skill", "031_5391231"); //"强力神技"

        mDic.Add("Equip_Max", "029_5402322"); //墨晶升级
        mDic.Add("Hero_Max", "030_5402323");//神秘枪魂升级

        mDic.Add("Hero_Evo4", "034_5420430"); //小兵英雄混合双倍渠道
        mDic.Add("Equip_Evo4", "032_5420428"); //武器强化双倍渠道
        mDic.Add("Hero_Evo5", "035_5420431"); //满状态小兵英雄混合双倍渠道
        mDic.Add("Equip_Evo5", "033_5420429");  //满状态武器强化双倍渠道
    }

    /// <summary>
    /// The only table with an entry for every IAPPropKey constant, including VIP_5 and VIP_6. Some
    /// first parts are long numeric codes and the rest are short three-digit ones.
    /// </summary>
    public static void SetMMCharge()
    {
        //基因必杀：咪咕：30001171639109、小游戏：015
        //精锐套装：咪咕：30001184650013、小游戏：013
        mDic.Clear();
        mDic.Add("Coin_20000", "001_5399508");
        mDic.Add("Coin_70000", "30001171639103_5399509");
        mDic.Add("Coin_150000", "30001171639104_5399510");
        mDic.Add("Coin_300000", "004_5399511");
        mDic.Add("Coin_500000", "30001171639114_5399512");
        mDic.Add("Gold_20", "006_5399513");
        mDic.Add("Gold_70", "30001171639105_5399514");
        mDic.Add("Gold_150", "008_5399515");
        mDic.Add("Gold_300", "30001171639106_5399516");
        mDic.Add("Gold_500", "30001171639107_5399517");
        mDic.Add("VIP_1", "30001171639108_5399518");
        mDic.Add("VIP_2", "012_5399519");
        mDic.Add("VIP_3", "013_5399520");
        mDic.Add("VIP_4", "014_5399521");
        mDic.Add("Super_Skill", "30001171639109_5399522");
        mDic.Add("Strong_Skill", "016_5399523");
        mDic.Add("Update_Charge", "30001171639102_5399525");
        mDic.Add("Win_Charge", "30001171639112_5399526");
        mDic.Add("Super_Charge", "30001171639110_5402319");
        mDic.Add("Relive_Charge", "30001171639111_5399528");
        mDic.Add("CoinGet_Charge", "021_5399529");
        mDic.Add("Suit_Charge", "30001184650013_5399530");
        mDic.Add("Lucky_Charge", "027_5402320");
        mDic.Add("SuperSkill_Charge", "028_5402321");
        mDic.Add("NewPlayer_Charge", "30001171639101_5399524");
        mDic.Add("Equip_Max", "029_5402322");
        mDic.Add("Hero_Max", "030_5402323");
        mDic.Add("Hero_Evo4", "034_5420430");
        mDic.Add("Equip_Evo4", "032_5420428");
        mDic.Add("Hero_Evo5", "035_5420431");
        mDic.Add("Equip_Evo5", "033_5420429");
        mDic.Add("Suit_Charge1", "30001184650012_5429341"); //新手换装
        // VIP_4, VIP_5, VIP_6, Upgrade_Max and Upstar_Evo all share the second part 5399521 here,
        // so GetKey by that part returns whichever of them the enumeration reaches first.
        mDic.Add("VIP_5", "037_5399521");
        mDic.Add("VIP_6", "038_5399521");
        mDic.Add("Upgrade_Max", "30001171639115_5399521");
        mDic.Add("Upstar_Evo", "30001171639113_5399521");
    }

    public static string GetIDS(string key)
    {
        // Returns the full stored string. Throws KeyNotFoundException when the active table has no
        // such key, as with Coin_20000 after Init.
        string content = mDic[key];
        return content;
    }

    /// <summary>
    /// 返回运营商计费Id
    /// </summary>
    /// <returns>The identifier.</returns>
    /// <param name="key">Key. IAPPropkey typed</param>
    public static string GetId(string key)
    {
        // Same lookup as GetIDS, then keeps the part before the underscore. After Init,
        // "Coin_70000" gives "1_5399509" and so "1"; after SetMMCharge it gives "30001171639103".
        string content = mDic[key];
        string[] str = content.Split('_');
        return str[0];
    }

    /// <summary>
    /// Reverse lookup that accepts either part of a stored value, and the first match in
    /// enumeration order wins. The result depends on the loaded table: after Init, "021" finds
    /// CoinGet_Charge, but after SetMiGuCharge it finds Lucky_Charge.
    /// </summary>
    public static string GetKey(string id)
    {
        foreach (string key in mDic.Keys)
        {
            string content = mDic[key];
            string[] str = content.Split('_');
            // str[1] is read without a length check, so every value needs an underscore; every
            // value loaded here has one.
            if (str[0] == id || str[1] == id)
            {
                return key;
            }
        }
        // An id that matches nothing yields string.Empty, not null.
        return string.Empty;
    }

    /// <summary>
    /// Checks one given key instead of searching the table. Unlike GetId, a key missing from the
    /// active table returns false rather than throwing, and a match on either part counts.
    /// </summary>
    public static bool IDContrains(string key, string id)
    {
        // Logs the key and id on every call, whether or not they match.
        Debug.Log("IDContrains<<<<key ="+key+"id="+id);
        if (mDic.ContainsKey(key))
        {
            string content = mDic[key];
            string[] str = content.Split('_');
            // After Init, ("VIP_2", "16") and ("VIP_2", "5399519") both return true, while "016"
            // returns false. After SetMiGuCharge, only "016" matches the first part.
            if (str[0] == id || str[1] == id)
            {
                return true;
            }
        }
        return false;
    }
}

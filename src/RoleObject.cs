/*
 * Local save of one player, kept in a database through CDBInstance. The constructor creates the
 * tables if needed, loads every row into in-memory dictionaries and lists, sets a first occupation
 * when none is stored, and resets a lapsed sign-in streak. After that, reads come from memory, and
 * each setter updates memory and writes the same change through to its table at once. Changes that
 * alter derived stats or shown values raise events through IClientEventManager.ClientDispatcher.
 */
using System;
using System.Collections.Generic;

public class RoleObject
{
    const int FIRST_OCC = 4000001;

    public CDBInstance DB;
    bool mReady;
    /// <summary>
    /// Scalar profile values from the role table, stored as strings; Get parses them as ints.
    /// </summary>
    Dictionary<string, string> mKv = new Dictionary<string, string>();
    List<NpcObject> mNpcs = new List<NpcObject>();
    List<ItemObject> mItems = new List<ItemObject>();
    /// <summary>
    /// Mission stars keyed as "type-chapter-section", for example "1-2-3" for type 1, chapter 2,
    /// section 3.
    /// </summary>
    Dictionary<string, int> mStars = new Dictionary<string, int>();
    /// <summary>
    /// mSigns, mShops, mOccs and mTasks all live in the list table, told apart by its kind column.
    /// </summary>
    List<string> mSigns = new List<string>();
    List<string> mShops = new List<string>();
    List<int> mOccs = new List<int>();
    List<string> mTasks = new List<string>();

    public RoleObject(CDBInstance db)
    {
        DB = db;
        DB.Execute("CREATE TABLE IF NOT EXISTS role(k TEXT PRIMARY KEY, v TEXT)");
        DB.Execute("CREATE TABLE IF NOT EXISTS npc(id INTEGER PRIMARY KEY, npcid INTEGER, level INTEGER, isformation INTEGER, isfight INTEGER, isbaby INTEGER)");
        DB.Execute("CREATE TABLE IF NOT EXISTS item(itemid INTEGER PRIMARY KEY, num INTEGER, addlevel INTEGER, equipheroid INTEGER, equipitemid INTEGER)");
        DB.Execute("CREATE TABLE IF NOT EXISTS mission(type INTEGER, chapter INTEGER, section INTEGER, star INTEGER, PRIMARY KEY(type, chapter, section))");
        DB.Execute("CREATE TABLE IF NOT EXISTS list(kind TEXT, v TEXT)");
        // Everything is loaded before the defaults below, so the occ check sees the stored state
        // and AddOcc's duplicate check sees the stored occupations.
        foreach (object[] r in DB.Query("SELECT k, v FROM role")) {
            mKv[(string)r[0]] = (string)r[1];
        }
        foreach (object[] r in DB.Query("SELECT id, npcid, level, isformation, isfight, isbaby FROM npc ORDER BY id")) {
            NpcObject npc = new NpcObject();
            npc.id = Convert.ToInt32(r[0]);
            npc.npcId = Convert.ToInt32(r[1]);
            npc.level = Convert.ToInt32(r[2]);
            npc.isFormation = Convert.ToInt32(r[3]);
            npc.isFight = Convert.ToInt32(r[4]);
            npc.isBaby = Convert.ToInt32(r[5]);
            mNpcs.Add(npc);
        }
        foreach (object[] r in DB.Query("SELECT itemid, num, addlevel, equipheroid, equipitemid FROM item ORDER BY rowid")) {
            ItemObject item = new ItemObject();
            item.itemid = Convert.ToInt32(r[0]);
            item.num = Convert.ToInt32(r[1]);
            item.addlevel = Convert.ToInt32(r[2]);
            item.equipheroid = Convert.ToInt32(r[3]);
            item.equipitemid = Convert.ToInt32(r[4]);
            mItems.Add(item);
        }
        foreach (object[] r in DB.Query("SELECT type, chapter, section, star FROM mission")) {
            mStars[r[0] + "-" + r[1] + "-" + r[2]] = Convert.ToInt32(r[3]);
        }
        // Rows of an unknown kind are skipped.
        foreach (object[] r in DB.Query("SELECT kind, v FROM list ORDER BY rowid")) {
            string v = (string)r[1];
            switch ((string)r[0]) {
            case "sign": mSigns.Add(v); break;
            case "shop": mShops.Add(v); break;
            case "occ": mOccs.Add(int.Parse(v)); break;
            case "task": mTasks.Add(v); break;
            }
        }
        // A new save gets FIRST_OCC as both its current occupation and its first owned one.
        if (!mKv.ContainsKey("occ")) {
            Set("occ", FIRST_OCC);
            AddOcc(FIRST_OCC);
        }
        // Needs the lastsign and sign values loaded above.
        CheckSignWeek();
        // Set last, so GetReady turns true only after all loading and defaults are done.
        mReady = true;
    }

    public bool GetReady()
    {
        return mReady;
    }

    int Get(string key)
    {
        string v;
        // A missing key reads as 0; a stored value that is not an integer makes int.Parse throw.
        return mKv.TryGetValue(key, out v) ? int.Parse(v) : 0;
    }

    void Set(string key, object value)
    {
        mKv[key] = value.ToString();
        // INSERT OR REPLACE on the k primary key keeps one row per key.
        DB.Execute("INSERT OR REPLACE INTO role(k, v) VALUES(@p0, @p1)", key, value.ToString());
    }

    void AddList(string kind, List<string> list, string value)
    {
        list.Add(value);
        // There is no duplicate check: the same value added twice is stored twice.
        DB.Execute("INSERT INTO list(kind, v) VALUES(@p0, @p1)", kind, value);
    }

    void Dispatch(string name)
    {
        IClientEventManager.ClientDispatcher.DispatchEvent(name, null);
    }

    public int NextNpcId()
    {
        // Takes the larger of the stored sequence and every loaded hero id, so ids stay unique
        // even if npcseq lags behind: npcseq 5 with ids 2 and 7 stores and returns 8.
        int id = Get("npcseq");
        foreach (NpcObject npc in mNpcs) {
            id = Math.Max(id, npc.id);
        }
        Set("npcseq", id + 1);
        return id + 1;
    }

    // profile
    public string GetName()
    {
        string v;
        // A save with no name yet reads as an empty string.
        return mKv.TryGetValue("name", out v) ? v : string.Empty;
    }

    public void SetName(string name)
    {
        Set("name", name);
    }

    public int GetCoin()
    {
        return Get("coin");
    }

    public int GetGold()
    {
        return Get("gold");
    }

    public void AddCoin(int num)
    {
        // A negative num subtracts, and nothing keeps the total from going below zero.
        Set("coin", GetCoin() + num);
        Dispatch("Event_MainPropertyChange");
    }

    public void AddGold(int num)
    {
        Set("gold", GetGold() + num);
        Dispatch("Event_MainPropertyChange");
    }

    public int GetVip()
    {
        return Get("vip");
    }

    public void SetVip(int vip)
    {
        // Only raises the level; a lower or equal value is ignored without an event.
        if (vip > GetVip()) {
            Set("vip", vip);
            Dispatch("Event_VipChange");
        }
    }

    public int GetOcc()
    {
        return Get("occ");
    }

    public void SetOcc(int occ)
    {
        Set("occ", occ);
        Dispatch("Event_OccChange");
    }

    public List<int> GetOccs()
    {
        // Returns the live list, so changes made through it skip the database.
        return mOccs;
    }

    public void AddOcc(int occ)
    {
        // Each occupation is stored once.
        if (!mOccs.Contains(occ)) {
            mOccs.Add(occ);
            DB.Execute("INSERT INTO list(kind, v) VALUES('occ', @p0)", occ.ToString());
        }
    }

    public int GetUserPower()
    {
        int power = 0;
        // Sums the power of each formation hero from its attack and hp, equipment included.
        foreach (NpcObject npc in GetFormationNpc()) {
            power += LHelp.GetHeroPower(GetHeroAttack(npc), GetHeroHp(npc));
        }
        return power;
    }

    public string GetIconPath()
    {
        NpcObject npc = GetMainHeroNpc();
        // Empty when no hero sits in slot 1.
        return npc == null ? string.Empty : ConfigManager.Instance.HeroConfigClass.GetHeroData(npc.npcId).icon;
    }

    public int GetGuideStep()
    {
        return Get("guide");
    }

    public void SetGuideStep(int step)
    {
        Set("guide", step);
    }

    public int GetGuideIndex()
    {
        return Get("guideindex");
    }

    public void SetGuideIndex(int index)
    {
        Set("guideindex", index);
    }

    // heroes
    public void SaveNpc(NpcObject npc)
    {
        // INSERT OR REPLACE keyed on id, so this creates or overwrites the hero's row; callers
        // save after each change in memory.
        DB.Execute("INSERT OR REPLACE INTO npc(id, npcid, level, isformation, isfight, isbaby) VALUES(@p0, @p1, @p2, @p3, @p4, @p5)",
            npc.id, npc.npcId, npc.level, npc.isFormation, npc.isFight, npc.isBaby);
    }

    public void AddNpcs(NpcObject npc)
    {
        // Changes memory only; the row is written by SaveNpc.
        mNpcs.Add(npc);
    }

    public void DelNpc(int id)
    {
        mNpcs.RemoveAll(n => n.id == id);
        DB.Execute("DELETE FROM npc WHERE id = @p0", id);
        // What the hero wore is free again, in the record as on screen.
        DB.Execute("UPDATE item SET equipheroid = 0 WHERE equipheroid = @p0", id);
        mItems.ForEach(i => { if (i.equipheroid == id) i.equipheroid = 0; });
        Dispatch("Event_PowerChange");
    }

    public List<NpcObject> GetNpcs()
    {
        // Returns a new list of the non-baby heroes, in load or add order.
        return mNpcs.FindAll(n => n.isBaby == 0);
    }

    public NpcObject GetNpc(int npcId)
    {
        // Returns the first record with that npcId, baby or not, or null if there is none.
        return mNpcs.Find(n => n.npcId == npcId);
    }

    public NpcObject GetMainHeroNpc()
    {
        // isFormation holds the slot: 1 is the main hero, 1 to 3 are the team, 4 is the baby and 0
        // is off the formation.
        return mNpcs.Find(n => n.isBaby == 0 && n.isFormation == 1);
    }

    public List<NpcObject> GetFormationNpc()
    {
        return mNpcs.FindAll(n => n.isBaby == 0 && n.isFormation >= 1 && n.isFormation <= 3);
    }

    public List<NpcObject> GetUnFormationNpc()
    {
        return mNpcs.FindAll(n => n.isBaby == 0 && n.isFormation == 0);
    }

    public NpcObject GetFormationBabyNpc()
    {
        return mNpcs.Find(n => n.isBaby == 1 && n.isFormation == 4);
    }

    public void SetHeroFormationOn(NpcObject npc, int slot)
    {
        foreach (NpcObject other in mNpcs) {
            // Whoever of the same kind, hero or baby, held the slot is moved off it, so each slot
            // keeps one occupant.
            if (other != npc && other.isBaby == npc.isBaby && other.isFormation == slot) {
                other.isFormation = 0;
                SaveNpc(other);
            }
        }
        npc.isFormation = slot;
        SaveNpc(npc);
        Dispatch("Event_PowerChange");
        // Slot 1 changes the main hero, so Event_OccChange is raised as well.
        if (slot == 1) {
            Dispatch("Event_OccChange");
        }
    }

    public void SetHeroFormationOff(NpcObject npc)
    {
        npc.isFormation = 0;
        SaveNpc(npc);
        Dispatch("Event_PowerChange");
    }

    public void SetBabyFormation(int npcId, int slot)
    {
        NpcObject baby = mNpcs.Find(n => n.isBaby == 1 && n.npcId == npcId);
        // A missing baby is first created through ServiceManager.AddNPC.
        if (baby == null) {
            baby = ServiceManager.AddNPC(npcId);
        }
        SetHeroFormationOn(baby, slot);
    }

    public int GetBabyNum()
    {
        return Get("babynum");
    }

    public void DelBabyNum()
    {
        // Never drops below 0.
        Set("babynum", Math.Max(0, GetBabyNum() - 1));
    }

    int Bonus(NpcObject npc, bool attack)
    {
        int bonus = 0;
        // Adds the bonus of each item this hero wears. Gems socketed into an item count toward
        // attack when the item is a weapon (subtype 1) and toward hp otherwise: a weapon with 20
        // equip attack and two gems of value 5 gives a 30 attack bonus, while its equip hp goes to
        // hp.
        foreach (ItemObject item in mItems) {
            if (item.equipheroid != npc.id) {
                continue;
            }
            bonus += attack ? item.GetEquitAttack() : item.GetEquitHp();
            bool weapon = ConfigManager.Instance.ItemsConfigClass.GetItemData(item.itemid).subtype == 1;
            if (weapon == attack) {
                foreach (ItemObject gem in GetDiamonodsByEquipmentId(item.itemid)) {
                    bonus += ((PropData)ConfigManager.Instance.ItemsConfigClass.GetItemData(gem.itemid)).value;
                }
            }
        }
        return bonus;
    }

    public int GetHeroAttack(NpcObject npc)
    {
        return npc.GetNpcAttack() + Bonus(npc, true);
    }

    public int GetHeroHp(NpcObject npc)
    {
        return npc.GetNpcHp() + Bonus(npc, false);
    }

    public bool HasQuality5Weapon(int id)
    {
        ItemObject weapon = GetWeaponByEquitHeroId(id);
        // False when the hero has no weapon.
        return weapon != null && ConfigManager.Instance.ItemsConfigClass.GetItemData(weapon.itemid).quality >= 5;
    }

    // items
    public void SaveItem(ItemObject item)
    {
        // itemid is the primary key, so each item id has one stack row.
        DB.Execute("INSERT OR REPLACE INTO item(itemid, num, addlevel, equipheroid, equipitemid) VALUES(@p0, @p1, @p2, @p3, @p4)",
            item.itemid, item.num, item.addlevel, item.equipheroid, item.equipitemid);
    }

    public ItemObject AddItem(int itemid, int num)
    {
        ItemObject item = GetItem(itemid);
        if (item == null) {
            item = new ItemObject();
            item.itemid = itemid;
            mItems.Add(item);
        }
        // Adds to the existing stack, or to a new stack that starts at 0.
        item.num += num;
        SaveItem(item);
        return item;
    }

    public ItemObject GetItem(int itemid)
    {
        return mItems.Find(i => i.itemid == itemid);
    }

    public int GetItemNum(int itemid)
    {
        ItemObject item = GetItem(itemid);
        return item == null ? 0 : item.num;
    }

    public void DelItem(int itemid, int num)
    {
        ItemObject item = GetItem(itemid);
        // Unknown ids are ignored.
        if (item == null) {
            return;
        }
        item.num -= num;
        // A stack that reaches 0 or below is removed from memory and from the table; only an
        // equipped one raises Event_PowerChange.
        if (item.num > 0) {
            SaveItem(item);
            return;
        }
        mItems.Remove(item);
        DB.Execute("DELETE FROM item WHERE itemid = @p0", itemid);
        if (item.equipheroid != 0) {
            Dispatch("Event_PowerChange");
        }
    }

    public List<ItemObject> GetItemsByType(int type)
    {
        return mItems.FindAll(i => ConfigManager.Instance.ItemsConfigClass.GetItemData(i.itemid).type == type);
    }

    List<ItemObject> GetEquips(int subtype)
    {
        // Type 2 items are split by subtype: 1 for weapons and 2 for other equipment.
        return GetItemsByType(2).FindAll(i => ConfigManager.Instance.ItemsConfigClass.GetItemData(i.itemid).subtype == subtype);
    }

    public List<ItemObject> GetWeapons()
    {
        return GetEquips(1);
    }

    public List<ItemObject> GetEquipment()
    {
        return GetEquips(2);
    }

    public ItemObject GetWeaponByEquitHeroId(int id)
    {
        return GetWeapons().Find(i => i.equipheroid == id);
    }

    public ItemObject GetEquipmentByEquitHeroId(int id)
    {
        return GetEquipment().Find(i => i.equipheroid == id);
    }

    void SetHeroItem(NpcObject npc, ItemObject item, ItemObject old)
    {
        // The previous item in the same slot is unequipped first, so a hero wears at most one
        // weapon and one other piece of equipment.
        if (old != null) {
            old.equipheroid = 0;
            SaveItem(old);
        }
        item.equipheroid = npc.id;
        SaveItem(item);
        Dispatch("Event_PowerChange");
    }

    public void SetHeroWeapon(NpcObject npc, ItemObject item)
    {
        SetHeroItem(npc, item, GetWeaponByEquitHeroId(npc.id));
    }

    public void SetHeroEquitment(NpcObject npc, ItemObject item)
    {
        SetHeroItem(npc, item, GetEquipmentByEquitHeroId(npc.id));
    }

    public List<ItemObject> GetDiamonodsByEquipmentId(int itemid)
    {
        // Gems link to their equipment through equipitemid; itemid 0 matches nothing.
        return mItems.FindAll(i => i.equipitemid == itemid && itemid != 0);
    }

    public List<ItemObject> GetDiamondByEquipid(int itemid)
    {
        return GetDiamonodsByEquipmentId(itemid);
    }

    // missions
    public void UpdateMission(int type, int chapter, int section, int star)
    {
        // A first pass is always stored, even with 0 stars; later results can only raise the star
        // count.
        if (!IsMissionPass(type, chapter, section) || star > GetMissionStar(type, chapter, section)) {
            mStars[type + "-" + chapter + "-" + section] = star;
            DB.Execute("INSERT OR REPLACE INTO mission(type, chapter, section, star) VALUES(@p0, @p1, @p2, @p3)", type, chapter, section, star);
        }
    }

    public int GetMissionStar(int type, int chapter, int section)
    {
        int star;
        return mStars.TryGetValue(type + "-" + chapter + "-" + section, out star) ? star : 0;
    }

    public bool IsMissionPass(int type, int chapter, int section)
    {
        return mStars.ContainsKey(type + "-" + chapter + "-" + section);
    }

    public List<int> GetMissionChapterSection(int type)
    {
        // Scans chapter by chapter from 1 and returns the first unpassed section as [chapter,
        // section]. With chapter 1 fully passed and 2-1 open it gives [2, 1]; when every section
        // is passed it gives the last one.
        MissionConfigClass table = ConfigManager.Instance.GetMissionTable(type);
        int max = table.GetMaxChapter();
        for (int c = 1; c <= max; c++) {
            int count = table.GetMissionData(c).subs.Count;
            for (int s = 1; s <= count; s++) {
                if (!IsMissionPass(type, c, s)) {
                    return new List<int> { c, s };
                }
            }
        }
        return new List<int> { max, table.GetMissionData(max).subs.Count };
    }

    public void SetCombo(int combo)
    {
        // Keeps only the best combo.
        if (combo > GetCombo()) {
            Set("combo", combo);
        }
    }

    public int GetCombo()
    {
        return Get("combo");
    }

    // label (survival) mode
    public int GetLabPoint()
    {
        return Get("labpoint");
    }

    public void AddLabPoint(int num)
    {
        Set("labpoint", GetLabPoint() + num);
    }

    public int GetLabCount()
    {
        return Get("labcount");
    }

    public void UseLabCount()
    {
        Set("labcount", GetLabCount() + 1);
    }

    public int GetLabRound()
    {
        return Get("labround");
    }

    public int GetLabTime()
    {
        return Get("labtime");
    }

    public void SetLabRank(int round, int time)
    {
        // A better record means more rounds, or the same rounds in less time: 5 rounds in 90
        // replaces 5 in 100 but not 4 in 60.
        if (round > GetLabRound() || (round == GetLabRound() && time < GetLabTime())) {
            Set("labround", round);
            Set("labtime", time);
        }
    }

    // lottery
    public int GetLotteryCount()
    {
        return Get("lottery");
    }

    public void AddLotteryCount(int count)
    {
        Set("lottery", GetLotteryCount() + count);
    }

    // tasks
    public int GetTaskNum(int type)
    {
        // Counters are stored per type under "task" plus the number, for example task3.
        return Get("task" + type);
    }

    public void AddTaskNum(int type)
    {
        Set("task" + type, GetTaskNum(type) + 1);
    }

    public List<string> GetTasks()
    {
        return mTasks;
    }

    public void MarkTask(int id)
    {
        AddList("task", mTasks, id.ToString());
    }

    // sign-in
    static string Today()
    {
        // Unpadded year-month-day, matching how lastsign is stored and then parsed in
        // CheckSignWeek.
        DateTime now = DateTime.Now;
        return now.Year + "-" + now.Month + "-" + now.Day;
    }

    void CheckSignWeek()
    {
        string last = GetLastSign();
        if (last == string.Empty || last == Today()) {
            return;
        }
        string[] d = last.Split('-');
        // Whole calendar days between the last sign-in and today.
        double days = (DateTime.Now.Date - new DateTime(int.Parse(d[0]), int.Parse(d[1]), int.Parse(d[2]))).TotalDays;
        // A gap of more than one day, or a streak already at 7, clears the sign list and the
        // streak; a sign-in yesterday with a streak under 7 keeps them.
        if (days > 1 || GetContinueSign() >= 7) {
            mSigns.Clear();
            DB.Execute("DELETE FROM list WHERE kind = 'sign'");
            Set("sign", 0);
        }
    }

    public int GetContinueSign()
    {
        return Get("sign");
    }

    public void SetContinueSign(int day)
    {
        Set("sign", day);
    }

    public List<string> GetSign()
    {
        return mSigns;
    }

    public string GetLastSign()
    {
        string v;
        return mKv.TryGetValue("lastsign", out v) ? v : string.Empty;
    }

    public void MarkSign(string key)
    {
        if (!mSigns.Contains(key)) {
            AddList("sign", mSigns, key);
        }
        // Only keys ending in -0 update the last sign-in date.
        if (key.EndsWith("-0")) {
            Set("lastsign", Today());
        }
    }

    public void SaveSign()
    {
        // Rewrites the sign rows from memory, replacing whatever the table held.
        DB.Execute("DELETE FROM list WHERE kind = 'sign'");
        foreach (string key in mSigns) {
            DB.Execute("INSERT INTO list(kind, v) VALUES('sign', @p0)", key);
        }
    }

    // purchases
    public List<string> GetAstrictshops()
    {
        return mShops;
    }

    public void SetAstrictshop(string id)
    {
        // Each purchase adds one entry, so repeated buys count up.
        AddList("shop", mShops, id);
    }

    public bool CheckGiftShopOverCount(string id, int limitType)
    {
        ChargeShopData data = ConfigManager.Instance.ChargeShopConfigClass.GetChargeShopData(int.Parse(id));
        // Picks the compose limit or the purchase limit; a limit of 0 means unlimited.
        int limit = limitType == (int)ShopLimitType.COMPOSE ? data.composenum : data.Ipurchnum;
        // True while the bought count is below the limit: with limit 3, two entries give true and
        // three give false.
        return limit == 0 || mShops.FindAll(s => s == id).Count < limit;
    }

    public bool CheckSuitLimt()
    {
        return CheckGiftShopOverCount("1025", (int)ShopLimitType.BUY);
    }

    public bool CheckDiamon()
    {
        return CheckGiftShopOverCount("1010", (int)ShopLimitType.BUY);
    }
}

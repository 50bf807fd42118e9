/*
 * Static front over the main role from ServiceScene: each call fetches the role and forwards
 * currency, item, hero, save and task-counter work to it. AddReward parses a reward string, grants
 * each entry through the single-entry overload, and joins the display names built by
 * GetRewardName. AddNPC builds a level-1 NpcObject with the role's next id and saves it.
 */
using System.Collections.Generic;

public static class ServiceManager
{
    public static ServiceScene ServiceScene = new ServiceScene();

    public static List<string> astrictshopList {
        get { return ServiceScene.GetMainRole().GetAstrictshops(); }
    }

    public static void AddCoin(int num)
    {
        ServiceScene.GetMainRole().AddCoin(num);
    }

    public static void AddGold(int num)
    {
        ServiceScene.GetMainRole().AddGold(num);
    }

    public static ItemObject AddItem(int id, int num)
    {
        return ServiceScene.GetMainRole().AddItem(id, num);
    }

    public static NpcObject AddNPC(int heroId)
    {
        RoleObject role = ServiceScene.GetMainRole();
        NpcObject npc = new NpcObject();
        npc.id = role.NextNpcId();
        npc.npcId = heroId;
        npc.level = 1;
        // The baby flag is copied from the hero config entry for heroId.
        npc.isBaby = ConfigManager.Instance.HeroConfigClass.GetHeroData(heroId).baby;
        role.AddNpcs(npc);
        InsertNpcInfo(npc);
        return npc;
    }

    public static void AddOcc(int id)
    {
        ServiceScene.GetMainRole().AddOcc(id);
    }

    public static void InsertNpcInfo(NpcObject npc)
    {
        ServiceScene.GetMainRole().SaveNpc(npc);
    }

    public static void UpdateNpcInfo(NpcObject npc)
    {
        ServiceScene.GetMainRole().SaveNpc(npc);
        IClientEventManager.ClientDispatcher.DispatchEvent("Event_PowerChange", null);
    }

    public static void UpdateItemInfo(int id, int num)
    {
        // Saves the role's copy of the item only when the role has one; otherwise nothing happens.
        ItemObject item = ServiceScene.GetMainRole().GetItem(id);
        if (item != null) {
            ServiceScene.GetMainRole().SaveItem(item);
        }
    }

    public static void UpdateUserSign()
    {
        ServiceScene.GetMainRole().SaveSign();
    }

    public static void CheckUserTask(int type)
    {
        ServiceScene.GetMainRole().AddTaskNum(type);
    }

    public static void CheckMissionTask(int type, int chapter, int section)
    {
        // Type 0 counts toward TASK_MISSION, and any other type counts toward TASK_ELITE.
        ServiceScene.GetMainRole().AddTaskNum(type == 0 ? TaskConfigClass.TASK_MISSION : TaskConfigClass.TASK_ELITE);
    }

    // Grants a reward string "type,id,num;..." (1 diamond, 2 coin, 3 item, 4 hero); returns what it gave, for the hint.
    public static string AddReward(string rewards)
    {
        List<string> names = new List<string>();
        // For "1,0,50;3,1001,2" this grants 50 through AddGold, then 2 of item 1001, and returns
        // both names joined by a space. An empty or short entry makes the parse or indexing throw
        // partway through, after the earlier entries have already been granted.
        foreach (string s in rewards.Split(';')) {
            string[] r = s.Split(',');
            names.Add(AddReward(int.Parse(r[0]), int.Parse(r[1]), int.Parse(r[2])));
        }
        return string.Join(" ", names.ToArray());
    }

    public static string AddReward(int type, int id, int num)
    {
        // Any type other than 1 to 3 is treated as a hero: num separate AddNPC calls each create a
        // new hero.
        if (type == 1) {
            AddGold(num);
        } else if (type == 2) {
            AddCoin(num);
        } else if (type == 3) {
            AddItem(id, num);
        } else {
            for (int i = 0; i < num; i++) {
                AddNPC(id);
            }
        }
        return GetRewardName(type, id, num);
    }

    public static string GetRewardName(int type, int id, int num)
    {
        if (type == 1) {
            return string.Format(TextItemManager.getInstance().GetText("gold_formation"), num);
        } else if (type == 2) {
            return string.Format(TextItemManager.getInstance().GetText("coin_formation"), num);
        } else if (type == 3) {
            // Items and heroes are named as name×num; both currencies use localized format strings
            // that receive num as {0}.
            return ConfigManager.Instance.ItemsConfigClass.GetItemData(id).name + "×" + num;
        }
        return ConfigManager.Instance.HeroConfigClass.GetHeroData(id).name + "×" + num;
    }
}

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
        ServiceScene.GetMainRole().AddTaskNum(type == 0 ? TaskConfigClass.TASK_MISSION : TaskConfigClass.TASK_ELITE);
    }
}

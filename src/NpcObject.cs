/// <summary>
/// One hero or baby record whose stats come from its HeroData config row, looked up by npcId on
/// every call. Attack and hp grow linearly as base + inc × (level − 1): with attack 10, attack_inc
/// 2 and level 3 it gives 14 now and 16 at the next level.
/// </summary>
public class NpcObject
{
    public int id;
    public int npcId;
    public int level;
    public int isFight;
    public int isFormation;
    public int isBaby;

    HeroData Data()
    {
        return ConfigManager.Instance.HeroConfigClass.GetHeroData(npcId);
    }

    public int GetNpcAttack()
    {
        return Data().attack + Data().attack_inc * (level - 1);
    }

    public int GetNpcNextAttack()
    {
        return Data().attack + Data().attack_inc * level;
    }

    public int GetNpcHp()
    {
        return Data().hp + Data().hp_inc * (level - 1);
    }

    public int GetNpcNextHp()
    {
        return Data().hp + Data().hp_inc * level;
    }

    public bool isLevelMax()
    {
        return level >= Data().levelmax;
    }

    public bool isStarMax()
    {
        return Data().evolutionId == 0;
    }
}

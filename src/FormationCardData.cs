/// <summary>
/// Integer codes for formation card kinds and for where a slot click leads, plus a plain holder for
/// a card's picture path, star count, name, level and power.
/// </summary>
public class FormationCardType
{
    public const int MainHero = 1;      //主角
    public const int Partner = 2;       //伙伴
    public const int Baby = 3;          //幻兽
    public const int Weapon = 4;        //灵武
}

public class FormationClickType
{
    public const int Shop = 1;          //商城
    public const int GiftShop = 2;      //礼包商店
    public const int SuitShop = 3;      //时装礼包
}

public class FormationCardData
{
    public string picpath;
    public int starnum;
    public string name;
    public int level;
    public int power;
}

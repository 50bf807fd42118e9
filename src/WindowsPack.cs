/// <summary>
/// Shop pack ids; none is zero, so a default-initialized field means no pack.
/// </summary>
public enum WindowsPack
{
    none = 0
    , coin_500000 = 1   //50万金币
    , diamond_500 = 2   //500钻石
    , vip_1 = 3    //vip1
    , super_gift = 4  //超值礼包
    , xingJiaFeng_suit = 5   //星甲风 
    , xingJiaLong_suit = 6   //星甲龙
    , all = 7   //合集
}

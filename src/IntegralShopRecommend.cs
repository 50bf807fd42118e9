/// <summary>
/// Holds a single static flag, isXYshop, readable from anywhere.
/// </summary>
public class IntegralShopRecommend {
	public static bool isXYshop;
}

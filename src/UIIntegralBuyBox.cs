/// <summary>
/// Buy box for a points shop item: sets mId from the IntegralShop entry, shows its reward, and
/// prices each unit in points.
/// </summary>
public class UIIntegralBuyBox : UIMsgBuy {
	private IntegralShopData mData;

	protected override void ShowItem()
	{
		mData = ConfigManager.Instance.IntegralShopClass.GetData(IntegralMsgBuyController.getInstance().GetId());
		mId = mData.id;
		UISuitgiftbag.ShowReward(transform.FindChild("content/CC"), mData.type, mData.itemid, mData.num);
	}

	protected override int GetPrice()
	{
		return mData.point;
	}
}

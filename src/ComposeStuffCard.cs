using UnityEngine;

public class ComposeStuffCard {
	private int type;
	private GameObject mCard;
	private GameObject mGrayCard;
	private StuffStateData mData;

	public static ComposeStuffCard CreatItem(int _type, GameObject card, GameObject grayCard)
	{
		ComposeStuffCard item = new ComposeStuffCard();
		item.type = _type;
		item.mCard = card;
		item.mGrayCard = grayCard;
		UIEventListener.Get(grayCard).onClick = item.ShowUnGetCard;
		return item;
	}

	private void ShowUnGetCard(GameObject go)
	{
		ComposeController.getInstance().DispatchEvent("ShowUnGetCard", mData);
	}

	public void SetData(StuffStateData _data)
	{
		throw new System.NotImplementedException();
	}
}

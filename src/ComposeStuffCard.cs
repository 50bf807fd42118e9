/*
 * Shows one compose material as either a normal card or a gray card, depending on whether the
 * material is missing. A type of 0 reads the hero by the material's npc id; other types read the
 * item by its item id. Clicking the gray card dispatches ShowUnGetCard on the compose controller
 * with the data that SetData last stored.
 */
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
		mData = _data;
		bool lack = mData.state == (int)ComposeStuffState.LACK;
		mCard.SetActive(!lack);
		mGrayCard.SetActive(lack);
		// Only the visible card gets the name, picture and frame.
		Transform card = lack ? mGrayCard.transform : mCard.transform;
		string name;
		string icon;
		int quality;
		if (type == 0) {
			HeroData hero = ConfigManager.Instance.HeroConfigClass.GetHeroData(mData.herodata.npcId);
			name = hero.name;
			icon = hero.modelicon;
			quality = hero.quality;
		} else {
			ItemsData item = ConfigManager.Instance.ItemsConfigClass.GetItemData(mData.equitdata.itemid);
			name = item.name;
			icon = item.cardmode;
			quality = item.quality;
		}
		card.FindChild("name").GetComponent<UILabel>().text = name;
		card.FindChild("pic").GetComponent<AsynTexture>().SetData(icon, Vector3.one);
		card.FindChild("kuang").GetComponent<UISprite>().spriteName = LHelp.GetFrameSpriteNameByQuality(quality);
		// The state badge exists only on the normal card and marks a material that is busy in the
		// formation or on a hero.
		mCard.transform.FindChild("state").gameObject.SetActive(mData.state == (int)ComposeStuffState.FORMATION);
	}
}

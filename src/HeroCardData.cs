using UnityEngine;

public class HeroCardData {
	private Transform mRoot;
	private NpcObject mData;
	private VoidDelegate mLevelUpCallBack;
	private VoidDelegate mStarUpCallBack;

	public static HeroCardData CreatHeroCard(Transform root, NpcObject data)
	{
		HeroCardData card = new HeroCardData();
		card.mRoot = root;
		card.SetNewCardData(data);
		return card;
	}

	public void SetLevelUpCallBack(VoidDelegate callback)
	{
		mLevelUpCallBack = callback;
	}

	public void SetStarUpCallBack(VoidDelegate callback)
	{
		mStarUpCallBack = callback;
	}

	public void SetNewCardData(NpcObject data)
	{
		throw new System.NotImplementedException();
	}

	public void SetHeroCardPower()
	{
		throw new System.NotImplementedException();
	}

	public bool HeroLevelUpEvent()
	{
		throw new System.NotImplementedException();
	}

	public void SuperHeroLevelUpEventOne()
	{
		throw new System.NotImplementedException();
	}

	public void HeroStarUpEventOne()
	{
		throw new System.NotImplementedException();
	}

	public void OnDestroy()
	{
		mLevelUpCallBack = null;
		mStarUpCallBack = null;
		mData = null;
		mRoot = null;
	}
}

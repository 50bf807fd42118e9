/*
 * Drives a boss health bar split into hpbarnum+1 equal segments, drawn as one sprite that shrinks
 * and refills per segment. CreatBossHp finds the child widgets and fills them from the NPC config
 * entry; ReSetBoss refills the same widgets for another boss. ChangeHp turns a new HP value into a
 * target segment count and target width. OnUpdate, called each frame, then shrinks the bar toward
 * that target over about one second, wrapping to a full bar each time a segment drains.
 */
using UnityEngine;

public class BossHpData
{
	/// <summary>
	/// Full bar width in pixels; HpWidthMin plus 382 equals it, so a segment's HP maps onto the 28
	/// to 410 pixel range.
	/// </summary>
	private const int HpWidth = 410;

	private const int HpWidthMin = 28;

	/// <summary>
	/// Seconds an HP change animation aims to take; ChangeHp resets passtime to it.
	/// </summary>
	private const float time = 1.0f;
	
	private float passtime = 1.0f;

	public int BarHpMax = 0;

	public int HpMax;

	public int PreHp = 0;

	public int BarNumMax = 0;

	public int PreBarNum = 0;

	public int TarBarNum = 0;

	public int TarPreHp = 0;

	public int TarHpDegree = 0;
	
	private bool Change = false;

	private float speed = 0;

	private GameObject root;

	private UISprite mHpBar;

	private GameObject mHpBarShader;

	private UISprite mBarNumLabel;

	private AsynTexture mBossIcon;

	private UILabel mBossLabel;
	
	private int HeroId;

	private NpcData npcdata = null;

	public static BossHpData CreatBossHp(GameObject _root,int _id,int _maxHp)
	{
		BossHpData bosshp = new BossHpData();
		bosshp.root = _root;
		bosshp.HeroId = _id;
		bosshp.HpMax = _maxHp;
		bosshp.Init();
		return bosshp;
	}

	public void ReSetBoss(int _id,int _maxHp)
	{
		HeroId = _id;
		HpMax = _maxHp;
		SetData();
	}

	private void SetData()
	{
		npcdata =  ConfigManager.Instance.NpcConfigClass.GetNpcData(HeroId);
		mHpBar.width = HpWidth;
		mBossLabel.text = npcdata.name;
		mBossIcon.ClearData();
		mBossIcon.SetData(npcdata.icon,Vector3.one);
		Change = false;
		mHpBarShader.SetActive(true);
		SetHpData();
		root.SetActive(true);
	}

	private void Init()
	{
		// The widgets must be found before SetData, which writes to every one of them.
		mHpBar = root.transform.FindChild("power/hp/power").GetComponent<UISprite>();
		mHpBarShader = root.transform.FindChild("power/hp/power2").gameObject;
		mBarNumLabel = root.transform.FindChild("power/hp/barnum/num").GetComponent<UISprite>();
		mBossLabel = root.transform.FindChild("name").GetComponent<UILabel>();
		mBossIcon = root.transform.FindChild("hero/rolepic").GetComponent<AsynTexture>();
		SetData();
	}

	public void OnUpdate()
	{
		if(Change)
		{
			CheckSpeed();
			int hpWidth = mHpBar.width;
			hpWidth -= (int)speed;
			if(PreBarNum > TarBarNum)
			{
				// A segment that reaches the minimum width wraps to a full bar, and the counter
				// sprite becomes "h" plus the new count; the second bar layer is hidden once the
				// count reaches zero.
				if( hpWidth <= HpWidthMin)
				{
					PreBarNum -- ;
					hpWidth = HpWidth;
					mBarNumLabel.spriteName = "h"+PreBarNum;
					if(PreBarNum == 0)
					{
						mHpBarShader.SetActive(false);
					}
				}
			}
			else if( PreBarNum == TarBarNum)
			{
				// On the target segment the width is clamped to the target and the animation
				// stops.
				if(hpWidth <= TarHpDegree)
				{
					hpWidth = TarHpDegree;
					Change = false;
				}
			}
			mHpBar.width = hpWidth;
		}
	}



	public void SetHpData()
	{
		PreHp = HpMax;
		// Integer division drops any remainder: HpMax 3000 with hpbarnum 2 gives 1000 HP per
		// segment.
		BarHpMax = HpMax / (npcdata.hpbarnum + 1);
		BarNumMax = npcdata.hpbarnum;
		TarPreHp = BarHpMax;
		PreBarNum = npcdata.hpbarnum;
		TarBarNum = npcdata.hpbarnum;
		Debug.Log("set hp data : HpMax "+HpMax+" BarHpMax "+BarHpMax+" TarPreHp "+TarPreHp+" PreBarNum"+PreBarNum);
		mBarNumLabel.spriteName = "h"+BarNumMax;
	}

	public void ChangeHp(int currentHp)
	{
		if(currentHp <= 0)
		{
			currentHp = 0;
		}
		PreHp = currentHp;
		// With 1000 per segment and BarNumMax 2, 1500 HP gives TarBarNum 1, TarPreHp 500 and
		// TarHpDegree 28 + 0.5 * 382 = 219; full HP 3000 caps TarBarNum at 2 with TarPreHp 1000,
		// i.e. width 410.
		TarBarNum = Mathf.Min(currentHp / BarHpMax, BarNumMax);
		TarPreHp = Mathf.Min(currentHp - TarBarNum * BarHpMax, BarHpMax);
		TarHpDegree = HpWidthMin + (int)((float)(TarPreHp) / (float) BarHpMax * 382);
		passtime = time;
		Change = true;
	}

	private void CheckSpeed()
	{
		// Spreads the remaining pixels over the frames left: width 410, target 219 and one bar to
		// drain gives 601 px, and passtime 1.0 at deltaTime 0.02 gives 50 frames, about 12 px per
		// frame; once passtime reaches 0 the fixed 6.8 is used.
		int barsWidth = (PreBarNum - TarBarNum) * HpWidth;
		float widthLeft =  mHpBar.width - TarHpDegree + barsWidth;
		float framesLeft = passtime /Time.deltaTime ; 
		passtime -= Time.deltaTime;
		if(passtime <= 0)
		{
			passtime = 0.0f;
		}
		if( framesLeft == 0)
		{
			speed = 6.8f;
		}
		else
		{
			speed = widthLeft / framesLeft ;
		}
	}

	
	public void OnDestroy()
	{
		mHpBar = null;
		mHpBarShader = null;
		mBarNumLabel = null;
		mBossLabel = null;
		mBossIcon = null;
		npcdata = null;
	}

	

}

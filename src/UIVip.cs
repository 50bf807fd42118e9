/*
 * Runs the VIP screen: a strip of VIP tier pages that moves sideways, and a card-reveal panel for
 * heroes granted through VIP rewards. Init finds the child widgets, registers a VipMono for reward
 * effects, decides which arrow buttons show, places the strip with GrilPos, builds the pages and
 * then binds listeners. Arrow clicks and drags move the strip 1200 units at a time, between local
 * x 0 and -3600. An Event_ShowGetHeroPanel event opens the reveal. Closing it either sends that
 * event again while VipController's id list has entries, or grants unmarked sign rewards and
 * returns to the pages.
 */
using UnityEngine;
using System.Collections.Generic;



public class UIVip : UITop {
	private UIScrollView mScrollView;
	private UIScrollBar mScrollBar;
	private GameObject mLbtn;
	private GameObject mRbtn;
	private Transform mVipItem;
	private GameObject mVipli;
	private Transform mVip;
	private int mCurrentVip;
	/// <summary>
	/// Local x of the page strip. Page k sits at (k-1)*1200, so it is in view when this value is
	/// -1200*(k-1): 0 shows page 1 and -3600 shows page 4.
	/// </summary>
	private int mXpos;
	private Vector3 mDragStart;
	private Vector3 mDragOver;
	private Transform mGetItemPanel;
	private Transform mNameLabel;
	private GameObject mHint;
	private GameObject mEffect;
	private GameObject mEffect2;
	private Transform mModel;
	/// <summary>
	/// Pages keyed by their index from 1. CreateShopVip fills this once, CloseHint calls Reuse on
	/// each page, and Destroy destroys each page.
	/// </summary>
	private Dictionary<int, DetailShopVip> mShopVips;
	private VipMono mVipMono;
	private ParticleSystem mPs;
	private int mid;//vipui界面传过来用于获得武将的id
	private List<int> mListid;
	/// <summary>
	/// VIP levels whose purchase hint has already been shown while this UI exists, so Show raises
	/// the big hint once per level.
	/// </summary>
	private List<int> isHavaVip;
	private int pos;//摆放位置

	private bool isLeft;
	private bool isRight;
	private bool isShowPanelfalse;
	/// <summary>
	/// Counts reveals and closes. A delayed auto-close acts only if no reveal or close has happened
	/// since it was scheduled.
	/// </summary>
	private int mReveal;

	public override void OnInit() {
		base.OnInit();
		Init();
	}

	private void Init() {
		mScrollView = transform.FindChild("content/CC/content/scrollview").GetComponent<UIScrollView>();

		SetSortOrder(mScrollView.panel);
		// The VIP controller gets the scroll panel's sorting order only after SetSortOrder has
		// assigned it.
		VipController.getInstance().SetSortOeder(mScrollView.panel.sortingOrder);

		mScrollBar = transform.FindChild("content/CC/content/dropdown").GetComponent<UIScrollBar>();
		mScrollBar.value = 0;
		mVipItem = mScrollView.transform.FindChild("uigrid");
		mVipli = mVipItem.transform.FindChild("vip").gameObject;
		mLbtn = transform.FindChild("content/CC/content/btn/Lbtn").gameObject;
		mRbtn = transform.FindChild("content/CC/content/btn/Rbtn").gameObject;
		mGetItemPanel = transform.FindChild("content/CC/content/getcomposepanel");
		mModel = mGetItemPanel.FindChild("model");
		mNameLabel = mGetItemPanel.FindChild("label");
		mHint = mGetItemPanel.FindChild("hint").gameObject;
		mEffect = mGetItemPanel.FindChild("effect").gameObject;
		mEffect2 = mGetItemPanel.FindChild("Effect").gameObject;
		mPs = transform.FindChild("content/CC/content/Effect").GetComponent<ParticleSystem>();
		//保存玩家已经是vip的等级
		isHavaVip = new List<int>();
		// CloseHint reads this list's Count to decide whether closing a reveal starts another one.
		mListid=VipController.getInstance ().GetListid ();
		mVipMono = new VipMono();
		mVipMono.ClassName = "VipMono";
		SceneScriptManager.Reg(mVipMono);
		mVipMono.Init(mPs);
		mGetItemPanel.gameObject.SetActive(false);
		// With mNum 1 both arrows show. With mNum 0 they show only for num type 1 or 2 with a
		// nonzero pay channel, which are the same cases in which CreateShopVip builds four pages.
		if(GameConfig.GetmNum() == 1){
			mLbtn.gameObject.SetActive(true);
			mRbtn.gameObject.SetActive(true);
		}else if(GameConfig.GetmNum() == 0){
			mLbtn.gameObject.SetActive(false);
			mRbtn.gameObject.SetActive(false);
			if((DXIGame.GetNumType() == "1" || DXIGame.GetNumType() == "2") && GameConfig.GetPayChannel() != 0){
				mLbtn.gameObject.SetActive(true);
				mRbtn.gameObject.SetActive(true);
			}
		}
		mEffect.SetActive(false);
		mEffect2.SetActive(false);
		isLeft = false;
		isRight = false;
		isShowPanelfalse = false;	
		mShopVips = new Dictionary<int, DetailShopVip>();
		// The left arrow is hidden whatever the branch above chose. GrilPos turns it back on only
		// if the right arrow is visible and the strip ends left of 0.
		mLbtn.gameObject.SetActive(false);
		GrilPos();
		CreateShopVip();
		RisEventListener();
	}
	void GrilPos(){
		mCurrentVip = ServiceManager.ServiceScene.GetMainRole().GetVip();
		mCurrentVip=0;
		if (mCurrentVip == 0) {
			mXpos = 0;
		}else if(mCurrentVip==6){
			mXpos = -6000;
			iTween.MoveTo(mVipItem.gameObject, iTween.Hash("x", mXpos, "time", 0, "islocal", true));
		}else{
			mXpos = -1200 * mCurrentVip;
			iTween.MoveTo(mVipItem.gameObject, iTween.Hash("x", mXpos, "time", 0, "islocal", true));
		}
		// A nonzero stored page position overrides the x set above. For example, pos 2 gives
		// -2400, the third page, and a zero-time tween snaps the strip there.
		pos = VipController.getInstance().GetVipPos();
		if (pos != 0) {
			mXpos = -1200 * pos;
			iTween.MoveTo(mVipItem.gameObject, iTween.Hash("x", mXpos, "time", 0, "islocal", true));
		}
		// Arrows are adjusted only when at least one is showing, so setups that hide both keep
		// them hidden. At 0 the left arrow hides; at -3600 the right arrow hides.
		if (mLbtn.activeSelf || mRbtn.activeSelf) {
			mLbtn.SetActive(mXpos < 0);
			mRbtn.SetActive(mXpos > -3600);
		}
	}
	private void RisEventListener() {
		UIEventListener.Get(mLbtn).onClick =LeftBtn;
		UIEventListener.Get(mRbtn).onClick = RightBtn;
		UIEventListener.Get(mScrollView.gameObject).onPress = OnPressCenter;

		// RemoveListener, called from Destroy, removes this same handler.
		IClientEventManager.ClientDispatcher.AddEventListener("Event_ShowGetHeroPanel" , ShowGetHeroPanel);
		UIEventListener.Get(mHint).onClick = CloseHint;
	}

	private void RemoveListener() {
		UIEventListener.Get(mLbtn).onClick = null;
		UIEventListener.Get(mRbtn).onClick = null;
		UIEventListener.Get(mScrollView.gameObject).onPress = null;
		IClientEventManager.ClientDispatcher.RemoveEventListener("Event_ShowGetHeroPanel" , ShowGetHeroPanel);
		UIEventListener.Get(mHint).onClick = null;
	}
//礼包显示英雄额外面板
	void ShowGetHeroPanel(object obj) {
		// The payload must be a boxed int, otherwise the cast throws. CloseHint sends the current
		// VIP level.
		int vipLevel = (int)obj;
		PlayerUpgradeSuccessedSound();

		mNameLabel.gameObject.SetActive(false);
		// The page strip stays hidden while the card is shown, and CloseHint shows it again.
		mVipItem.gameObject.SetActive(false);

		mGetItemPanel.gameObject.SetActive(true);
		
		GameObject card = mGetItemPanel.transform.FindChild("card").gameObject;

		// 1800 degrees is five full turns in one second with an ease-out, so the card ends facing
		// front.
		iTween.RotateTo(card, iTween.Hash("y", 1800, "time", 1.0f, "isLocal", true, "easeType", iTween.EaseType.easeOutCubic));
			
		if(vipLevel == 6)
		{
			mEffect.SetActive(true);
			mEffect2.SetActive(true);
		}
		// Show runs 1.2 seconds later, after the spin, to bring back the name label and raise the
		// purchase hint.
		CSharpEnumerator.Instance.YieldReturn(1.2f, Show);
		// The hero shown comes from VipController's current id, not from vipLevel.
		mid=VipController.getInstance().Getid();
		HeroData herodata= ConfigManager.Instance.HeroConfigClass.GetHeroData(mid);
		mGetItemPanel.transform.FindChild("card/name").GetComponent<UILabel>().text = herodata.name;
		mGetItemPanel.transform.FindChild("card/pic").GetComponent<AsynTexture>().ClearData();
		mGetItemPanel.transform.FindChild("card/pic").GetComponent<AsynTexture>().SetData(herodata.modelicon, Vector3.one);
		mGetItemPanel.transform.FindChild("card/power").GetComponent<UILabel>().text = (LHelp.GetHeroPower(herodata.attack,herodata.hp)).ToString();
		
		mNameLabel.FindChild("name").GetComponent<UILabel>().text = herodata.name;
		List<GameObject> vlist = new List<GameObject>();
		// The card has six star objects named 1 to 6, so a hero quality above 6 shows all six.
		for(int i = 1; i < 7; i++) {
			vlist.Add(mGetItemPanel.transform.FindChild("card/stars/" + i ).gameObject);
		}

		// Star at index i is shown when i < quality, so quality 3 lights stars 1 to 3 and quality
		// 0 lights none.
		int starCount = herodata.quality;
		for(int i = 0; i < vlist.Count; i++) {
			vlist[i].gameObject.SetActive(i < starCount);
		}

		// The reveal closes itself after 3.5 seconds unless the hint is clicked first, and both
		// paths call CloseHint. CloseHint moves mReveal on, so a clicked reveal's timer does nothing.
		int reveal = ++mReveal;
		CSharpEnumerator.Instance.YieldReturn(3.5f, () => { if (reveal == mReveal) closeHintTime(); });
	}
	public void ShowEffect (AsynTexture texture, string name)
	{
		mVipMono.Add(texture, name);
	}
	public void Show()
	{
		if(UIRoot != null)
		{
			mCurrentVip = ServiceManager.ServiceScene.GetMainRole().GetVip();
			string mapStr = TextItemManager.getInstance().GetText("buy_vip_success");
			// Levels outside 1 to 6 leave vipstr empty, and the hint is still formatted with it.
			string vipstr = "";
			if (mCurrentVip == 1) {
				vipstr = TextItemManager.getInstance ().GetText ("VIP1");
		       } else if (mCurrentVip == 2) {
				vipstr = TextItemManager.getInstance ().GetText ("VIP2");
			} else if (mCurrentVip == 3) {
				vipstr = TextItemManager.getInstance ().GetText ("VIP3");
			} else if (mCurrentVip == 4) {
				vipstr = TextItemManager.getInstance ().GetText ("VIP4");
			} else if (mCurrentVip == 5) {
				vipstr = TextItemManager.getInstance ().GetText ("VIP5");
			} else if (mCurrentVip == 6) {
				vipstr = TextItemManager.getInstance ().GetText ("VIP6");
			}
			string msg = string.Format(mapStr, vipstr);
			mNameLabel.gameObject.SetActive(true);
			mEffect2.SetActive(false);
			if(!isHavaVip.Contains(mCurrentVip)){
				MsgHintController.getInstance().BigHint(msg);
                isHavaVip.Add(mCurrentVip);
			}
		}
		
	}

	private void closeHintTime()
	{
		// Unity's overloaded equality makes a destroyed component compare equal to null, so a
		// timer that fires after the UI is gone returns here.
		if(transform == null)
			return;
		CloseHint(null);
	}
	void CloseHint(GameObject go)
	{
		// Moving mReveal on first cancels any pending 3.5-second auto-close left by the reveal
		// being closed.
		mReveal++;
		mEffect.SetActive(false);
		mEffect2.SetActive(false);
		// While VipController's id list has entries, closing only starts another reveal through
		// the same event, carrying the current level. The rewards below wait for a close made with
		// an empty list.
		if (mListid.Count > 0) {
			int vipnum = ServiceManager.ServiceScene.GetMainRole().GetVip();
			IClientEventManager.ClientDispatcher.DispatchEvent("Event_ShowGetHeroPanel", vipnum);
		} else {
			// Only the first such close in this UI's life hides page 1's reward icon, panel and
			// count, and brings them back after 0.3 seconds.
			if(!isShowPanelfalse)
			{
				isShowPanelfalse = true;
				ShowPanelfalse();
				CSharpEnumerator.Instance.YieldReturn(0.3f, ShowPaneltrue);
			}
			foreach(DetailShopVip ins in mShopVips.Values)
			{
				ins.Reuse();
			}
			
			// Sign entries are strings of the form "i-j". The first number of the last entry
			// bounds i and the VIP level bounds j. Each pair not yet in the list is marked and
			// rewarded from the VipData row keyed "j-i". For example, last entry "2-1" at VIP 2
			// checks 1-1, 1-2, 2-1 and 2-2. An empty list grants nothing, and a non-numeric first
			// part makes int.Parse throw.
			List<string> isSign = ServiceManager.ServiceScene.GetMainRole().GetSign();
			if(isSign.Count != 0){
				int vipnum = ServiceManager.ServiceScene.GetMainRole().GetVip();
				int value = isSign.Count - 1;
				string str = isSign[value];
				string[] s = str.Split('-');
				int sum = int.Parse(s[0]);
				for(int i = 1; i <= sum; i++){
					for(int j = 1; j <= vipnum; j++){
						if(!isSign.Contains(i+"-"+j)){
							// The icon is taken from the page of the current VIP level, or the last
							// page built when that level has none, whichever tier j the reward
							// belongs to.
							AsynTexture icon = mVipItem.transform.FindChild(Mathf.Min(vipnum, mShopVips.Count)+"/info/d/"+i+"/icon").GetComponent<AsynTexture>();
							ServiceManager.ServiceScene.GetMainRole().MarkSign(i+"-"+j);
							string idstr = j + "-" + i;
							VipData vipData = ConfigManager.Instance.VipConfigClass.GetVipData(idstr);
							
						 // item1 1 pays num diamonds through AddGold, and 2 pays num gold through
						 // AddCoin. 4000007 grants that occ id without using num. Any other id
						 // adds num of that item.
						 if(vipData.item1 == 1){
								ServiceManager.ServiceScene.GetMainRole().AddGold(vipData.num);
								string rewardName = TextItemManager.getInstance().GetText("diamond");
									VipController.getInstance().ShowVipEffect(icon,rewardName);
							}else if(vipData.item1 == 2){
								ServiceManager.ServiceScene.GetMainRole().AddCoin(vipData.num);
								string rewardName = TextItemManager.getInstance().GetText("gold");
								VipController.getInstance().ShowVipEffect(icon,rewardName);
							}else if(vipData.item1 == 4000007){
								OccData occData= ConfigManager.Instance.OccConfigClass.GetOccData(vipData.item1);
								ServiceManager.AddOcc(vipData.item1);
								VipController.getInstance().ShowVipEffect(icon,occData.name);
							}else{
								ItemsData itemdata= ConfigManager.Instance.ItemsConfigClass.GetItemData(vipData.item1);
								ServiceManager.AddItem(vipData.item1,vipData.num);
								VipController.getInstance().ShowVipEffect(icon,itemdata.name);
							}
						}
					}
				}
			}
			mVipItem.gameObject.SetActive(true);
			mGetItemPanel.gameObject.SetActive(false);
			// Resets the strip to page 1, or to VipController's stored page, and refreshes the
			// arrows.
			GrilPos();
			// In the try-baby flow the VIP UI closes, the game is unpaused and Event_VipTryBabyGet
			// is sent.
			if(VipController.getInstance().GetTryBaby()){
				UIManager.CloseUI("force/ui/vipui/vipui");
				IHelp.SetGamePause(false);
				IClientEventManager.ClientDispatcher.DispatchEvent("Event_VipTryBabyGet" ,null);
			}
		}
	}
	
	private void OnPressCenter(GameObject go, bool flag)
	{
		if (flag)
		{
			mDragStart = Input.mousePosition;
		}
		else 
		{
			mDragOver = Input.mousePosition;
			// Start minus end: a drag of more than 100 pixels to the left (result.x > 100) goes to
			// the next page through RightBtn. More than 100 to the right goes back. Shorter drags
			// do nothing.
			Vector3 result = mDragStart - mDragOver;
			if (result.x > 100){
					 RightBtn(null);
				 }
				 else if (result.x < -100)
				 {
					 LeftBtn(null);
				 }
		}
	}
	/// <summary>
	/// Builds pages from the template mVipli. It builds one page when mNum is 0 with num type 0 or
	/// pay channel 0, four when mNum is 1 or num type is 1 or 2, and none otherwise. Page i is
	/// named i and placed at x (i-1)*1200; for example page 3 sits at 2400, so strip x -2400 shows
	/// it. Dictionary keys must be new, so this runs once per instance.
	/// </summary>
	private void CreateShopVip() {
		if (GameConfig.GetmNum() == 0) {
			if(DXIGame.GetNumType() == "0" || GameConfig.GetPayChannel() == 0){
				for (int i = 1; i < 2; i++) {
					GameObject obj = GameObjectTool.Instantiate(mVipli);
					obj.SetActive(true);
					obj.name = i + "";
					int idx = 0;
					if (i == 1) {
						idx = 0;
					} else {
						idx = ((i - 1) * 1200);
					}
					Vector3 vec = new Vector3(idx, 0, 0);

					obj.transform.parent = mVipItem;
					obj.transform.localPosition = vec;
					obj.transform.localScale = Vector3.one;

					DetailShopVip newDetailShopVip = DetailShopVip.CreateDetailShopVip(i, obj);
					mShopVips.Add(i, newDetailShopVip);

					Debug.Log("shop vip count :" + mShopVips.Count);
				}
			}else if(DXIGame.GetNumType() == "1" || DXIGame.GetNumType() == "2"){
				for (int i = 1; i < 5; i++) {
					GameObject obj = GameObjectTool.Instantiate(mVipli);
					obj.SetActive(true);
					obj.name = i + "";
					int idx = 0;
					if (i == 1) {
						idx = 0;
					} else {
						idx = ((i - 1) * 1200);
					}
					Vector3 vec = new Vector3(idx, 0, 0);
					
					obj.transform.parent = mVipItem;
					obj.transform.localPosition = vec;
					obj.transform.localScale = Vector3.one;
					
					DetailShopVip newDetailShopVip = DetailShopVip.CreateDetailShopVip(i, obj);
					mShopVips.Add(i, newDetailShopVip);
					
					Debug.Log("shop vip count :" + mShopVips.Count);
				}
			}
		}else if(GameConfig.GetmNum() == 1){
			for (int i = 1; i < 5; i++) {
				GameObject obj = GameObjectTool.Instantiate(mVipli);
				obj.SetActive(true);
				obj.name = i + "";
				int idx = 0;
				if (i == 1) {
					idx = 0;
				} else {
					idx = ((i - 1) * 1200);
				}
				Vector3 vec = new Vector3(idx, 0, 0);
				
				obj.transform.parent = mVipItem;
				obj.transform.localPosition = vec;
				obj.transform.localScale = Vector3.one;
				
				DetailShopVip newDetailShopVip = DetailShopVip.CreateDetailShopVip(i, obj);
				mShopVips.Add(i, newDetailShopVip);
				
				Debug.Log("shop vip count :" + mShopVips.Count);
			}
		}

	}
	/// <summary>
	/// Moves back one page. Nothing happens at x 0; otherwise x rises by 1200 with a one-second
	/// tween. From -1200 it reaches 0 and hides the left arrow. Under mNum 0 it acts for num type 1
	/// or 2 without checking the pay channel.
	/// </summary>
	private void LeftBtn(GameObject go) {
		if(GameConfig.GetmNum() == 1){
			if (mXpos >= 0) {
	            return;
	        }
	        mXpos += 1200;
	        iTween.MoveTo(mVipItem.gameObject, iTween.Hash("x", mXpos, "time", 1, "islocal", true));
			if(mXpos == 0){
				mLbtn.gameObject.SetActive(false);
				mRbtn.gameObject.SetActive(true);
			}else{
				mLbtn.gameObject.SetActive(true);
				mRbtn.gameObject.SetActive(true);
			}
		}else if(GameConfig.GetmNum() == 0){
			if(DXIGame.GetNumType() == "1" || DXIGame.GetNumType() == "2"){
				if (mXpos >= 0) {
		            return;
		        }
		        mXpos += 1200;
		        iTween.MoveTo(mVipItem.gameObject, iTween.Hash("x", mXpos, "time", 1, "islocal", true));
				if(mXpos == 0){
					mLbtn.gameObject.SetActive(false);
					mRbtn.gameObject.SetActive(true);
				}else{
					mLbtn.gameObject.SetActive(true);
					mRbtn.gameObject.SetActive(true);
				}
			}
		}
	}
	
	/// <summary>
	/// Moves forward one page, down to -3600, the fourth page. From -2400 it lands on -3600 and
	/// hides the right arrow.
	/// </summary>
	private void RightBtn(GameObject go) {
		if(GameConfig.GetmNum() == 1){
			// isRight is never set true, so this check never blocks a move here.
			if(!isRight){
				if (mXpos <= -3600) {
		            return;
		        }
		        mXpos -= 1200;
		        iTween.MoveTo(mVipItem.gameObject, iTween.Hash("x", mXpos, "time", 1, "islocal", true));
				if(mXpos == -3600){
					mRbtn.gameObject.SetActive(false);
					mLbtn.gameObject.SetActive(true);
				}else{
					mRbtn.gameObject.SetActive(true);
					mLbtn.gameObject.SetActive(true);
				}
			}
		}else if(GameConfig.GetmNum() == 0){
			if((DXIGame.GetNumType() == "1" || DXIGame.GetNumType() == "2") && GameConfig.GetPayChannel() != 0){
				if(!isRight){
					if (mXpos <= -3600) {
						return;
					}
					mXpos -= 1200;
					iTween.MoveTo(mVipItem.gameObject, iTween.Hash("x", mXpos, "time", 1, "islocal", true));
					if(mXpos == -3600){
						mRbtn.gameObject.SetActive(false);
						mLbtn.gameObject.SetActive(true);
					}else{
						mRbtn.gameObject.SetActive(true);
						mLbtn.gameObject.SetActive(true);
					}
				}
			}
		}
	}
	void ISLeft()
	{
		isLeft = false;
	}
	void ISRight()
	{
		isRight = false;
	}
	void ShowPanelfalse()
	{
		if(transform == null)
			return;
		// Only page 1's reward icon, panel and count are toggled.
		for (int i = 1; i < 2; i++) {
			mVipItem.transform.FindChild(i+"/reward/icon").gameObject.SetActive(false);
			mVipItem.transform.FindChild(i+"/reward/panel").gameObject.SetActive(false);
			mVipItem.transform.FindChild(i+"/reward/panel/num").gameObject.SetActive(false);
		}
	}
	void ShowPaneltrue()
	{
		// Same destroyed-object guard as closeHintTime, since this runs on a 0.3-second timer.
		if(transform == null)
			return;
		for (int i = 1; i < 2; i++) {
			mVipItem.transform.FindChild(i+"/reward/icon").gameObject.SetActive(true);
			mVipItem.transform.FindChild(i+"/reward/panel").gameObject.SetActive(true);
			mVipItem.transform.FindChild(i+"/reward/panel/num").gameObject.SetActive(true);
		}
	}
	public void PlayerUpgradeSuccessedSound() {
		AudioSource audioSource = transform.FindChild("content/CC").GetComponent<AudioSource>() ;
		
		
		// Plays only when the sound setting is 1 and content/CC has an AudioSource.
		if (audioSource != null && IHelp.GetSound() == 1) {
			audioSource.PlayDelayed(0);
		}
	}

	public override void Destroy() {
		if(mVipMono != null)
		{
			SceneScriptManager.UnReg(mVipMono);
			mVipMono = null;
		}
		// Pages are destroyed before the dictionary is cleared. Listeners are removed while the
		// button, scroll view and hint references are still set, because RemoveListener uses them.
		foreach (DetailShopVip page in mShopVips.Values) {
			page.Destory();
		}
		mShopVips.Clear();
		RemoveListener();

        mScrollView = null;
		mScrollBar = null;
		mLbtn = null;
		mRbtn = null;
		mVipItem = null;
		mVipli = null;
		mVip = null;
		base.Destroy();
		// Whenever this UI is destroyed in the try-baby flow, the game is unpaused, as CloseHint
		// does in that flow.
		if(VipController.getInstance().GetTryBaby()){
			IHelp.SetGamePause(false);
		}
	}
}

/*
 * Skill-cast banner. On init it reads the skill name, a flag and a model path from
 * FightSkillController. When the flag is set, it shows a plain label for 0.6 s; otherwise it shows
 * the animated name for 1.5 s. Once initialized, OnUpdate slides the background and counts time.
 * When mTime is reached, it closes this UI and tells the controller to release the skill.
 */
using UnityEngine;

public class UIFightSkill : UIBase {

	private Transform mBG;

	private Transform mModel;

	private Transform mName;

	private GameObject mAnim;

	private UILabel mLabelOcc;

	private float mIndex = 0f;

	private float mTime = 1.5f;

	public override void OnInit()
	{
		base.OnInit();
		InitUI();
	}

	private void InitUI()
	{
		mBG = this.transform.FindChild("content/CC/content/SkillBG");
		mModel = this.transform.FindChild("content/CC/content/Texture");
		mName = this.transform.FindChild("content/CC/content/yanleibaofa/wenzi/wenzi/Label");
		mAnim = this.transform.FindChild("content/CC/content/yanleibaofa").gameObject;
		mLabelOcc = this.transform.FindChild("content/CC/content/Label1").GetComponent<UILabel>();
		
		string skillName =  FightSkillController.getInstance().GetSkillName();
		bool isOcc = FightSkillController.getInstance().GetIsOcc();
		if(isOcc)
		{
			mTime = 0.6f;
			mAnim.SetActive(false);
			mLabelOcc.gameObject.SetActive(true);
			mLabelOcc.text = skillName;
		}
		else
		{
			mTime = 1.5f;
			mAnim.SetActive(true);
			mLabelOcc.gameObject.SetActive(false);
			mName.GetComponent<UILabel>().text = skillName;
		}
		string path = FightSkillController.getInstance().GetModelPath();
		mModel.GetComponent<AsynTexture>().SetData(path,Vector3.one);

	}

	public void OnUpdate()
	{
		if(!Inited){
			return;
		}
		// Moves one unit per call, not per second, so the slide distance over the banner's
		// lifetime depends on frame rate.
		mBG.localPosition += new Vector3(-1,0,0);
		mIndex += Time.deltaTime;
		// mIndex accumulates real frame time, so the banner closes after mTime seconds regardless
		// of frame rate.
		if(mIndex >= mTime)
		{
			UIManager.CloseUI("force/ui/fightherosui/fightskillui");
			FightSkillController.getInstance().ReleaseSkill();	
		}
	}

	public override void Destroy()
	{
		base.Destroy();
		mBG = null;
		mModel = null;
		mName = null;
	}


}

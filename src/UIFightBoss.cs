/*
 * A boss intro banner. It plays its sound when sound is on and slides the top part left and the
 * bottom part right on each update. After mTime seconds it clears the controller's BossUI flag and
 * closes itself.
 */
using UnityEngine;

public class UIFightBoss : UIBase {

    private Transform mTop;
    private Transform mBottom;
    private float mTime = 2;// 展示时间 
    private float mIndex = 0;
    private AudioSource mAS;

    public override void OnInit()
    {
        base.OnInit();
        InitUI();
    }

    private void InitUI()
    {
        mTop = transform.FindChild("content/CC/content/Top");
        mBottom = transform.FindChild("content/CC/content/Bottom");
        mAS = GetComponent<AudioSource>();
        if (IHelp.GetSound() == 1)
        {
            mAS.Play();
        }
    }

    public void OnUpdate()
    {
        if (!Inited)
        {
            return;
        }
        // Moves one unit per call, so the slide distance depends on frame rate. Only the close
        // delay uses deltaTime.
        mTop.localPosition += new Vector3(-1, 0, 0);
        mBottom.localPosition += new Vector3(1, 0, 0);
        mIndex += Time.deltaTime;
        if (mIndex >= mTime)
        {
            FightBossController.getInstance().BossUI = false;
            UIManager.CloseUI("force/ui/fightherosui/bossui");
        }
    }
    public override void Destroy()
    {
        base.Destroy();
        mTop = null;
        mBottom = null;
    }
}

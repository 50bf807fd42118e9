/*
 * One hero portrait in the fight HUD with two HP bars. ChangeHp sets the front bar at once, and
 * OnUpdate lets the back bar, mHpShader, slide down to it so a hit leaves a shrinking trail. An
 * mId of -1 marks an empty slot: Clear sets it and hides the portrait, and clicks do nothing until
 * InitData gives a real id. Clicks are also ignored while the cd object is active.
 */
using UnityEngine;

public class HeroItem
{
    private GameObject mGo;
    private UISprite mHpBar;
    private UISprite mHpShader;
    private GameObject mCD;
    private int mId = -1;
    private int mMaxHp = 1;

    public static HeroItem CreateHero(GameObject go)
    {
        HeroItem re = new HeroItem();
        re.mGo = go;
        re.mHpBar = go.transform.FindChild("hp/power").GetComponent<UISprite>();
        re.mHpShader = go.transform.FindChild("hp/power2").GetComponent<UISprite>();
        re.mCD = go.transform.FindChild("cd").gameObject;
        UIEventListener.Get(go).onClick = re.OnClick;
        re.Clear();
        return re;
    }

    public void InitData(int id, int heroId, string icon, int hp, int maxHp)
    {
        mId = id;
        mMaxHp = maxHp;
        AsynTexture tex = mGo.transform.FindChild("heroicon").GetComponent<AsynTexture>();
        tex.ClearData();
        tex.SetData(icon, Vector3.one);
        ChangeHp(hp);
        // The back bar starts level with the front one, so a newly set hero shows no trail.
        mHpShader.fillAmount = mHpBar.fillAmount;
    }

    // A touch on another hero's portrait switches the fight to him.
    private void OnClick(GameObject go)
    {
        if (mId != -1 && !mCD.activeSelf)
        {
            FightHeroController.getInstance().ChangeHero(mId);
        }
    }

    public void SetActive(bool active)
    {
        mGo.SetActive(active);
    }

    public bool GetActive()
    {
        return mGo.activeSelf;
    }

    public void Clear()
    {
        mId = -1;
        mCD.SetActive(false);
        mGo.SetActive(false);
    }

    public void Relive()
    {
        ChangeHp(mMaxHp);
        // Revival snaps the back bar to full as well, so no trail is left from before.
        mHpShader.fillAmount = 1f;
    }

    public void SetCD(bool cd)
    {
        mCD.SetActive(cd);
    }

    public void ChangeHp(int hp)
    {
        // Example: hp 250 of mMaxHp 1000 gives a fill of 0.25, and HP above max or below zero is
        // held to 1 or 0.
        mHpBar.fillAmount = Mathf.Clamp01((float)hp / mMaxHp);
    }

    public void OnUpdate()
    {
        // An empty slot, or a back bar already at or below the front one (as after a heal), just
        // snaps to the front bar.
        if (mId == -1 || mHpShader.fillAmount <= mHpBar.fillAmount)
        {
            mHpShader.fillAmount = mHpBar.fillAmount;
            return;
        }
        // The back bar drops one full bar per second and never goes below the front one. Example:
        // from 0.9 down to 0.4 takes half a second.
        mHpShader.fillAmount = System.Math.Max(mHpBar.fillAmount, mHpShader.fillAmount - Time.deltaTime);
    }
}

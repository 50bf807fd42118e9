using UnityEngine;

public class HeroItem
{
    private GameObject mGo;

    public static HeroItem CreateHero(GameObject go)
    {
        HeroItem re = new HeroItem();
        re.mGo = go;
        return re;
    }

    public void InitData(int id, int heroId, string icon, int hp, int maxHp)
    {
        throw new System.NotImplementedException();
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
        throw new System.NotImplementedException();
    }

    public void Relive()
    {
        throw new System.NotImplementedException();
    }

    public void SetCD(bool cd)
    {
        throw new System.NotImplementedException();
    }

    public void ChangeHp(int hp)
    {
        throw new System.NotImplementedException();
    }

    public void OnUpdate()
    {
        throw new System.NotImplementedException();
    }
}

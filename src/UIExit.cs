/*
 * A popup that confirms leaving the game. The exit button calls DXIGame.Exit. The back button, the
 * close button and the background each close the popup through UIManager by its resource path.
 * Listeners are set in OnInit and cleared on Destroy.
 */
using UnityEngine;

public class UIExit : UIBase {

    GameObject Exitbtn;
    GameObject Backbtn;
    GameObject Closebtn;
    GameObject Closebg;

    AsynTexture texture1;
    AsynTexture texture2;
    GameObject label;
    public override void OnInit()
    {
        base.OnInit();
        Init();
    }

    private void Init()
    {
        Exitbtn = transform.FindChild("content/CC/content/bg 1/exitbtn").gameObject;
        Backbtn = transform.FindChild("content/CC/content/bg 1/backbtn").gameObject;
        Closebtn = transform.FindChild("content/CC/content/bg 1/close").gameObject;
        Closebg = transform.FindChild("bg").gameObject;

        texture1 = transform.FindChild("content/CC/content/bg 1/Texture1").GetComponent<AsynTexture>();
        texture2 = transform.FindChild("content/CC/content/bg 1/Texture2").GetComponent<AsynTexture>();

        label = transform.FindChild("content/CC/content/bg 1/Label").gameObject;
        RisEventListener();
    }

    private void RisEventListener()
    {
        UIEventListener.Get(Exitbtn).onClick = Exit_Game;
        UIEventListener.Get(Backbtn).onClick = CloseUI_Exit;
        UIEventListener.Get(Closebtn).onClick = CloseUI_Exit;
        // Tapping the background also closes the popup, so a tap outside the panel dismisses it
        // without exiting.
        UIEventListener.Get(Closebg).onClick = CloseUI_Exit;
    }
    private void RemoveEventListener()
    {
        UIEventListener.Get(Exitbtn).onClick = null;
        UIEventListener.Get(Backbtn).onClick = null;
        UIEventListener.Get(Closebtn).onClick = null;
    }

    private void Exit_Game(GameObject go)
    {
        // Leaves right away with no further prompt, since this popup is itself the prompt.
        DXIGame.Exit();
    }
    private void CloseUI_Exit(GameObject go)
    {
        UIManager.CloseUI("force/ui/exit/exitui");
    }

    public override void Destroy()
    {
        base.Destroy();
        RemoveEventListener();
        Exitbtn = null;
        Backbtn = null;
        Closebtn = null;
    }
}

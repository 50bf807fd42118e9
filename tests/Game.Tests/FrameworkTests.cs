/*
 * Checks the framework pieces the game builds on, each after a full Boot: screens opening and
 * closing with callbacks, message boxes, hints, event dispatch, delayed calls, scene-script
 * lifecycles and resource tasks. Each test drives time with Engine.Frame or Wait. It asserts what
 * a caller sees through UIManager, the UI Root hierarchy or its own counters.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FrameworkTests : GameTest
{
	const string ABOUT = "force/ui/msgboxui/guanyuui";
	const string MSGBOX = "force/ui/msgboxui/msgboxui";

	public FrameworkTests()
	{
		Boot();
		// Eight seconds of frames let the boot's start-up run before each test.
		Wait(8);
	}

	[Fact]
	public void AScreenOpensClosesWithItsCallbackAndOpensAgain()
	{
		int closed = 0;
		GuanyuController.getInstance().InitUI();
		Assert.NotNull(Find("guanyuui"));
		GuanyuController.getInstance().SetCloseCallBack(() => closed++);
		UIManager.CloseUI(ABOUT);
		// This frame carries out the close; the removal from UI Root and the callback are checked
		// after it.
		Engine.Frame();
		Assert.True(GameObject.Find("UI Root").transform.FindChild("guanyuui") == null);
		Assert.Equal(1, closed);
		Assert.False(GuanyuController.getInstance().GetUIInited);
		GuanyuController.getInstance().InitUI();
		Assert.NotNull(UIManager.GetUI(ABOUT));
		// No frame follows this close, so closed staying 1 only shows that the callback did not
		// run within CloseUI itself.
		UIManager.CloseUI(ABOUT);
		Assert.Equal(1, closed);
	}

	[Fact]
	public void AMessageBoxRunsItsOkOrItsCancelOnce()
	{
		List<string> calls = new List<string>();
		MsgBoxController.getInstance().SetContent("sure?", () => calls.Add("ok"), () => calls.Add("cancel"));
		MsgBoxController.getInstance().InitUI();
		Assert.Equal("sure?", Label("msgboxui/content/CC/txt"));
		Click("msgboxui/content/CC/btncontinue");
		Assert.Null(UIManager.GetUI(MSGBOX));
		MsgBoxController.getInstance().SetContent("again?", () => calls.Add("ok"), () => calls.Add("cancel"));
		MsgBoxController.getInstance().InitUI();
		Click("msgboxui/content/CC/btnclose");
		// Each box ran exactly one of its two callbacks: ok for the first and cancel for the
		// second.
		Assert.Equal(new List<string> { "ok", "cancel" }, calls);
	}

	[Fact]
	public void AHintShowsAndGoesAfterAWhile()
	{
		MsgHintController.getInstance().Hint("saved");
		Engine.Frame();
		Assert.Equal("saved", Label("msghintui/content/CC/hint0"));
		Wait(3);
		Assert.Null(UIManager.GetUI(MsgHintController.getInstance().GetUIPath()));
	}

	[Fact]
	public void AnEventReachesItsListenersInOrderAndNoneAfterRemoval()
	{
		List<object> seen = new List<object>();
		ObjectDelegate first = o => seen.Add("1:" + o);
		ObjectDelegate second = o => seen.Add("2:" + o);
		ClientEventDispatcher events = IClientEventManager.ClientDispatcher;
		events.AddEventListener("Event_Test", first);
		events.AddEventListener("Event_Test", second);
		events.DispatchEvent("Event_Test", 7);
		events.RemoveEventListener("Event_Test", first);
		events.RemoveEventListener("Event_Test", second);
		events.DispatchEvent("Event_Test", 8);
		// Listeners run in the order they were added. After both removals, the dispatch of 8
		// reaches neither.
		Assert.Equal(new List<object> { "1:7", "2:7" }, seen);
	}

	[Fact]
	public void ADelayFiresOnceAfterItsTime()
	{
		int fired = 0;
		CSharpEnumerator.Instance.YieldReturn(1f, () => fired++);
		// The checks bracket the 1 s delay: nothing at 0.9 s, one call by 1.1 s and no repeat by
		// 3.1 s.
		Wait(0.9f);
		Assert.Equal(0, fired);
		Wait(0.2f);
		Assert.Equal(1, fired);
		Wait(2f);
		Assert.Equal(1, fired);
	}

	/// <summary>
	/// Records each lifecycle call by name so the test can check their order.
	/// </summary>
	class Ticker : IMonoBase
	{
		public List<string> calls = new List<string>();
		public override void Awake() { calls.Add("awake"); }
		public override void Start() { calls.Add("start"); }
		public override void Update() { calls.Add("update"); }
		public override void OnDestroy() { calls.Add("destroy"); }
	}

	[Fact]
	public void ASceneScriptTicksUntilUnregistered()
	{
		Ticker t = new Ticker();
		t.ClassName = "Ticker";
		SceneScriptManager.Reg(t);
		Engine.Frame();
		Engine.Frame();
		Assert.Same(t, SceneScriptManager.GetIMonoBase("Ticker"));
		SceneScriptManager.UnReg(t);
		Engine.Frame();
		// Two frames give two updates after Awake and Start. After UnReg, the next frame brings
		// OnDestroy and no further update.
		Assert.Equal(new List<string> { "awake", "start", "update", "update", "destroy" }, t.calls);
	}

	[Fact]
	public void AResourceTaskDispatchesItsEventOnALaterFrame()
	{
		int done = 0;
		IClientEventManager.ClientDispatcher.AddEventListener("Event_TestLoaded", o => done++);
		IResManager.Instance.AddResTask(new List<string> { "force/ui/msgboxui/msgboxui" }, "Event_TestLoaded");
		// The listener has not run when AddResTask returns; it fires within half a second of
		// frames.
		Assert.Equal(0, done);
		Wait(0.5f);
		Assert.Equal(1, done);
	}
}

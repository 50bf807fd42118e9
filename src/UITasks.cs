/*
 * Lists every configured task as a row cloned from a hidden template, with progress, a claim
 * button and a claimed mark. Each row is named by its index, which the claim handler parses back
 * to find its task, so rows and mTasks must stay in the same order. Claiming marks the task on the
 * main role, grants its reward, shows a hint and redraws that row.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITasks : UIBase {
	private GameObject mClose;
	private List<TaskData> mTasks;
	private List<GameObject> mItems = new List<GameObject>();

	public override void OnInit()
	{
		base.OnInit();
		mClose = transform.FindChild("content/CC/btnclose").gameObject;
		Transform grid = transform.FindChild("content/CC/list/grid");
		GameObject item = transform.FindChild("content/CC/item").gameObject;
		item.SetActive(false);
		mTasks = ConfigManager.Instance.TaskConfigClass.GetAllTask();
		foreach (TaskData task in mTasks) {
			GameObject go = GameObjectTool.Instantiate(item);
			go.SetActive(true);
			go.name = mItems.Count + string.Empty;
			go.transform.parent = grid;
			// Rows stack 110 units apart downward: row 0 at y 0, row 2 at y -220.
			go.transform.localPosition = new Vector3(0, -110 * mItems.Count, 0);
			go.transform.localScale = Vector3.one;
			go.transform.FindChild("desc").GetComponent<UILabel>().text = task.desc;
			UIEventListener.Get(go.transform.FindChild("btnget").gameObject).onClick = OnClickGet;
			mItems.Add(go);
			ShowTask(mItems.Count - 1);
		}
		UIEventListener.Get(mClose).onClick = OnClickClose;
	}

	// Progress is what ServiceManager.CheckUserTask counted for the task's type; the reward is taken once.
	private void ShowTask(int i)
	{
		RoleObject role = ServiceManager.ServiceScene.GetMainRole();
		TaskData task = mTasks[i];
		// Progress is capped at the target, so a count of 7 against 5 shows 5/5.
		int num = Mathf.Min(role.GetTaskNum(task.type), task.num);
		bool got = role.GetTasks().Contains(task.id.ToString());
		Transform t = mItems[i].transform;
		t.FindChild("num").GetComponent<UILabel>().text = num + "/" + task.num;
		t.FindChild("btnget").gameObject.SetActive(num >= task.num && !got);
		t.FindChild("got").gameObject.SetActive(got);
	}

	private void OnClickGet(GameObject go)
	{
		// go is the button, so its parent is the row whose name holds the index.
		int i = int.Parse(go.transform.parent.name);
		ServiceManager.ServiceScene.GetMainRole().MarkTask(mTasks[i].id);
		string names = ServiceManager.AddReward(mTasks[i].reward);
		MsgHintController.getInstance().Hint(string.Format(TextItemManager.getInstance().GetText("lottery_hint_get_hint"), names));
		ShowTask(i);
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI("force/ui/tasksui/tasksui");
	}

	public override void Destroy()
	{
		base.Destroy();
		UIEventListener.Get(mClose).onClick = null;
		mClose = null;
		mItems.Clear();
	}
}

/*
 * Reads the task table and hands out a copy of its rows; two constants name task type values.
 */
using System.Collections.Generic;

public class TaskData
{
    public int id;
    public int type;
    public int num;
    public string desc;
    public string reward;
}

public class TaskConfigClass : BaseConfigClass<TaskData>
{
    public const int TASK_MISSION = 1;
    public const int TASK_ELITE = 3;

    protected override string Table { get { return "task"; } }

    public List<TaskData> GetAllTask()
    {
        // A new list each call, so callers can filter or sort it without touching the loaded rows.
        return new List<TaskData>(Rows());
    }
}

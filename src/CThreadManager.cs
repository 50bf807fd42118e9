/*
 * Runs WebGetMsg work off the caller's thread and hands the results back through Update. Each
 * enumThreadID gets its own background thread, made on the first push. That thread runs the id's
 * messages one at a time in push order and queues each one when it is finished. Update drains that
 * queue and calls Done on the thread that calls Update.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

public class CThreadManager {
	private static CThreadManager _self;
	public static CThreadManager GetInstance()
	{
		if (_self == null) {
			_self = new CThreadManager();
		}
		return _self;
	}

	private Dictionary<enumThreadID, BlockingCollection<WebGetMsg>> mQueues = new Dictionary<enumThreadID, BlockingCollection<WebGetMsg>>();
	private ConcurrentQueue<WebGetMsg> mDone = new ConcurrentQueue<WebGetMsg>();

	public void PushMsg(enumThreadID id, WebGetMsg msg)
	{
		BlockingCollection<WebGetMsg> queue;
		if (!mQueues.TryGetValue(id, out queue)) {
			queue = new BlockingCollection<WebGetMsg>();
			mQueues.Add(id, queue);
			Thread thread = new Thread(() => {
				foreach (WebGetMsg m in queue.GetConsumingEnumerable()) {
					m.Run();
					mDone.Enqueue(m);
				}
			});
			// A background thread doesn't keep the process alive at exit.
			thread.IsBackground = true;
			thread.Name = id.ToString();
			thread.Start();
		}
		queue.Add(msg);
	}

	public void Update()
	{
		WebGetMsg msg;
		while (mDone.TryDequeue(out msg)) {
			msg.Done();
		}
	}
}

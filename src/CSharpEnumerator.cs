/*
 * Lazily made singleton that runs callbacks after a delay. Each Update subtracts Time.deltaTime
 * from every pending call and fires those that reach zero or below.
 */
using System.Collections.Generic;
using UnityEngine;

public class CSharpEnumerator {
	private class DelayCall {
		public float time;
		public VoidDelegate callback;
	}

	private static CSharpEnumerator _self;
	public static CSharpEnumerator Instance {
		get {
			if (_self == null) {
				_self = new CSharpEnumerator();
			}
			return _self;
		}
	}

	private List<DelayCall> mCalls = new List<DelayCall>();

	public void YieldReturn(float seconds, VoidDelegate callback)
	{
		DelayCall call = new DelayCall();
		call.time = seconds;
		call.callback = callback;
		mCalls.Add(call);
	}

	public void YieldReturn(float seconds, int arg1, int arg2, IntIntDelegate callback)
	{
		// The int overload captures both values in a closure and queues it like any other call.
		YieldReturn(seconds, () => callback(arg1, arg2));
	}

	public void Update()
	{
		// Looping over a copy lets callbacks queue new calls, which start counting down on the
		// next Update. A call is removed before it runs, so it fires once even if it throws.
		foreach (DelayCall call in mCalls.ToArray()) {
			call.time -= Time.deltaTime;
			if (call.time <= 0f) {
				mCalls.Remove(call);
				call.callback();
			}
		}
	}
}

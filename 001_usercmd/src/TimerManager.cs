/*
 * Runs one-shot callbacks after a delay, through a lazily created singleton. Update must be called
 * once per frame: it measures elapsed time, advances each pending GapNode, then removes and fires
 * those that reached their end. Times come from ToFileTimeUtc (100 ns ticks) divided by 1000, so
 * now, gap and node times count 100 µs units.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TimerManager {

	public long now;
	public long old;
	public long gap = 0;

	private static TimerManager _instance = null;
	
	List<GapNode> gaps;
	
	public TimerManager() {
		gaps = new List<GapNode>();
		// The first Update's gap covers all time since construction.
		now = old = DateTime.Now.ToFileTimeUtc()/1000;

	}

	public static TimerManager Instance {
		get {
			if (_instance == null) {
				_instance = new TimerManager();
			}
			
			return _instance;
		}
	}

	public void Update() {
		old = now;
		now = DateTime.Now.ToFileTimeUtc()/1000;
		gap = now - old;
		// Iterating a copy lets callbacks add or cancel timers. The Contains check skips nodes
		// cancelled earlier in this pass.
		GapNode[] snapshot = gaps.ToArray();
		for(int i = 0; i < snapshot.Length; i++) {
			GapNode node = snapshot[i];
			if(gaps.Contains(node) && node.Update(gap)) {
				gaps.Remove(node);
				node.onOver();
			}
		}
	}

	// return timetype = ticks (100ns)
	public long timeFunc(System.Action runner) {
		// Returns raw 100 ns ticks, unlike the 100 µs units used elsewhere.
		long start = DateTime.Now.ToFileTimeUtc();

		runner();
		return (DateTime.Now.ToFileTimeUtc() - start);
	}

	// timetype = s
	public GapNode delay(float time,System.Action onOver) {
		// Seconds times 10000 gives 100 µs units. Example: delay(1.5) ends 15000 units after now.
		GapNode g = new GapNode(now,now + (long)(time*10000), onOver);
		gaps.Add(g);
		return g;
	}

	public void Reset(GapNode node)
	{
		if(node != null && gaps.Contains(node)){
			node.Reset(now);
		}
	}

	public void Cancel(GapNode node)
	{
		if(node != null && gaps.Contains(node)){
			gaps.Remove(node);
		}
	}
}

public class GapNode {
	public long start;
	public long end;
	public long curTime;

	public System.Action onOver;

	public GapNode(long start, long end, System.Action onOver) {
		this.start = start;
		this.end = end;
		this.onOver = onOver;
		curTime = start;

	}
	public void Reset(long now)
	{
		// Keeps the original duration (end − start) and restarts it from now.
		end = now + end - start;
		start = now;
		curTime = now;
	}

	public bool Update(long gap) {
		curTime += gap;
		if(curTime >= end) {
			return true;
		}
		return false;
	}

}

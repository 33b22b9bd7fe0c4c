// Stand-in for the engine's runtime services: coroutines, time, touch input, logging, saved
// prefs and the component attributes the scripts carry.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	// Waits in scaled game time.
	public class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds(float _seconds) { mSeconds = _seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal bool mDone;
		IEnumerator mRoutine;
		float mResumeTime;
		int mYieldFrame;
		Coroutine mWaitFor;

		internal Coroutine(MonoBehaviour _owner, IEnumerator _routine)
		{
			mOwner = _owner;
			mRoutine = _routine;
		}

		internal bool IsReady()
		{
			if(mWaitFor != null) return mWaitFor.mDone;
			return EngineLoop.sFrame > mYieldFrame && Time.time >= mResumeTime;
		}

		// Runs up to the next yield: null waits a frame, WaitForSeconds that long, a Coroutine until it ends.
		internal void Step()
		{
			mWaitFor = null;
			if(!mRoutine.MoveNext())
			{
				mDone = true;
				return;
			}
			object t_Yielded = mRoutine.Current;
			mYieldFrame = EngineLoop.sFrame;
			if(t_Yielded is WaitForSeconds t_Wait) mResumeTime = Time.time + t_Wait.mSeconds;
			else if(t_Yielded is Coroutine t_Other) mWaitFor = t_Other;
			else mResumeTime = Time.time;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static int touchCount { get { return EngineLoop.sTouches.Count; } }
		public static Touch GetTouch(int _index) { return EngineLoop.sTouches[_index]; }
	}

	// Written to the trace listeners, as the engine writes its log file.
	public static class Debug
	{
		public static void Log(object _message) { System.Diagnostics.Trace.WriteLine(_message); }
	}

	// Kept in memory for the life of the process.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> sValues = new Dictionary<string, string>();

		public static string GetString(string _key, string _defaultValue = "")
		{
			return sValues.TryGetValue(_key, out string t_Value) ? t_Value : _defaultValue;
		}

		public static void SetString(string _key, string _value) { sValues[_key] = _value; }
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string _menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type _type) { }
	}

	public sealed class ExecuteInEditMode : Attribute { }
}

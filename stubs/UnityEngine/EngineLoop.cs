// Stand-in for the engine's player loop: the host's part. It runs one frame (pending Starts,
// trigger overlaps, Updates, coroutines and invokes, then end-of-frame destroys), sets the touches
// that Input reports, and clears the whole scene for tests.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal class PendingInvoke
		{
			public MonoBehaviour mOwner;
			public string mMethod;
			public float mDue;
			public float mRepeat;
		}

		internal static int sFrame;
		internal static List<GameObject> sObjects = new List<GameObject>();
		internal static List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> sCoroutines = new List<Coroutine>();
		internal static List<PendingInvoke> sInvokes = new List<PendingInvoke>();
		internal static List<Object> sDestroyQueue = new List<Object>();
		internal static List<Touch> sTouches = new List<Touch>();
		static HashSet<(BoxCollider, BoxCollider)> sTouching = new HashSet<(BoxCollider, BoxCollider)>();
		static Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();

		public static void SetTouches(params Touch[] _touches)
		{
			sTouches.Clear();
			sTouches.AddRange(_touches);
		}

		public static void ClearTouches() { sTouches.Clear(); }

		// Drops every object without messages, and resets time, touches, saved prefs and sounds.
		public static void ClearScene()
		{
			foreach(GameObject t_Object in sObjects)
			{
				t_Object.mDestroyed = true;
				foreach(Component t_Com in t_Object.mComponents) t_Com.mDestroyed = true;
			}
			sObjects.Clear();
			sBehaviours.Clear();
			sCoroutines.Clear();
			sInvokes.Clear();
			sDestroyQueue.Clear();
			sTouches.Clear();
			sTouching.Clear();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			PlayerPrefs.sValues.Clear();
			AudioController.sPlaying.Clear();
		}

		public static void RunFrame(float _deltaTime = 1f / 30f)
		{
			sFrame++;
			Time.deltaTime = _deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;

			bool t_Started = true;
			while(t_Started)
			{
				t_Started = false;
				foreach(MonoBehaviour t_Behaviour in sBehaviours.ToArray())
				{
					if(!t_Behaviour.mLive || t_Behaviour.mStarted) continue;
					t_Behaviour.mStarted = true;
					t_Started = true;
					Send(t_Behaviour, "Start");
				}
			}

			RunTriggers();

			// Only Update is sent in this pass. The engine also sends LateUpdate after all Updates
			// of the frame, and this loop never sends it.
			foreach(MonoBehaviour t_Behaviour in sBehaviours.ToArray())
			{
				if(t_Behaviour.mLive && t_Behaviour.mStarted) Send(t_Behaviour, "Update");
			}

			foreach(Coroutine t_Coroutine in sCoroutines.ToArray())
			{
				if(!t_Coroutine.mDone && t_Coroutine.IsReady()) t_Coroutine.Step();
			}
			sCoroutines.RemoveAll(c => c.mDone);

			foreach(PendingInvoke t_Invoke in sInvokes.ToArray())
			{
				if(!sInvokes.Contains(t_Invoke) || t_Invoke.mDue > Time.time) continue;
				if(t_Invoke.mRepeat < 0f) sInvokes.Remove(t_Invoke);
				else t_Invoke.mDue += t_Invoke.mRepeat;
				Call(FindMethod(t_Invoke.mOwner.GetType(), t_Invoke.mMethod, typeof(object)), t_Invoke.mOwner);
			}

			while(sDestroyQueue.Count > 0)
			{
				Object[] t_Queue = sDestroyQueue.ToArray();
				sDestroyQueue.Clear();
				foreach(Object t_Obj in t_Queue) DestroyNow(t_Obj);
			}
		}

		// Brings Awake, OnEnable and OnDisable up to date with the objects' active and enabled state.
		internal static void Refresh(GameObject _root, bool _withChildren = true)
		{
			foreach(Component t_Com in _root.mComponents.ToArray())
			{
				if(!(t_Com is MonoBehaviour t_Behaviour) || t_Behaviour.mDestroyed) continue;
				if(_root.activeInHierarchy && !t_Behaviour.mAwoken)
				{
					t_Behaviour.mAwoken = true;
					Send(t_Behaviour, "Awake");
				}
				bool t_ShouldLive = _root.activeInHierarchy && t_Behaviour.enabled && !t_Behaviour.mDestroyed;
				if(t_ShouldLive && !t_Behaviour.mLive)
				{
					t_Behaviour.mLive = true;
					Send(t_Behaviour, "OnEnable");
				}
				else if(!t_ShouldLive && t_Behaviour.mLive)
				{
					t_Behaviour.mLive = false;
					Send(t_Behaviour, "OnDisable");
				}
				if(!_root.activeInHierarchy) t_Behaviour.StopAllCoroutines();
			}
			if(!_withChildren) return;
			foreach(Transform t_Child in _root.transform.mChildren.ToArray()) Refresh(t_Child.gameObject);
		}

		static void DestroyNow(Object _obj)
		{
			if(_obj.mDestroyed) return;
			if(_obj is GameObject t_Object)
			{
				foreach(Transform t_Child in t_Object.transform.mChildren.ToArray()) DestroyNow(t_Child.gameObject);
				foreach(Component t_Com in t_Object.mComponents.ToArray()) DestroyNow(t_Com);
				if(t_Object.transform.parent != null) t_Object.transform.parent.mChildren.Remove(t_Object.transform);
				t_Object.mDestroyed = true;
				sObjects.Remove(t_Object);
				return;
			}
			Component t_Component = (Component)_obj;
			// A destroyed behaviour gets OnDisable but never OnDestroy here. The engine sends
			// OnDestroy to each destroyed behaviour that has awoken.
			if(t_Component is MonoBehaviour t_Behaviour)
			{
				if(t_Behaviour.mLive)
				{
					t_Behaviour.mLive = false;
					Send(t_Behaviour, "OnDisable");
				}
				t_Behaviour.StopAllCoroutines();
				t_Behaviour.CancelInvoke();
				sBehaviours.Remove(t_Behaviour);
			}
			t_Component.mDestroyed = true;
			if(!(t_Component is Transform)) t_Component.gameObject.mComponents.Remove(t_Component);
		}

		static bool IsTouchable(BoxCollider _collider)
		{
			return !_collider.mDestroyed && _collider.enabled && _collider.gameObject.activeInHierarchy;
		}

		// Trigger overlap of box colliders in x and y.
		static void RunTriggers()
		{
			// Any two active, enabled box colliders that overlap get trigger messages here. The
			// engine needs one of them marked as a trigger and a rigidbody in the pair.
			List<BoxCollider> t_Colliders = new List<BoxCollider>();
			foreach(GameObject t_Object in sObjects)
			{
				foreach(Component t_Com in t_Object.mComponents)
				{
					if(t_Com is BoxCollider t_Box && IsTouchable(t_Box)) t_Colliders.Add(t_Box);
				}
			}

			HashSet<(BoxCollider, BoxCollider)> t_Now = new HashSet<(BoxCollider, BoxCollider)>();
			for(int i = 0; i < t_Colliders.Count; i++)
			{
				for(int j = i + 1; j < t_Colliders.Count; j++)
				{
					if(!t_Colliders[i].Overlaps(t_Colliders[j])) continue;
					(BoxCollider, BoxCollider) t_Pair = (t_Colliders[i], t_Colliders[j]);
					if(sTouching.Contains((t_Pair.Item2, t_Pair.Item1))) t_Pair = (t_Pair.Item2, t_Pair.Item1);
					t_Now.Add(t_Pair);
					SendTrigger(t_Pair, sTouching.Contains(t_Pair) ? "OnTriggerStay" : "OnTriggerEnter");
				}
			}
			foreach((BoxCollider, BoxCollider) t_Pair in sTouching)
			{
				if(!t_Now.Contains(t_Pair) && IsTouchable(t_Pair.Item1) && IsTouchable(t_Pair.Item2)) SendTrigger(t_Pair, "OnTriggerExit");
			}
			sTouching = t_Now;
		}

		static void SendTrigger((BoxCollider, BoxCollider) _pair, string _message)
		{
			foreach(MonoBehaviour t_Behaviour in _pair.Item1.gameObject.GetComponents<MonoBehaviour>())
			{
				if(t_Behaviour.mLive) Send(t_Behaviour, _message, _pair.Item2);
			}
			foreach(MonoBehaviour t_Behaviour in _pair.Item2.gameObject.GetComponents<MonoBehaviour>())
			{
				if(t_Behaviour.mLive) Send(t_Behaviour, _message, _pair.Item1);
			}
		}

		// Messages go to the most derived method of that name, private ones included.
		internal static void Send(MonoBehaviour _target, string _message, params object[] _args)
		{
			Call(FindMethod(_target.GetType(), _message, typeof(MonoBehaviour)), _target, _args);
		}

		static MethodInfo FindMethod(Type _type, string _name, Type _stopAt)
		{
			if(sMethods.TryGetValue((_type, _name), out MethodInfo t_Found)) return t_Found;
			for(Type t_Type = _type; t_Type != null && t_Type != _stopAt && t_Found == null; t_Type = t_Type.BaseType)
			{
				t_Found = t_Type.GetMethod(_name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			sMethods[(_type, _name)] = t_Found;
			return t_Found;
		}

		static void Call(MethodInfo _method, object _target, params object[] _args)
		{
			if(_method == null) return;
			try
			{
				_method.Invoke(_target, _method.GetParameters().Length == 0 ? null : _args);
			}
			catch(TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}

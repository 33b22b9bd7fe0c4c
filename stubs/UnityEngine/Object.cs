// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour). No rendering: objects, components, messages, coroutines and invokes
// run through EngineLoop, the host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool mDestroyed;
		string mName = string.Empty;

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool IsNull(Object _obj) { return ReferenceEquals(_obj, null) || _obj.mDestroyed; }

		// A destroyed object compares equal to null and is false as a bool, as in the engine.
		public static bool operator ==(Object _a, Object _b)
		{
			if(IsNull(_a) || IsNull(_b)) return IsNull(_a) && IsNull(_b);
			return ReferenceEquals(_a, _b);
		}
		public static bool operator !=(Object _a, Object _b) { return !(_a == _b); }
		public static implicit operator bool(Object _obj) { return !IsNull(_obj); }
		public override bool Equals(object _other) { return base.Equals(_other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Takes effect at the end of the frame.
		public static void Destroy(Object _obj)
		{
			if(!IsNull(_obj)) EngineLoop.sDestroyQueue.Add(_obj);
		}

		// Builds a fresh object from a prefab that Resources.Load returned.
		public static Object Instantiate(Object _original)
		{
			// A scene object or component given here fails the cast and throws. The engine clones
			// any object.
			return ((PrefabAsset)_original).Build();
		}

		/// <summary>
		/// Only components are searched, so asking for GameObject gives an empty array. The engine
		/// returns the active game objects.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> t_Found = new List<T>();
			foreach(GameObject t_Object in EngineLoop.sObjects.ToArray())
			{
				if(!t_Object.activeInHierarchy) continue;
				foreach(Component t_Com in t_Object.mComponents)
				{
					if(t_Com is T t_Match && !t_Com.mDestroyed) t_Found.Add(t_Match);
				}
			}
			return t_Found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string _name)
		{
			name = _name;
			transform = new Transform();
			transform.gameObject = this;
			mComponents.Add(transform);
			EngineLoop.sObjects.Add(this);
		}

		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return mActiveSelf && !mDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		[Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool _value)
		{
			if(mActiveSelf == _value) return;
			mActiveSelf = _value;
			EngineLoop.Refresh(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type _type)
		{
			Component t_Com = (Component)Activator.CreateInstance(_type);
			t_Com.gameObject = this;
			mComponents.Add(t_Com);
			if(t_Com is MonoBehaviour t_Behaviour) EngineLoop.sBehaviours.Add(t_Behaviour);
			EngineLoop.Refresh(this, false);
			return t_Com;
		}

		public Component GetComponent(Type _type)
		{
			foreach(Component t_Com in mComponents)
			{
				if(_type.IsInstanceOfType(t_Com) && !t_Com.mDestroyed) return t_Com;
			}
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T[] GetComponents<T>()
		{
			List<T> t_Found = new List<T>();
			foreach(Component t_Com in mComponents.ToArray())
			{
				if(t_Com is T t_Match && !t_Com.mDestroyed) t_Found.Add(t_Match);
			}
			return t_Found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			if(!activeInHierarchy) return default(T);
			T t_Found = GetComponent<T>();
			if(t_Found != null) return t_Found;
			foreach(Transform t_Child in transform.mChildren)
			{
				t_Found = t_Child.gameObject.GetComponentInChildren<T>();
				if(t_Found != null) return t_Found;
			}
			return default(T);
		}

		// Active objects only.
		public static GameObject Find(string _name)
		{
			// Names are matched whole, with no slash path through parents as the engine allows.
			foreach(GameObject t_Object in EngineLoop.sObjects)
			{
				if(t_Object.name == _name && t_Object.activeInHierarchy) return t_Object;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if(mEnabled == value) return;
				mEnabled = value;
				EngineLoop.Refresh(gameObject, false);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken;
		internal bool mLive;     // OnEnable has run and OnDisable has not
		internal bool mStarted;

		public Coroutine StartCoroutine(IEnumerator _routine)
		{
			// The coroutine starts even on an inactive object here. The engine refuses to start it
			// and logs an error.
			Coroutine t_Coroutine = new Coroutine(this, _routine);
			t_Coroutine.Step();
			if(!t_Coroutine.mDone) EngineLoop.sCoroutines.Add(t_Coroutine);
			return t_Coroutine;
		}

		public void StopAllCoroutines()
		{
			foreach(Coroutine t_Coroutine in EngineLoop.sCoroutines)
			{
				if(t_Coroutine.mOwner == this) t_Coroutine.mDone = true;
			}
			EngineLoop.sCoroutines.RemoveAll(c => c.mOwner == this);
		}

		public void Invoke(string _methodName, float _time) { InvokeRepeating(_methodName, _time, -1f); }

		public void InvokeRepeating(string _methodName, float _time, float _repeatRate)
		{
			EngineLoop.sInvokes.Add(new EngineLoop.PendingInvoke { mOwner = this, mMethod = _methodName, mDue = Time.time + _time, mRepeat = _repeatRate });
		}

		public void CancelInvoke() { EngineLoop.sInvokes.RemoveAll(i => i.mOwner == this); }

		public void CancelInvoke(string _methodName)
		{
			EngineLoop.sInvokes.RemoveAll(i => i.mOwner == this && i.mMethod == _methodName);
		}

		public bool IsInvoking(string _methodName)
		{
			return EngineLoop.sInvokes.Exists(i => i.mOwner == this && i.mMethod == _methodName);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> mChildren = new List<Transform>();
		Transform mParent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;

		public Vector3 position
		{
			// World position adds only the parents' positions. Parent rotation and scale are
			// ignored, where the engine applies both.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		// Keeps the world position, as the engine does.
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 t_Position = position;
				if(mParent != null) mParent.mChildren.Remove(this);
				mParent = value;
				if(mParent != null) mParent.mChildren.Add(this);
				position = t_Position;
				EngineLoop.Refresh(gameObject);
			}
		}

		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int _index) { return mChildren[_index]; }

		public void DetachChildren()
		{
			foreach(Transform t_Child in mChildren.ToArray()) t_Child.parent = null;
		}
	}
}

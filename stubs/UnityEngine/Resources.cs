// Stand-in for the engine's Resources folder: reads Resources/<path>.<ext> beside the running
// assembly. ".txt" gives a TextAsset, ".png" a Sprite named after the file (the art is a blank
// placeholder), ".json" a prefab that Object.Instantiate builds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string _path) { return Load(_path, typeof(Object)); }

		public static Object Load(string _path, Type _type)
		{
			string t_File = Path.Combine(AppContext.BaseDirectory, "Resources", _path);
			string t_Name = Path.GetFileName(_path);
			if(_type.IsAssignableFrom(typeof(GameObject)) && File.Exists(t_File + ".json"))
			{
				// Returns a PrefabAsset rather than a GameObject, and only Object.Instantiate can
				// use it. Unity loads the prefab as a GameObject.
				return new PrefabAsset { name = t_Name, mRoot = JsonDocument.Parse(File.ReadAllText(t_File + ".json")).RootElement };
			}
			if(_type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(t_File + ".txt"))
			{
				return new TextAsset { name = t_Name, text = File.ReadAllText(t_File + ".txt") };
			}
			if(_type.IsAssignableFrom(typeof(Sprite)) && File.Exists(t_File + ".png"))
			{
				return new Sprite { name = t_Name };
			}
			return null;
		}
	}

	// A prefab file: a root object with "name", optional "active" (default true), "components"
	// (type name to its fields) and "children" of the same shape. A GameObject or component field
	// takes a path of child names ("" is the root).
	internal sealed class PrefabAsset : Object
	{
		internal JsonElement mRoot;

		internal GameObject Build()
		{
			List<(Component, JsonElement)> t_Fields = new List<(Component, JsonElement)>();
			GameObject t_Root = BuildObject(mRoot, null, t_Fields);
			foreach((Component, JsonElement) t_Entry in t_Fields) Wire(t_Root, t_Entry.Item1, t_Entry.Item2);
			t_Root.SetActive(IsActive(mRoot));
			return t_Root;
		}

		static bool IsActive(JsonElement _element)
		{
			return !_element.TryGetProperty("active", out JsonElement t_Active) || t_Active.GetBoolean();
		}

		static GameObject BuildObject(JsonElement _element, Transform _parent, List<(Component, JsonElement)> _fields)
		{
			GameObject t_Object = new GameObject(_element.GetProperty("name").GetString());
			t_Object.SetActive(_parent != null && IsActive(_element));
			if(_parent != null) t_Object.transform.parent = _parent;
			if(_element.TryGetProperty("components", out JsonElement t_Components))
			{
				foreach(JsonProperty t_Com in t_Components.EnumerateObject())
				{
					_fields.Add((t_Object.AddComponent(FindType(t_Com.Name)), t_Com.Value));
				}
			}
			if(_element.TryGetProperty("children", out JsonElement t_Children))
			{
				foreach(JsonElement t_Child in t_Children.EnumerateArray()) BuildObject(t_Child, t_Object.transform, _fields);
			}
			return t_Object;
		}

		static Type FindType(string _name)
		{
			foreach(Assembly t_Assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t_Type = t_Assembly.GetType(_name) ?? t_Assembly.GetType("UnityEngine." + _name);
				if(t_Type != null) return t_Type;
			}
			throw new InvalidOperationException("Prefab component type not found: " + _name);
		}

		static void Wire(GameObject _root, Component _com, JsonElement _fields)
		{
			foreach(JsonProperty t_Field in _fields.EnumerateObject())
			{
				FieldInfo t_Info = _com.GetType().GetField(t_Field.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				Type t_Type = t_Info.FieldType;
				object t_Value;
				if(t_Type == typeof(string)) t_Value = t_Field.Value.GetString();
				else if(t_Type == typeof(bool)) t_Value = t_Field.Value.GetBoolean();
				else if(t_Type == typeof(int)) t_Value = t_Field.Value.GetInt32();
				else if(t_Type == typeof(float)) t_Value = t_Field.Value.GetSingle();
				else
				{
					GameObject t_Target = _root;
					string t_Path = t_Field.Value.GetString();
					foreach(string t_Name in t_Path.Split('/', StringSplitOptions.RemoveEmptyEntries))
					{
						t_Target = t_Target.transform.mChildren.Find(c => c.name == t_Name).gameObject;
					}
					t_Value = t_Type == typeof(GameObject) ? t_Target : (object)t_Target.GetComponent(t_Type);
				}
				t_Info.SetValue(_com, t_Value);
			}
		}
	}
}

// Stand-in for Unity's Resources: prefabs described by the game's data file, Resources/prefabs.json in the build
// output. Each path maps to a prefab: "tag", "components" (type name to field values) and "children" (name, local
// "position", their own components and children). A field value is a number, a bool, [x, y, z] for a Vector3, or a
// name for an engine object such as an AudioClip. Missing art stays blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, JsonElement> prefabs;
		static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();

		/// <summary>
		/// The prefab at that path: a template outside the scene that Instantiate copies in; null for a path the data
		/// file does not hold.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			GameObject template;
			if (templates.TryGetValue(path, out template)) return template;
			if (prefabs == null)
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", "prefabs.json");
				prefabs = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file));
			}
			JsonElement data;
			if (!prefabs.TryGetValue(path, out data)) return null;
			template = Build(path.Substring(path.LastIndexOf('/') + 1), data);
			templates[path] = template;
			return template;
		}

		static GameObject Build(string name, JsonElement data)
		{
			GameObject go = new GameObject(name, false);
			JsonElement part;
			if (data.TryGetProperty("tag", out part)) go.tag = part.GetString();
			if (data.TryGetProperty("position", out part)) go.transform.localPosition = ToVector3(part);
			if (data.TryGetProperty("components", out part))
				foreach (JsonProperty component in part.EnumerateObject())
				{
					Component c = go.AddComponent(FindType(component.Name));
					foreach (JsonProperty field in component.Value.EnumerateObject())
					{
						FieldInfo f = c.GetType().GetField(field.Name);
						f.SetValue(c, ToValue(field.Value, f.FieldType));
					}
				}
			if (data.TryGetProperty("children", out part))
				foreach (JsonElement child in part.EnumerateArray())
				{
					GameObject made = Build(child.GetProperty("name").GetString(), child);
					made.transform.parentTransform = go.transform;
					go.transform.children.Add(made.transform);
				}
			return go;
		}

		/// <summary>
		/// A component of the game's or the stand-in's, by class name.
		/// </summary>
		static Type FindType(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = assembly.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
				Type found = types.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
				if (found != null) return found;
			}
			throw new InvalidOperationException("prefabs.json: no component class " + name);
		}

		static object ToValue(JsonElement value, Type type)
		{
			if (type == typeof(Vector3)) return ToVector3(value);
			if (typeof(Object).IsAssignableFrom(type))
			{
				Object named = (Object)Activator.CreateInstance(type, true);
				named.name = value.GetString();
				return named;
			}
			if (type == typeof(bool)) return value.GetBoolean();
			return Convert.ChangeType(value.GetDouble(), type);
		}

		static Vector3 ToVector3(JsonElement value)
		{
			float[] v = value.EnumerateArray().Select(e => e.GetSingle()).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
	}
}

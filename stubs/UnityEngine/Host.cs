// Stand-in for the Unity player loop: the host side that wakes and starts scripts, steps frames, runs coroutines and
// timers, destroys objects and loads levels. Tests and the example call Reset and Step the way Unity drives a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		static readonly List<CoroutineState> coroutines = new List<CoroutineState>();
		static readonly List<InvokeState> invokes = new List<InvokeState>();
		static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
		internal static int pendingLevel = -1;

		/// <summary>
		/// Every level load asked for, in order, additive or not.
		/// </summary>
		public static readonly List<int> LoadedLevels = new List<int>();

		/// <summary>
		/// Every Application.ExternalCall, as the function name followed by its arguments.
		/// </summary>
		public static readonly List<object[]> ExternalCalls = new List<object[]>();

		static int frameCount;

		/// <summary>
		/// Empties the scene and puts every engine setting back to its start value.
		/// </summary>
		public static void Reset()
		{
			scene.Clear();
			pendingStart.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			pendingLevel = -1;
			LoadedLevels.Clear();
			ExternalCalls.Clear();
			frameCount = 0;
			Time.Reset();
			Screen.width = 480;
			Screen.height = 320;
			Screen.orientation = ScreenOrientation.Unknown;
			PlayerPrefs.DeleteAll();
			Input.Reset();
			GUI.Reset();
			RenderSettings.Reset();
			Application.loadedLevel = 0;
			// Random starts from the same seed after every Reset, so runs repeat; Unity instead
			// seeds it differently at each start.
			Random.seed = 0;
		}

		/// <summary>
		/// One frame: pending Starts, triggers, Update, timers, coroutines, LateUpdate, OnGUI, then destroys and level loads.
		/// </summary>
		public static void Step(float deltaTime = 0.02f)
		{
			frameCount++;
			// Every frame here lasts exactly the given time, unlike Unity, where deltaTime is the
			// measured length of the frame.
			Time.Advance(deltaTime);
			RunPendingStarts();
			Physics.Step();
			foreach (MonoBehaviour mb in Running()) Message(mb, "Update", null);
			RunInvokes();
			RunCoroutines();
			foreach (MonoBehaviour mb in Running()) Message(mb, "LateUpdate", null);
			GUI.BeginFrame();
			// OnGUI runs once per frame here, unlike Unity, which calls it for every GUI event, at
			// least once for layout and once for repaint.
			foreach (MonoBehaviour mb in Running()) Message(mb, "OnGUI", null);
			EndFrame();
			Input.EndFrame();
		}

		/// <summary>
		/// Steps frames until seconds of unscaled time have passed.
		/// </summary>
		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (int i = 0, n = (int)Math.Ceiling(seconds / deltaTime - 1e-4); i < n; i++) Step(deltaTime);
		}

		internal static IEnumerable<GameObject> SceneObjects() { return scene.Where(g => !g.destroyed).ToArray(); }

		static MonoBehaviour[] Running()
		{
			return SceneObjects().Where(g => g.activeSelf).SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>()
				.Where(mb => mb.started && mb.enabled && !mb.destroyed).ToArray();
		}

		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Wake(c);
		}

		/// <summary>
		/// Awake, then Main as Unity does for UnityScript classes; Start waits for the next frame.
		/// </summary>
		internal static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken || !c.owner.inScene || !c.owner.activeSelf) return;
			mb.awoken = true;
			Message(mb, "Awake", null);
			Message(mb, "Main", null);
			pendingStart.Add(mb);
		}

		static void RunPendingStarts()
		{
			List<MonoBehaviour> waiting = new List<MonoBehaviour>();
			while (pendingStart.Count > 0)
			{
				MonoBehaviour[] batch = pendingStart.ToArray();
				pendingStart.Clear();
				foreach (MonoBehaviour mb in batch)
				{
					if (mb.destroyed) continue;
					if (!mb.owner.activeSelf || !mb.enabled) { waiting.Add(mb); continue; }
					mb.started = true;
					Message(mb, "Start", null);
				}
			}
			pendingStart.AddRange(waiting);
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				if (m != null) return m;
			}
			return null;
		}

		/// <summary>
		/// Calls a message method with the value when it takes one; one that returns IEnumerator runs as a coroutine.
		/// </summary>
		internal static void Message(Component c, string name, object value)
		{
			if (c.destroyed) return;
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return;
			object result;
			try
			{
				result = m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				// An exception from a script leaves Step at once, so the rest of the frame is
				// skipped. Unity instead logs the exception and goes on with the other scripts.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, routine);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			CoroutineState state = new CoroutineState { owner = owner, routine = routine, handle = new Coroutine() };
			coroutines.Add(state);
			Advance(state);
			return state.handle;
		}

		static void Advance(CoroutineState state)
		{
			if (!state.routine.MoveNext())
			{
				state.handle.done = true;
				coroutines.Remove(state);
				return;
			}
			state.waitingOn = state.routine.Current;
			state.yieldFrame = frameCount;
			WaitForSeconds wait = state.waitingOn as WaitForSeconds;
			state.resumeAt = wait == null ? 0 : Time.now + wait.seconds;
		}

		static bool IsReady(CoroutineState state)
		{
			if (frameCount <= state.yieldFrame) return false;
			if (state.waitingOn is WaitForSeconds) return Time.now >= state.resumeAt - 1e-6;
			if (state.waitingOn is Coroutine) return ((Coroutine)state.waitingOn).done;
			if (state.waitingOn is IYieldWait) return ((IYieldWait)state.waitingOn).Ready;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (CoroutineState state in coroutines.ToArray())
			{
				// A coroutine stops here only when its owner is destroyed, so it keeps running
				// while its object is inactive. Unity stops a behaviour's coroutines when its
				// object is deactivated.
				if (state.owner.destroyed) coroutines.Remove(state);
				else if (IsReady(state)) Advance(state);
			}
		}

		internal static void Invoke(MonoBehaviour owner, string name, float time, float repeatRate)
		{
			invokes.Add(new InvokeState { owner = owner, name = name, at = Time.now + time, repeatRate = repeatRate });
		}

		static void RunInvokes()
		{
			foreach (InvokeState call in invokes.ToArray())
			{
				if (call.owner.destroyed) { invokes.Remove(call); continue; }
				if (Time.now < call.at - 1e-6) continue;
				if (call.repeatRate < 0) invokes.Remove(call);
				else call.at += Math.Max(call.repeatRate, 1e-3);
				Message(call.owner, call.name, null);
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			if (obj != null) pendingDestroy.Add(new KeyValuePair<Object, double>(obj, Time.now + delay));
		}

		static void EndFrame()
		{
			foreach (KeyValuePair<Object, double> entry in pendingDestroy.ToArray())
			{
				if (Time.now < entry.Value - 1e-6) continue;
				pendingDestroy.Remove(entry);
				DestroyNow(entry.Key);
			}
			if (pendingLevel >= 0)
			{
				foreach (GameObject go in SceneObjects())
					if (!go.transform.root.gameObject.keepOnLoad) DestroyNow(go);
				Application.loadedLevel = pendingLevel;
				pendingLevel = -1;
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				obj.destroyed = true;
				((Component)obj).owner.components.Remove((Component)obj);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			scene.Remove(go);
		}

		/// <summary>
		/// Instantiate: copies the whole hierarchy into the scene, points references inside it at the copies, then wakes it.
		/// </summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).owner;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = position.HasValue ? rotation : source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component made in copies.Values.OfType<Component>().ToArray())
			{
				for (Type t = made.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(made) as Object;
						if (!ReferenceEquals(value, null) && copies.ContainsKey(value)) f.SetValue(made, copies[value]);
					}
			}
			WakeTree(copy);
			return copies[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name, true);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(x => !(x is Transform) && !x.destroyed))
			{
				Component made = (Component)c.ShallowCopy();
				made.owner = copy;
				MonoBehaviour mb = made as MonoBehaviour;
				if (mb != null) { mb.awoken = false; mb.started = false; }
				copy.components.Add(made);
				copies[c] = made;
			}
			foreach (Transform child in source.transform.children.Where(x => !x.destroyed))
			{
				GameObject childCopy = CloneTree(child.gameObject, copies);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		static void WakeTree(GameObject go)
		{
			Wake(go);
			foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
		}

		internal static void SendToAll(string name)
		{
			foreach (GameObject go in SceneObjects())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Message(c, name, null);
		}

		class CoroutineState
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public Coroutine handle;
			public object waitingOn;
			public int yieldFrame;
			public double resumeAt;
		}

		class InvokeState
		{
			public MonoBehaviour owner;
			public string name;
			public double at;
			public float repeatRate;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	/// <summary>
	/// Something a coroutine can yield on that becomes ready by itself, such as a WWW.
	/// </summary>
	internal interface IYieldWait
	{
		bool Ready { get; }
	}
}

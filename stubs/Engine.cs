// Stand-in for Unity's player loop: registers scene objects, calls the scripts' messages in Unity's
// order, runs coroutines and Invoke timers, clones prefabs, destroys objects at the end of the frame
// and loads scenes through the host's builder. Plain and single-threaded; a frame is 1/50 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Host
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
		internal static readonly List<Collider2D> colliders = new List<Collider2D>();
		internal static readonly List<Animator> animators = new List<Animator>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<InvokeTimer> invokes = new List<InvokeTimer>();
		private static readonly List<Object> pendingDestroy = new List<Object>();
		private static int deferAwake;
		private static string pendingScene;
		private static int pendingSceneIndex = -1;

		/// <summary>While true, new GameObjects are prefab assets: outside the scene, with no messages.</summary>
		public static bool AssetMode;

		/// <summary>Builds a scene's objects by name and build index; set by the host.</summary>
		public static Action<string, int> SceneBuilder;

		/// <summary>Scene names by build index; set by the host.</summary>
		public static Func<string, int> SceneIndex = n => -1;

		public static Func<int, string> SceneName = i => "Scene" + i;

		/// <summary>Exceptions thrown by the scripts; Unity logs them and goes on, so does this loop.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		public static int FrameCount { get { return Time.frameCount; } }

		/// <summary>Live scene objects, in creation order.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		/// <summary>Forgets every object, timer, pref and service state: a fresh start for a test.</summary>
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); bodies.Clear(); colliders.Clear(); animators.Clear();
			coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear(); Errors.Clear();
			deferAwake = 0; pendingScene = null; pendingSceneIndex = -1; AssetMode = false;
			Time.Reset();
			Input.SetPointer(Vector3.zero, false);
			PlayerPrefs.DeleteAll();
			Resources.Clear();
			Random.InitState(12345);
			Physics2DWorld.Reset();
			SceneManagement.SceneManager.active = new SceneManagement.Scene();
			Services.Reset();
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++) Frame();
		}

		public static void Frame()
		{
			Time.BeginFrame();
			ProcessStarts();
			// Exactly one FixedUpdate round and one physics step run per frame while time runs;
			// Unity runs as many fixed steps as the elapsed time calls for, which can be zero or
			// several in one frame.
			if (Time.timeScale > 0)
			{
				Time.inFixedStep = true;
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Send(mb, "FixedUpdate");
				}
				Physics2DWorld.Step(Time.fixedDeltaTime);
				RunCoroutines(Phase.Fixed);
				Time.inFixedStep = false;
			}
			ProcessStarts();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Send(mb, "Update");
			}
			RunInvokes();
			RunCoroutines(Phase.Update);
			foreach (Animator a in animators.ToArray()) a.Advance();
			RunCoroutines(Phase.EndOfFrame);
			ProcessDestroy();
			if (pendingScene != null) LoadPendingScene();
		}

		// ---- registration ----

		internal static void Register(GameObject go)
		{
			if (!go.isAsset) objects.Add(go);
		}

		internal static void ComponentAdded(Component c)
		{
			if (c.go.isAsset) return;
			Track(c);
			if (deferAwake == 0 && c is MonoBehaviour mb && c.go.activeInHierarchy) CallAwake(mb);
		}

		/// <summary>Adds the component to, or removes it from, the lists the frame loop goes through.</summary>
		private static void Track(Component c, bool add = true)
		{
			if (c is MonoBehaviour mb) Keep(behaviours, mb, add);
			if (c is Rigidbody2D rb) Keep(bodies, rb, add);
			if (c is Collider2D col) Keep(colliders, col, add);
			if (c is Animator an) Keep(animators, an, add);
		}

		private static void Keep<T>(List<T> list, T item, bool add)
		{
			if (add) list.Add(item);
			else list.Remove(item);
		}

		private static void CallAwake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			Send(mb, "Awake");
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			if (go.isAsset) return;
			bool now = go.activeInHierarchy;
			if (now && !wasActive)
			{
				// Only Awake is sent on activation, and nothing is sent on deactivation. Unity
				// also sends OnEnable to enabled scripts when they become active and OnDisable
				// when they stop, and this stub never sends either message.
				if (deferAwake == 0) AwakeTree(go);
			}
			else if (!now && wasActive)
			{
				// Deactivating an object stops its scripts' coroutines, as in Unity.
				foreach (GameObject g in Subtree(go))
				{
					foreach (Component c in g.components)
					{
						if (c is MonoBehaviour mb) StopCoroutines(mb, x => true);
					}
				}
			}
		}

		private static void AwakeTree(GameObject root)
		{
			foreach (GameObject g in Subtree(root))
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (c is MonoBehaviour mb) CallAwake(mb);
				}
			}
		}

		internal static List<GameObject> Subtree(GameObject root)
		{
			var list = new List<GameObject>();
			var stack = new Stack<Transform>();
			stack.Push(root.transform);
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				list.Add(t.gameObject);
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
			}
			return list;
		}

		private static void ProcessStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
				{
					if (!mb.started && mb.awoken && !mb.destroyed && mb.isActiveAndEnabled)
					{
						mb.started = true;
						any = true;
						Send(mb, "Start");
					}
				}
			}
		}

		// ---- messages ----

		private static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Finds a message by name on the most derived class first, public or not.</summary>
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length > 1 && !ps[1].IsOptional) continue;
					if (found == null || ps.Length < found.GetParameters().Length) found = m;
				}
				if (found != null) break;
			}
			methodCache[(type, name)] = found;
			return found;
		}

		internal static bool Send(Component target, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) return false;
			Call(target, m, arg, hasArg);
			return true;
		}

		internal static object Call(object target, MethodInfo m, object arg, bool hasArg)
		{
			ParameterInfo[] ps = m.GetParameters();
			var args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				if (i == 0 && hasArg) args[i] = arg;
				else args[i] = ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
			}
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException);
				return null;
			}
		}

		public static void Error(Exception e)
		{
			Errors.Add(e);
			Console.WriteLine("Exception: " + e);
		}

		internal static void SendMessage(GameObject go, string name, object arg, bool hasArg)
		{
			// A message that no component defines is dropped silently here, while Unity's
			// SendMessage, with its default RequireReceiver option, logs an error.
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed) Send(c, name, arg, hasArg);
			}
		}

		// ---- Invoke and coroutines ----

		private class InvokeTimer
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
			public int frame;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time)
		{
			invokes.Add(new InvokeTimer { owner = owner, method = method, at = Time.time + time, frame = Time.frameCount + 1 });
		}

		private static void RunInvokes()
		{
			foreach (InvokeTimer t in invokes.ToArray())
			{
				if (t.owner.destroyed) { invokes.Remove(t); continue; }
				if (Time.time + 1e-5f < t.at || Time.frameCount < t.frame) continue;
				invokes.Remove(t);
				// A method name that is not found is skipped silently here; Unity logs an error
				// when an Invoke cannot find its method.
				Send(t.owner, t.method);
			}
		}

		internal enum Phase { Update, Fixed, EndOfFrame }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string method, object arg, bool hasArg)
		{
			MethodInfo m = FindMethod(owner.GetType(), method);
			if (m == null) { Debug.LogError("Coroutine '" + method + "' couldn't be started"); return null; }
			var routine = (IEnumerator)Call(owner, m, arg, hasArg);
			return StartCoroutine(owner, routine, method);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			var c = new Coroutine { owner = owner, root = routine, method = method };
			if (routine == null) { c.done = true; return c; }
			if (owner.go == null || !owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object is inactive");
				c.done = true;
				return c;
			}
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner == (object)owner && which(c)) { c.done = true; coroutines.Remove(c); }
			}
		}

		private static void RunCoroutines(Phase phase)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) { coroutines.Remove(c); continue; }
				if (c.phase != phase || !c.Ready()) continue;
				Step(c);
				if (c.done) coroutines.Remove(c);
			}
		}

		private static void Step(Coroutine c)
		{
			c.waitOn = null;
			while (!c.done)
			{
				if (c.owner.destroyed || c.owner.go == null) { c.done = true; return; }
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Error(ex); c.done = true; return; }
				if (c.done) return;
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				c.Wait(e.Current);
				if (e.Current is IEnumerator nested) { c.stack.Push(nested); continue; }
				return;
			}
		}

		// ---- destruction ----

		internal static void Destroy(Object obj)
		{
			if (Object.IsDead(obj) || obj.destroyPending) return;
			if (obj is GameObject go)
			{
				if (go.isAsset) return;
				foreach (GameObject g in Subtree(go)) g.destroyPending = true;
				pendingDestroy.Add(go);
			}
			else if (obj is Component c && c.go != null)
			{
				// Destroying a Transform, or a component of a prefab asset, is ignored without a
				// word here; Unity refuses both too but logs an error for each.
				if (c is Transform || c.go.isAsset) return;
				c.destroyPending = true;
				pendingDestroy.Add(c);
			}
			else obj.destroyed = true;
		}

		private static void ProcessDestroy()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] list = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
		}

		private static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
				c.destroyed = true;
				c.go.components.Remove(c);
				Track(c, false);
				return;
			}
			var go = (GameObject)o;
			List<GameObject> tree = Subtree(go);
			foreach (GameObject g in tree)
			{
				foreach (Component comp in g.components.ToArray())
				{
					if (comp is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, "OnDestroy");
				}
			}
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
				objects.Remove(g);
				foreach (Component comp in g.components)
				{
					comp.destroyed = true;
					Track(comp, false);
				}
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			go.transform.parentTr = null;
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.go : target as GameObject;
			if (go == null) return;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.keepOnLoad = true;
		}

		// ---- scenes ----

		internal static void RequestLoad(string name, int index)
		{
			pendingScene = name;
			pendingSceneIndex = index;
		}

		private static void LoadPendingScene()
		{
			string name = pendingScene;
			int index = pendingSceneIndex;
			pendingScene = null;
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && !go.keepOnLoad) Destroy(go);
			}
			ProcessDestroy();
			SceneManagement.SceneManager.active = new SceneManagement.Scene(name, index);
			deferAwake++;
			try
			{
				if (SceneBuilder != null) SceneBuilder(name, index);
			}
			finally { deferAwake--; }
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null) AwakeTree(go);
			}
		}

		internal static GameObject[] FindWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, unlike Unity, which throws.
			return objects.FindAll(g => g.tag == tag && g.activeInHierarchy && !g.destroyed).ToArray();
		}

		internal static GameObject Find(string name)
		{
			// The name is compared whole; Unity's GameObject.Find also takes a path such as
			// "Parent/Child", which matches nothing here unless one object carries that exact
			// name.
			return objects.Find(g => g.name == name && g.activeInHierarchy && !g.destroyed);
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.go;
			if (source == null) return original.CloneAsset();
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool wasAsset = AssetMode;
			AssetMode = false;
			deferAwake++;
			GameObject root;
			try
			{
				var made = new List<Component>();
				root = CloneTree(source, map, made);
				root.name = source.name + "(Clone)";
				Func<Object, Object> remap = o => o != null && map.TryGetValue(o, out Object n) ? n : o;
				foreach (Component c in made) Cloning.CopyFields(c, remap);
				foreach (Component c in made) Track(c);
				if (parent != null) root.transform.SetParent(parent, false);
				if (position.HasValue) root.transform.position = position.Value;
				if (rotation.HasValue) root.transform.rotation = rotation.Value;
			}
			finally
			{
				deferAwake--;
				AssetMode = wasAsset;
			}
			if (deferAwake == 0 && root.activeInHierarchy) AwakeTree(root);
			return map[original];
		}

		private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<Component> made)
		{
			var dst = new GameObject(src.name);
			dst.tag = src.tag;
			dst.active = src.active;
			map[src] = dst;
			if (src.transform is RectTransform rt) dst.ReplaceTransform(new RectTransform { rect = rt.rect });
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localRotation = src.transform.localRotation;
			dst.transform.localScale = src.transform.localScale;
			map[src.transform] = dst.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = Cloning.NewLike(c);
				n.go = dst;
				dst.components.Add(n);
				map[c] = n;
				made.Add(n);
				Cloning.pairs[n] = c;
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject cc = CloneTree(child.gameObject, map, made);
				cc.transform.parentTr = dst.transform;
				dst.transform.children.Add(cc.transform);
			}
			return dst;
		}
	}

	/// <summary>Copies components the way Unity serializes them into a clone.</summary>
	internal static class Cloning
	{
		internal static readonly Dictionary<Component, Component> pairs = new Dictionary<Component, Component>(ReferenceEqualityComparer.Instance);
		private static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		private static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

		internal static Component NewLike(Component c)
		{
			Type t = c.GetType();
			return (Component)Activator.CreateInstance(t, true);
		}

		/// <summary>
		/// Engine components copy all their state but the engine's bookkeeping; scripts copy the fields Unity would serialize
		/// (public fields of plain, Unity-object or Unity-struct types and arrays or lists of them), and
		/// references into the cloned tree point at the clone's copies.
		/// </summary>
		internal static void CopyFields(Component n, Func<Object, Object> remap)
		{
			Component src = pairs[n];
			pairs.Remove(n);
			Type type = n.GetType();
			foreach (FieldInfo f in Fields(type))
			{
				object v = f.GetValue(src);
				f.SetValue(n, CopyValue(v, remap));
			}
			n.AfterClone(remap);
		}

		private static object CopyValue(object v, Func<Object, Object> remap)
		{
			if (v is Object o) return remap(o);
			if (v is Array a && a.GetType().GetElementType() != null)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), remap), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, remap));
				return copy;
			}
			return v;
		}

		private static List<FieldInfo> Fields(Type type)
		{
			if (fieldCache.TryGetValue(type, out List<FieldInfo> list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				bool engine = IsEngineType(t);
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsInitOnly || f.IsLiteral) continue;
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
					// Script fields are copied only when public. Unity's Instantiate also copies
					// private fields marked [SerializeField] and fields of [Serializable] classes,
					// which here keep the values their initializers give the new instance.
					if (engine || (f.IsPublic && IsSerializable(f.FieldType))) list.Add(f);
				}
			}
			fieldCache[type] = list;
			return list;
		}

		private static bool IsSerializable(Type t)
		{
			if (t.IsArray) return IsSerializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsValueType && IsEngineType(t));
		}
	}
}

// Stand-in for UnityEngine.GameObject: a named object holding components, with activation, the
// lifecycle messages (Awake/OnEnable/Start/OnDisable/OnDestroy) and SendMessage/BroadcastMessage by name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();

		/// <summary>A copy of every live object; connection threads create objects too, so the list is locked.</summary>
		internal static GameObject[] All { get { lock (all) return all.ToArray(); } }
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		private bool activeSelfValue = true;

		public string tag { get; set; }
		public int layer { get; set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			tag = "Untagged";
			transform = new Transform();
			transform.owner = this;
			this.components.Add(transform);
			lock (all) all.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !activeSelfValue) return false;
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public bool active { get { return activeSelf; } set { SetActive(value); } }

		/// <summary>The old engine call: sets this object and every object under it active or not.</summary>
		public void SetActiveRecursively(bool value)
		{
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(value);
			SetActive(value);
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool wasActive = activeInHierarchy;
			activeSelfValue = value;
			if (wasActive != activeInHierarchy) ActivationChanged(activeInHierarchy);
		}

		private void ActivationChanged(bool nowActive)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
			{
				if (nowActive)
				{
					mb.AwakeOnce();
					if (mb.enabled) mb.Message("OnEnable");
				}
				else
				{
					if (mb.enabled) mb.Message("OnDisable");
					mb.StopAllCoroutines();
				}
			}
			foreach (Transform child in transform.Children)
			{
				if (child.gameObject.activeSelfValue) child.gameObject.ActivationChanged(nowActive);
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && activeInHierarchy)
			{
				mb.AwakeOnce();
				if (mb.enabled && !mb.destroyed) mb.Message("OnEnable");
			}
			return c;
		}

		internal void RemoveComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (activeInHierarchy && mb.enabled) mb.Message("OnDisable");
				mb.StopAllCoroutines();
				if (mb.awoken) mb.Message("OnDestroy");
			}
			c.destroyed = true;
			components.Remove(c);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }

		private IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (Transform child in transform.Children)
			{
				foreach (GameObject go in child.gameObject.SelfAndDescendants(includeInactive)) yield return go;
			}
		}

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type, false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return SelfAndDescendants(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray(); }
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return SelfAndDescendants(includeInactive).SelectMany(g => g.components.Where(type.IsInstanceOfType)).ToArray(); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Deliver(new[] { this }, methodName, value, options);
		}

		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			List<GameObject> chain = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parent) chain.Add(t.gameObject);
			Deliver(chain, methodName, value, options);
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			Deliver(SelfAndDescendants(false), methodName, parameter, options);
		}

		private void Deliver(IEnumerable<GameObject> targets, string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in targets.ToArray())
			{
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
				{
					received |= Messages.Invoke(mb, methodName, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal GameObject Clone(Transform parent)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Clone(parent, copies);
			// As in the engine, a copied component's references into the copied hierarchy point at the copies.
			foreach (Object copied in copies.Values.Where(o => o is Component).ToArray())
			{
				for (Type type = copied.GetType(); type != null && type != typeof(Component); type = type.BaseType)
				{
					foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					{
						Object target = field.GetValue(copied) as Object;
						if (!ReferenceEquals(target, null) && copies.ContainsKey(target)) field.SetValue(copied, copies[target]);
						object value = field.GetValue(copied);
						if (type.Assembly != typeof(GameObject).Assembly && IsRuntimeCollection(value))
						{
							// A script's copy gets its own collection holding the original's items: it never shares one.
							field.SetValue(copied, Activator.CreateInstance(value.GetType(), value));
							continue;
						}
						// A [Serializable] plain object, alone or in an array, is copied by value, as the engine serializes it.
						if (IsPlainSerializable(field.FieldType))
						{
							field.SetValue(copied, CopyPlain(value, copies));
							continue;
						}
						Array values = value as Array;
						Type element = values != null ? values.GetType().GetElementType() : null;
						if (element == null || !IsPlainSerializable(element)) continue;
						Array copiedValues = (Array)values.Clone();
						for (int i = 0; i < copiedValues.Length; i++)
						{
							copiedValues.SetValue(CopyPlain(copiedValues.GetValue(i), copies), i);
						}
						field.SetValue(copied, copiedValues);
					}
				}
			}
			if (parent == null && copy.activeInHierarchy)
			{
				copy.AwakeTree();
			}
			return copy;
		}

		private static bool IsPlainSerializable(Type type)
		{
			// The game's own serializable classes: not the runtime's collections or delegates, which the engine does not copy so.
			return !type.IsValueType && !type.IsArray && type != typeof(string) && !typeof(Object).IsAssignableFrom(type) && type.IsSerializable
				&& !typeof(Delegate).IsAssignableFrom(type) && (type.Namespace == null || !type.Namespace.StartsWith("System"));
		}

		private static bool IsRuntimeCollection(object value)
		{
			return value != null && !(value is Array) && value is System.Collections.ICollection && value.GetType().Namespace == "System.Collections.Generic";
		}

		/// <summary>A copy of the plain object whose references into the copied hierarchy point at the copies.</summary>
		private static object CopyPlain(object item, Dictionary<Object, Object> copies)
		{
			if (item == null) return null;
			item = typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(item, null);
			foreach (System.Reflection.FieldInfo itemField in item.GetType().GetFields())
			{
				Object itemTarget = itemField.GetValue(item) as Object;
				if (!ReferenceEquals(itemTarget, null) && copies.ContainsKey(itemTarget)) itemField.SetValue(item, copies[itemTarget]);
			}
			return item;
		}

		private GameObject Clone(Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(name);
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.tag = tag;
			copy.layer = layer;
			copy.activeSelfValue = activeSelfValue;
			copy.transform.CopyFrom(transform);
			copy.transform.SetParent(parent, false);
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component cc = (Component)Messages.ShallowCopy(c);
				cc.owner = copy;
				if (cc is MonoBehaviour) ((MonoBehaviour)cc).ForgetLifecycle();
				copy.components.Add(cc);
				copies[c] = cc;
			}
			foreach (Transform child in transform.Children) child.gameObject.Clone(copy.transform, copies);
			return copy;
		}

		private void AwakeTree()
		{
			foreach (GameObject go in SelfAndDescendants(false).ToArray())
			{
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
				{
					if (mb.awoken) continue;
					mb.AwakeOnce();
					if (mb.enabled) mb.Message("OnEnable");
				}
			}
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform child in transform.Children) child.gameObject.DestroyNow();
			foreach (Component c in components.ToArray()) if (!(c is Transform)) RemoveComponent(c);
			destroyed = true;
			transform.destroyed = true;
			transform.SetParent(null);
			lock (all) all.Remove(this);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split('/');
				foreach (GameObject root in All.Where(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy))
				{
					Transform t = root.transform.Find(string.Join("/", parts.Skip(1).ToArray()));
					if (parts.Length == 1) return root;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return All.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return All.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return All.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}
}

// Stand-in for Unity's engine (UnityEngine, Unity 4 API): objects, components, messages and
// scripts, with only the members the scripts call. Not the engine: no renderer, no physics
// collisions, no sound output. The host side (frames, prefabs, reset) is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		internal virtual bool gone
		{
			get { return destroyed; }
		}

		/// <summary>
		/// A destroyed object equals null, as in Unity.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.gone;
			bool bNull = (object)b == null || b.gone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object o)
		{
			return base.Equals(o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj, float t = 0)
		{
			Host.doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>
		/// Clones the object with its children and components; references inside the original
		/// point into the clone.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// Casts the original to GameObject, so passing a component throws InvalidCastException
			// in this stub, whereas Unity clones the component's object and returns the clone's
			// component.
			GameObject root = Copy((GameObject)original, map);
			foreach (Component c in map.Values.OfType<Component>())
			{
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(c);
						if (value is Object[] array)
						{
							array = (Object[])array.Clone();
							for (int i = 0; i < array.Length; i++)
							{
								if ((object)array[i] != null && map.ContainsKey(array[i]))
								{
									array[i] = map[array[i]];
								}
							}
							f.SetValue(c, array);
						}
						else if (value is Object o && map.ContainsKey(o))
						{
							f.SetValue(c, map[o]);
						}
					}
				}
			}
			root.name = original.name + "(Clone)";
			root.transform.parent = null;
			root.transform.position = position;
			root.transform.rotation = rotation;
			return root;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
		{
			var copy = (GameObject)original.MemberwiseClone();
			map[original] = copy;
			copy.components = new List<Component>();
			copy.inScene = true;
			Host.all.Add(copy);
			foreach (Component c in original.components)
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is MonoBehaviour m)
				{
					m.started = false;
				}
				k.Cloned();
				copy.components.Add(k);
				map[c] = k;
			}
			copy.transform = (Transform)map[original.transform];
			foreach (GameObject child in Host.Children(original))
			{
				Copy(child, map);
			}
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool inScene = true;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.all.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && inScene && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		/// <summary>
		/// Components named by the type's RequireComponent attributes are added first when missing.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(r.type.Name) == null)
				{
					Add((Component)Activator.CreateInstance(r.type));
				}
			}
			return (T)Add(new T());
		}

		Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		/// <summary>
		/// Calls the method on every script of an active object; the value must fit the
		/// parameter's type.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				{
					foreach (MethodInfo m in script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						ParameterInfo[] p = m.GetParameters();
						if (m.Name == methodName && (p.Length == 0 || p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value))))
						{
							m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, p.Length == 0 ? null : new[] { value }, null);
							received = true;
							break;
						}
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Matches the whole name only; unlike Unity, a name containing '/' is not read as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Host.all.Find(g => g.activeInHierarchy && g.name == name);
		}

		/// <summary>
		/// Any tag string works here and gives null or no match, whereas Unity throws when the tag
		/// is not defined in the project; the same holds for FindGameObjectsWithTag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.all.Find(g => g.activeInHierarchy && g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.all.FindAll(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool gone
		{
			get { return destroyed || gameObject.destroyed; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Animation animation
		{
			get { return gameObject.GetComponent<Animation>(); }
		}

		public AudioSource audio
		{
			get { return gameObject.GetComponent<AudioSource>(); }
		}

		public Rigidbody rigidbody
		{
			get { return gameObject.GetComponent<Rigidbody>(); }
		}

		public GUIText guiText
		{
			get { return gameObject.GetComponent<GUIText>(); }
		}

		/// <summary>
		/// Called on a fresh copy made by Instantiate, to part it from the original's state.
		/// </summary>
		internal virtual void Cloned()
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Returns nothing in this stub, while Unity returns a Coroutine handle; like Unity, it
		/// runs the routine at once up to its first yield.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Step(new Host.Routine { owner = this, body = routine });
		}
	}

	/// <summary>
	/// World position and rotation; a parent is a reference only, children do not follow it.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public void LookAt(Vector3 worldPosition)
		{
			if ((worldPosition - position).magnitude > 0)
			{
				rotation = Quaternion.LookRotation(worldPosition - position);
			}
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}
}

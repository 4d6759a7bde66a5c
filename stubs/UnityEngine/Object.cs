// Stand-in for the engine's object model (UnityEngine): objects, components, transforms, scripts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		internal virtual bool dead => destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.dead, bNull = b is null || b.dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object other ? this == other : o is null && dead;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		public static Object Instantiate(Object original) => Scene.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Scene.Clone(original, position, rotation);

		/// <summary>Removes the object at the end of this frame.</summary>
		public static void Destroy(Object obj) => Destroy(obj, 0);
		/// <summary>Removes the object at the end of the first frame at least t seconds (scaled) from now.</summary>
		public static void Destroy(Object obj, float t)
		{
			// A component passed here is ignored in this stub, unlike Unity, which destroys it.
			if (!(obj is GameObject go) || go.dead)
				return;
			if (t <= 0)
				Scene.Mark(go);
			Scene.destroys.Add((go, Time.time + t));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, dying;

		/// <summary>
		/// Any string can be set in this stub, unlike Unity, which throws for a tag not defined in
		/// the project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Scene.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		internal bool activeInHierarchy => activeSelf && !dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (activeInHierarchy)
				Scene.Wake(this);
			else
				Scene.Stop(this);
		}

		public T AddComponent<T>() where T : Component
		{
			var c = System.Activator.CreateInstance<T>();
			Add(c);
			if (activeInHierarchy)
				Scene.Wake(this);
			return c;
		}

		internal void Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T && !c.destroyed);

		/// <summary>The first active object with that tag, else null.</summary>
		public static GameObject FindGameObjectWithTag(string tag) =>
			Scene.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		internal override bool dead => destroyed || gameObject.dead;

		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();

		/// <summary>A copy of this component's settings, for Instantiate.</summary>
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component, IEnumerable
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : parentTransform.rotation.inverse * value;
		}

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;

		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 up => rotation * Vector3.up;

		/// <summary>
		/// In this stub only this transform's own localScale applies, not its parents', unlike
		/// Unity, which uses the scale of the whole chain.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(localScale, p);
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = rotation.inverse * (p - position);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}
		public Vector3 TransformDirection(Vector3 d) => rotation * d;

		public void Rotate(Vector3 eulerAngles) =>
			localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Scene.Run(this, routine);
		public Coroutine StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)Scene.Method(GetType(), methodName).Invoke(this, null));

		/// <summary>Calls the method after time seconds (scaled).</summary>
		public void Invoke(string methodName, float time) =>
			Scene.invokes.Add(new Scene.Call { owner = this, method = methodName, due = Time.time + time });
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float until;
		internal int afterFrame;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class HideInInspector : System.Attribute { }
}

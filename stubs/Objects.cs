/*
 * A plain stand-in for Unity's engine, written from what the scripts call: objects, components, the
 * messages the engine sends them, coroutines, and the host call that runs one frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
			// Removal is immediate; Unity's Destroy waits until after the current update loop.
			if (obj is Component component) component.owner.components.Remove(component);
			else GameObject.all.Remove((GameObject)obj);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool started;

		internal bool alive => owner.active && GameObject.all.Contains(owner) && owner.components.Contains(this);

		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public bool active { get => owner.active; set => owner.active = value; }
		public override string name { get => owner.name; set => owner.name = value; }
		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
		public Rigidbody2D rigidbody2D => (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public HingeJoint hingeJoint => owner.hingeJoint;
		public Collider collider => (Collider)GetComponent(typeof(Collider));

		public Component GetComponent(Type type) => owner.components.FirstOrDefault(type.IsInstanceOfType);

		// Calls the method of that name, public or not, when this component has one.
		internal void Call(string method, object value = null)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) info.Invoke(this, info.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public HingeJoint hingeJoint => (HingeJoint)transform.GetComponent(typeof(HingeJoint));

		public static GameObject Find(string name) => all.FirstOrDefault(o => o.active && o.name == name);

		public void SetActiveRecursively(bool state)
		{
			// Sets only this object; Unity's call also sets every child, and there is no hierarchy
			// here.
			active = state;
		}

		// host: the value is handed to a method that takes one, as Unity's physics hands a collider.
		public void SendMessage(string methodName, object value = null)
		{
			// Inactive objects still receive the message, and a missing method is passed over
			// quietly. Unity sends nothing to inactive objects and by default logs an error when
			// no receiver is found.
			foreach (Component component in components.ToList()) component.Call(methodName, value);
		}

		public Component AddComponent(string className)
		{
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == className && typeof(Component).IsAssignableFrom(t)));
		}

		// host
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.owner = this;
			components.Add(component);
			return component;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		// Turns by the given degrees about each axis; exact for turns about one axis, as the scripts make.
		public void Rotate(float x, float y, float z)
		{
			eulerAngles = new Vector3((eulerAngles.x + x) % 360, (eulerAngles.y + y) % 360, (eulerAngles.z + z) % 360);
		}

		// Unity's order: about z, then x, then y.
		public Vector3 TransformDirection(Vector3 direction)
		{
			float toRadians = (float)Math.PI / 180;
			System.Numerics.Quaternion rotation = System.Numerics.Quaternion.CreateFromYawPitchRoll(eulerAngles.y * toRadians, eulerAngles.x * toRadians, eulerAngles.z * toRadians);
			System.Numerics.Vector3 turned = System.Numerics.Vector3.Transform(direction.numerics, rotation);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}
	}

	public class MonoBehaviour : Component
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine
	{
		internal static readonly List<Coroutine> running = new List<Coroutine>();
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float due;

		// Runs to the next yield; a WaitForSeconds is due once that much scaled time has passed, any other yield next frame.
		internal void Step()
		{
			running.Remove(this);
			if (!routine.MoveNext()) return;
			frame = Engine.frame;
			due = Engine.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
			running.Add(this);
		}
	}

	// host: plays the engine's part, running frames and clearing the scene.
	public static class Engine
	{
		internal static int frame;
		internal static float time;

		public static void Frame(float length)
		{
			frame++;
			Time.deltaTime = length * Time.timeScale;
			time += Time.deltaTime;
			List<Component> fresh = Live().Where(c => !c.started).ToList();
			foreach (Component component in fresh)
			{
				component.started = true;
				// Awake waits for the next frame and comes just before Start; Unity calls it when
				// the component is created.
				component.Call("Awake");
			}
			Send(fresh, "Start");
			if (Time.timeScale != 0)
			{
				// This runs once a frame, whatever the frame's length; Unity runs FixedUpdate on a
				// fixed step, zero or more times a frame.
				Send(Live(), "FixedUpdate");
				foreach (Component component in Live())
				{
					if (component is Rigidbody body) body.transform.position += body.velocity * Time.deltaTime;
					if (component is Rigidbody2D body2D) body2D.transform.position += (Vector3)(body2D.velocity * Time.deltaTime);
				}
			}
			Send(Live(), "Update");
			foreach (Coroutine coroutine in Coroutine.running.ToList())
			{
				if (coroutine.frame < frame && coroutine.due <= time + 1e-4f && coroutine.owner.alive) coroutine.Step();
			}
			Send(Live(), "LateUpdate");
			GUI.drawn.Clear();
			foreach (Component component in Live().Where(c => c.alive))
			{
				GUI.matrix = Matrix4x4.identity;
				component.Call("OnGUI");
			}
			Input.down.Clear();
			Input.up.Clear();
			Input.click = null;
		}

		public static void Clear()
		{
			GameObject.all.Clear();
			Coroutine.running.Clear();
		}

		static List<Component> Live() => GameObject.all.Where(o => o.active).SelectMany(o => o.components).ToList();

		static void Send(List<Component> components, string message)
		{
			foreach (Component component in components.Where(c => c.alive)) component.Call(message);
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): only the members this project calls. It renders nothing;
// the host program creates the objects and sends the messages that a played scene would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// Detaches A Component At Once; References Still Held Stay Usable
		public static void Destroy(Object pObject)
		{
			// Unity defers destroying until the current frame ends; here the component leaves its
			// object at once, and a GameObject passed in stays in live.
			if (pObject is Component component && component.gameObject != null)
				component.gameObject.components.Remove(component);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public int layer;
		public Transform transform = new Transform();

		public GameObject(string pName)
		{
			name = pName;
			live.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string pMethod)
		{
			foreach (Component component in components.ToArray())
				Send(component, pMethod);
		}

		// Calls The Method, Public Or Not; An Exception Is Logged And The Caller Goes On
		private static void Send(Component pComponent, string pMethod)
		{
			// A component without the method is skipped silently, whereas Unity's SendMessage by
			// default logs an error when no component receives the message.
			MethodInfo method = pComponent.GetType().GetMethod(pMethod, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
			try
			{
				method?.Invoke(pComponent, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(pComponent.GetType().Name + "." + pMethod + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation { get { return Quaternion.Euler(localEulerAngles); } }

		public Vector3 TransformPoint(Vector3 pPoint)
		{
			return rotation * new Vector3(pPoint.x * localScale.x, pPoint.y * localScale.y, pPoint.z * localScale.z) + position;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float pX, float pY)
		{
			x = pX;
			y = pY;
		}

		public static Vector2 operator +(Vector2 pA, Vector2 pB) { return new Vector2(pA.x + pB.x, pA.y + pB.y); }
		public static Vector2 operator -(Vector2 pA, Vector2 pB) { return new Vector2(pA.x - pB.x, pA.y - pB.y); }
		public static Vector2 operator *(Vector2 pA, float pD) { return new Vector2(pA.x * pD, pA.y * pD); }
		public static implicit operator Vector3(Vector2 pV) { return new Vector3(pV.x, pV.y, 0); }
		public static implicit operator Vector2(Vector3 pV) { return new Vector2(pV.x, pV.y); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float pX, float pY, float pZ)
		{
			x = pX;
			y = pY;
			z = pZ;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 pA, Vector3 pB) { return new Vector3(pA.x + pB.x, pA.y + pB.y, pA.z + pB.z); }
		public static Vector3 operator -(Vector3 pA, Vector3 pB) { return new Vector3(pA.x - pB.x, pA.y - pB.y, pA.z - pB.z); }
		public static Vector3 operator *(Vector3 pA, float pD) { return new Vector3(pA.x * pD, pA.y * pD, pA.z * pD); }

		public static float Distance(Vector3 pA, Vector3 pB)
		{
			Vector3 d = pA - pB;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float pX, float pY, float pZ, float pW)
		{
			x = pX;
			y = pY;
			z = pZ;
			w = pW;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Turns Around z, Then x, Then y
		public static Quaternion Euler(Vector3 pAngles)
		{
			return Axis(new Vector3(0, 1, 0), pAngles.y) * Axis(new Vector3(1, 0, 0), pAngles.x) * Axis(new Vector3(0, 0, 1), pAngles.z);
		}

		private static Quaternion Axis(Vector3 pAxis, float pDegrees)
		{
			double half = pDegrees * Math.PI / 360;
			Vector3 v = pAxis * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion pA, Quaternion pB)
		{
			return new Quaternion(
				pA.w * pB.x + pA.x * pB.w + pA.y * pB.z - pA.z * pB.y,
				pA.w * pB.y - pA.x * pB.z + pA.y * pB.w + pA.z * pB.x,
				pA.w * pB.z + pA.x * pB.y - pA.y * pB.x + pA.z * pB.w,
				pA.w * pB.w - pA.x * pB.x - pA.y * pB.y - pA.z * pB.z);
		}

		public static Vector3 operator *(Quaternion pQ, Vector3 pV)
		{
			Quaternion r = pQ * new Quaternion(pV.x, pV.y, pV.z, 0) * new Quaternion(-pQ.x, -pQ.y, -pQ.z, pQ.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float pR, float pG, float pB, float pA)
		{
			r = pR;
			g = pG;
			b = pB;
			a = pA;
		}

		public static Color green { get { return new Color(0, 1, 0, 1); } }

		public static Color Lerp(Color pA, Color pB, float pT)
		{
			float t = Math.Clamp(pT, 0f, 1f);
			return new Color(pA.r + (pB.r - pA.r) * t, pA.g + (pB.g - pA.g) * t, pA.b + (pB.b - pA.b) * t, pA.a + (pB.a - pA.a) * t);
		}

		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public static float Min(float pA, float pB) { return Math.Min(pA, pB); }
		public static float Abs(float pA) { return Math.Abs(pA); }
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static int Range(int pMin, int pMax)
		{
			return random.Next(pMin, pMax);
		}
	}

	public static class Debug
	{
		public static void Log(object pMessage) { Console.WriteLine(pMessage); }
		public static void LogError(object pMessage) { Console.WriteLine(pMessage); }
		public static void DrawLine(Vector3 pStart, Vector3 pEnd, Color pColor, float pDuration) { }
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public static class Application
	{
		public static bool isPlaying { get { return true; } }
	}

	public class HideInInspector : Attribute
	{
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	// A Perspective Camera At Its Position Looking Along +z, 60 Degrees High
	public class Camera : Component
	{
		public static Camera main;

		public Vector3 ScreenToWorldPoint(Vector3 pScreen)
		{
			// Uses a fixed 60-degree field of view and ignores the camera's rotation, where Unity
			// uses the camera's fieldOfView and orientation.
			float halfHeight = pScreen.z * (float)Math.Tan(Math.PI / 6);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			return transform.position + new Vector3((pScreen.x / Screen.width * 2 - 1) * halfWidth, (pScreen.y / Screen.height * 2 - 1) * halfHeight, pScreen.z);
		}
	}

	public class Mesh : Object
	{
		/// <summary>
		/// Plain fields: reading vertices or colors gives the mesh's own array, so changing an
		/// element changes the mesh, where Unity's getters return copies.
		/// </summary>
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];

		public void Clear()
		{
			vertices = new Vector3[0];
			triangles = new int[0];
			uv = new Vector2[0];
			colors = new Color[0];
		}

		// Rendering Only: Nothing To Do Here
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
		public void Optimize() { }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		/// <summary>
		/// The getter hands back the shared mesh itself, whereas Unity's mesh getter gives the
		/// filter its own copy on first read.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);

		public Material()
		{
		}

		public Material(Material pSource)
		{
			color = pSource.color;
		}
	}

	public class MeshRenderer : Component
	{
		public int sortingOrder;
		private Material shared;
		private bool own;

		// The First Read After A Set Gives This Renderer Its Own Copy
		public Material material
		{
			get
			{
				if (!own)
				{
					shared = shared == null ? new Material() : new Material(shared);
					own = true;
				}
				return shared;
			}
			set
			{
				shared = value;
				own = false;
			}
		}
	}

	public class SkinnedMeshRenderer : Component
	{
		public Mesh sharedMesh;
	}

	public class TextAsset : Object
	{
		public byte[] bytes;
	}

	public class PolygonCollider2D : Component
	{
		public Vector2[] points = new Vector2[0];
		public bool isTrigger;

		public Vector2[] GetPath(int pIndex)
		{
			// pIndex is not read: the collider's own points array comes back, where Unity returns
			// a copy of the path with that index.
			return points;
		}
	}

	public struct RaycastHit2D
	{
		public PolygonCollider2D collider;
		public float distance;
		public Vector2 point;
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 pOrigin, Vector2 pDirection, float pDistance, int pLayerMask)
		{
			return RaycastAll(pOrigin, pDirection, pDistance, pLayerMask).FirstOrDefault();
		}

		// Nearest Crossing Of Each Collider's Outline In The Mask, Nearest Hit First
		public static RaycastHit2D[] RaycastAll(Vector2 pOrigin, Vector2 pDirection, float pDistance, int pLayerMask)
		{
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			float length = (float)Math.Sqrt(pDirection.x * pDirection.x + pDirection.y * pDirection.y);
			Vector2 d = length > 0 ? pDirection * (1 / length) : pDirection;
			foreach (GameObject gameObject in GameObject.live.Where(g => (pLayerMask & (1 << g.layer)) != 0))
			{
				foreach (PolygonCollider2D collider in gameObject.components.OfType<PolygonCollider2D>())
				{
					Vector2[] p = collider.points.Select(v => (Vector2)gameObject.transform.TransformPoint(v)).ToArray();
					float best = Mathf.Infinity;
					// Only outline crossings count, so a ray starting inside a collider hits where
					// it leaves; Unity by default reports that collider at distance 0.
					for (int i = 0; i < p.Length; i++)
					{
						Vector2 e = p[(i + 1) % p.Length] - p[i];
						Vector2 o = p[i] - pOrigin;
						float den = d.x * e.y - d.y * e.x;
						if (den == 0)
							continue;
						float t = (o.x * e.y - o.y * e.x) / den;
						float s = (o.x * d.y - o.y * d.x) / den;
						if (t >= 0 && t <= pDistance && s >= 0 && s <= 1)
							best = Math.Min(best, t);
					}
					if (best <= pDistance)
						hits.Add(new RaycastHit2D { collider = collider, distance = best, point = pOrigin + d * best });
				}
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): Camera, LayerMask, Texture, Material, Renderer, TextMesh, LineRenderer (state only, no drawing).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static string[] names = new string[32];
		static LayerMask() => Reset();

		internal static void Reset()
		{
			names = new string[32];
			// Only these three built-in names are set here, while Unity also names layer 1
			// TransparentFX and layer 4 Water, so NameToLayer returns -1 for those in this stub.
			names[0] = "Default"; names[2] = "Ignore Raycast"; names[5] = "UI";
		}
		// Host side: name a layer.
		public static void SetLayerName(int layer, string name) { if (layer >= 0 && layer < 32) names[layer] = name; }
		public static int NameToLayer(string layerName) { for (int i = 0; i < 32; i++) if (names[i] != null && names[i] == layerName) return i; return -1; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class RenderTexture : Texture
	{
		/// <summary>
		/// The depth argument is ignored in this stub, unlike Unity, which keeps it as the
		/// texture's depth.
		/// </summary>
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			foreach (var kv in source.textures) textures[kv.Key] = kv.Value;
		}

		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public void SetTexture(string propertyName, Texture texture) => textures[propertyName] = texture;
		public Texture GetTexture(string propertyName) => textures.TryGetValue(propertyName, out var t) ? t : null;
	}

	public class Renderer : Component
	{
		Material mat;
		public Material material
		{
			// On first read this stub makes a new empty material named after the game object,
			// while Unity returns a copy of the renderer's shared material.
			get => mat ??= new Material { name = gameObject.name + " material" };
			set => mat = value;
		}
	}
	public class MeshRenderer : Renderer { }

	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public TextAnchor anchor { get; set; } = TextAnchor.UpperLeft;
	}

	public class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[0];
		public bool useWorldSpace { get; set; } = true;

		public int positionCount { get => points.Length; set => SetVertexCount(value); }
		public void SetVertexCount(int count)
		{
			if (count < 0) count = 0;
			var n = new Vector3[count];
			Array.Copy(points, n, Math.Min(count, points.Length));
			points = n;
		}
		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= points.Length) { Debug.LogError("LineRenderer.SetPosition index " + index + " out of bounds (" + points.Length + " positions)"); return; }
			points[index] = position;
		}
		public Vector3 GetPosition(int index)
		{
			if (index < 0 || index >= points.Length) { Debug.LogError("LineRenderer.GetPosition index " + index + " out of bounds (" + points.Length + " positions)"); return Vector3.zero; }
			return points[index];
		}
	}

	public class Camera : Behaviour
	{
		float? explicitAspect;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5;
		public float fieldOfView { get; set; } = 60;
		public float farClipPlane { get; set; } = 1000;
		public int cullingMask { get; set; } = -1;
		public RenderTexture targetTexture { get; set; }

		public float aspect
		{
			get
			{
				if (explicitAspect.HasValue) return explicitAspect.Value;
				if (targetTexture is not null && targetTexture.height > 0) return (float)targetTexture.width / targetTexture.height;
				return Screen.height > 0 ? (float)Screen.width / Screen.height : 1;
			}
			set => explicitAspect = value;
		}
		public int pixelWidth => targetTexture is not null ? targetTexture.width : Screen.width;
		public int pixelHeight => targetTexture is not null ? targetTexture.height : Screen.height;

		float TanHalf => (float)Math.Tan(fieldOfView * Math.PI / 360.0);

		public Ray ViewportPointToRay(Vector3 v)
		{
			Transform t = transform;
			Vector3 f = t.forward, r = t.right, u = t.up, p = t.position;
			if (orthographic)
				return new Ray(p + r * ((v.x - 0.5f) * 2 * orthographicSize * aspect) + u * ((v.y - 0.5f) * 2 * orthographicSize), f);
			float th = TanHalf;
			return new Ray(p, f + r * ((2 * v.x - 1) * th * aspect) + u * ((2 * v.y - 1) * th));
		}
		public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));

		public Vector3 WorldToViewportPoint(Vector3 world)
		{
			Transform t = transform;
			Vector3 d = world - t.position;
			float x = Vector3.Dot(d, t.right), y = Vector3.Dot(d, t.up), z = Vector3.Dot(d, t.forward);
			if (orthographic)
				return new Vector3(x / (2 * orthographicSize * aspect) + 0.5f, y / (2 * orthographicSize) + 0.5f, z);
			float th = TanHalf;
			return new Vector3((x / z) / (th * aspect) * 0.5f + 0.5f, (y / z) / th * 0.5f + 0.5f, z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z);
	}
}

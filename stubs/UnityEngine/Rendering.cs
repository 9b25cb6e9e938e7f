// Stand-in for the Unity engine (UnityEngine): Camera, LayerMask, Texture, Material, Shader, Renderer, TextMesh, LineRenderer (state only, no drawing).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct LayerMask
	{
		static string[] names = new string[32];
		static LayerMask() => Reset();
		int mask;
		public int value { get => mask; set => mask = value; }
		public static implicit operator int(LayerMask m) => m.mask;
		public static implicit operator LayerMask(int v) => new LayerMask { mask = v };

		internal static void Reset()
		{
			names = new string[32];
			names[0] = "Default"; names[2] = "Ignore Raycast"; names[5] = "UI";
		}
		// Host side: name a layer.
		public static void SetLayerName(int layer, string name) { if (layer >= 0 && layer < 32) names[layer] = name; }
		public static int NameToLayer(string layerName) { for (int i = 0; i < 32; i++) if (names[i] != null && names[i] == layerName) return i; return -1; }
		public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? names[layer] ?? "" : "";
		public static int GetMask(params string[] layerNames) { int m = 0; foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; } return m; }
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
		public int depth { get; set; }
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Shader shader { get; set; }

		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			foreach (var kv in source.textures) textures[kv.Key] = kv.Value;
			foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
			foreach (var kv in source.floats) floats[kv.Key] = kv.Value;
		}

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public void SetTexture(string propertyName, Texture texture) => textures[propertyName] = texture;
		public Texture GetTexture(string propertyName) => textures.TryGetValue(propertyName, out var t) ? t : null;
		public void SetColor(string propertyName, Color c) => colors[propertyName] = c;
		public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out var c) ? c : propertyName == "_Color" ? Color.white : Color.clear;
		public void SetFloat(string propertyName, float v) => floats[propertyName] = v;
		public float GetFloat(string propertyName) => floats.TryGetValue(propertyName, out var v) ? v : 0;
		public bool HasProperty(string propertyName) => textures.ContainsKey(propertyName) || colors.ContainsKey(propertyName) || floats.ContainsKey(propertyName);
	}

	public class Renderer : Component
	{
		Material mat;
		public bool enabled { get; set; } = true;
		public Material material
		{
			get => mat ??= new Material { name = gameObject.name + " material" };
			set => mat = value;
		}
		public Material sharedMaterial { get => material; set => mat = value; }
		public Material[] materials { get => new[] { material }; set => mat = value != null && value.Length > 0 ? value[0] : null; }
		public Material[] sharedMaterials { get => materials; set => materials = value; }
		public bool isVisible => enabled && gameObject.activeInHierarchy;
		public int sortingOrder { get; set; }
	}
	public class MeshRenderer : Renderer { }

	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
	public enum TextAlignment { Left = 0, Center = 1, Right = 2 }
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public TextAnchor anchor { get; set; } = TextAnchor.UpperLeft;
		public TextAlignment alignment { get; set; } = TextAlignment.Left;
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public float characterSize { get; set; } = 1;
		public float lineSpacing { get; set; } = 1;
		public float offsetZ { get; set; }
		public float tabSize { get; set; } = 4;
		public bool richText { get; set; } = true;
	}

	public class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[0];
		public bool useWorldSpace { get; set; } = true;
		public float startWidth { get; set; } = 1;
		public float endWidth { get; set; } = 1;
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public bool loop { get; set; }

		public int positionCount { get => points.Length; set => SetVertexCount(value); }
		public int numPositions { get => positionCount; set => positionCount = value; }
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
		public int GetPositions(Vector3[] positions)
		{
			int n = Math.Min(positions.Length, points.Length);
			Array.Copy(points, positions, n);
			return n;
		}
		public void SetPositions(Vector3[] positions) => points = (Vector3[])positions.Clone();
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		float? explicitAspect;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5;
		public float fieldOfView { get; set; } = 60;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000;
		public int cullingMask { get; set; } = -1;
		public float depth { get; set; }
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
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
		public void ResetAspect() => explicitAspect = null;
		public int pixelWidth => targetTexture is not null ? targetTexture.width : Screen.width;
		public int pixelHeight => targetTexture is not null ? targetTexture.height : Screen.height;

		public static Camera main => allCameras.FirstOrDefault(c => c.CompareTag("MainCamera"));
		public static Camera[] allCameras => Object.FindObjectsOfType<Camera>();
		public static int allCamerasCount => allCameras.Length;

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
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Transform t = transform;
			Vector3 f = t.forward, r = t.right, u = t.up, p = t.position;
			if (orthographic)
				return p + r * ((v.x - 0.5f) * 2 * orthographicSize * aspect) + u * ((v.y - 0.5f) * 2 * orthographicSize) + f * v.z;
			float th = TanHalf;
			return p + (f + r * ((2 * v.x - 1) * th * aspect) + u * ((2 * v.y - 1) * th)) * v.z;
		}
		public Vector3 WorldToScreenPoint(Vector3 world) => ViewportToScreenPoint(WorldToViewportPoint(world));
		public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
		public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z);
		public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
	}
}

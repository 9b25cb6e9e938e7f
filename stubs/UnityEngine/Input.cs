// Stand-in for the Unity engine (UnityEngine): Input, Touch, KeyCode, Time, Screen, Application (with screenshots), Debug and their enums.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
		Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
		LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
		Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
		RightAlt = 307, LeftAlt = 308, Print = 316, SysReq = 317, Break = 318, Menu = 319,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		const int Buttons = 7;
		static bool[] hostMouse = new bool[Buttons], curMouse = new bool[Buttons], downMouse = new bool[Buttons], upMouse = new bool[Buttons];
		static HashSet<KeyCode> hostKeys = new HashSet<KeyCode>(), curKeys = new HashSet<KeyCode>(), downKeys = new HashSet<KeyCode>(), upKeys = new HashSet<KeyCode>();
		static Vector3 lastMouse, mouseDelta;
		static Touch[] touchList = new Touch[0];

		public static Vector3 mousePosition { get; set; }
		public static string inputString { get; set; } = "";
		public static DeviceOrientation deviceOrientation { get; set; }

		// Host side: state for the next Step (edges are computed at the start of Step).
		public static void SetMouseButton(int button, bool held) { if (button >= 0 && button < Buttons) hostMouse[button] = held; }
		public static void SetKey(KeyCode key, bool held) { if (held) hostKeys.Add(key); else hostKeys.Remove(key); }

		internal static void Reset()
		{
			hostMouse = new bool[Buttons]; curMouse = new bool[Buttons]; downMouse = new bool[Buttons]; upMouse = new bool[Buttons];
			hostKeys.Clear(); curKeys.Clear(); downKeys.Clear(); upKeys.Clear();
			lastMouse = mouseDelta = mousePosition = Vector3.zero;
			touchList = new Touch[0];
			inputString = "";
			deviceOrientation = DeviceOrientation.Unknown;
		}
		// Edges against the previous frame; they stay as they are until the next Step.
		internal static void BeginFrame()
		{
			for (int i = 0; i < Buttons; i++)
			{
				downMouse[i] = hostMouse[i] && !curMouse[i];
				upMouse[i] = !hostMouse[i] && curMouse[i];
				curMouse[i] = hostMouse[i];
			}
			downKeys = new HashSet<KeyCode>(hostKeys.Where(k => !curKeys.Contains(k)));
			upKeys = new HashSet<KeyCode>(curKeys.Where(k => !hostKeys.Contains(k)));
			curKeys = new HashSet<KeyCode>(hostKeys);
			mouseDelta = mousePosition - lastMouse;
		}
		internal static void EndFrame()
		{
			lastMouse = mousePosition;
			inputString = "";
		}

		static bool Btn(bool[] a, int b) => b >= 0 && b < Buttons && a[b];
		public static bool GetMouseButton(int button) => Btn(curMouse, button);
		public static bool GetMouseButtonDown(int button) => Btn(downMouse, button);
		public static bool GetMouseButtonUp(int button) => Btn(upMouse, button);

		/// <summary>
		/// Only Fire1, Fire2 and Fire3 are mapped, each to a mouse button alone, and any other name
		/// reads false here. Unity reads the Input Manager setup and throws for a name that is not
		/// set up.
		/// </summary>
		static int ButtonIndex(string name) => name == "Fire1" ? 0 : name == "Fire2" ? 1 : name == "Fire3" ? 2 : -1;
		public static bool GetButton(string name) => GetMouseButton(ButtonIndex(name));
		public static bool GetButtonDown(string name) => GetMouseButtonDown(ButtonIndex(name));
		public static bool GetButtonUp(string name) => GetMouseButtonUp(ButtonIndex(name));

		static bool Is(HashSet<KeyCode> keys, bool[] mouse, KeyCode k) => k >= KeyCode.Mouse0 && k <= KeyCode.Mouse6 ? Btn(mouse, k - KeyCode.Mouse0) : keys.Contains(k);
		public static bool GetKey(KeyCode key) => Is(curKeys, curMouse, key);
		public static bool GetKeyDown(KeyCode key) => Is(downKeys, downMouse, key);
		public static bool GetKeyUp(KeyCode key) => Is(upKeys, upMouse, key);

		/// <summary>
		/// Horizontal and Vertical jump straight to -1, 0 or 1 with no smoothing, Mouse X and Mouse
		/// Y give the raw pixel delta, and an unknown name gives 0. Unity smooths and scales these
		/// per the Input Manager and throws for an unknown axis.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Horizontal": return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
				case "Vertical": return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1 : 0);
				case "Mouse X": return mouseDelta.x;
				case "Mouse Y": return mouseDelta.y;
				default: return 0;
			}
		}

		/// <summary>
		/// No touches are ever supplied here, so touchCount stays 0 and GetTouch throws for any
		/// index.
		/// </summary>
		public static int touchCount => touchList.Length;
		public static Touch GetTouch(int index) => touchList[index];
	}

	public static class Time
	{
		internal static double timeD;
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			deltaTime = dt;
			timeD += deltaTime;
			frameCount++;
		}
		internal static void Reset()
		{
			timeD = 0; deltaTime = 0; frameCount = 0;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size stays at 480 by 800 unless the host sets it, whereas Unity reports the real
		/// window size.
		/// </summary>
		public static int width { get; set; } = 480;
		public static int height { get; set; } = 800;
		internal static void Reset() { width = 480; height = 800; }
	}

	public static class Application
	{
		static string _dataPath, _persistent;
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
		public static string dataPath { get => _dataPath ??= Directory.GetCurrentDirectory().Replace('\\', '/') + "/Assets"; set => _dataPath = value; }
		public static string persistentDataPath
		{
			get
			{
				if (_persistent == null)
				{
					_persistent = Path.Combine(Path.GetTempPath(), "UnityStandIn", "persistent").Replace('\\', '/');
					Directory.CreateDirectory(_persistent);
				}
				return _persistent;
			}
			set => _persistent = value;
		}
		public static string streamingAssetsPath => dataPath + "/StreamingAssets";

		// Host side: what the scripts asked for.
		public static List<string> OpenedURLs = new List<string>();
		public static List<string> CapturedScreenshots = new List<string>();

		internal static void Reset()
		{
			platform = RuntimePlatform.WindowsEditor;
			_dataPath = _persistent = null;
			OpenedURLs.Clear();
			CapturedScreenshots.Clear();
		}

		/// <summary>
		/// The address is only recorded and logged and nothing is opened, whereas Unity hands it to
		/// the system.
		/// </summary>
		public static void OpenURL(string url)
		{
			OpenedURLs.Add(url);
			Debug.Log("OpenURL: " + url);
		}

		public static void CaptureScreenshot(string filename, int superSize)
		{
			if (superSize < 1) superSize = 1;
			try
			{
				string dir = Path.GetDirectoryName(Path.GetFullPath(filename));
				if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
				// A plain white image of the scaled size is written instead of the rendered frame.
				File.WriteAllBytes(filename, BlankPng(Screen.width * superSize, Screen.height * superSize));
				CapturedScreenshots.Add(filename);
			}
			catch (Exception e) { Debug.LogError("CaptureScreenshot failed: " + e.Message); }
		}

		// A white, opaque 8-bit RGB PNG.
		internal static byte[] BlankPng(int w, int h)
		{
			var raw = new byte[(w * 3 + 1) * h];
			for (int y = 0; y < h; y++)
			{
				int row = y * (w * 3 + 1);
				raw[row] = 0;
				for (int i = 1; i <= w * 3; i++) raw[row + i] = 255;
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var ihdr = new byte[13];
			BE(ihdr, 0, (uint)w); BE(ihdr, 4, (uint)h);
			ihdr[8] = 8; ihdr[9] = 2; // 8 bits, truecolour; compression, filter, interlace 0
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void BE(byte[] b, int o, uint v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			BE(head, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head);
			s.Write(data);
			uint crc = Crc32(head, 4, 4, 0xFFFFFFFFu);
			crc = Crc32(data, 0, data.Length, crc) ^ 0xFFFFFFFFu;
			var c = new byte[4];
			BE(c, 0, crc);
			s.Write(c);
		}
		static uint[] crcTable;
		static uint Crc32(byte[] b, int off, int len, uint crc)
		{
			if (crcTable == null)
			{
				crcTable = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					crcTable[n] = c;
				}
			}
			for (int i = off; i < off + len; i++) crc = crcTable[(crc ^ b[i]) & 0xFF] ^ (crc >> 8);
			return crc;
		}
	}

	public static class Debug
	{
		static string Str(object m) => m == null ? "Null" : m.ToString();
		public static void Log(object message) => Console.Error.WriteLine("[log] " + Str(message));
		public static void LogError(object message) => Console.Error.WriteLine("[error] " + Str(message));
		public static void LogException(Exception e)
		{
			string frame = (e.StackTrace ?? "").Split('\n').Select(s => s.Trim()).FirstOrDefault(s => s.Length > 0);
			Console.Error.WriteLine("[exception] " + e.GetType().FullName + ": " + e.Message + (frame != null ? " (" + frame + ")" : ""));
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): WWW (local files and zip entries), TouchScreenKeyboard, Random.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	// Reads synchronously when constructed: file:// or plain paths, and jar:file://<zip>!/<entry>.
	public class WWW : IDisposable
	{
		public string url { get; }
		public byte[] bytes { get; private set; } = new byte[0];
		public string error { get; private set; }
		public bool isDone { get; private set; }
		public float progress => isDone ? 1 : 0;
		public string text => bytes.Length == 0 ? "" : Encoding.UTF8.GetString(bytes);

		public WWW(string url)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("jar:file://"))
				{
					string rest = url.Substring("jar:file://".Length);
					int bang = rest.IndexOf("!/", StringComparison.Ordinal);
					if (bang < 0) throw new IOException("no '!/' in jar url");
					using var zip = ZipFile.OpenRead(rest.Substring(0, bang));
					var entry = zip.GetEntry(rest.Substring(bang + 2));
					if (entry == null) throw new FileNotFoundException("no entry " + rest.Substring(bang + 2));
					using var s = entry.Open();
					var m = new MemoryStream();
					s.CopyTo(m);
					bytes = m.ToArray();
				}
				else if (url.StartsWith("file://")) bytes = File.ReadAllBytes(url.Substring("file://".Length));
				else if (url.Contains("://")) error = "unsupported url";
				else bytes = File.ReadAllBytes(url);
			}
			catch (Exception e) { error = e.Message; bytes = new byte[0]; }
			isDone = true;
		}

		public void Dispose() { }
	}

	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

	public class TouchScreenKeyboard
	{
		public string text { get; set; }
		public bool done { get; set; }
		public bool active { get; set; } = true;
		public bool wasCanceled { get; set; }
		public TouchScreenKeyboardType type { get; }

		// Host side: the keyboard most recently opened by a script.
		public static TouchScreenKeyboard LastOpened { get; private set; }
		internal static void Reset() => LastOpened = null;

		TouchScreenKeyboard(string text, TouchScreenKeyboardType type) { this.text = text ?? ""; this.type = type; }

		public static bool isSupported => Application.isMobilePlatform;
		public static TouchScreenKeyboard Open(string text) => Open(text, TouchScreenKeyboardType.Default);
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
			=> LastOpened = new TouchScreenKeyboard(text, keyboardType);
	}

	public static class Random
	{
		static System.Random rng = new System.Random(0);
		public static void InitState(int seed) => rng = new System.Random(seed);
		public static float value => (float)rng.NextDouble();
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
	}
}

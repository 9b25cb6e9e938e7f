// Stand-in for the Unity engine (UnityEngine): WWW (local files and zip entries), TouchScreenKeyboard.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	// Reads synchronously when constructed: file:// or plain paths, and jar:file://<zip>!/<entry>.
	public class WWW
	{
		public byte[] bytes { get; private set; } = new byte[0];
		public string error { get; private set; }
		public bool isDone { get; private set; }

		public WWW(string url)
		{
			try
			{
				// Any other scheme with "://", such as http, gives the error "unsupported url" and
				// no bytes here, whereas Unity's WWW would fetch it over the network.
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
	}

	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

	public class TouchScreenKeyboard
	{
		public string text { get; set; }
		public bool done { get; set; }

		TouchScreenKeyboard(string text) { this.text = text ?? ""; }

		public static TouchScreenKeyboard Open(string text) => Open(text, TouchScreenKeyboardType.Default);
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
			=> new TouchScreenKeyboard(text);
	}
}

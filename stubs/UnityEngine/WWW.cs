// Stand-in for UnityEngine.WWW: a URL is answered from the stand-in web folder (Application.webDir/<host>/<path>),
// file:// URLs from the disk; done on a later frame, with an error when there is no such file or no web folder.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		readonly string address;
		readonly byte[] data;
		readonly string failure;
		readonly int doneFrame;
		Texture2D tex;

		public WWW(string url)
		{
			address = url;
			doneFrame = Time.frameCount + 1;
			string file;
			failure = Resolve(url, out file);
			if (failure == null)
			{
				try { data = File.ReadAllBytes(file); }
				catch (Exception e) { failure = e.Message; }
			}
		}

		static string Resolve(string url, out string file)
		{
			file = null;
			Uri uri;
			if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri)) return "<url> malformed";
			if (uri.IsFile)
			{
				file = uri.LocalPath;
				return File.Exists(file) ? null : "Couldn't open file " + file;
			}
			string web = Application.webDir;
			if (web == null) return "Cannot resolve destination host";
			string path = Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/');
			file = Path.Combine(web, uri.Host, path.Replace('/', Path.DirectorySeparatorChar));
			return File.Exists(file) ? null : "404 Not Found";
		}

		public bool isDone { get { return Time.frameCount >= doneFrame; } }
		public string url { get { return address; } }
		public string error { get { return isDone ? failure : null; } }

		public string text
		{
			get
			{
				if (!isDone || data == null) return "";
				string s = Encoding.UTF8.GetString(data);
				return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
			}
		}

		public Texture2D texture
		{
			get
			{
				// Unlike Unity, where each read of texture allocates a new Texture2D, this stub
				// builds one and returns it on every later read.
				if (tex == null)
				{
					tex = new Texture2D(8, 8);
					if (isDone && data != null) tex.LoadImage(data);
				}
				return tex;
			}
		}

		/// <summary>
		/// Does nothing in this stub, while Unity's WWW aborts a request still running.
		/// </summary>
		public void Dispose() { }

		public static string EscapeURL(string s) { return s == null ? null : WebUtility.UrlEncode(s); }
	}
}

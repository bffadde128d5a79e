// Stand-in for Unity's UnityEngine.WWW: fetches a URL. file:// URLs are read from disk at once;
// there is no network, so any other URL fails as an unreachable host does.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// A finished request: the file's bytes and text, or an error. Its texture is always a blank
	/// placeholder (images are not decoded; Unity also gives a placeholder for a failed load).
	/// </summary>
	public class WWW
	{
		/// <summary>Size of the blank placeholder texture.</summary>
		public const int PlaceholderTextureSize = 32;

		private readonly byte[] data;

		public WWW(string url)
		{
			this.url = url;
			const string file = "file://";
			if (url.StartsWith(file, StringComparison.OrdinalIgnoreCase))
			{
				string path = url.Substring(file.Length);
				if (File.Exists(path))
				{
					data = File.ReadAllBytes(path);
				}
				else
				{
					data = new byte[0];
					error = "Couldn't open file " + path;
				}
			}
			else
			{
				data = new byte[0];
				error = "Cannot resolve destination host";
			}
		}

		public string url { get; }

		/// <summary>Always true: the request finishes in the constructor.</summary>
		public bool isDone
		{
			get { return true; }
		}

		/// <summary>Null on success, else why it failed.</summary>
		public string error { get; }

		public byte[] bytes
		{
			get { return data; }
		}

		public int bytesDownloaded
		{
			get { return data.Length; }
		}

		/// <summary>The bytes as UTF-8 text (a leading byte order mark is skipped).</summary>
		public string text
		{
			get
			{
				int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, start, data.Length - start);
			}
		}

		/// <summary>A new blank placeholder texture on each read, as Unity makes a new one each time.</summary>
		public Texture2D texture
		{
			get { return new Texture2D(PlaceholderTextureSize, PlaceholderTextureSize); }
		}
	}
}

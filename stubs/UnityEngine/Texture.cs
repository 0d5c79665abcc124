// Stand-in for UnityEngine's assets: Texture/Texture2D (size, the loaded image bytes, PNG out), Sprite and TextAsset.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat
	{
		ARGB32 = 5
	}

	public class Texture : Object
	{
		int w;
		int h;

		public virtual int width { get { return w; } set { w = value; } }
		public virtual int height { get { return h; } set { h = value; } }
	}

	public class Texture2D : Texture
	{
		byte[] imageBytes;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// The format and mipChain arguments are ignored here, while Unity builds the texture in
		/// that format, with or without mipmaps.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

		// Keeps the bytes and takes the size from a PNG (IHDR) or JPEG (SOF) header; false for anything else.
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (data == null || !ReadSize(data, out w, out h)) return false;
			// Only the bytes are kept here and no pixels are decoded, unlike Unity, which decodes
			// the image into the texture.
			imageBytes = (byte[])data.Clone();
			width = w;
			height = h;
			return true;
		}

		static bool ReadSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == (byte)'P' && d[2] == (byte)'N' && d[3] == (byte)'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF) { i++; continue; }
					byte marker = d[i + 1];
					int len = (d[i + 2] << 8) | d[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}

		// The loaded PNG as it was, else a valid PNG of this size with blank pixels.
		public byte[] EncodeToPNG()
		{
			if (imageBytes != null && imageBytes.Length > 8 && imageBytes[0] == 0x89 && imageBytes[1] == (byte)'P') return (byte[])imageBytes.Clone();
			// A texture loaded from a JPEG gives a blank PNG here, where Unity encodes its decoded
			// pixels.
			return BlankPng(Math.Max(1, width), Math.Max(1, height));
		}

		static byte[] BlankPng(int w, int h)
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			byte[] ihdr = new byte[13];
			WriteBE(ihdr, 0, w);
			WriteBE(ihdr, 4, h);
			ihdr[8] = 8;  // bit depth
			ihdr[9] = 6;  // RGBA
			Chunk(png, "IHDR", ihdr);
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + w * 4];  // filter byte 0, transparent pixels
				for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
			}
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteBE(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			WriteBE(head, 0, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			crc = Crc(crc, head, 4, 4);
			crc = Crc(crc, data, 0, data.Length);
			byte[] c = new byte[4];
			WriteBE(c, 0, (int)(crc ^ 0xFFFFFFFF));
			s.Write(c, 0, 4);
		}

		static uint Crc(uint crc, byte[] b, int from, int count)
		{
			for (int i = from; i < from + count; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			return crc;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		/// <summary>
		/// The rect and pivot are ignored here; Unity's sprite takes its area of the texture and
		/// its pivot from them.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.name = texture != null ? texture.name : "";
			return s;
		}
	}

	public class TextAsset : Object
	{
		readonly string content;

		public TextAsset(string text) { content = text ?? ""; }

		public string text { get { return content; } }
		public override string ToString() { return content; }
	}
}

// Stand-in for the Unity engine: its value types (vectors, rotation, colours, Hash128) and Mathf.
using System;
using System.Text;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return a + (b - a) * t;
		}

		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>Only named by the game's interfaces: nothing in the stand-in rotates.</summary>
	public struct Quaternion
	{
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	/// <summary>A 128-bit hash; ToString gives 32 hex digits (each word's bytes low first) and Parse reads them back.</summary>
	public struct Hash128
	{
		private uint m_u0;
		private uint m_u1;
		private uint m_u2;
		private uint m_u3;

		private Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3)
		{
			m_u0 = u32_0;
			m_u1 = u32_1;
			m_u2 = u32_2;
			m_u3 = u32_3;
		}

		public static Hash128 Parse(string hashString)
		{
			string hex = (hashString ?? string.Empty).PadRight(32, '0');
			uint[] words = new uint[4];
			for (int i = 0; i < 16; i++)
			{
				words[i / 4] |= (uint)Convert.ToByte(hex.Substring(i * 2, 2), 16) << (8 * (i % 4));
			}

			return new Hash128(words[0], words[1], words[2], words[3]);
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(32);
			foreach (uint word in new uint[] { m_u0, m_u1, m_u2, m_u3 })
			{
				for (int i = 0; i < 4; i++)
				{
					sb.Append(((word >> (8 * i)) & 0xff).ToString("x2"));
				}
			}

			return sb.ToString();
		}
	}

	public static class Mathf
	{
		public static int Abs(int value) { return Math.Abs(value); }
		public static int Clamp(int value, int min, int max) { return value < min ? min : (value > max ? max : value); }
		public static float Clamp01(float value) { return value < 0f ? 0f : (value > 1f ? 1f : value); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
	}
}

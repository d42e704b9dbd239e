// Stand-in for DALSA.SaperaProcessing.CPro, the Sapera Processing core .NET assembly,
// which can't be had. Only the members that the measurement wrapper, its users and the
// native stand-in call. Each object hands the native stand-in one GCHandle to its state.

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DALSA.SaperaProcessing.CPro
{
	// CProOperator: base of every operator; its Dispose deletes the native object
	//
	public abstract class CProOperator : IDisposable
	{
		unsafe global::CProOperator* m_Operator;

		private protected unsafe void SetUnmanagedClass(global::CProOperator* unmanagedClass)
		{
			m_Operator = unmanagedClass;
		}

		protected virtual unsafe void Dispose(bool bDisposing)
		{
			if (m_Operator != null)
				NativeMethods.CProOperator_delete(m_Operator);
			m_Operator = null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~CProOperator()
		{
			Dispose(false);
		}
	}

	// CProImage: 8-bit grey image, pixels row by row
	//
	public class CProImage
	{
		GCHandle m_Handle;

		public CProImage(int width, int height, byte[] pixels)
		{
			byte[,] grey = new byte[height, width];
			Buffer.BlockCopy(pixels, 0, grey, 0, width * height);
			m_Handle = GCHandle.Alloc(grey);
		}

		~CProImage() { if (m_Handle.IsAllocated) m_Handle.Free(); }

		internal unsafe global::CProImage* GetUnmanagedClass() { return (global::CProImage*)GCHandle.ToIntPtr(m_Handle); }
	}

	// CProVector: a list of items (CProFPoint, float, ...)
	//
	public class CProVector
	{
		readonly List<object> m_Items = new List<object>();
		GCHandle m_Handle;

		public CProVector() { m_Handle = GCHandle.Alloc(m_Items); }

		~CProVector() { m_Handle.Free(); }

		public int Count { get { return m_Items.Count; } }

		public object this[int index] { get { return m_Items[index]; } }

		public void Add(object item) { m_Items.Add(item); }

		internal unsafe global::CProVector* GetUnmanagedClass() { return (global::CProVector*)GCHandle.ToIntPtr(m_Handle); }
	}

	public struct CProFPoint
	{
		public float x, y;
		public CProFPoint(float x, float y) { this.x = x; this.y = y; }
	}

	public struct CProPoint
	{
		public int x, y;
		public CProPoint(int x, int y) { this.x = x; this.y = y; }
	}

	public struct CProRect
	{
		public int x, y, width, height;
		public CProRect(int x, int y, int width, int height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct CProComplex
	{
		public float real, imag;
		public CProComplex(float real, float imag) { this.real = real; this.imag = imag; }
	}

	public struct CProColorFloat
	{
		public float x, y, z;
		public CProColorFloat(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	// Colours packed in 32 bits
	//
	public struct CProRgb { public int Value; public static explicit operator int(CProRgb c) { return c.Value; } }
	public struct CProHsv { public int Value; public static explicit operator int(CProHsv c) { return c.Value; } }
	public struct CProYuv { public int Value; public static explicit operator int(CProYuv c) { return c.Value; } }
	public struct CProLab { public int Value; public static explicit operator int(CProLab c) { return c.Value; } }
	public struct CProColorUByte { public int Value; public static explicit operator int(CProColorUByte c) { return c.Value; } }

	public class CProData
	{
		public enum FormatEnum { FormatUnknown, FormatRect, FormatColorFloat }
	}
}

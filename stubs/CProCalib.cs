// Stand-in for DALSA.SaperaProcessing.CProCalib, the Sapera Processing calibration assembly,
// which can't be had: a calibration of a fixed number of units a pixel.

using System.Runtime.InteropServices;

namespace DALSA.SaperaProcessing.CProCalib
{
	public class CProCalib
	{
		GCHandle m_Handle;

		public CProCalib(float unitsPerPixel) { m_Handle = GCHandle.Alloc(unitsPerPixel); }

		~CProCalib() { m_Handle.Free(); }

		internal unsafe global::CProCalib* GetUnmanagedClass() { return (global::CProCalib*)GCHandle.ToIntPtr(m_Handle); }
	}
}

using System;
using System.Runtime.InteropServices;

namespace DALSA.SaperaProcessing.CProMeasurement
{
	//-----------------------------------------------------------------------------
	// CProHelper
	//-----------------------------------------------------------------------------
	#region CProHelper

	// CProHelper
	//
	// Helper functions for converting from
	// native C types to managed .NET types and vice-versa.
	//
	// This class also defines the allocation
	// and disposal protocol for structures that
	// need this support. Specifically, those types
	// that define pointers.
	//
	internal class CProHelper : IDisposable
	{
		// Constructors
		//
		public CProHelper()
		{
		}

		// Destructors
		//
		~CProHelper()
		{
			// Runs only when Dispose was not called, because Dispose suppresses finalization. It
			// releases the same native allocations that Dispose releases.
			FreeAll();
		}

		// Allocations
		//
		unsafe CProRect* rect;
		unsafe CProImage* img;
		unsafe CProVector* vec;
		unsafe CProColorFloat* ColorFloat;

		// Types
		//
		CPro.CProData.FormatEnum m_format = CPro.CProData.FormatEnum.FormatUnknown;

		// Free
		//
		private void FreeAll()
		{
			FreeNative();
		}
		
		private unsafe void FreeNative()
		{
			// Only the allocation that matches m_format is released. Any other format, including
			// the initial FormatUnknown, releases nothing here.
			switch (m_format)
			{
				case CPro.CProData.FormatEnum.FormatRect:
					NativeMethods.NativeCProRect_delete(rect);
					// Setting the field to null after the delete means a second pass (for example,
					// Dispose twice) hands null to the native delete instead of the already freed
					// address.
					rect = null; break;
				case CPro.CProData.FormatEnum.FormatColorFloat:
					NativeMethods.NativeCProColorFloat_delete(ColorFloat);
					ColorFloat = null; break;
				default:
					break;
			}
		}

		// Native Helper Functions
		//
		#region Native Helper Functions

		// NativeString
		//
		// Convert .NET string to a char*. This can be used
		// for any C# function that needs to convert a string
		// argument for passing to a C++ .NET function that
		// accepts a char argument. Or a const char* argument
		// in C++ which has no managed wrapper (const char* is
		// not managed).
		//
		// The mem for char* is allocated 
		// here, so remember to call ReleaseNativeString!
		// The reason for this is that the marshaller
		// cannot handle all cases, so having to call release
		// is not any worse. In short, too many situations
		// to effectively automate here --- who overrides memory
		// manelgement anyway?
		//
		// Input:  string
		// Output: char* -> Pointer to ANSI null terminated byte sequence
		//
		public static unsafe sbyte* NativeString(String managedString)
		{
			// Allocates unmanaged memory and copies the string using the system ANSI code page.
			// Characters with no mapping are replaced. A null string yields IntPtr.Zero. The
			// caller owns the result and must pass it to ReleaseNativeString exactly once.
			IntPtr ptr = Marshal.StringToHGlobalAnsi(managedString);
			
			return (sbyte*)ptr.ToPointer();
		}

		// ReleaseNativeString
		//
		// This is the complementary function for NativeString.
		// It should be called after a call to NativeString to release
		// memory created by NativeString.
		//
		public static unsafe void ReleaseNativeString(sbyte* nativeString)
		{
			IntPtr ptr = new IntPtr(nativeString);
			
			// Marshal.FreeHGlobal does nothing for IntPtr.Zero, so releasing the result of
			// NativeString(null) is harmless.
			Marshal.FreeHGlobal(ptr);
		}
		
		// ManagedString
		//
		public static unsafe String ManagedString(sbyte* nativeString)
		{
			// Reads bytes up to the first zero byte. A null pointer gives a null string. The
			// native buffer is not freed; it stays owned by whoever allocated it.
			return Marshal.PtrToStringAnsi(new IntPtr(nativeString));
		}

		// ToManagedString
		//
		// Input:  char* -> Pointer to ANSI null terminated byte sequence
		// Output: String.
		//
		public static unsafe String ToManagedString(sbyte* nativeString)
		{
			return Marshal.PtrToStringAnsi(new IntPtr(nativeString));
		}
		
		// ManagedCProFPoint
		//
		public static unsafe CPro.CProFPoint ManagedCProFPoint(CProFPoint* pt)
		{
			// Reads by byte offset rather than by field, so the native layout is fixed here: x is
			// a float at offset 0 and y is at offset 4.
			return new CPro.CProFPoint(
				 *(float*)(pt),		//	x (float)
				 *(float*)((byte*)pt + 4)		//	y (float)
				 );
		}	
		
		// ManagedCProPoint
		//
		public static unsafe CPro.CProPoint ManagedCProPoint(CProPoint* pt)
		{
			return new CPro.CProPoint(
					*(int*)(pt),		//	x
					*(int*)((byte*)pt + 4)		//	y
					);
		}	
		
		// ManagedCProRect
		//
		public static unsafe CPro.CProRect ManagedCProRect(CProRect* rec)
		{
			// The native rect is read as four 4-byte ints at offsets 0, 4, 8 and 12, in the order
			// x, y, width, height.
			return new CPro.CProRect(				
					*(int*)(rec),			//	x
					*(int*)((byte*)rec + 4),		//	y
					*(int*)((byte*)rec + 8),		//	width
					*(int*)((byte*)rec + 12)		//	height
					);
		}	
		
		// ManagedCProComplex
		//
		public static unsafe CPro.CProComplex ManagedCProComplex(CProComplex* cpx)
		{
			return new CPro.CProComplex(				
					*(float*)(cpx),			//	real (float)
					*(float*)((byte*)cpx + 4)		//	imag (float)
					);
		}	
		
		// ManagedCProColorFloat
		//
		public static unsafe CPro.CProColorFloat ManagedCProColorFloat(CProColorFloat* ColorFloat)
		{
			return new CPro.CProColorFloat(				
					*(float*)(ColorFloat),			//	x (float)
					*(float*)((byte*)ColorFloat + 4),		//	y (float)
					*(float*)((byte*)ColorFloat + 8)		//	z (float)
					);
		}	
			
		// NativeCProFPoint
		//
		public static unsafe CProFPoint* NativeCProFPoint(CProFPoint* t, CPro.CProFPoint pt)
		{
			// t must point to storage the caller already owns. The helper only fills it and
			// returns the same pointer, so the call can be nested directly as an argument.
			NativeMethods.NativeCProFPoint_init(
					t,
					pt.x,
					pt.y
					);
			return t;
		}	
		
		// NativeCProPoint
		//
		public static unsafe CProPoint* NativeCProPoint(CProPoint* t, CPro.CProPoint pt)
		{
			NativeMethods.NativeCProPoint_init(
					t,
					pt.x,
					pt.y
					);
			return t;
		}	
		
		// NativeCProRect
		//
		public static unsafe CProRect* NativeCProRect(CProRect* t, CPro.CProRect rec)
		{
			NativeMethods.NativeCProRect_init(
					t,
					rec.x,
					rec.y,
					rec.width,
					rec.height
					);

			return t;
		}	
			
		// NativeCProComplex
		//
		public static unsafe CProComplex* NativeCProComplex(CProComplex* t, CPro.CProComplex cpx)
		{
			NativeMethods.NativeCProComplex_init(
					t,
					cpx.real,
					cpx.imag
					);
			return t;
		}
		
		// NativeCProRgb
		//
		public static unsafe CProRgb* NativeCProRgb(CProRgb* t, CPro.CProRgb rgb)
		{
			// Converts through int, then to uint. In an unchecked context this keeps the bit
			// pattern, so -1 becomes 0xFFFFFFFF.
			NativeMethods.NativeCProRgb_init(
					t,
					(uint)(int)rgb
					);
			return t;
		}	
		
		// NativeCProHsv
		//
		public static unsafe CProHsv* NativeCProHsv(CProHsv* t, CPro.CProHsv hsv)
		{
			NativeMethods.NativeCProHsv_init(
					t,
					(uint)(int)hsv
					);
			return t;
		}	
		
		// NativeCProYuv
		//
		public static unsafe CProYuv* NativeCProYuv(CProYuv* t, CPro.CProYuv yuv)
		{
			NativeMethods.NativeCProYuv_init(
					t,
					(uint)(int)yuv
					);
			return t;
		}	
		
		// NativeCProLab
		//
		public static unsafe CProLab* NativeCProLab(CProLab* t, CPro.CProLab lab)
		{
			NativeMethods.NativeCProLab_init(
					t,
					(uint)(int)lab
					);
			return t;
		}	
		
		// NativeCProColorFloat
		//
		public static unsafe CProColorFloat* NativeCProColorFloat(CProColorFloat* t, CPro.CProColorFloat ColorFloat)
		{
			NativeMethods.NativeCProColorFloat_init(
					t,
					ColorFloat.x,
					ColorFloat.y,
					ColorFloat.z
					);
			return t;
		}
		
		// NativeCProColorUByte
		//
		public static unsafe CProColorUByte* NativeCProColorUByte(CProColorUByte* t, CPro.CProColorUByte Color)
		{
			NativeMethods.NativeCProColorUByte_init(
					t,
					(uint)(int)Color
					);
			return t;
		}	

		// Dispose
		//
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing) 
			{
				// do specific work
				FreeAll();
			} 
			
			else 
			{
				// do all work (call it once)
				FreeAll();
			}
		} 

		// Dispose
		//
		public void Dispose()
		{
			// Finalization is suppressed only after Dispose(true) returns. If FreeAll throws, the
			// finalizer stays registered.
			Dispose(true);

			// Remove our class from the list of items needing finalization
			GC.SuppressFinalize(this);	
		}

		#endregion
	}
	#endregion
}

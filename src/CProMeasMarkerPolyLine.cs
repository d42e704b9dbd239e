#define DEBUG

using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DALSA.SaperaProcessing.CProMeasurement
{
	//-----------------------------------------------------------------------------
	// CProMeasMarkerPolyLine Class
	//-----------------------------------------------------------------------------
	#region CProMeasMarkerPolyLine

	// CProMeasMarkerPolyLine class
	//
	public class CProMeasMarkerPolyLine : CProMeasMarkerBasic
	{
		#region Remarks
		// Members
		//
		// A CProMeasMarkerPolyLine is used with a CProBlob or a CProMeasTrap operator like
		// any other CProOperator.
		//
		// You can control other aspects via properties that
		// implement the Measurement Tool Property Interface
		// Specification.
		//
		// Note that property access is not forwarded to the base
		// class because the derived CProMeasMarkerPolyLine is its own
		// implementation of the Measurement Tool Property Interface.
		#endregion

		// Members
		//
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		unsafe global::CProMeasMarkerPolyLine* m_MarkerPolyLine;

		#region CProMeasMarkerPolyLine

		#region Clone

		// Clone
		//
		public unsafe CProMeasMarkerPolyLine Clone()
		{
			//create a new polyline marker class
			CProMeasMarkerPolyLine newPolyLineMarker = new CProMeasMarkerPolyLine();

			// call the clone operating routine from this class
			NativeMethods.CProMeasMarkerPolyLine_Clone(	newPolyLineMarker.GetUnmanagedClass(), //destination
									GetUnmanagedClass() // source
									);

			// return the polyline marker class
			return newPolyLineMarker;
		}

		#endregion


		#region PointVector

		// PointVector
		//
		public unsafe CPro.CProVector PointVector
		{
			set { 
				CheckUnmanagedClass();
				
				// A null value throws NullReferenceException at GetUnmanagedClass before the
				// native call. There is no getter, so the points cannot be read back through this
				// class.
				NativeMethods.CProMeasMarkerPolyLine_SetPointVector(m_MarkerPolyLine, (CProVector *) value.GetUnmanagedClass() ); 
			}
		}
		
		#endregion

		#region Accessors

		// GetUnmanagedClass
		//
		internal unsafe global::CProMeasMarkerPolyLine* GetUnmanagedClass()
		{
			CheckUnmanagedClass();

			return (m_MarkerPolyLine);
		}
		
		#endregion

		#region UnmanagedClass

		// UpdateBaseClass
		//
		// All accessors have their own local copy of m_Marker. However,
		// the m_Operator object also needs to know about it for the
		// sake of memory operations like Dispose. (Since m_Marker is derived
		// from COperator). Remember that this is unique, and passing
		// around different class pointers is very different from just
		// sharing even though we all want to share.
		//
		private unsafe void UpdateBaseClass()
		{
			 // A pointer cast only reinterprets the address, so the base and this class refer to
			 // one native object.
			 base.SetUnmanagedClass((global::CProMeasMarkerBasic *) m_MarkerPolyLine);
		}

		// CheckUnmanagedClass
		//
		// This is the central routine for making sure unmanaged
		// pointer accesses always are checked for NULL each time. This
		// routine should be called for accessing *any* unmanaged object.
		// It is less confusing if this is the first routine called by
		// each public routine to ensure robust coding. There should be
		// no need to check to see if class is valid (unamanged)
		// anywhere else in group.
		//
		private unsafe void CheckUnmanagedClass()
		{
			// The #define DEBUG at the top of this file keeps this assert in every build.
			System.Diagnostics.Debug.Assert (m_MarkerPolyLine != null, "Native CProMeasMarkerPolyLine pointer is null");
		}

		#endregion

		#region Constructor

		// Constructor
		//
		// Standard constructor
		//
		public unsafe CProMeasMarkerPolyLine()
		{
			// This class has no SetUnmanagedClass, so the field is set directly. It must come
			// before UpdateBaseClass, which reads it.
			m_MarkerPolyLine = (global::CProMeasMarkerPolyLine*)NativeMethods.CProMeasMarker_new(global::CProMeasMarker.MarkerType.MarkerPolyLine);

			UpdateBaseClass ();
		}

		#endregion

		#region Dispose

		// DestroyMarker
		//
		private void DestroyMarker()
		{
			UnmapMarker();
		}

		// UnmapMarker
		//
		// Release resources
		//
		private unsafe void UnmapMarker()
		{
			// Nothing is freed here. Only the local pointer is cleared, so later accessor calls
			// fail the assert.
			m_MarkerPolyLine = null;
		}

		// Dispose
		//
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			// The local pointer is cleared before the base disposes, and the finally runs the base
			// even if that throws.
			if( bDisposing)
			{
				try
				{
					DestroyMarker();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					UnmapMarker();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		#endregion

		#endregion
	}
	#endregion
}

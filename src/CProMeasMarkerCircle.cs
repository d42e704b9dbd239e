#define DEBUG

using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DALSA.SaperaProcessing.CProMeasurement
{
	//-----------------------------------------------------------------------------
	// CProMeasMarkerCircle Class
	//-----------------------------------------------------------------------------
	#region CProMeasMarkerCircle

	// CProMeasMarkerCircle class
	//
	public class CProMeasMarkerCircle : CProMeasMarkerBasic
	{
		#region Remarks
		// Members
		//
		// A CProMeasMarkerCircle is used with a CProBlob or a CProMeasTrap operator like
		// any other CProOperator.
		//
		// You can control other aspects via properties that
		// implement the Measurement Tool Property Interface
		// Specification.
		//
		// Note that property access is not forwarded to the base
		// class because the derived CProMeasMarkerCircle is its own
		// implementation of the Measurement Tool Property Interface.
		#endregion

		// Members
		//
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		unsafe global::CProMeasMarkerCircle* m_MarkerCircle;

		#region CProMeasMarkerCircle
	
		#region Clone

		// Clone
		//
		public unsafe CProMeasMarkerCircle Clone()
		{
			//create a new circle marker class
			CProMeasMarkerCircle newCircleMarker = new CProMeasMarkerCircle();

			// call the clone operating routine from this class
			NativeMethods.CProMeasMarkerCircle_Clone(	newCircleMarker.GetUnmanagedClass(), //destination
									GetUnmanagedClass() // source
									);

			// return the circle marker class
			return newCircleMarker;
		}

		#endregion

		#region Radius

		// Radius
		//
		public unsafe Single Radius
		{
			get { 
				CheckUnmanagedClass();

				// The value is read from the native marker on every access; nothing is cached on
				// the managed side.
				return NativeMethods.CProMeasMarkerCircle_Radius( m_MarkerCircle); 
			}
		}

		#endregion

		#region Accessors

		// GetUnmanagedClass
		//
		internal unsafe global::CProMeasMarkerCircle* GetUnmanagedClass()
		{
			CheckUnmanagedClass();

			// Callers such as Clone hand this pointer to native code. It stays owned by this
			// wrapper.
			return (m_MarkerCircle);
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
			 base.SetUnmanagedClass((global::CProMeasMarkerBasic *) m_MarkerCircle);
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
			// Debug.Assert is compiled only when DEBUG is defined. The #define DEBUG at the top of
			// this file keeps the check in every build of this file, so a null pointer is reported
			// instead of being passed to native code unnoticed.
			System.Diagnostics.Debug.Assert (m_MarkerCircle != null, "Native CProMeasMarkerCircle pointer is null");
		}

		#endregion

		#region Constructor

		// Constructor
		//
		// Standard constructor
		//
		public unsafe CProMeasMarkerCircle()
		{
			// The marker factory is keyed by type. The cast to a circle pointer relies on
			// MarkerCircle producing a circle object.
			m_MarkerCircle = (global::CProMeasMarkerCircle*)NativeMethods.CProMeasMarker_new(global::CProMeasMarker.MarkerType.MarkerCircle);

			// This must follow the allocation so that the base class holds the same pointer it
			// will later use in Dispose.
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
			// Only this wrapper's copy of the pointer is cleared; nothing is freed here. The base
			// was given the same pointer in UpdateBaseClass.
			m_MarkerCircle = null;
		}

		// Dispose
		//
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			// Both branches clear the local pointer and then call the base, differing only in the
			// flag. The finally makes sure the base Dispose still runs if the local step throws.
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

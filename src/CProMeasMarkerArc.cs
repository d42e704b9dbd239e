#define DEBUG

using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DALSA.SaperaProcessing.CProMeasurement
{
	//-----------------------------------------------------------------------------
	// CProMeasMarkerArc Class
	//-----------------------------------------------------------------------------
	#region CProMeasMarkerArc

	// CProMeasMarkerArc class
	//
	public class CProMeasMarkerArc : CProMeasMarkerBasic
	{
		#region Remarks
		// Members
		//
		// A CProMeasMarkerArc is used with a CProBlob or a CProMeasTrap operator like
		// any other CProOperator.
		//
		// You can control other aspects via properties that
		// implement the Measurement Tool Property Interface
		// Specification.
		//
		// Note that property access is not forwarded to the base
		// class because the derived CProMeasMarkerArc is its own
		// implementation of the Measurement Tool Property Interface.
		#endregion

		// Members
		//
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		unsafe global::CProMeasMarkerArc* m_MarkerArc;

		#region CProMeasMarkerArc
	
		#region Clone

		// Clone
		//
		public unsafe CProMeasMarkerArc Clone()
		{
			//create a new arc marker class
			CProMeasMarkerArc newArcMarker = new CProMeasMarkerArc();

			// call the clone operating routine from this class
			NativeMethods.CProMeasMarkerArc_Clone(	newArcMarker.GetUnmanagedClass(), //destination
									GetUnmanagedClass() // source
									);

			// return the arc marker class
			return newArcMarker;
		}

		#endregion


		#region Radius

		// Radius
		//
		public unsafe Single Radius
		{
			get { 
				CheckUnmanagedClass();

				return NativeMethods.CProMeasMarkerArc_Radius( m_MarkerArc); 
			}
		}
		
		#endregion
		
		#region StartAngle
		
		// StartAngle
		//
		public unsafe Single StartAngle
		{
			get { 
				CheckUnmanagedClass();

				return NativeMethods.CProMeasMarkerArc_StartAngle( m_MarkerArc); 
			}
		}
		
		#endregion
		
		#region EndAngle
		
		// EndAngle
		//
		public unsafe Single EndAngle
		{
			get { 
				CheckUnmanagedClass();

				return NativeMethods.CProMeasMarkerArc_EndAngle( m_MarkerArc); 
			}
		}
		
		#endregion
		
		#region Clockwise
		
		// Clockwise
		//
		public unsafe bool Clockwise
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { 
				CheckUnmanagedClass();

				return NativeMethods.CProMeasMarkerArc_Clockwise( m_MarkerArc); 
			}
		}
		
		#endregion
		
		#region Accessors
		
		// GetUnmanagedClass
		//
		internal unsafe global::CProMeasMarkerArc* GetUnmanagedClass()
		{
			CheckUnmanagedClass();

			// Hides CProMeasMarkerBasic.GetUnmanagedClass. Which one runs depends on the static
			// type of the reference, and Clone relies on getting arc pointers.
			return (m_MarkerArc);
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
			 // This is a raw pointer reinterpretation; the address is not adjusted, so the basic
			 // part must sit at the same address as the arc.
			 base.SetUnmanagedClass((global::CProMeasMarkerBasic *) m_MarkerArc);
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
			// Compiled into every build because of the #define DEBUG at the top of this file.
			System.Diagnostics.Debug.Assert (m_MarkerArc != null, "Native CProMeasMarkerArc pointer is null");
		}

		#endregion

		#region Constructor

		// Constructor
		//
		// Standard constructor
		//
		public unsafe CProMeasMarkerArc()
		{
			// The factory is asked for a MarkerArc object, and the result is reinterpreted as an
			// arc pointer. This is valid only if the factory returns an arc-shaped object for that
			// type.
			m_MarkerArc = (global::CProMeasMarkerArc*)NativeMethods.CProMeasMarker_new(global::CProMeasMarker.MarkerType.MarkerArc);

			// Pushes the same address down through CProMeasMarkerBasic, CProMeasMarker and the
			// operator base. It must run before any base-level accessor is used, or that level's
			// assertion fails.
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
			m_MarkerArc = null;
		}

		// Dispose
		//
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			// Clears the arc pointer before the base chain clears its own copies of the same
			// address.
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

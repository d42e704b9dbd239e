#define DEBUG

using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DALSA.SaperaProcessing.CProMeasurement
{
	//-----------------------------------------------------------------------------
	// CProMeasMarkerLine Class
	//-----------------------------------------------------------------------------
	#region CProMeasMarkerLine
	// CProMeasMarkerLine class
	//
	public class CProMeasMarkerLine : CProMeasMarkerBasic
	{
		#region Remarks
		// Members
		//
		// A CProMeasMarkerLine is used with a CProBlob or a CProMeasTrap operator like
		// any other CProOperator.
		//
		// You can control other aspects via properties that
		// implement the Measurement Tool Property Interface
		// Specification.
		//
		// Note that property access is not forwarded to the base
		// class because the derived CProMeasMarkerLine is its own
		// implementation of the Measurement Tool Property Interface.
		#endregion
		
		// Members
		//
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		unsafe global::CProMeasMarkerLine* m_MarkerLine;

		#region CProMeasMarkerLine
		
		#region Clone
		
		// Clone
		//
		public unsafe CProMeasMarkerLine Clone()
		{
			//create a new line marker class
			CProMeasMarkerLine newLineMarker = new CProMeasMarkerLine();

			// call the clone operating routine from this class
			NativeMethods.CProMeasMarkerLine_Clone(	newLineMarker.GetUnmanagedClass(), //destination
									GetUnmanagedClass() // source
									);

			// return the line marker class
			return newLineMarker;
		}
		
		#endregion

		#region CaliperPolarityType
		
		// CaliperPolarityType
		//
		public unsafe CaliperPolarityTypeEnum CaliperPolarityType
		{
			get { 
				CheckUnmanagedClass();

				// The native value is converted by ManagedCaliperPolarityType rather than cast,
				// and the setter uses NativeCaliperPolarityType, so change the two together.
				return ManagedCaliperPolarityType(NativeMethods.CProMeasMarkerLine_CaliperPolarityType(m_MarkerLine)); 
			}

			set { 
				CheckUnmanagedClass ();

				NativeMethods.CProMeasMarkerLine_SetCaliperPolarityType(m_MarkerLine, NativeCaliperPolarityType(value)); 
			}
		}
		
		#endregion
		
		#region GetExtremumDistance
		
		// GetExtremumDistance
		//
		public unsafe float GetExtremumDistance()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerLine_GetExtremumDistance(m_MarkerLine); 
		}
		
		#endregion

		#region GetInsideDistanceCaliper
		
		// GetInsideDistanceCaliper
		//
		public unsafe float GetInsideDistanceCaliper()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerLine_GetInsideDistanceCaliper(m_MarkerLine); 
		}
		
		#endregion
		
		#region GetOutsideDistanceCaliper
		
		// GetOutsideDistanceCaliper
		//
		public unsafe float GetOutsideDistanceCaliper()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerLine_GetOutsideDistanceCaliper(m_MarkerLine); 
		}
		
		#endregion
		
		#region Accessors
		
		// GetUnmanagedClass
		//
		internal unsafe global::CProMeasMarkerLine* GetUnmanagedClass()
		{
			CheckUnmanagedClass();

			return (m_MarkerLine);
		}
		
		#endregion
		
		#region UnmanagedClass
		
		// SetUnmanagedClass
		//
		// Needed so I have access to unamanged class
		// all the time, and also that they are private to
		// other programmers, so class design complete
		// has control over access
		//
		// This routine also has to pass the unmanaged pointer
		// up to the base class.
		//
		internal unsafe void SetUnmanagedClass(global::CProMeasMarkerLine* unmanagedClass)
		{
			// The field must be set before UpdateBaseClass, because that call reads it to give the
			// base the same address.
			m_MarkerLine = unmanagedClass;

			UpdateBaseClass ();
		}
		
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
			 base.SetUnmanagedClass((global::CProMeasMarkerBasic *) m_MarkerLine);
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
			 // The #define DEBUG at the top of this file keeps this Debug.Assert in every build,
			 // since the call is only compiled where DEBUG is defined.
			 System.Diagnostics.Debug.Assert (m_MarkerLine != null, "Native CProMarker pointer is null");
		}
		
		#endregion
		
		#region Constructor

		// Constructor
		//
		// Standard constructor
		//
		public unsafe CProMeasMarkerLine()
		{
			// Asking the factory for MarkerLine is what makes the cast to a line marker pointer
			// match the object, and going through SetUnmanagedClass gives the base its copy.
			SetUnmanagedClass((global::CProMeasMarkerLine*)NativeMethods.CProMeasMarker_new(global::CProMeasMarker.MarkerType.MarkerLine));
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
			// Nothing is freed here. Only the local pointer is cleared, so every accessor's assert
			// fails afterwards.
			m_MarkerLine = null;
		}
		
		// Dispose
		//
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			// Both paths clear the local pointer before the base disposes, and the finally runs
			// the base even if that throws. The flag is passed on unchanged.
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

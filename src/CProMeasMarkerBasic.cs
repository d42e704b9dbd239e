#define DEBUG

using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DALSA.SaperaProcessing.CProMeasurement
{
	//-----------------------------------------------------------------------------
	// CProMeasMarkerBasic Class
	//-----------------------------------------------------------------------------
	#region CProMeasMarkerBasic

	// CProMeasMarkerBasic class
	//
	public abstract class CProMeasMarkerBasic : CProMeasMarker
	{
		#region Remarks
		// Members
		//
		// A CProMeasMarkerBasic is used with a CProBlob or a CProMeasTrap operator like
		// any other CProOperator.
		//
		// You can control other aspects via properties that
		// implement the Measurement Tool Property Interface
		// Specification.
		//
		// Note that property access is not forwarded to the base
		// class because the derived CProMeasMarkerBasic is its own
		// implementation of the Measurement Tool Property Interface.
		#endregion
		
		// Members
		//
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		unsafe global::CProMeasMarkerBasic* m_MarkerBasic;

		#region CProMeasMarkerBasic
		
		#region GetAverageSeparation

		// GetAverageSeparation
		//
		public unsafe float GetAverageSeparation()
		{
			// Each level checks its own field, because CheckUnmanagedClass is private and
			// non-virtual at every level. This field is only set through SetUnmanagedClass from a
			// derived constructor.
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetAverageSeparation(m_MarkerBasic); 
		}
		
		#endregion

		#region GetMaxSeparation

		// GetMaxSeparation
		//
		public unsafe float GetMaxSeparation()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetMaxSeparation(m_MarkerBasic); 
		}
		
		#endregion

		#region GetMinSeparation

		// GetMinSeparation
		//
		public unsafe float GetMinSeparation()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetMinSeparation(m_MarkerBasic); 
		}
		
		#endregion

		#region GetAverageSpacing

		// GetAverageSpacing
		//
		public unsafe float GetAverageSpacing()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetAverageSpacing(m_MarkerBasic); 
		}
		
		#endregion

		#region GetMaxSpacing

		// GetMaxSpacing
		//
		public unsafe float GetMaxSpacing()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetMaxSpacing(m_MarkerBasic); 
		}
		
		#endregion

		#region GetMinSpacing

		// GetMinSpacing
		//
		public unsafe float GetMinSpacing()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetMinSpacing(m_MarkerBasic); 
		}
		
		#endregion

		#region GetAverageWidth

		// GetAverageWidth
		//
		public unsafe float GetAverageWidth()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetAverageWidth(m_MarkerBasic); 
		}
		
		#endregion

		#region GetMaxWidth

		// GetMaxWidth
		//
		public unsafe float GetMaxWidth()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetMaxWidth(m_MarkerBasic); 
		}
		
		#endregion

		#region GetMinWidth

		// GetMinWidth
		//
		public unsafe float GetMinWidth()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetMinWidth(m_MarkerBasic); 
		}
		
		#endregion
		
		#region GetAverageInterSpacing
		
		// GetAverageInterSpacing
		//
		public unsafe float GetAverageInterSpacing()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetAverageInterSpacing(m_MarkerBasic); 
		}
		
		#endregion

		#region GetMaxInterSpacing
		
		// GetMaxInterSpacing
		//
		public unsafe float GetMaxInterSpacing()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetMaxInterSpacing(m_MarkerBasic); 
		}
		
		#endregion

		#region GetMinInterSpacing
		
		// GetMinInterSpacing
		//
		public unsafe float GetMinInterSpacing()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetMinInterSpacing(m_MarkerBasic); 
		}
		
		#endregion
		
		#region GetAverageInterWidth
		
		// GetAverageInterWidth
		//
		public unsafe float GetAverageInterWidth()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetAverageInterWidth(m_MarkerBasic); 
		}
		
		#endregion

		#region GetMaxInterWidth
		
		// GetMaxInterWidth
		//
		public unsafe float GetMaxInterWidth()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetMaxInterWidth(m_MarkerBasic); 
		}
		
		#endregion

		#region GetMinInterWidth
		
		// GetMinInterWidth
		//
		public unsafe float GetMinInterWidth()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarkerBasic_GetMinInterWidth(m_MarkerBasic); 
		}
		
		#endregion

		#endregion // CProMeasMarkerBasic
		
		#region Accessors
		
		// GetUnmanagedClass
		//
		internal unsafe global::CProMeasMarkerBasic* GetUnmanagedClass()
		{
			// Hides CProMeasMarker.GetUnmanagedClass with a different pointer type. Which one a
			// call reaches depends on the static type of the reference.
			CheckUnmanagedClass();

			return (m_MarkerBasic);
		}
		
		#endregion

		// Constructor
		//
		private protected CProMeasMarkerBasic():base()
		{
		}
		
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
		private protected unsafe void SetUnmanagedClass(global::CProMeasMarkerBasic* unmanagedClass)
		{
			// Stored before forwarding, so this level's getters already have the pointer when the
			// base level receives it.
			m_MarkerBasic = unmanagedClass;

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
			 // The pointer is reinterpreted unchanged, so the native marker part must share this
			 // object's address.
			 base.SetUnmanagedClass((global::CProMeasMarker *) m_MarkerBasic);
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
			 // Compiled into every build because of the #define DEBUG at the top of this file. A
			 // marker constructed without SetUnmanagedClass fails here on its first statistics
			 // call.
			 System.Diagnostics.Debug.Assert (m_MarkerBasic != null, "Native CProMarker pointer is null");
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
			// Only the managed reference is dropped. No native delete is issued at this level.
			m_MarkerBasic = null;
		}
		
		// Dispose
		//
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			// The try/finally keeps base.Dispose running with the same flag even if clearing
			// fails, so CProMeasMarker and the operator base still clear their copies.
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
	}
	#endregion
}

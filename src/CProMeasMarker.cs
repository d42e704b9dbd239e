#define DEBUG

using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DALSA.SaperaProcessing.CProMeasurement
{
	//-----------------------------------------------------------------------------
	// CProMeasMarker Class
	//-----------------------------------------------------------------------------
	#region CProMeasMarker

	// CProMeasMarker class
	//
	public abstract class CProMeasMarker : CPro.CProOperator
	{
		// Type Declarations
		//
		
		#region EdgeType
		
		//  Edge Type Enumerators
		// 
		// These values indicates the direction of the slope when the edge is found.
		// 
		// EdgeRising, EdgeFalling - EdgeRising indicates a slope of a positive value;
		// EdgeFalling indicates a slope of a negative value.
		// 
		// EdgeRisingOrFalling, EdgePeak, EdgeValley, EdgePeakOrValley - EdgeRisingOrFalling 
		// takes the absolute value of the slope, essentially finding either an EdgeRising or
		// an EdgeFalling edge.  EdgePeak finds the peak(the maximum value, which will always be
		// an EdgeRising) in your search marker, and will return the max value as the edge.  
		// EdgeValley finds the minimum value(always an EdgeFalling), and EdgePeakOrValley finds 
		// the Max( we're being lazy here, since the peak will have a higher slope value) 
		// in your search marker or returns the min.  In the case where there is an  EdgePeak 
		// and an EdgeValley of the same value, you must make sure you have a small enough edgelet 
		// to find the individual edges.
		//
		public enum EdgeTypeEnum : int
		{
			/// EdgeRising
			EdgeRising        = 0,
			/// EdgeFalling
			EdgeFalling       = 1,
			/// EdgeRisingOrFalling
			EdgeRisingOrFalling   = 2,
			/// EdgePeak
			EdgePeak      = 3,
			/// EdgeValley
			EdgeValley        = 4,
			/// EdgePeakOrValley
			EdgePeakOrValley  = 5
		};
		
		#endregion

		#region MarkerType

		// Marker Type Enumerators
		//
		// Various types of markers
		// MarkerLine					 line oriented basic marker 
		// MarkerPolyLine                multiple line segment oriented basic Marker
		// MarkerArc,					 arc oriented basic marker
		// MarkerCircle					 circle oriented basic marker
		// MarkerRake                    line oriented basic marker that computes statistics on multiple lines
		// MarkerSpoke                   circular coordinate based basic marker for edge detection that computes statistics on multiple spokes
		// MarkerRadialRake              arbitrary marker for edge detection that computes statistics on multiple rakes
		// MarkerPartialSpoke            arc oriented basic marker for edge detection that computes statistics on multiple spokes
		// MarkerBullsEye                markers with inscribed circles that leaves spokes that can be used to find the center
		// MarkerRainbow                 markers with inscribed arcs that leaves spokes that can be used to find the center
		//

		public enum MarkerTypeEnum : int
		{
			/// MarkerUnknown
			MarkerUnknown			= -1,
			/// MarkerLine
			MarkerLine			= 0,
			/// MarkerPolyLine
			MarkerPolyLine			= 1,
			/// MarkerCircle
			MarkerCircle			= 2,
			/// MarkerArc
			MarkerArc			= 3,
			/// MarkerRake
			MarkerRake			= 4,
			/// MarkerSpoke
			MarkerSpoke			= 5,
			/// MarkerPartialSpoke
			MarkerPartialSpoke		= 6,
			/// MarkerBullsEye
			MarkerBullsEye			= 7,
			/// MarkerRainbow
			MarkerRainbow			= 8
		};

		#endregion

		#region SearchDirection

		// Search Direction Enumerators
		//
		// Direction to search for results
		//
		public enum SearchDirectionEnum : int
		{
			/// SearchForward
			SearchForward			= 0,
			/// SearchBackward
			SearchBackward			= 1
		};
		
		#endregion

		#region LevelType

		// Level Type Enumerators
		//
		// These enumerations are for setting the type of level threshold, 
		// be it relative or absolute.
		//
		public enum LevelTypeEnum : int
		{
			/// LevelRelative
			LevelRelative			= 0,
			/// LevelAbsolute
			LevelAbsolute			= 1
		};

		#endregion

		#region CaliperPolarityType

		//  Caliper Polarity Type Enumerators
		//
		// These values do many things, depending on the search caliper type.
		// Here we are considering the SizeX/Y/R and OuterDistance subexpressions.
		// Note we are only considering "outer" search markers, that is the search markers whose ends
		// face each other. This is the only orientation considered in the enumerators for
		// SizeX and SizeY. The Primary and Secondary search markers must be made by
		// the user in the proper orientation.
		//
		// CaliperPositive                  : this means we will only have SizeX/Y/R and/or OuterDistance expressions,
		//								 	 since they point in the same direction.
		//									 	The returned value is the number of results found between consecutive
		//										positive edges. If none, than the value -1 is returned for the
		//										SizeX, SizeY or R value, followed by the OuterDistance expression.
		// CaliperNegative                  : The same condition for CaliperPositive above, but we return the number of 
		//										results found between consecutive negative edges
		// CaliperBothPolarity              : This means the returned result is eithe the CaliperPositive SizeX/Y/R and/or 
		//										InnerDistance or the CaliperNegative SizeX/Y/R and/or InnerDistance value,
		//										depending on which is larger.
		// 										We then find the nearest edge of that edge-type and give the distance 
		//										start_of_search_marker and position of that edge.
		// Default polarity is CaliperPositive.
		//
		public enum CaliperPolarityTypeEnum : int
		{
			/// CaliperPositivePolarity
			CaliperPositivePolarity    = 0,
			/// CaliperNegativePolarity
			CaliperNegativePolarity	= 1,
			/// CaliperBothPolarity
			CaliperBothPolarity    	= 2
		}
		
		#endregion // CaliperPolarityType
		
	
		// Members
		//
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		unsafe global::CProMeasMarker* m_Marker;

		// Marker 
		//
		#region Marker
		
		// Valid
		//
		public unsafe bool Valid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				CheckUnmanagedClass();
				return NativeMethods.CProMeasMarker_Valid(m_Marker);        
			}
		}
		
		// Singular
		//
		public unsafe bool Singular
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				CheckUnmanagedClass();

				return NativeMethods.CProMeasMarker_Singular(m_Marker);
			}
		}
		
		// GetMarkerTypeFromFile
		//
		public static unsafe MarkerTypeEnum GetMarkerTypeFromFile(String fileName)
		{
			// The ANSI copy lives only for this call. It is freed before the native marker type is
			// converted.
			sbyte* cl = CProHelper.NativeString(fileName);		

			// Static, so there is no instance pointer to check with CheckUnmanagedClass.
			global::CProMeasMarker.MarkerType type = NativeMethods.CProMeasMarker_GetMarkerTypeFromFile(cl);
		
			CProHelper.ReleaseNativeString(cl);
			
			// Converts by numeric cast. A native value with no matching member passes through
			// unnamed; for example, 9 becomes (MarkerTypeEnum)9.
			return ManagedMarkerType(type);
		}	
				
		// MarkerType
		//
		public unsafe MarkerTypeEnum MarkerType
		{
			get { 
				CheckUnmanagedClass();

				return ManagedMarkerType(NativeMethods.CProMeasMarker_MarkerType(m_Marker)); 
			}
		}
		
		// CalibrationObject
		//
		public unsafe CProCalib.CProCalib CalibrationObject
		{
			set { 
				CheckUnmanagedClass();

				// Write-only. A null value throws NullReferenceException when GetUnmanagedClass is
				// called on it, before anything reaches the native side.
				NativeMethods.CProMeasMarker_CalibrationObject(m_Marker, (global::CProCalib*)value.GetUnmanagedClass()); 
			}
		}
		
		// ComputeResultsUsingMarkerPath
		//
		public unsafe bool ComputeResultsUsingMarkerPath
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { 
				 CheckUnmanagedClass();

				 return NativeMethods.CProMeasMarker_ComputeResultsUsingMarkerPath(m_Marker); 
			}
			 
			[param: MarshalAs(UnmanagedType.U1)]
			set { 
				CheckUnmanagedClass ();

				NativeMethods.CProMeasMarker_SetComputeResultsUsingMarkerPath(m_Marker, value); 
			}
		}
		
		#endregion

		#region Maximum Edges
		
		// MaxEdges
		//
		public unsafe int MaxEdges
		{
			get { 
				CheckUnmanagedClass();

				return NativeMethods.CProMeasMarker_MaxEdges(m_Marker); 
			}

			set { 
				CheckUnmanagedClass ();

				NativeMethods.CProMeasMarker_SetMaxEdges(m_Marker, value); 
			}
		}
		
		#endregion

		#region EdgeType 

		// EdgeType
		//
		public unsafe EdgeTypeEnum EdgeType
		{
			get { 
				 CheckUnmanagedClass();
		
				return ManagedEdgeType( NativeMethods.CProMeasMarker_EdgeType(m_Marker) ); 
			}

			set { 
				CheckUnmanagedClass ();

				NativeMethods.CProMeasMarker_SetEdgeType(m_Marker, NativeEdgeType(value)); 
			}
		}
	
		#endregion

		#region LevelType

		// LevelType
		//
		public unsafe LevelTypeEnum LevelType
		{
			get { 
				CheckUnmanagedClass();

				return ManagedLevelType(NativeMethods.CProMeasMarker_LevelType(m_Marker)); 
			}

			set { 
				CheckUnmanagedClass ();

				NativeMethods.CProMeasMarker_SetLevelType(m_Marker, NativeLevelType(value)); 
			}
		}
	
		#endregion

		#region SearchDirection
		
		// SearchDirection
		//
		public unsafe SearchDirectionEnum SearchDirection
		{
			get { 
				CheckUnmanagedClass();

				 // Casts the native value directly; this gives the same result as
				 // ManagedSearchDirection.
				 return (SearchDirectionEnum)NativeMethods.CProMeasMarker_SearchDirection(m_Marker); 
			}

			set { 
				CheckUnmanagedClass ();

				 NativeMethods.CProMeasMarker_SetSearchDirection(m_Marker, NativeSearchDirection(value)); 
			}
		}
		
		#endregion

	
		#region SlopeThreshold

		// SlopeThreshold
		//
		public unsafe float SlopeThresh
		{
			get { 
				CheckUnmanagedClass();

				return NativeMethods.CProMeasMarker_SlopeThresh(m_Marker); 
			}

			set { 
				CheckUnmanagedClass ();

				NativeMethods.CProMeasMarker_SetSlopeThresh(m_Marker, value); 
			}
		}
		
		#endregion
		
		#region LevelThreshold

		// LevelThreshold
		//
		public unsafe float LevelThresh
		{
			get { 
				CheckUnmanagedClass();

				return NativeMethods.CProMeasMarker_LevelThresh(m_Marker); 
			}

			set { 
				CheckUnmanagedClass ();

				NativeMethods.CProMeasMarker_SetLevelThresh(m_Marker, value); 
			}
		}
		
		#endregion
		
		#region SampleSpacing
		
		// Sample Spacing
		//
		public unsafe float SampleSpacing
		{
			get { 
				CheckUnmanagedClass();

				return NativeMethods.CProMeasMarker_SampleSpacing(m_Marker); 
			}

			set { 
				CheckUnmanagedClass ();

				NativeMethods.CProMeasMarker_SetSampleSpacing(m_Marker, value); 
			}
		}
		
		#endregion
		
		#region Smoothing
		
		// Smoothing
		//
		public unsafe int Smoothing
		{
			get { 
				CheckUnmanagedClass();

				return NativeMethods.CProMeasMarker_Smoothing(m_Marker); 
			}

			set { 
				CheckUnmanagedClass ();

				NativeMethods.CProMeasMarker_SetSmoothing(m_Marker, value); 
			}
		}
		
		#endregion

		// Operations
		//
		#region Execute
		
		// Execute
		//
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Execute(CPro.CProImage image)
		{
			CheckUnmanagedClass();

			// A null image throws NullReferenceException before the native call.
			return NativeMethods.CProMeasMarker_Execute(m_Marker, (CProImage*)image.GetUnmanagedClass());
		}

		#endregion

		#region Clear Results
		
		// ClearResults
		//
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ClearResults()
		{
			CheckUnmanagedClass();

			return NativeMethods.CProMeasMarker_ClearResults(m_Marker);
		}

		#endregion
		
		#region Load & Save

		// LoadFile
		//
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Load(String fileName)
		{

			CheckUnmanagedClass();	

			sbyte* cl = CProHelper.NativeString(fileName);		

			// The file name copy is released right after the call returns, and the result is held
			// until then.
			bool result = NativeMethods.CProMeasMarker_Load(m_Marker, cl);
		
			CProHelper.ReleaseNativeString(cl);
	
			return result;
		}
		
		// SaveFile
		//
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Save(String fileName)
		{
			CheckUnmanagedClass();
	
			sbyte * cl = CProHelper.NativeString(fileName);	

			bool result = NativeMethods.CProMeasMarker_Save(m_Marker, cl); 

			CProHelper.ReleaseNativeString(cl);
	
			return result;
		}
		
		#endregion

		#region Accessors

		// GetUnmanagedClass
		//
		// Needed so I have access to unamanged class
		// all the time, and also that they are private to
		// other programmers, so class design complete
		// has control over access.
		//
		internal unsafe global::CProMeasMarker* GetUnmanagedClass()
		{
			CheckUnmanagedClass();

			return (m_Marker);
		}

		#endregion
		
		#region Enum Conversions

		// NativeMarkerType
		//
		internal static unsafe global::CProMeasMarker.MarkerType NativeMarkerType(MarkerTypeEnum _MarkerType)
		{
			// All of these conversions are plain casts. The managed and native enums must
			// therefore keep identical numeric values; for example, EdgePeakOrValley must stay 5
			// on both sides.
			return (global::CProMeasMarker.MarkerType)(_MarkerType);
		}
		
		// ManagedMarkerType
		//
		internal static unsafe MarkerTypeEnum ManagedMarkerType(global::CProMeasMarker.MarkerType _MarkerType)
		{
			return (MarkerTypeEnum)(_MarkerType);
		}
		
		// NativeEdgeType
		//
		internal static unsafe global::CProMeasMarker.EdgeType NativeEdgeType(EdgeTypeEnum _EdgeType)
		{
			return (global::CProMeasMarker.EdgeType)(_EdgeType);
		}
		
		// ManagedEdgeType
		//
		internal static unsafe EdgeTypeEnum ManagedEdgeType(global::CProMeasMarker.EdgeType _EdgeType)
		{
			return (EdgeTypeEnum)(_EdgeType);
		}
		
		// NativeCaliperPolarityType
		//
		internal static unsafe global::CProMeasMarker.CaliperPolarityType NativeCaliperPolarityType(CaliperPolarityTypeEnum  _CaliperPolarityType)
		{
			return (global::CProMeasMarker.CaliperPolarityType)(_CaliperPolarityType);
		}
		
		// ManagedCaliperPolarityType
		//
		internal static unsafe CaliperPolarityTypeEnum ManagedCaliperPolarityType(global::CProMeasMarker.CaliperPolarityType _CaliperPolarityType)
		{
			return (CaliperPolarityTypeEnum)(_CaliperPolarityType);
		}
		
		// NativeLevelType
		//
		internal static unsafe global::CProMeasMarker.LevelType NativeLevelType(LevelTypeEnum _LevelType)
		{
			return (global::CProMeasMarker.LevelType )(_LevelType);
		}
		
		// ManagedLevelType
		//
		internal static unsafe LevelTypeEnum ManagedLevelType(global::CProMeasMarker.LevelType _LevelType)
		{
			return (LevelTypeEnum)(_LevelType);
		}
		
		// NativeSearchDirection
		//
		internal static unsafe global::CProMeasMarker.SearchDirection NativeSearchDirection(SearchDirectionEnum _SearchDirection)
		{
			return (global::CProMeasMarker.SearchDirection)(_SearchDirection);
		}
		
		// ManagedSearchDirection
		//
		internal static unsafe SearchDirectionEnum ManagedSearchDirection(global::CProMeasMarker.SearchDirection _SearchDirection)
		{
			return (SearchDirectionEnum)(_SearchDirection);
		}
		
		#endregion

		#region Remote Accessors

		// SetUnmanagedClass
		//
		// Needed so I have access to unamanged class
		// all the time, and also that they are private to
		// other programmers, so class design complete
		// has control over access.
		//
		// This routine also has to pass the unmanaged pointer
		// up to the base class.
		//
		private protected unsafe void SetUnmanagedClass(global::CProMeasMarker* unmanagedClass)
		{
			// Stores the pointer first, then forwards it, so this level and the base both hold the
			// same address. Derived constructors reach this through their own SetUnmanagedClass.
			m_Marker = unmanagedClass;

			UpdateBaseClass ();
		}
		
		// UpdateBaseClass
		//
		// All accessors have their own local copy of m_Marker. However,
		// the m_Operator object also needs to know about it for the
		// sake of memory operations like Dispose. (Since m_Marker is derived 
		// from CProOperator). Remember that this is unique, and passing
		// around different class pointers is very different from just
		// sharing even though we all want to share.
		//
		private unsafe void UpdateBaseClass()
		{
			// C# pointer casts reinterpret the address without any adjustment. This is only
			// correct while the native CProOperator part starts at the same address as the marker.
			base.SetUnmanagedClass ((CProOperator *)m_Marker);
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
			// The #define DEBUG at the top of this file means these Debug.Assert calls are
			// compiled in every build configuration, because the Conditional check applies to the
			// calling file.
			System.Diagnostics.Debug.Assert (m_Marker != null, "Native CProMarker pointer is null");
		}
		
		#endregion

		#region Constructor

		// Constructor
		//
		// Standard constructor
		//
		private protected CProMeasMarker()
		{
		}
		
		#endregion
		
		#region Release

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
			// Only the managed reference is cleared. This class issues no native delete itself.
			m_Marker = null;
		}
		
		// Dispose
		//
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			// The finally guarantees that base.Dispose runs with the same flag even if clearing
			// fails. Each level clears its own pointer before its base runs.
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

// Stand-in for the native Sapera Processing measurement library (its types and the entry
// points that the wrapper calls), which can't be had. A native object is a GCHandle to a
// managed object: a NativeMarker for every marker kind, composite or basic. The value
// structs are real memory. See NativeMarker.cs for the measurement itself.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using static CProMeasMarker;
using CPro = DALSA.SaperaProcessing.CPro;

internal struct CProOperator { }
internal struct CProImage { }
internal struct CProVector { }
internal struct CProCalib { }
internal struct CProRgb { public uint Value; }
internal struct CProHsv { public uint Value; }
internal struct CProYuv { public uint Value; }
internal struct CProLab { public uint Value; }
internal struct CProColorUByte { public uint Value; }
internal struct CProMeasMarkerBasic { }
internal struct CProMeasMarkerLine { }
internal struct CProMeasMarkerArc { }
internal struct CProMeasMarkerCircle { }
internal struct CProMeasMarkerPolyLine { }

internal struct CProMeasMarker
{
	public enum MarkerType { MarkerUnknown = -1, MarkerLine, MarkerPolyLine, MarkerCircle, MarkerArc, MarkerRake, MarkerSpoke, MarkerPartialSpoke, MarkerBullsEye, MarkerRainbow }
	public enum EdgeType { EdgeRising, EdgeFalling, EdgeRisingOrFalling, EdgePeak, EdgeValley, EdgePeakOrValley }
	public enum CaliperPolarityType { CaliperPositivePolarity, CaliperNegativePolarity, CaliperBothPolarity }
	public enum LevelType { LevelRelative, LevelAbsolute }
	public enum SearchDirection { SearchForward, SearchBackward }
}

internal static unsafe class NativeMethods
{
	internal struct CProMeasMarkerComposite { }
	internal struct CProMeasMarkerRake { }
	internal struct CProMeasMarkerSpoke { }
	internal struct CProMeasMarkerPartialSpoke { }
	internal struct CProMeasMarkerBullsEye { }
	internal struct CProMeasMarkerRainbow { }
	internal struct CProMeasBasic
	{
		public enum PointIntersectType { PointIntersectNone = -1, PointOnSeg1, PointOnSeg2, PointOnBoth, PointOnNone }
	}

	static object Target(void* p) => GCHandle.FromIntPtr((IntPtr)p).Target;
	static NativeMarker M(void* p) => (NativeMarker)Target(p);
	static IntPtr New(object state) => GCHandle.ToIntPtr(GCHandle.Alloc(state));
	static string Str(sbyte* s) => Marshal.PtrToStringAnsi((IntPtr)s);

	// Objects
	public static global::CProMeasMarker* CProMeasMarker_new(MarkerType type) => (global::CProMeasMarker*)New(new NativeMarker { Kind = type });
	public static CProMeasBasic* CProMeasBasic_new() => (CProMeasBasic*)New(new object());
	public static void CProOperator_delete(void* p) => GCHandle.FromIntPtr((IntPtr)p).Free();
	public static bool IsValid(void* p) => p != null;
	public static void Assign(void* to, void* from) { if (Target(from) is NativeMarker m) m.CopyTo(M(to)); }
	public static void CProMeasMarkerLine_Clone(void* to, void* from) => Assign(to, from);
	public static void CProMeasMarkerArc_Clone(void* to, void* from) => Assign(to, from);
	public static void CProMeasMarkerCircle_Clone(void* to, void* from) => Assign(to, from);
	public static void CProMeasMarkerPolyLine_Clone(void* to, void* from) => Assign(to, from);

	// Marker
	public static bool CProMeasMarker_Valid(void* p) => M(p).Results != null;
	public static bool CProMeasMarker_Singular(void* p) => M(p).Singular;
	public static MarkerType CProMeasMarker_MarkerType(void* p) => M(p).Kind;
	public static MarkerType CProMeasMarker_GetMarkerTypeFromFile(sbyte* file) => NativeMarker.KindOfFile(Str(file));
	public static bool CProMeasMarker_Load(void* p, sbyte* file) => M(p).Load(Str(file));
	public static bool CProMeasMarker_Save(void* p, sbyte* file) => M(p).Save(Str(file));
	public static void CProMeasMarker_CalibrationObject(void* p, global::CProCalib* calib) => M(p).Units = (float)Target(calib);
	public static bool CProMeasMarker_Execute(void* p, CProImage* image) => M(p).Execute((byte[,])Target(image));
	public static bool CProMeasMarker_ClearResults(void* p) { M(p).Results = null; return true; }
	public static bool CProMeasMarker_ComputeResultsUsingMarkerPath(void* p) => M(p).ComputeResultsUsingMarkerPath;
	public static void CProMeasMarker_SetComputeResultsUsingMarkerPath(void* p, bool v) => M(p).ComputeResultsUsingMarkerPath = v;
	public static int CProMeasMarker_MaxEdges(void* p) => M(p).MaxEdges;
	public static void CProMeasMarker_SetMaxEdges(void* p, int v) => M(p).MaxEdges = v;
	public static EdgeType CProMeasMarker_EdgeType(void* p) => M(p).EdgeType;
	public static void CProMeasMarker_SetEdgeType(void* p, EdgeType v) => M(p).EdgeType = v;
	public static LevelType CProMeasMarker_LevelType(void* p) => M(p).LevelType;
	public static void CProMeasMarker_SetLevelType(void* p, LevelType v) => M(p).LevelType = v;
	public static SearchDirection CProMeasMarker_SearchDirection(void* p) => M(p).SearchDirection;
	public static void CProMeasMarker_SetSearchDirection(void* p, SearchDirection v) => M(p).SearchDirection = v;
	public static float CProMeasMarker_SlopeThresh(void* p) => M(p).SlopeThresh;
	public static void CProMeasMarker_SetSlopeThresh(void* p, float v) => M(p).SlopeThresh = v;
	public static float CProMeasMarker_LevelThresh(void* p) => M(p).LevelThresh;
	public static void CProMeasMarker_SetLevelThresh(void* p, float v) => M(p).LevelThresh = v;
	public static float CProMeasMarker_SampleSpacing(void* p) => M(p).SampleSpacing;
	public static void CProMeasMarker_SetSampleSpacing(void* p, float v) => M(p).SampleSpacing = v;
	public static int CProMeasMarker_Smoothing(void* p) => M(p).Smoothing;
	public static void CProMeasMarker_SetSmoothing(void* p, int v) => M(p).Smoothing = v;

	// Basic markers: their only element
	public static float CProMeasMarkerBasic_GetAverageSeparation(void* p) => GetAverageSeparation(p);
	public static float CProMeasMarkerBasic_GetMaxSeparation(void* p) => GetMaxSeparation(p);
	public static float CProMeasMarkerBasic_GetMinSeparation(void* p) => GetMinSeparation(p);
	public static float CProMeasMarkerBasic_GetAverageSpacing(void* p) => GetAverageSpacing(p);
	public static float CProMeasMarkerBasic_GetMaxSpacing(void* p) => GetMaxSpacing(p);
	public static float CProMeasMarkerBasic_GetMinSpacing(void* p) => GetMinSpacing(p);
	public static float CProMeasMarkerBasic_GetAverageWidth(void* p) => GetAverageWidth(p);
	public static float CProMeasMarkerBasic_GetMaxWidth(void* p) => GetMaxWidth(p);
	public static float CProMeasMarkerBasic_GetMinWidth(void* p) => GetMinWidth(p);
	public static float CProMeasMarkerBasic_GetAverageInterSpacing(void* p) => GetAverageInterSpacing(p);
	public static float CProMeasMarkerBasic_GetMaxInterSpacing(void* p) => GetMaxInterSpacing(p);
	public static float CProMeasMarkerBasic_GetMinInterSpacing(void* p) => GetMinInterSpacing(p);
	public static float CProMeasMarkerBasic_GetAverageInterWidth(void* p) => GetAverageInterWidth(p);
	public static float CProMeasMarkerBasic_GetMaxInterWidth(void* p) => GetMaxInterWidth(p);
	public static float CProMeasMarkerBasic_GetMinInterWidth(void* p) => GetMinInterWidth(p);

	// Line
	public static CaliperPolarityType CProMeasMarkerLine_CaliperPolarityType(void* p) => M(p).CaliperPolarityType;
	public static void CProMeasMarkerLine_SetCaliperPolarityType(void* p, CaliperPolarityType v) => M(p).CaliperPolarityType = v;
	public static float CProMeasMarkerLine_GetExtremumDistance(void* p) => GetExtremumDistance(p, 0);
	public static float CProMeasMarkerLine_GetInsideDistanceCaliper(void* p) => GetInsideDistanceCaliper(p, 0);
	public static float CProMeasMarkerLine_GetOutsideDistanceCaliper(void* p) => GetOutsideDistanceCaliper(p, 0);

	// Arc, circle, polyline
	public static float CProMeasMarkerArc_Radius(void* p) => M(p).Radius;
	public static float CProMeasMarkerArc_StartAngle(void* p) => M(p).StartAngle;
	public static float CProMeasMarkerArc_EndAngle(void* p) => M(p).EndAngle;
	public static bool CProMeasMarkerArc_Clockwise(void* p) => M(p).Clockwise;
	public static float CProMeasMarkerCircle_Radius(void* p) => M(p).Radius;
	public static void CProMeasMarkerPolyLine_SetPointVector(void* p, global::CProVector* v) =>
		M(p).Points = ((List<object>)Target(v)).Cast<CPro.CProFPoint>().SelectMany(q => new[] { q.x, q.y }).ToArray();

	// Composite markers: one element (index) or all (-1)
	public static int GetNumElement(void* p) => M(p).NumElement;
	public static void SetNumElement(void* p, int v) => M(p).NumElement = v;
	public static void GetEdgeList(void* p, global::CProVector* v, int i) => Fill(v, M(p).Measured(i).Edges.Select(e => Point(e.X, e.Y)));
	public static void GetPathPoints(void* p, global::CProVector* v, int i) => Fill(v, M(p).Measured(i).Samples.Select(q => Point(q.X, q.Y)));
	public static void GetEdgeDistanceFromStartPoint(void* p, global::CProVector* v, int i) => Fill(v, M(p).Measured(i).Edges.Select(e => (object)(float)(e.S * M(p).Units)));
	static object Point(double x, double y) => new CPro.CProFPoint((float)x, (float)y);
	static void Fill(global::CProVector* v, IEnumerable<object> items) => ((List<object>)Target(v)).AddRange(items);

	public static float GetAverageSeparation(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.Separation, i, NativeMarker.Stat.Average);
	public static float GetMaxSeparation(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.Separation, i, NativeMarker.Stat.Max);
	public static float GetMinSeparation(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.Separation, i, NativeMarker.Stat.Min);
	public static float GetAverageSpacing(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.Spacing, i, NativeMarker.Stat.Average);
	public static float GetMaxSpacing(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.Spacing, i, NativeMarker.Stat.Max);
	public static float GetMinSpacing(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.Spacing, i, NativeMarker.Stat.Min);
	public static float GetAverageWidth(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.Width, i, NativeMarker.Stat.Average);
	public static float GetMaxWidth(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.Width, i, NativeMarker.Stat.Max);
	public static float GetMinWidth(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.Width, i, NativeMarker.Stat.Min);
	public static float GetAverageInterSpacing(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.InterSpacing, i, NativeMarker.Stat.Average);
	public static float GetMaxInterSpacing(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.InterSpacing, i, NativeMarker.Stat.Max);
	public static float GetMinInterSpacing(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.InterSpacing, i, NativeMarker.Stat.Min);
	public static float GetAverageInterWidth(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.InterWidth, i, NativeMarker.Stat.Average);
	public static float GetMaxInterWidth(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.InterWidth, i, NativeMarker.Stat.Max);
	public static float GetMinInterWidth(void* p, int i = -1) => M(p).Result(NativeMarker.Distance.InterWidth, i, NativeMarker.Stat.Min);

	// Rake
	public static float GetAngle(void* p) => M(p).Angle;
	public static void SetAngle(void* p, float v) => M(p).Angle = v;
	public static CaliperPolarityType GetCaliperPolarityType(void* p) => M(p).CaliperPolarityType;
	public static void SetCaliperPolarityType(void* p, CaliperPolarityType v) => M(p).CaliperPolarityType = v;
	public static float GetMaxFitDistanceFromStartPoint(void* p) => M(p).MaxFitDistanceFromStartPoint;
	public static void SetMaxFitDistanceFromStartPoint(void* p, float v) => M(p).MaxFitDistanceFromStartPoint = v;
	public static float GetMinFitDistanceFromStartPoint(void* p) => M(p).MinFitDistanceFromStartPoint;
	public static void SetMinFitDistanceFromStartPoint(void* p, float v) => M(p).MinFitDistanceFromStartPoint = v;
	public static float GetExtremumDistance(void* p, int i) => M(p).Caliper(NativeMarker.Distance.Extremum, i);
	public static float GetInsideDistanceCaliper(void* p, int i) => M(p).Caliper(NativeMarker.Distance.Inside, i);
	public static float GetOutsideDistanceCaliper(void* p, int i) => M(p).Caliper(NativeMarker.Distance.Outside, i);
	public static float GetAverageExtremumDistance(void* p) => M(p).Caliper(NativeMarker.Distance.Extremum, NativeMarker.Stat.Average);
	public static float GetMaxExtremumDistance(void* p) => M(p).Caliper(NativeMarker.Distance.Extremum, NativeMarker.Stat.Max);
	public static float GetMinExtremumDistance(void* p) => M(p).Caliper(NativeMarker.Distance.Extremum, NativeMarker.Stat.Min);
	public static float GetAverageInsideDistanceCaliper(void* p) => M(p).Caliper(NativeMarker.Distance.Inside, NativeMarker.Stat.Average);
	public static float GetMaxInsideDistanceCaliper(void* p) => M(p).Caliper(NativeMarker.Distance.Inside, NativeMarker.Stat.Max);
	public static float GetMinInsideDistanceCaliper(void* p) => M(p).Caliper(NativeMarker.Distance.Inside, NativeMarker.Stat.Min);
	public static float GetAverageOutsideDistanceCaliper(void* p) => M(p).Caliper(NativeMarker.Distance.Outside, NativeMarker.Stat.Average);
	public static float GetMaxOutsideDistanceCaliper(void* p) => M(p).Caliper(NativeMarker.Distance.Outside, NativeMarker.Stat.Max);
	public static float GetMinOutsideDistanceCaliper(void* p) => M(p).Caliper(NativeMarker.Distance.Outside, NativeMarker.Stat.Min);
	public static float GetAngleOfFittedLine(void* p) => M(p).Fit(0);
	public static float GetDistanceToOriginOfFittedLine(void* p) => M(p).Fit(1);
	public static float GetFittedQuality(void* p) => M(p).Fit(2);

	// Spoke, partial spoke, bulls-eye, rainbow
	public static float GetRadius1(void* p) => M(p).Radius1;
	public static float GetRadius2(void* p) => M(p).Radius2;
	public static float GetStartAngle(void* p) => M(p).StartAngle;
	public static float GetEndAngle(void* p) => M(p).EndAngle;
	public static bool GetClockwise(void* p) => M(p).Clockwise;
	public static float GetRadiusOfElement(void* p, int i) => (float)M(p).RadiusOfElement(i);
	public static float GetMaxFitRadius(void* p) => M(p).MaxFitRadius;
	public static void SetMaxFitRadius(void* p, float v) => M(p).MaxFitRadius = v;
	public static float GetMinFitRadius(void* p) => M(p).MinFitRadius;
	public static void SetMinFitRadius(void* p, float v) => M(p).MinFitRadius = v;
	public static float GetFittedRadius(void* p) => M(p).Fit(0);
	public static float GetFittedCircumference(void* p) => M(p).Fit(1);

	// Value structs
	static void Put<T>(void* t, params T[] v) where T : unmanaged { for (int k = 0; k < v.Length; k++) ((T*)t)[k] = v[k]; }
	public static void NativeCProFPoint_init(CProFPoint* t, float x, float y) => Put(t, x, y);
	public static void NativeCProPoint_init(CProPoint* t, int x, int y) => Put(t, x, y);
	public static void NativeCProRect_init(CProRect* t, int x, int y, int width, int height) => Put(t, x, y, width, height);
	public static void NativeCProComplex_init(CProComplex* t, float real, float imag) => Put(t, real, imag);
	public static void NativeCProColorFloat_init(CProColorFloat* t, float x, float y, float z) => Put(t, x, y, z);
	public static void NativeCProRgb_init(CProRgb* t, uint v) => t->Value = v;
	public static void NativeCProHsv_init(CProHsv* t, uint v) => t->Value = v;
	public static void NativeCProYuv_init(CProYuv* t, uint v) => t->Value = v;
	public static void NativeCProLab_init(CProLab* t, uint v) => t->Value = v;
	public static void NativeCProColorUByte_init(CProColorUByte* t, uint v) => t->Value = v;
	public static void NativeCProRect_delete(CProRect* t) => Marshal.FreeHGlobal((IntPtr)t);
	public static void NativeCProColorFloat_delete(CProColorFloat* t) => Marshal.FreeHGlobal((IntPtr)t);
	public static void CProSwap<T>(T* a, T* b) where T : unmanaged { T c = *a; *a = *b; *b = c; }
}

#define DEBUG

using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DALSA.SaperaProcessing.CProMeasurement
{
    public abstract unsafe class CProMeasMarkerComposite : CProMeasMarker
    {
        #region Members

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private unsafe NativeMethods.CProMeasMarkerComposite* m_MarkerComposite;

        #endregion

        #region Properties

        public CPro.CProVector get_EdgeList(int index)
        {
            CheckUnmanagedClass();
            CPro.CProVector vector = new CPro.CProVector();
            NativeMethods.GetEdgeList(this.m_MarkerComposite, (CProVector*)vector.GetUnmanagedClass(), index);
            return vector;
        }

        public CPro.CProVector get_PathPoints(int index)
        {
            CheckUnmanagedClass();
            CPro.CProVector vector = new CPro.CProVector();
            NativeMethods.GetPathPoints(this.m_MarkerComposite, (CProVector*)vector.GetUnmanagedClass(), index);
            return vector;
        }

        public CPro.CProVector get_EdgeDistanceFromStartPoint(int index)
        {
            CheckUnmanagedClass();
            CPro.CProVector vector = new CPro.CProVector();
            NativeMethods.GetEdgeDistanceFromStartPoint(this.m_MarkerComposite, (CProVector*)vector.GetUnmanagedClass(), index);
            return vector;
        }

        public int NumElement
        {
            get
            {
                CheckUnmanagedClass();
                int retVal = NativeMethods.GetNumElement(this.m_MarkerComposite);
                return retVal;
            }

            set
            {
                CheckUnmanagedClass();
                NativeMethods.SetNumElement(this.m_MarkerComposite, value);
            }
        }

		#endregion

		#region Methods

        public float GetAverageSeparation(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAverageSeparation(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetAverageSeparation()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAverageSeparation(this.m_MarkerComposite);
            return retVal;
        }

        public float GetMaxSeparation(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMaxSeparation(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetMaxSeparation()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMaxSeparation(this.m_MarkerComposite);
            return retVal;
        }

        public float GetMinSeparation(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMinSeparation(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetMinSeparation()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMinSeparation(this.m_MarkerComposite);
            return retVal;
        }

        public float GetAverageSpacing(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAverageSpacing(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetAverageSpacing()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAverageSpacing(this.m_MarkerComposite);
            return retVal;
        }

        public float GetMaxSpacing(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMaxSpacing(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetMaxSpacing()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMaxSpacing(this.m_MarkerComposite);
            return retVal;
        }

        public float GetMinSpacing(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMinSpacing(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetMinSpacing()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMinSpacing(this.m_MarkerComposite);
            return retVal;
        }

        public float GetAverageWidth(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAverageWidth(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetAverageWidth()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAverageWidth(this.m_MarkerComposite);
            return retVal;
        }

        public float GetMaxWidth(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMaxWidth(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetMaxWidth()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMaxWidth(this.m_MarkerComposite);
            return retVal;
        }

        public float GetMinWidth(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMinWidth(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetMinWidth()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMinWidth(this.m_MarkerComposite);
            return retVal;
        }

        public float GetAverageInterSpacing(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAverageInterSpacing(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetAverageInterSpacing()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAverageInterSpacing(this.m_MarkerComposite);
            return retVal;
        }

        public float GetMaxInterSpacing(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMaxInterSpacing(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetMaxInterSpacing()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMaxInterSpacing(this.m_MarkerComposite);
            return retVal;
        }

        public float GetMinInterSpacing(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMinInterSpacing(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetMinInterSpacing()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMinInterSpacing(this.m_MarkerComposite);
            return retVal;
        }

        public float GetAverageInterWidth(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAverageInterWidth(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetAverageInterWidth()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAverageInterWidth(this.m_MarkerComposite);
            return retVal;
        }

        public float GetMaxInterWidth(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMaxInterWidth(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetMaxInterWidth()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMaxInterWidth(this.m_MarkerComposite);
            return retVal;
        }

        public float GetMinInterWidth(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMinInterWidth(this.m_MarkerComposite, index);
            return retVal;
        }

        public float GetMinInterWidth()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMinInterWidth(this.m_MarkerComposite);
            return retVal;
        }

		#endregion

        #region Native passthrough

        internal unsafe NativeMethods.CProMeasMarkerComposite* GetUnmanagedClass()
        {
            CheckUnmanagedClass();
            return this.m_MarkerComposite;
        }

        #endregion

        #region Constructors and destructors

        #region Constructors

        /// <summary>Default constructor</summary>
        private protected CProMeasMarkerComposite()
        {
            this.InitNoMemAlloc();
        }

        private void InitNoMemAlloc()
        {
            this.m_MarkerComposite = (NativeMethods.CProMeasMarkerComposite*)IntPtr.Zero;
        }

        /// <summary>Set the CProMeasMarkerComposite class. This is to be used by the derived 
        /// classes.</summary>
        /// <param name="unmanagedClass">The CProMeasMarkerComposite class.</param>
        private protected unsafe void SetUnmanagedClass(NativeMethods.CProMeasMarkerComposite* unmanagedClass)
        {
            this.m_MarkerComposite = unmanagedClass;
            UpdateBaseClass();
        }

        private unsafe void UpdateBaseClass()
        {
            base.SetUnmanagedClass((global::CProMeasMarker*)this.m_MarkerComposite);
        }

        #endregion

        #region Destructor

        private void DestructNoMemAlloc()
        {
            this.InitNoMemAlloc();
        }

        #region Protected destructors

        /// <summary>Method with code common to Dispose() and Finalize().
        /// This method is only called once by Dispose() or by Finalize().</summary>
        /// <param name="disposing">Indicate if invocation is from Dispose() or Finalize()</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                try
                {
                    this.DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region Other stuff

        private unsafe void CheckUnmanagedClass()
        {
            Debug.Assert(this.m_MarkerComposite != (NativeMethods.CProMeasMarkerComposite*)IntPtr.Zero,
                "Native CProMarker pointer is null");
        }

        #endregion
    }

    #region Derived classes

    /// <summary>CProMeasMarkerRake represents all the results of a rake operation.</summary>
    public unsafe partial class CProMeasMarkerRake : CProMeasMarkerComposite
    {
        #region Constructors and destructors

        #region Destructor

        private void DestructNoMemAlloc()
        {
            this.InitNoMemAlloc();
        }

        #region Protected destructors

        /// <summary>Method with code common to Dispose() and Finalize().
        /// This method is only called once by Dispose() or by Finalize().</summary>
        /// <param name="disposing">Indicate if invocation is from Dispose() or Finalize()</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                try
                {
                    this.DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region Members

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private unsafe NativeMethods.CProMeasMarkerRake* m_MarkerRake;

		#endregion

        #region Properties

        public CProMeasMarkerRake Clone()
        {
            CProMeasMarkerRake rake = new CProMeasMarkerRake();
            NativeMethods.Assign(rake.GetUnmanagedClass(), GetUnmanagedClass());
            return rake;
        }

        public float Angle
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetAngle(this.m_MarkerRake);
                return retVal;
            }
            set
            {
                CheckUnmanagedClass();
                NativeMethods.SetAngle(this.m_MarkerRake, value);
            }
        }

        public CProMeasMarker.CaliperPolarityTypeEnum CaliperPolarityType
        {
            get
            {
                CheckUnmanagedClass();
                return CProMeasMarker.ManagedCaliperPolarityType(
                    NativeMethods.GetCaliperPolarityType(this.m_MarkerRake));
            }
            set
            {
                CheckUnmanagedClass();
                NativeMethods.SetCaliperPolarityType(this.m_MarkerRake, NativeCaliperPolarityType(value));
            }
        }

        public float MaxFitDistanceFromStartPoint
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetMaxFitDistanceFromStartPoint(this.m_MarkerRake);
                return retVal;
            }
            set
            {
                CheckUnmanagedClass();
                NativeMethods.SetMaxFitDistanceFromStartPoint(this.m_MarkerRake, value);
            }
        }

        public float MinFitDistanceFromStartPoint
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetMinFitDistanceFromStartPoint(this.m_MarkerRake);
                return retVal;
            }
            set
            {
                CheckUnmanagedClass();
                NativeMethods.SetMinFitDistanceFromStartPoint(this.m_MarkerRake, value);
            }
        }

        #endregion

        #region Methods

        public float GetAverageExtremumDistance()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAverageExtremumDistance(this.m_MarkerRake);
            return retVal;
        }

        public float GetMaxExtremumDistance()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMaxExtremumDistance(this.m_MarkerRake);
            return retVal;
        }

        public float GetMinExtremumDistance()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMinExtremumDistance(this.m_MarkerRake);
            return retVal;
        }

        public float GetExtremumDistance(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetExtremumDistance(this.m_MarkerRake, index);
            return retVal;
        }

        public float GetAverageInsideDistanceCaliper()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAverageInsideDistanceCaliper(this.m_MarkerRake);
            return retVal;
        }

        public float GetMaxInsideDistanceCaliper()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMaxInsideDistanceCaliper(this.m_MarkerRake);
            return retVal;
        }

        public float GetMinInsideDistanceCaliper()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMinInsideDistanceCaliper(this.m_MarkerRake);
            return retVal;
        }

        public float GetInsideDistanceCaliper(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetInsideDistanceCaliper(this.m_MarkerRake, index);
            return retVal;
        }

        public float GetAverageOutsideDistanceCaliper()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAverageOutsideDistanceCaliper(this.m_MarkerRake);
            return retVal;
        }

        public float GetMaxOutsideDistanceCaliper()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMaxOutsideDistanceCaliper(this.m_MarkerRake);
            return retVal;
        }

        public float GetMinOutsideDistanceCaliper()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetMinOutsideDistanceCaliper(this.m_MarkerRake);
            return retVal;
        }

        public float GetOutsideDistanceCaliper(int index)
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetOutsideDistanceCaliper(this.m_MarkerRake, index);
            return retVal;
        }

        public float GetAngleOfFittedLine()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetAngleOfFittedLine(this.m_MarkerRake);
            return retVal;
        }

        public float GetDistanceToOriginOfFittedLine()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetDistanceToOriginOfFittedLine(this.m_MarkerRake);
            return retVal;
        }

        public float GetFittedQuality()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetFittedQuality(this.m_MarkerRake);
            return retVal;
        }

        public float GetDistanteToOriginOfFittedLine()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetDistanceToOriginOfFittedLine(this.m_MarkerRake);
            return retVal;
        }

        #endregion

        #region Native passthrough

        internal unsafe NativeMethods.CProMeasMarkerRake* GetUnmanagedClass()
        {
            CheckUnmanagedClass();
            return this.m_MarkerRake;
        }

        #endregion

        #region Constructors and destructors

        #region Constructors

        private unsafe void UpdateBaseClass()
        {
            SetUnmanagedClass((NativeMethods.CProMeasMarkerComposite*)this.m_MarkerRake);
        }

        #endregion

        #endregion

        #region Other stuff

        private unsafe void CheckUnmanagedClass()
        {
            Debug.Assert(this.m_MarkerRake != (NativeMethods.CProMeasMarkerRake*)IntPtr.Zero,
                "Native CProMeasMarkerRake pointer is null");
        }

        #endregion
    }

    /// <summary>CProMeasMarkerSpoke represents all the results of a spoke operation.</summary>
    public unsafe partial class CProMeasMarkerSpoke : CProMeasMarkerComposite
    {
        #region Constructors and destructors

        #region Destructor

        private void DestructNoMemAlloc()
        {
            this.InitNoMemAlloc();
        }

        #region Protected destructors

        /// <summary>Method with code common to Dispose() and Finalize().
        /// This method is only called once by Dispose() or by Finalize().</summary>
        /// <param name="disposing">Indicate if invocation is from Dispose() or Finalize()</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                try
                {
                    this.DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region Members

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		/// <summary>The unmanaged object pointer</summary>
        private unsafe NativeMethods.CProMeasMarkerSpoke* m_MarkerSpoke;

		#endregion

        #region Properties

        public CProMeasMarkerSpoke Clone()
        {
            CProMeasMarkerSpoke spoke = new CProMeasMarkerSpoke();
            NativeMethods.Assign(spoke.GetUnmanagedClass(), GetUnmanagedClass());
            return spoke;
        }

        public float Radius1
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetRadius1(this.m_MarkerSpoke);

                return retVal;
            }
        }

        public float Radius2
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetRadius2(this.m_MarkerSpoke);

                return retVal;
            }
        }

        public float MaxFitRadius
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetMaxFitRadius(this.m_MarkerSpoke);
                return retVal;
            }
            set
            {
                CheckUnmanagedClass();
                NativeMethods.SetMaxFitRadius(this.m_MarkerSpoke, value);
            }
        }

        public float MinFitRadius
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetMinFitRadius(this.m_MarkerSpoke);
                return retVal;
            }
            set
            {
                CheckUnmanagedClass();
                NativeMethods.SetMinFitRadius(this.m_MarkerSpoke, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>Retrieve the fitted radius given after a spoke operation.</summary>
        /// <returns>Radius</returns>
        public float GetFittedRadius()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetFittedRadius(this.m_MarkerSpoke);
            return retVal;
        }
 
        /// <summary>Retrieve the "fitted quality" given after a spoke operation.</summary>
        /// <returns>Fitted quality</returns>
        public float GetFittedQuality()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetFittedQuality(this.m_MarkerSpoke);
            return retVal;
        }

        /// <summary>Retrieve the fitted circumference given after a spoke operation.</summary>
        /// <returns>Circumference</returns>
        public float GetFittedCircumference()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetFittedCircumference(this.m_MarkerSpoke);
            return retVal;
        }

        #endregion

        #region Native passthrough

        internal unsafe NativeMethods.CProMeasMarkerSpoke* GetUnmanagedClass()
        {
            CheckUnmanagedClass();
            return this.m_MarkerSpoke;
        }

        #endregion

        #region Constructors and destructors

        #region Constructors

        private unsafe void UpdateBaseClass()
        {
            SetUnmanagedClass((NativeMethods.CProMeasMarkerComposite*)this.m_MarkerSpoke);
        }

        #endregion

        #endregion

        #region Other stuff

        private unsafe void CheckUnmanagedClass()
        {
            Debug.Assert(this.m_MarkerSpoke != (NativeMethods.CProMeasMarkerSpoke*)IntPtr.Zero,
                "Native CProMeasMarkerSpoke pointer is null");
        }

        #endregion
    }

    /// <summary>CProMeasMarkerPartialSpoke represents all the results of a partial spoke
    /// operation.</summary>
    public unsafe partial class CProMeasMarkerPartialSpoke : CProMeasMarkerComposite
    {
        #region Constructors and destructors

        #region Destructor

        private void DestructNoMemAlloc()
        {
            this.InitNoMemAlloc();
        }

        #region Protected destructors

        /// <summary>Method with code common to Dispose() and Finalize().
        /// This method is only called once by Dispose() or by Finalize().</summary>
        /// <param name="disposing">Indicate if invocation is from Dispose() or Finalize()</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                try
                {
                    this.DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region Members

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		/// <summary>The unmanaged object pointer</summary>
        private unsafe NativeMethods.CProMeasMarkerPartialSpoke* m_MarkerPartialSpoke;

		#endregion

        #region Properties

        public CProMeasMarkerPartialSpoke Clone()
        {
            CProMeasMarkerPartialSpoke spoke = new CProMeasMarkerPartialSpoke();
            NativeMethods.Assign(spoke.GetUnmanagedClass(), GetUnmanagedClass());
            return spoke;
        }

        public float Radius1
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetRadius1(this.m_MarkerPartialSpoke);
                return retVal;
            }
        }

        public float Radius2
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetRadius2(this.m_MarkerPartialSpoke);
                return retVal;
            }
        }

        public float StartAngle
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetStartAngle(this.m_MarkerPartialSpoke);
                return retVal;
            }
        }

        public float EndAngle
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetEndAngle(this.m_MarkerPartialSpoke);
                return retVal;
            }
        }

        public float MaxFitRadius
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetMaxFitRadius(this.m_MarkerPartialSpoke);
                return retVal;
            }
            set
            {
                CheckUnmanagedClass();
                NativeMethods.SetMaxFitRadius(this.m_MarkerPartialSpoke, value);
            }
        }

        public float MinFitRadius
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetMinFitRadius(this.m_MarkerPartialSpoke);
                return retVal;
            }
            set
            {
                CheckUnmanagedClass();
                NativeMethods.SetMinFitRadius(this.m_MarkerPartialSpoke, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>Retrieve the fitted radius given after a partial spoke operation.</summary>
        /// <returns>Radius</returns>
        public float GetFittedRadius()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetFittedRadius(this.m_MarkerPartialSpoke);
            return retVal;
        }

        /// <summary>Retrieve the "fitted quality" given after a partial spoke operation.</summary>
        /// <returns>Fitted quality</returns>
        public float GetFittedQuality()
        {
            CheckUnmanagedClass();
            float retVal = NativeMethods.GetFittedQuality(this.m_MarkerPartialSpoke);
            return retVal;
        }

        #endregion

        #region Native passthrough

        internal unsafe NativeMethods.CProMeasMarkerPartialSpoke* GetUnmanagedClass()
        {
            CheckUnmanagedClass();
            return this.m_MarkerPartialSpoke;
        }

        #endregion

        #region Constructors and destructors

        #region Constructors

        private unsafe void UpdateBaseClass()
        {
            SetUnmanagedClass((NativeMethods.CProMeasMarkerComposite*)this.m_MarkerPartialSpoke);
        }

        #endregion

        #endregion

        #region Other stuff

        private unsafe void CheckUnmanagedClass()
        {
            Debug.Assert(this.m_MarkerPartialSpoke != (NativeMethods.CProMeasMarkerPartialSpoke*)IntPtr.Zero,
                "Native CProMeasMarkerPartialSpoke pointer is null");
        }

        #endregion
    }

    /// <summary>CProMeasMarkerBullsEye represents all the results of an bulls operation.</summary>
    public unsafe partial class CProMeasMarkerBullsEye : CProMeasMarkerComposite
    {
        #region Constructors and destructors

        #region Destructor

        private void DestructNoMemAlloc()
        {
            this.InitNoMemAlloc();
        }

        #region Protected destructors

        /// <summary>Method with code common to Dispose() and Finalize().
        /// This method is only called once by Dispose() or by Finalize().</summary>
        /// <param name="disposing">Indicate if invocation is from Dispose() or Finalize()</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                try
                {
                    this.DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region Members

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		/// <summary>The unmanaged object pointer</summary>
        private unsafe NativeMethods.CProMeasMarkerBullsEye* m_MarkerBullsEye;

		#endregion

        #region Properties

        public CProMeasMarkerBullsEye Clone()
        {
            CProMeasMarkerBullsEye bulls = new CProMeasMarkerBullsEye();
            NativeMethods.Assign(bulls.GetUnmanagedClass(), GetUnmanagedClass());
            return bulls;
        }

        [IndexerName("RadiusOfElement")]
        public float this[int index]
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetRadiusOfElement(this.m_MarkerBullsEye, index);
                return retVal;
            }
        }

        #endregion

        #region Native passthrough

        internal unsafe NativeMethods.CProMeasMarkerBullsEye* GetUnmanagedClass()
        {
            CheckUnmanagedClass();
            return this.m_MarkerBullsEye;
        }

        #endregion

        #region Constructors and destructors

        #region Constructors

        private unsafe void UpdateBaseClass()
        {
            SetUnmanagedClass((NativeMethods.CProMeasMarkerComposite*)this.m_MarkerBullsEye);
        }

		#endregion

        #endregion

        #region Other stuff

        private unsafe void CheckUnmanagedClass()
        {
            Debug.Assert(this.m_MarkerBullsEye != (NativeMethods.CProMeasMarkerBullsEye*)IntPtr.Zero,
                "Native CProMeasMarkerBullsEye pointer is null");
        }

        #endregion
    }

    /// <summary>CProMeasMarkerRainbow represents all the results of an rainbow operation.</summary>
    public unsafe partial class CProMeasMarkerRainbow : CProMeasMarkerComposite
    {
        #region Constructors and destructors

        #region Destructor

        private void DestructNoMemAlloc()
        {
            this.InitNoMemAlloc();
        }

        #region Protected destructors

        /// <summary>Method with code common to Dispose() and Finalize().
        /// This method is only called once by Dispose() or by Finalize().</summary>
        /// <param name="disposing">Indicate if invocation is from Dispose() or Finalize()</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                try
                {
                    this.DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region Members

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		/// <summary>The unmanaged object pointer</summary>
        private unsafe NativeMethods.CProMeasMarkerRainbow* m_MarkerRainbow;

		#endregion

        #region Properties

        public CProMeasMarkerRainbow Clone()
        {
            CProMeasMarkerRainbow rainbow = new CProMeasMarkerRainbow();
            NativeMethods.Assign(rainbow.GetUnmanagedClass(), GetUnmanagedClass());
            return rainbow;
        }

        [IndexerName("RadiusOfElement")]
        public float this[int index]
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetRadiusOfElement(this.m_MarkerRainbow, index);
                return retVal;
            }
        }

        public float StartAngle
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetStartAngle(this.m_MarkerRainbow);
                return retVal;
            }
        }

        public float EndAngle
        {
            get
            {
                CheckUnmanagedClass();
                float retVal = NativeMethods.GetEndAngle(this.m_MarkerRainbow);
                return retVal;
            }
        }

        public bool Clockwise
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                CheckUnmanagedClass();
                bool retVal = NativeMethods.GetClockwise(this.m_MarkerRainbow);
                return retVal;
            }
        }

        #endregion

        #region Native passthrough

        internal unsafe NativeMethods.CProMeasMarkerRainbow* GetUnmanagedClass()
        {
            CheckUnmanagedClass();
            return this.m_MarkerRainbow;
        }
        #endregion

        #region Constructors and destructors

        #region Constructors

        private unsafe void UpdateBaseClass()
        {
            SetUnmanagedClass((NativeMethods.CProMeasMarkerComposite*)this.m_MarkerRainbow);
        }

        #endregion

        #endregion

        #region Other stuff

        private unsafe void CheckUnmanagedClass()
        {
            Debug.Assert(this.m_MarkerRainbow != (NativeMethods.CProMeasMarkerRainbow*)IntPtr.Zero,
                "Native CProMeasMarkerRainbow pointer is null");
        }

        #endregion
    }

    public unsafe partial class CProMeasBasic : CPro.CProOperator
    {
        #region Constructors and destructors

        #region Destructor

        private void DestructNoMemAlloc()
        {
            this.InitNoMemAlloc();
        }

        #region Protected destructors

        /// <summary>Method with code common to Dispose() and Finalize().
        /// This method is only called once by Dispose() or by Finalize().</summary>
        /// <param name="disposing">Indicate if invocation is from Dispose() or Finalize()</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                try
                {
                    this.DestructNoMemAlloc();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region Members

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		/// <summary>The unmanaged object pointer</summary>
        private unsafe NativeMethods.CProMeasBasic* m_MeasBasic;

        #endregion

        public enum PointIntersectTypeEnum
        {
            PointOnNone = 3,
            PointOnBoth = 2,
            PointOnSeg2 = 1,
            PointOnSeg1 = 0,
            PointIntersectNone = -1
        }

        public CProMeasBasic Clone()
        {
            CProMeasBasic basic = new CProMeasBasic();
            NativeMethods.Assign(basic.GetUnmanagedClass(), GetUnmanagedClass());
            return basic;
        }

        #region Properties

        /// <summary>Return if the Measurement operation is valid or not</summary>
        public bool Valid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                CheckUnmanagedClass();
                bool retVal = NativeMethods.IsValid(this.m_MeasBasic);
                return retVal;
            }
        }
        #endregion

        #region Native passthrough

        internal unsafe NativeMethods.CProMeasBasic* GetUnmanagedClass()
        {
            CheckUnmanagedClass();
            return this.m_MeasBasic;
        }

        #endregion

        #region Constructors and destructors
               
        internal static unsafe NativeMethods.CProMeasBasic.PointIntersectType 
            NativePointIntersectType(PointIntersectTypeEnum _PointIntersectType)
        {
            return (NativeMethods.CProMeasBasic.PointIntersectType)_PointIntersectType;
        }

        internal static unsafe PointIntersectTypeEnum
            ManagedPointIntersectType(NativeMethods.CProMeasBasic.PointIntersectType _PointIntersectType)
        {
            return (PointIntersectTypeEnum)_PointIntersectType;
        }

        #region Constructors

        private unsafe void UpdateBaseClass()
        {
            base.SetUnmanagedClass((CProOperator*) this.m_MeasBasic);
        }

        #endregion

        #endregion

        #region Other stuff

        private unsafe void CheckUnmanagedClass()
        {
            Debug.Assert(this.m_MeasBasic != (NativeMethods.CProMeasBasic*)IntPtr.Zero,
                "Native CProMeasBasic pointer is null");
        }

        #endregion
    }

    #endregion
}

#region Other (structures in our case)

/// <summary>float point structure</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CProFPoint
{
    #region Natives passthrough

    public static unsafe void CProSwap(CProFPoint* _Pt1, CProFPoint* _Pt2)
    {
        NativeMethods.CProSwap(_Pt1, _Pt2);
    }
    #endregion
}

/// <summary>integer point structure</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CProPoint
{
    #region Natives passthrough

    public static unsafe void CProSwap(CProPoint* _Pt1, CProPoint* _Pt2)
    {
        NativeMethods.CProSwap(_Pt1, _Pt2);
    }
    #endregion
}

/// <summary>rectangle structure</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CProRect
{
    #region Natives passthrough

    public static unsafe void CProSwap(CProRect* _Rect1, CProRect* _Rect2)
    {
        NativeMethods.CProSwap(_Rect1, _Rect2);
    }
    #endregion
}

/// <summary>complex number structure</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CProComplex
{
    #region Natives passthrough

    public static unsafe void CProSwap(CProComplex* _Num1, CProComplex* _Num2)
    {
        NativeMethods.CProSwap(_Num1, _Num2);
    }
    #endregion
}

/// <summary>float color structure</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CProColorFloat
{
    #region Natives passthrough

    public static unsafe void CProSwap(CProColorFloat* _Color1, CProColorFloat* _Color2)
    {
        NativeMethods.CProSwap(_Color1, _Color2);
    }
    #endregion
}

#endregion

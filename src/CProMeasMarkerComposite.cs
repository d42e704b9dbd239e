/*
 * Wraps native measurement-marker objects in managed classes. The abstract composite marker holds
 * a native pointer and forwards edge-list, separation, spacing and width queries to NativeMethods.
 * The rake, spoke, partial-spoke, bulls-eye and rainbow markers each add their own typed pointer
 * and results on top of it. Each derived class passes its pointer up through UpdateBaseClass to
 * the composite's SetUnmanagedClass, which stores it and passes it on to CProMeasMarker, so each
 * level of the marker chain receives the same address under its own pointer type. Disposal runs
 * the other way: the derived field is cleared first, and base.Dispose is called in a finally
 * block. CProMeasBasic wraps a measurement operator the same way and maps an intersection enum by
 * number, and the closing structs only give native point, rectangle, complex and color blocks a
 * fixed size for CProSwap.
 */
#define DEBUG

using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DALSA.SaperaProcessing.CProMeasurement
{
    /// <summary>
    /// Abstract, so only derived marker classes are created. The accessors declared here work on
    /// m_MarkerComposite, while derived classes keep a separately typed pointer to the same address
    /// for their own members. Defining DEBUG at the top of the file keeps every Debug.Assert null
    /// check below compiled in, whatever the build configuration.
    /// </summary>
    public abstract unsafe class CProMeasMarkerComposite : CProMeasMarker
    {
        #region Members

        /// <summary>
        /// Hidden from debugger variable windows, since a raw pointer shows only an address. It is
        /// null until SetUnmanagedClass runs and null again after Dispose, and CheckUnmanagedClass
        /// asserts against that state.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private unsafe NativeMethods.CProMeasMarkerComposite* m_MarkerComposite;

        #endregion

        #region Properties

        /// <summary>
        /// Named like a property getter but is a plain method taking an element index. It builds a
        /// fresh CProVector on every call, so results of two calls never share storage, and the
        /// native call fills that vector for the selected element.
        /// </summary>
        public CPro.CProVector get_EdgeList(int index)
        {
            CheckUnmanagedClass();
            CPro.CProVector vector = new CPro.CProVector();
            // The vector's native pointer is cast to the global CProVector pointer type the native
            // call expects. A C# pointer cast keeps the address unchanged, so the native side
            // writes straight into the vector's own storage. The index reaches native code without
            // a managed range check.
            NativeMethods.GetEdgeList(this.m_MarkerComposite, (CProVector*)vector.GetUnmanagedClass(), index);
            return vector;
        }

        /// <summary>
        /// Same pattern as get_EdgeList: a new vector per call, filled by the native path-point
        /// query for the element at index.
        /// </summary>
        public CPro.CProVector get_PathPoints(int index)
        {
            CheckUnmanagedClass();
            CPro.CProVector vector = new CPro.CProVector();
            NativeMethods.GetPathPoints(this.m_MarkerComposite, (CProVector*)vector.GetUnmanagedClass(), index);
            return vector;
        }

        /// <summary>
        /// Same pattern again, with the vector filled by the native edge-distance-from-start-point
        /// query for the selected element.
        /// </summary>
        public CPro.CProVector get_EdgeDistanceFromStartPoint(int index)
        {
            CheckUnmanagedClass();
            CPro.CProVector vector = new CPro.CProVector();
            NativeMethods.GetEdgeDistanceFromStartPoint(this.m_MarkerComposite, (CProVector*)vector.GetUnmanagedClass(), index);
            return vector;
        }

        /// <summary>
        /// No managed copy of the count is kept; both accessors go to the native object on every
        /// use, so the value always reflects the native state at the moment of the call.
        /// </summary>
        public int NumElement
        {
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetNumElement(this.m_MarkerComposite);
            }

            set
            {
                CheckUnmanagedClass();
                // The value is passed unchanged; zero or negative counts are not rejected on the
                // managed side and reach native code as given.
                NativeMethods.SetNumElement(this.m_MarkerComposite, value);
            }
        }

		#endregion

		#region Methods

        /// <summary>
        /// The statistics below come in pairs. The int overload passes an element index to the
        /// native call, and the parameterless overload calls the native overload that takes no
        /// index. No bounds check is made on index before it crosses into native code.
        /// </summary>
        public float GetAverageSeparation(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAverageSeparation(this.m_MarkerComposite, index);
        }

        public float GetAverageSeparation()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAverageSeparation(this.m_MarkerComposite);
        }

        public float GetMaxSeparation(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMaxSeparation(this.m_MarkerComposite, index);
        }

        public float GetMaxSeparation()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMaxSeparation(this.m_MarkerComposite);
        }

        public float GetMinSeparation(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMinSeparation(this.m_MarkerComposite, index);
        }

        public float GetMinSeparation()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMinSeparation(this.m_MarkerComposite);
        }

        /// <summary>
        /// Spacing getters follow the same indexed and unindexed pairing as the separation getters
        /// above.
        /// </summary>
        public float GetAverageSpacing(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAverageSpacing(this.m_MarkerComposite, index);
        }

        public float GetAverageSpacing()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAverageSpacing(this.m_MarkerComposite);
        }

        public float GetMaxSpacing(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMaxSpacing(this.m_MarkerComposite, index);
        }

        public float GetMaxSpacing()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMaxSpacing(this.m_MarkerComposite);
        }

        public float GetMinSpacing(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMinSpacing(this.m_MarkerComposite, index);
        }

        public float GetMinSpacing()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMinSpacing(this.m_MarkerComposite);
        }

        /// <summary>
        /// Width getters use the same pairing; only the native function called differs.
        /// </summary>
        public float GetAverageWidth(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAverageWidth(this.m_MarkerComposite, index);
        }

        public float GetAverageWidth()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAverageWidth(this.m_MarkerComposite);
        }

        public float GetMaxWidth(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMaxWidth(this.m_MarkerComposite, index);
        }

        public float GetMaxWidth()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMaxWidth(this.m_MarkerComposite);
        }

        public float GetMinWidth(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMinWidth(this.m_MarkerComposite, index);
        }

        public float GetMinWidth()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMinWidth(this.m_MarkerComposite);
        }

        /// <summary>
        /// Inter-spacing and inter-width getters repeat the pairing as well, each going straight to
        /// the native composite object.
        /// </summary>
        public float GetAverageInterSpacing(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAverageInterSpacing(this.m_MarkerComposite, index);
        }

        public float GetAverageInterSpacing()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAverageInterSpacing(this.m_MarkerComposite);
        }

        public float GetMaxInterSpacing(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMaxInterSpacing(this.m_MarkerComposite, index);
        }

        public float GetMaxInterSpacing()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMaxInterSpacing(this.m_MarkerComposite);
        }

        public float GetMinInterSpacing(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMinInterSpacing(this.m_MarkerComposite, index);
        }

        public float GetMinInterSpacing()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMinInterSpacing(this.m_MarkerComposite);
        }

        public float GetAverageInterWidth(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAverageInterWidth(this.m_MarkerComposite, index);
        }

        public float GetAverageInterWidth()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAverageInterWidth(this.m_MarkerComposite);
        }

        public float GetMaxInterWidth(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMaxInterWidth(this.m_MarkerComposite, index);
        }

        public float GetMaxInterWidth()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMaxInterWidth(this.m_MarkerComposite);
        }

        public float GetMinInterWidth(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMinInterWidth(this.m_MarkerComposite, index);
        }

        public float GetMinInterWidth()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMinInterWidth(this.m_MarkerComposite);
        }

		#endregion

        #region Native passthrough

        /// <summary>
        /// Gives internal callers such as Clone the raw pointer after the null assertion. The field
        /// is cleared on Dispose, so a pointer fetched earlier must not be kept past that point.
        /// </summary>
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
            // Starts with a null pointer. A derived class has to call SetUnmanagedClass before any
            // accessor is used; otherwise CheckUnmanagedClass asserts.
            this.InitNoMemAlloc();
        }

        private void InitNoMemAlloc()
        {
            // Only clears the field; no native call is made here.
            this.m_MarkerComposite = null;
        }

        /// <summary>Set the CProMeasMarkerComposite class. This is to be used by the derived 
        /// classes.</summary>
        /// <param name="unmanagedClass">The CProMeasMarkerComposite class.</param>
        private protected unsafe void SetUnmanagedClass(NativeMethods.CProMeasMarkerComposite* unmanagedClass)
        {
            // Stored before UpdateBaseClass runs, because that method reads this field to build
            // the base pointer. Passing null here propagates null to CProMeasMarker as well.
            this.m_MarkerComposite = unmanagedClass;
            UpdateBaseClass();
        }

        private unsafe void UpdateBaseClass()
        {
            // The cast reinterprets the same address as the native base marker type, so the native
            // composite object must begin with its base part. After this call, CProMeasMarker
            // members address the same native object as this class.
            base.SetUnmanagedClass((global::CProMeasMarker*)this.m_MarkerComposite);
        }

        #endregion

        #region Destructor

        private void DestructNoMemAlloc()
        {
            // Clearing the pointer on disposal makes any later accessor call trip the null
            // assertion in CheckUnmanagedClass.
            this.InitNoMemAlloc();
        }

        #region Protected destructors

        /// <summary>Method with code common to Dispose() and Finalize().
        /// This method is only called once by Dispose() or by Finalize().</summary>
        /// <param name="disposing">Indicate if invocation is from Dispose() or Finalize()</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches take identical steps, so disposal from Dispose and from the finalizer
            // behaves the same at this level.
            if (disposing)
            {
                try
                {
                    DestructNoMemAlloc();
                }
                finally
                {
                    // In finally, so the base marker is disposed even if clearing the field
                    // throws. The composite field is cleared before the base runs, which reverses
                    // the order in which SetUnmanagedClass set the pointers.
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
            // This is the only managed null check before the pointer goes to native code. It is
            // active in every build of this file because DEBUG is defined at the top.
            Debug.Assert(this.m_MarkerComposite != null,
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
            // Binds to the rake's own InitNoMemAlloc, because the composite's version is private
            // and cannot be reached from a derived class.
            this.InitNoMemAlloc();
        }

        #region Protected destructors

        /// <summary>Method with code common to Dispose() and Finalize().
        /// This method is only called once by Dispose() or by Finalize().</summary>
        /// <param name="disposing">Indicate if invocation is from Dispose() or Finalize()</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Disposal chains rake, then CProMeasMarkerComposite, then CProMeasMarker through the
            // finally blocks. The rake's reset therefore runs before the composite clears
            // m_MarkerComposite.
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

        /// <summary>
        /// Typed pointer used by the rake-only members. UpdateBaseClass hands the same address,
        /// cast to the composite type, to the composite level.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private unsafe NativeMethods.CProMeasMarkerRake* m_MarkerRake;

		#endregion

        #region Properties

        /// <summary>
        /// Creates a default rake and copies native state into it with NativeMethods.Assign,
        /// passing the new rake first and this rake second. The new rake's pointer must already be
        /// non-null after construction, because its GetUnmanagedClass asserts on it.
        /// </summary>
        public CProMeasMarkerRake Clone()
        {
            CProMeasMarkerRake rake = new CProMeasMarkerRake();
            NativeMethods.Assign(rake.GetUnmanagedClass(), GetUnmanagedClass());
            return rake;
        }

        /// <summary>
        /// The angle is passed through in whatever unit the native side uses; no conversion happens
        /// here.
        /// </summary>
        public float Angle
        {
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetAngle(this.m_MarkerRake);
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
                // The native polarity value is converted to the managed enum by a CProMeasMarker
                // helper, and the setter converts back the other way, so the two enums must stay
                // aligned member for member.
                return CProMeasMarker.ManagedCaliperPolarityType(
                    NativeMethods.GetCaliperPolarityType(this.m_MarkerRake));
            }
            set
            {
                CheckUnmanagedClass();
                NativeMethods.SetCaliperPolarityType(this.m_MarkerRake, NativeCaliperPolarityType(value));
            }
        }

        /// <summary>
        /// The max and min fit distances are set independently. Nothing here checks that min stays
        /// at or below max.
        /// </summary>
        public float MaxFitDistanceFromStartPoint
        {
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetMaxFitDistanceFromStartPoint(this.m_MarkerRake);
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
                return NativeMethods.GetMinFitDistanceFromStartPoint(this.m_MarkerRake);
            }
            set
            {
                CheckUnmanagedClass();
                NativeMethods.SetMinFitDistanceFromStartPoint(this.m_MarkerRake, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Extremum, inside-caliper and outside-caliper distances each come as average, maximum and
        /// minimum over the rake, plus a per-index getter. The index is passed unchecked.
        /// </summary>
        public float GetAverageExtremumDistance()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAverageExtremumDistance(this.m_MarkerRake);
        }

        public float GetMaxExtremumDistance()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMaxExtremumDistance(this.m_MarkerRake);
        }

        public float GetMinExtremumDistance()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMinExtremumDistance(this.m_MarkerRake);
        }

        public float GetExtremumDistance(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetExtremumDistance(this.m_MarkerRake, index);
        }

        public float GetAverageInsideDistanceCaliper()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAverageInsideDistanceCaliper(this.m_MarkerRake);
        }

        public float GetMaxInsideDistanceCaliper()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMaxInsideDistanceCaliper(this.m_MarkerRake);
        }

        public float GetMinInsideDistanceCaliper()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMinInsideDistanceCaliper(this.m_MarkerRake);
        }

        public float GetInsideDistanceCaliper(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetInsideDistanceCaliper(this.m_MarkerRake, index);
        }

        public float GetAverageOutsideDistanceCaliper()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAverageOutsideDistanceCaliper(this.m_MarkerRake);
        }

        public float GetMaxOutsideDistanceCaliper()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMaxOutsideDistanceCaliper(this.m_MarkerRake);
        }

        public float GetMinOutsideDistanceCaliper()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetMinOutsideDistanceCaliper(this.m_MarkerRake);
        }

        public float GetOutsideDistanceCaliper(int index)
        {
            CheckUnmanagedClass();
            return NativeMethods.GetOutsideDistanceCaliper(this.m_MarkerRake, index);
        }

        /// <summary>
        /// Fitted-line results (angle, distance to origin and fit quality) are read directly from
        /// the rake's native object.
        /// </summary>
        public float GetAngleOfFittedLine()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetAngleOfFittedLine(this.m_MarkerRake);
        }

        public float GetDistanceToOriginOfFittedLine()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetDistanceToOriginOfFittedLine(this.m_MarkerRake);
        }

        public float GetFittedQuality()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetFittedQuality(this.m_MarkerRake);
        }

        /// <summary>
        /// Calls the same native function as GetDistanceToOriginOfFittedLine, so both names return
        /// the same value.
        /// </summary>
        public float GetDistanteToOriginOfFittedLine()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetDistanceToOriginOfFittedLine(this.m_MarkerRake);
        }

        #endregion

        #region Native passthrough

        /// <summary>
        /// Hides the composite's GetUnmanagedClass with a rake-typed version. Which one runs
        /// depends on the static type: a CProMeasMarkerComposite reference to a rake gets the
        /// composite-typed pointer.
        /// </summary>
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
            // Casts the rake pointer to the composite type and passes it to the composite's
            // SetUnmanagedClass, which then updates CProMeasMarker. If m_MarkerRake is still null
            // when this runs, null is propagated up the whole chain.
            SetUnmanagedClass((NativeMethods.CProMeasMarkerComposite*)this.m_MarkerRake);
        }

        #endregion

        #endregion

        #region Other stuff

        private unsafe void CheckUnmanagedClass()
        {
            // Checks m_MarkerRake only. Composite accessors called on a rake still run the
            // composite's own check on m_MarkerComposite.
            Debug.Assert(this.m_MarkerRake != null,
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
            // Same disposal scheme as the rake: the spoke's own InitNoMemAlloc, then composite and
            // marker disposal in the finally blocks.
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

        /// <summary>
        /// Spoke-typed pointer for the members below, shared with the composite level through
        /// UpdateBaseClass.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		/// <summary>The unmanaged object pointer</summary>
        private unsafe NativeMethods.CProMeasMarkerSpoke* m_MarkerSpoke;

		#endregion

        #region Properties

        /// <summary>
        /// Same cloning scheme as the rake: a default spoke is created, and NativeMethods.Assign
        /// copies this spoke's native state into it.
        /// </summary>
        public CProMeasMarkerSpoke Clone()
        {
            CProMeasMarkerSpoke spoke = new CProMeasMarkerSpoke();
            NativeMethods.Assign(spoke.GetUnmanagedClass(), GetUnmanagedClass());
            return spoke;
        }

        /// <summary>
        /// Radius1 and Radius2 are read-only on this class; only the fit-radius bounds below can be
        /// written.
        /// </summary>
        public float Radius1
        {
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetRadius1(this.m_MarkerSpoke);
            }
        }

        public float Radius2
        {
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetRadius2(this.m_MarkerSpoke);
            }
        }

        /// <summary>
        /// The fit-radius bounds are passed through unchanged. Nothing here enforces min against
        /// max.
        /// </summary>
        public float MaxFitRadius
        {
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetMaxFitRadius(this.m_MarkerSpoke);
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
                return NativeMethods.GetMinFitRadius(this.m_MarkerSpoke);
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
            // The fitted radius, quality and circumference are all read from the spoke's native
            // object, not stored managed-side.
            CheckUnmanagedClass();
            return NativeMethods.GetFittedRadius(this.m_MarkerSpoke);
        }
 
        /// <summary>Retrieve the "fitted quality" given after a spoke operation.</summary>
        /// <returns>Fitted quality</returns>
        public float GetFittedQuality()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetFittedQuality(this.m_MarkerSpoke);
        }

        /// <summary>Retrieve the fitted circumference given after a spoke operation.</summary>
        /// <returns>Circumference</returns>
        public float GetFittedCircumference()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetFittedCircumference(this.m_MarkerSpoke);
        }

        #endregion

        #region Native passthrough

        /// <summary>
        /// Spoke-typed pointer for internal callers. It hides the composite's version in the same
        /// way as the rake does.
        /// </summary>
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
            // Propagates the spoke pointer to the composite and, through it, to CProMeasMarker.
            SetUnmanagedClass((NativeMethods.CProMeasMarkerComposite*)this.m_MarkerSpoke);
        }

        #endregion

        #endregion

        #region Other stuff

        private unsafe void CheckUnmanagedClass()
        {
            // Asserts on m_MarkerSpoke only, not on the inherited composite pointer.
            Debug.Assert(this.m_MarkerSpoke != null,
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
            // Runs the partial spoke's own InitNoMemAlloc before handing on to composite disposal.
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

        /// <summary>
        /// Partial-spoke-typed pointer, shared upward through UpdateBaseClass.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		/// <summary>The unmanaged object pointer</summary>
        private unsafe NativeMethods.CProMeasMarkerPartialSpoke* m_MarkerPartialSpoke;

		#endregion

        #region Properties

        /// <summary>
        /// Clones the same way as the other markers: default instance first, then a native Assign
        /// from this one.
        /// </summary>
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
                return NativeMethods.GetRadius1(this.m_MarkerPartialSpoke);
            }
        }

        public float Radius2
        {
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetRadius2(this.m_MarkerPartialSpoke);
            }
        }

        /// <summary>
        /// StartAngle and EndAngle are read-only here, like the two radii.
        /// </summary>
        public float StartAngle
        {
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetStartAngle(this.m_MarkerPartialSpoke);
            }
        }

        public float EndAngle
        {
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetEndAngle(this.m_MarkerPartialSpoke);
            }
        }

        public float MaxFitRadius
        {
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetMaxFitRadius(this.m_MarkerPartialSpoke);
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
                return NativeMethods.GetMinFitRadius(this.m_MarkerPartialSpoke);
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
            // Unlike the full spoke, this class offers only the fitted radius and quality, with no
            // circumference getter.
            return NativeMethods.GetFittedRadius(this.m_MarkerPartialSpoke);
        }

        /// <summary>Retrieve the "fitted quality" given after a partial spoke operation.</summary>
        /// <returns>Fitted quality</returns>
        public float GetFittedQuality()
        {
            CheckUnmanagedClass();
            return NativeMethods.GetFittedQuality(this.m_MarkerPartialSpoke);
        }

        #endregion

        #region Native passthrough

        /// <summary>
        /// Hides the composite's pointer accessor with the partial-spoke type.
        /// </summary>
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
            // Passes the partial-spoke pointer up to the composite and CProMeasMarker levels.
            SetUnmanagedClass((NativeMethods.CProMeasMarkerComposite*)this.m_MarkerPartialSpoke);
        }

        #endregion

        #endregion

        #region Other stuff

        private unsafe void CheckUnmanagedClass()
        {
            // Asserts on m_MarkerPartialSpoke only.
            Debug.Assert(this.m_MarkerPartialSpoke != null,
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
            // Runs the bulls-eye's own InitNoMemAlloc before composite disposal.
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

        /// <summary>
        /// Bulls-eye-typed pointer, shared upward through UpdateBaseClass.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		/// <summary>The unmanaged object pointer</summary>
        private unsafe NativeMethods.CProMeasMarkerBullsEye* m_MarkerBullsEye;

		#endregion

        #region Properties

        /// <summary>
        /// Default bulls-eye plus a native Assign from this instance, as for the other markers.
        /// </summary>
        public CProMeasMarkerBullsEye Clone()
        {
            CProMeasMarkerBullsEye bulls = new CProMeasMarkerBullsEye();
            NativeMethods.Assign(bulls.GetUnmanagedClass(), GetUnmanagedClass());
            return bulls;
        }

        /// <summary>
        /// IndexerName renames the compiled indexer from Item to RadiusOfElement for languages that
        /// call it by name. C# callers still write marker[index].
        /// </summary>
        [IndexerName("RadiusOfElement")]
        public float this[int index]
        {
            get
            {
                CheckUnmanagedClass();
                // The index goes to the native radius query without a managed range check.
                return NativeMethods.GetRadiusOfElement(this.m_MarkerBullsEye, index);
            }
        }

        #endregion

        #region Native passthrough

        /// <summary>
        /// Hides the composite's pointer accessor with the bulls-eye type.
        /// </summary>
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
            // Passes the bulls-eye pointer up the chain as a composite pointer.
            SetUnmanagedClass((NativeMethods.CProMeasMarkerComposite*)this.m_MarkerBullsEye);
        }

		#endregion

        #endregion

        #region Other stuff

        private unsafe void CheckUnmanagedClass()
        {
            // Asserts on m_MarkerBullsEye only.
            Debug.Assert(this.m_MarkerBullsEye != null,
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
            // Runs the rainbow's own InitNoMemAlloc before composite disposal.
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

        /// <summary>
        /// Rainbow-typed pointer, shared upward through UpdateBaseClass.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		/// <summary>The unmanaged object pointer</summary>
        private unsafe NativeMethods.CProMeasMarkerRainbow* m_MarkerRainbow;

		#endregion

        #region Properties

        /// <summary>
        /// Default rainbow plus a native Assign from this instance.
        /// </summary>
        public CProMeasMarkerRainbow Clone()
        {
            CProMeasMarkerRainbow rainbow = new CProMeasMarkerRainbow();
            NativeMethods.Assign(rainbow.GetUnmanagedClass(), GetUnmanagedClass());
            return rainbow;
        }

        /// <summary>
        /// Same renamed indexer as the bulls-eye, reading the per-element radius from the rainbow's
        /// native object.
        /// </summary>
        [IndexerName("RadiusOfElement")]
        public float this[int index]
        {
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetRadiusOfElement(this.m_MarkerRainbow, index);
            }
        }

        /// <summary>
        /// StartAngle, EndAngle and Clockwise are read-only on this class.
        /// </summary>
        public float StartAngle
        {
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetStartAngle(this.m_MarkerRainbow);
            }
        }

        public float EndAngle
        {
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetEndAngle(this.m_MarkerRainbow);
            }
        }

        public bool Clockwise
        {
            // MarshalAs U1 declares the bool return as a single byte, the same marshalling used
            // for the disposing parameter.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                CheckUnmanagedClass();
                return NativeMethods.GetClockwise(this.m_MarkerRainbow);
            }
        }

        #endregion

        #region Native passthrough

        /// <summary>
        /// Hides the composite's pointer accessor with the rainbow type.
        /// </summary>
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
            // Passes the rainbow pointer up the chain as a composite pointer.
            SetUnmanagedClass((NativeMethods.CProMeasMarkerComposite*)this.m_MarkerRainbow);
        }

        #endregion

        #endregion

        #region Other stuff

        private unsafe void CheckUnmanagedClass()
        {
            // Asserts on m_MarkerRainbow only.
            Debug.Assert(this.m_MarkerRainbow != null,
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
            // Runs the basic operator's InitNoMemAlloc before CProOperator disposal in the finally
            // blocks below.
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

        /// <summary>
        /// Native operator pointer, handed to CProOperator through UpdateBaseClass with a pointer
        /// cast.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		/// <summary>The unmanaged object pointer</summary>
        private unsafe NativeMethods.CProMeasBasic* m_MeasBasic;

        #endregion

        /// <summary>
        /// The members carry fixed numbers because the conversion helpers below cast by number to
        /// the native PointIntersectType. Renumbering a member changes which native value is sent
        /// or recognised.
        /// </summary>
        public enum PointIntersectTypeEnum
        {
            PointOnNone = 3,
            PointOnBoth = 2,
            PointOnSeg2 = 1,
            PointOnSeg1 = 0,
            PointIntersectNone = -1
        }

        /// <summary>
        /// Creates a default operator and copies this one's native state into it with
        /// NativeMethods.Assign; the new instance's pointer must be non-null for its
        /// GetUnmanagedClass assertion to pass.
        /// </summary>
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
                // Reads the native validity flag on every access; no managed copy is kept.
                return NativeMethods.IsValid(this.m_MeasBasic);
            }
        }
        #endregion

        #region Native passthrough

        /// <summary>
        /// Gives internal callers such as Clone the raw operator pointer after the null assertion.
        /// </summary>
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
            // A direct numeric cast with no lookup table: PointOnBoth (2) becomes native value 2,
            // and PointIntersectNone (-1) becomes -1.
            return (NativeMethods.CProMeasBasic.PointIntersectType)_PointIntersectType;
        }

        internal static unsafe PointIntersectTypeEnum
            ManagedPointIntersectType(NativeMethods.CProMeasBasic.PointIntersectType _PointIntersectType)
        {
            // The reverse cast. A native value outside -1 to 3 still converts, producing an enum
            // value with no named member rather than an exception.
            return (PointIntersectTypeEnum)_PointIntersectType;
        }

        #region Constructors

        private unsafe void UpdateBaseClass()
        {
            // Casts to the global CProOperator pointer type without changing the address, so the
            // native operator must begin with its CProOperator part.
            base.SetUnmanagedClass((CProOperator*) this.m_MeasBasic);
        }

        #endregion

        #endregion

        #region Other stuff

        private unsafe void CheckUnmanagedClass()
        {
            // Asserts on m_MeasBasic only.
            Debug.Assert(this.m_MeasBasic != null,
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
        // The struct declares no fields, so its 8-byte size comes only from the StructLayout Size
        // value. Both pointers must address 8-byte native points, and overload resolution on the
        // pointer type picks the matching native CProSwap.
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
        // The integer-point version: the same 8-byte size and the same handoff of both pointers to
        // the native call.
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
        // Rectangle blocks are 16 bytes, as set by StructLayout; both pointers must reference that
        // much storage.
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
        // Complex-number blocks are 8 bytes; the overload is chosen by the CProComplex pointer
        // type.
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
        // Color blocks are 16 bytes; both pointers go to the native CProSwap overload for that
        // type.
        NativeMethods.CProSwap(_Color1, _Color2);
    }
    #endregion
}

#endregion

/*
 * Gives five composite measurement markers and the basic measurement class their default
 * constructors and an initializer that allocates nothing. Each marker constructor calls the shared
 * factory CProMeasMarker_new with a MarkerType that selects the kind, casts the returned pointer
 * to the class's own native type and stores it. CProMeasBasic uses its own factory instead. Every
 * constructor stores the pointer before it calls UpdateBaseClass. InitNoMemAlloc sets the same
 * field to null and allocates nothing.
 */
namespace DALSA.SaperaProcessing.CProMeasurement
{
    public unsafe partial class CProMeasMarkerRake
    {
        #region Constructors

        /// <summary>Default constructor</summary>
        public CProMeasMarkerRake()
        {
            // The shared factory returns a pointer to the general marker type, so it is cast to
            // the rake type. The MarkerRake tag is what chooses the kind that gets created, and
            // the classes below follow the same pattern with their own tags.
            this.m_MarkerRake = (NativeMethods.CProMeasMarkerRake*)NativeMethods.CProMeasMarker_new(global::CProMeasMarker.MarkerType.MarkerRake);
            UpdateBaseClass();
        }

        /// <summary>
        /// Leaves this wrapper with a null native pointer and allocates nothing; each of the other
        /// classes' InitNoMemAlloc does the same with its own field.
        /// </summary>
        private void InitNoMemAlloc()
        {
            this.m_MarkerRake = null;
        }

        #endregion
    }

    public unsafe partial class CProMeasMarkerSpoke
    {
        #region Constructors

        /// <summary>Default constructor</summary>
        public CProMeasMarkerSpoke()
        {
            this.m_MarkerSpoke = (NativeMethods.CProMeasMarkerSpoke*)NativeMethods.CProMeasMarker_new(global::CProMeasMarker.MarkerType.MarkerSpoke);
            UpdateBaseClass();
        }

        private void InitNoMemAlloc()
        {
            this.m_MarkerSpoke = null;
        }

        #endregion
    }

    public unsafe partial class CProMeasMarkerPartialSpoke
    {
        #region Constructors

        /// <summary>Default constructor</summary>
        public CProMeasMarkerPartialSpoke()
        {
            this.m_MarkerPartialSpoke = (NativeMethods.CProMeasMarkerPartialSpoke*)NativeMethods.CProMeasMarker_new(global::CProMeasMarker.MarkerType.MarkerPartialSpoke);
            UpdateBaseClass();
        }

        private void InitNoMemAlloc()
        {
            this.m_MarkerPartialSpoke = null;
        }

        #endregion
    }

    public unsafe partial class CProMeasMarkerBullsEye
    {
        #region Constructors

        /// <summary>Default constructor</summary>
        public CProMeasMarkerBullsEye()
        {
            this.m_MarkerBullsEye = (NativeMethods.CProMeasMarkerBullsEye*)NativeMethods.CProMeasMarker_new(global::CProMeasMarker.MarkerType.MarkerBullsEye);
            UpdateBaseClass();
        }

        private void InitNoMemAlloc()
        {
            this.m_MarkerBullsEye = null;
        }

        #endregion
    }

    public unsafe partial class CProMeasMarkerRainbow
    {
        #region Constructors

        /// <summary>Default constructor</summary>
        public CProMeasMarkerRainbow()
        {
            this.m_MarkerRainbow = (NativeMethods.CProMeasMarkerRainbow*)NativeMethods.CProMeasMarker_new(global::CProMeasMarker.MarkerType.MarkerRainbow);
            UpdateBaseClass();
        }

        private void InitNoMemAlloc()
        {
            this.m_MarkerRainbow = null;
        }

        #endregion
    }

    public unsafe partial class CProMeasBasic
    {
        #region Constructors

        /// <summary>Default constructor</summary>
        public CProMeasBasic()
        {
            // Unlike the markers, the basic class has a factory of its own, which takes no marker
            // type.
            this.m_MeasBasic = NativeMethods.CProMeasBasic_new();
            UpdateBaseClass();
        }

        private void InitNoMemAlloc()
        {
            this.m_MeasBasic = null;
        }

        #endregion
    }
}

/*
 * Exercises every measurement marker kind without an image. Each kind is built through New and
 * loaded from a temporary marker file, whose first line names the kind and whose other lines are
 * key-value pairs. The marker is then saved, reloaded and cloned, and the resulting files are
 * compared. Further tests pin down the defaults Load restores, the cases where Load, Save and
 * GetMarkerTypeFromFile fail, and which geometries count as Singular. They also check that Dispose
 * lets the object behind each marker and CProMeasBasic be collected.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Xunit;

namespace CProMeasurement.Tests
{
    using DALSA.SaperaProcessing.CPro;
    using DALSA.SaperaProcessing.CProMeasurement;
    using Kind = DALSA.SaperaProcessing.CProMeasurement.CProMeasMarker.MarkerTypeEnum;

    // Every kind starts, holds its geometry and settings, and goes to and from its marker file
    public class MarkerTests
    {
        /// <summary>
        /// The default arm builds a rainbow for MarkerRainbow and for any other value,
        /// MarkerUnknown included. For that reason the dispose test builds CProMeasBasic itself
        /// instead of calling New.
        /// </summary>
        static CProMeasMarker New(Kind kind) => kind switch
        {
            Kind.MarkerLine => new CProMeasMarkerLine(),
            Kind.MarkerPolyLine => new CProMeasMarkerPolyLine(),
            Kind.MarkerCircle => new CProMeasMarkerCircle(),
            Kind.MarkerArc => new CProMeasMarkerArc(),
            Kind.MarkerRake => new CProMeasMarkerRake(),
            Kind.MarkerSpoke => new CProMeasMarkerSpoke(),
            Kind.MarkerPartialSpoke => new CProMeasMarkerPartialSpoke(),
            Kind.MarkerBullsEye => new CProMeasMarkerBullsEye(),
            _ => new CProMeasMarkerRainbow(),
        };

        /// <summary>
        /// Several of these settings (EdgeFalling, SlopeThresh 12.5, Smoothing 3) differ from the
        /// defaults that LoadKeepsDefaultsForMissingKeys asserts. A Save that wrote defaults
        /// instead of loaded values would therefore show in the comparison.
        /// </summary>
        const string Settings = "EdgeType EdgeFalling|SlopeThresh 12.5|LevelType LevelAbsolute|LevelThresh 30|SampleSpacing 0.5|Smoothing 3|MaxEdges 4|SearchDirection SearchBackward|ComputeResultsUsingMarkerPath true";

        [Theory]
        [InlineData(Kind.MarkerLine, "Start 10 20|End 30 40|CaliperPolarityType CaliperBothPolarity")]
        [InlineData(Kind.MarkerPolyLine, "Points 0 0 10 0 10 10")]
        [InlineData(Kind.MarkerCircle, "Center 50 50|Radius 20")]
        [InlineData(Kind.MarkerArc, "Center 50 50|Radius 20|StartAngle 10|EndAngle 170|Clockwise true")]
        [InlineData(Kind.MarkerRake, "Center 50 50|Length 40|Width 30|Angle 90|NumElement 4|CaliperPolarityType CaliperNegativePolarity|MinFitDistanceFromStartPoint 2|MaxFitDistanceFromStartPoint 35")]
        [InlineData(Kind.MarkerSpoke, "Center 50 50|Radius1 5|Radius2 30|NumElement 8|MinFitRadius 3|MaxFitRadius 25")]
        [InlineData(Kind.MarkerPartialSpoke, "Center 50 50|Radius1 5|Radius2 30|StartAngle 0|EndAngle 90|NumElement 3|MinFitRadius 3|MaxFitRadius 25")]
        [InlineData(Kind.MarkerBullsEye, "Center 50 50|Radius1 10|Radius2 20|NumElement 3")]
        [InlineData(Kind.MarkerRainbow, "Center 50 50|Radius1 10|Radius2 20|StartAngle 0|EndAngle 180|Clockwise true|NumElement 3")]
        public void FileLoadsSavesAndClones(Kind kind, string geometry)
        {
            // The pipes let one InlineData string carry many lines. The same array is also the
            // expected body of the saved file.
            string[] lines = (geometry + "|" + Settings).Split('|');
            string file = Make.File(new[] { kind.ToString() }.Concat(lines).ToArray());
            Assert.Equal(kind, CProMeasMarker.GetMarkerTypeFromFile(file));

            CProMeasMarker marker = New(kind);
            Assert.Equal(kind, marker.MarkerType);
            Assert.True(marker.Load(file));
            Assert.Equal(CProMeasMarker.EdgeTypeEnum.EdgeFalling, marker.EdgeType);
            Assert.Equal(0.5f, marker.SampleSpacing);

            string saved = Make.File(), again = Make.File(), cloned = Make.File();
            Assert.True(marker.Save(saved));
            // Save writes the kind line first and the keys in an order of its own, so both sides
            // are sorted before comparing. Equal sorted sequences require every loaded key and
            // value to be written, and nothing else.
            Assert.Equal(lines.OrderBy(l => l), File.ReadAllLines(saved).Skip(1).OrderBy(l => l));

            CProMeasMarker second = New(kind);
            Assert.True(second.Load(saved));
            Assert.True(second.Save(again));
            // Loading the saved file and saving it again must give identical lines in identical
            // order.
            Assert.Equal(File.ReadAllLines(saved), File.ReadAllLines(again));

            // dynamic binds at run time to the Clone of the marker's actual class. The clone's
            // file must equal the original's.
            CProMeasMarker clone = ((dynamic)marker).Clone();
            Assert.True(clone.Save(cloned));
            Assert.Equal(File.ReadAllLines(saved), File.ReadAllLines(cloned));
        }

        [Fact]
        public void RakeTakesItsSettingsAndKeepsThemInItsFile()
        {
            // The file gives no Angle or NumElement, so the reloaded values can only come from the
            // setters below.
            string file = Make.File("MarkerRake", "Center 50 50", "Length 40", "Width 20");
            CProMeasMarkerRake rake = new CProMeasMarkerRake();
            Assert.True(rake.Load(file));
            rake.Angle = 30;
            rake.NumElement = 6;
            Assert.True(rake.Save(file));

            CProMeasMarkerRake reloaded = new CProMeasMarkerRake();
            Assert.True(reloaded.Load(file));
            Assert.Equal(30f, reloaded.Angle);
            Assert.Equal(6, reloaded.NumElement);
        }

        [Fact]
        public void LoadKeepsDefaultsForMissingKeys()
        {
            CProMeasMarkerLine line = new CProMeasMarkerLine();
            line.SlopeThresh = 99;
            // SlopeThresh goes from 99 back to 10, so keys absent from the file take their
            // defaults rather than keeping earlier values.
            Assert.True(line.Load(Make.File("MarkerLine", "Start 0 0", "End 10 0")));
            Assert.Equal(10f, line.SlopeThresh);
            Assert.Equal(CProMeasMarker.EdgeTypeEnum.EdgeRising, line.EdgeType);
            Assert.Equal(1, line.Smoothing);
            Assert.False(line.Singular);
        }

        [Fact]
        public void FileMistakes()
        {
            // The path lies in a fresh GUID-named directory that does not exist, so both reading
            // and writing there fail.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "none.txt");
            CProMeasMarkerLine line = new CProMeasMarkerLine();
            Assert.False(line.Load(missing));
            // A line marker refuses a circle file, and it also refuses a coordinate that does not
            // parse as a number.
            Assert.False(line.Load(Make.File("MarkerCircle", "Center 1 1", "Radius 5")));
            Assert.False(line.Load(Make.File("MarkerLine", "Start ten 0")));
            Assert.False(line.Save(missing));
            Assert.Equal(Kind.MarkerUnknown, CProMeasMarker.GetMarkerTypeFromFile(missing));
            Assert.Equal(Kind.MarkerUnknown, CProMeasMarker.GetMarkerTypeFromFile(Make.File("Start 0 0")));
        }

        [Fact]
        public void SingularMarkers()
        {
            // A line with no geometry loaded is singular, and StatusFollowsExecuteAndClearResults
            // shows that Execute then fails.
            Assert.True(new CProMeasMarkerLine().Singular);
            CProMeasMarkerPolyLine poly = new CProMeasMarkerPolyLine();
            CProVector points = new CProVector();
            points.Add(new CProFPoint(3, 3));
            points.Add(new CProFPoint(3, 3));
            // Two equal points give a singular polyline, and one distinct point makes it
            // non-singular. PointVector is assigned again after each Add and before Singular is
            // read.
            poly.PointVector = points;
            Assert.True(poly.Singular);
            points.Add(new CProFPoint(9, 3));
            poly.PointVector = points;
            Assert.False(poly.Singular);

            CProMeasMarkerRake rake = new CProMeasMarkerRake();
            Assert.True(rake.Load(Make.File("MarkerRake", "Center 5 5", "Length 4")));
            Assert.False(rake.Singular);
            // Zero elements make a rake singular even with a centre and a length.
            rake.NumElement = 0;
            Assert.True(rake.Singular);

            CProMeasMarkerBullsEye bulls = new CProMeasMarkerBullsEye();
            Assert.True(bulls.Load(Make.File("MarkerBullsEye", "Center 5 5", "Radius1 4", "Radius2 4")));
            // Equal inner and outer radii make a bullseye singular.
            Assert.True(bulls.Singular);
        }

        [Fact]
        public void MeasBasicClones()
        {
            CProMeasBasic basic = new CProMeasBasic();
            CProMeasBasic clone = basic.Clone();
            Assert.True(basic.Valid);
            Assert.True(clone.Valid);
            Assert.NotSame(basic, clone);
        }

        /// <summary>
        /// NoInlining keeps the strong reference to the handle's target inside this frame. If
        /// inlined, it could stay reachable in the caller and keep the object alive across
        /// GC.Collect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static unsafe WeakReference NativeObject(CProOperator owner) => new WeakReference(GCHandle.FromIntPtr(owner is CProMeasBasic basic
            ? (IntPtr)basic.GetUnmanagedClass() : (IntPtr)((CProMeasMarker)owner).GetUnmanagedClass()).Target);

        [Theory]
        [InlineData(Kind.MarkerLine)]
        [InlineData(Kind.MarkerPolyLine)]
        [InlineData(Kind.MarkerCircle)]
        [InlineData(Kind.MarkerArc)]
        [InlineData(Kind.MarkerRake)]
        [InlineData(Kind.MarkerSpoke)]
        [InlineData(Kind.MarkerPartialSpoke)]
        [InlineData(Kind.MarkerBullsEye)]
        [InlineData(Kind.MarkerRainbow)]
        [InlineData(Kind.MarkerUnknown)]
        public void DisposeReleasesTheNativeObject(Kind kind)
        {
            // MarkerUnknown selects CProMeasBasic here, the one owner without a marker class.
            CProOperator owner = kind == Kind.MarkerUnknown ? new CProMeasBasic() : New(kind);
            WeakReference native = NativeObject(owner);
            GC.Collect();
            Assert.True(native.IsAlive);
            owner.Dispose();
            GC.Collect();
            Assert.False(native.IsAlive);
            // This keeps owner reachable up to this point, so the object can only have been freed
            // because of Dispose and not because the owner itself died.
            GC.KeepAlive(owner);
        }
    }
}

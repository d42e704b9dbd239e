/*
 * Runs each marker kind on synthetic images whose edges sit at known half-pixel positions, and
 * checks the reported numbers against values worked out from the image. Markers are set up through
 * Load from temporary files, Execute fills the results, and the getters are read afterwards.
 * Several tests change a setting after Execute and expect the getters to recompute from the stored
 * edges. The Rules region varies one edge setting at a time on a one-element rake over a row
 * profile. It then checks the fit ranges, the -1 returned when there is nothing to measure, and
 * how Valid follows Execute and ClearResults.
 */
using System;
using System.Linq;
using Xunit;

namespace CProMeasurement.Tests
{
    using DALSA.SaperaProcessing.CPro;
    using DALSA.SaperaProcessing.CProCalib;
    using DALSA.SaperaProcessing.CProMeasurement;
    using static DALSA.SaperaProcessing.CProMeasurement.CProMeasMarker;

    // Execute and the results, one test a marker kind, then the rules that they rest on
    public class MeasurementTests
    {
        /// <summary>
        /// If Load refuses the lines, the test fails; otherwise the same marker is returned so a
        /// declaration can load it in one step.
        /// </summary>
        static T Load<T>(T marker, params string[] lines) where T : CProMeasMarker
        {
            Assert.True(marker.Load(Make.File(lines)));
            return marker;
        }

        /// <summary>
        /// The 0-to-200 steps put the stripe's edges at x 39.5 and 59.5.
        /// </summary>
        static CProImage StripeAt40() => Make.Image(100, 100, (x, y) => x >= 40 && x < 60 ? 200 : 0);

        // bright between a tilted edge, y = 40 + 0.2 (x - 50), and y = 60
        static CProImage TiltedBand() => Make.Image(100, 100, (x, y) => y >= 40 + 0.2 * (x - 50) && y < 60 ? 200 : 0);

        // bright disc of radius 15 and ring from 25 to 27 around (50, 50)
        static CProImage DiscAndRing() => Make.Image(100, 100, (x, y) =>
        {
            double r = Math.Sqrt((x - 50) * (x - 50) + (y - 50) * (y - 50));
            return r <= 15 || r >= 25 && r <= 27 ? 200 : 0;
        });

        static float[] Floats(CProVector v) => Enumerable.Range(0, v.Count).Select(i => (float)v[i]).ToArray();

        #region Marker kinds and calibration

        [Fact]
        public void LineMeasuresTwoStripes()
        {
            // edges: rising at x 19.5 and 49.5, falling at 29.5 and 64.5
            CProMeasMarkerLine line = Load(new CProMeasMarkerLine(), "MarkerLine", "Start 5 50", "End 95 50");
            // Both edge types are needed here. With the default of rising only, the same line
            // finds just 19.5 and 49.5, 30 apart, as StatusFollowsExecuteAndClearResults expects.
            line.EdgeType = EdgeTypeEnum.EdgeRisingOrFalling;
            Assert.True(line.Execute(Make.Stripes()));
            Assert.True(line.Valid);
            // The expected separations are the gaps between neighbouring edges: 29.5-19.5=10,
            // 49.5-29.5=20 and 64.5-49.5=15, so the average is 15, the maximum 20 and the minimum
            // 10.
            Assert.Equal(new[] { 15f, 20, 10 }, new[] { line.GetAverageSeparation(), line.GetMaxSeparation(), line.GetMinSeparation() });
            // Spacing matches rising-to-rising edges (49.5-19.5=30), and inter spacing matches
            // falling-to-falling edges (64.5-29.5=35). Width matches each rising edge to the next
            // falling one (10 and 15, average 12.5). Inter width matches falling to the next
            // rising edge (49.5-29.5=20).
            Assert.Equal(new[] { 30f, 30, 30 }, new[] { line.GetAverageSpacing(), line.GetMaxSpacing(), line.GetMinSpacing() });
            Assert.Equal(new[] { 12.5f, 15, 10 }, new[] { line.GetAverageWidth(), line.GetMaxWidth(), line.GetMinWidth() });
            Assert.Equal(new[] { 35f, 35, 35 }, new[] { line.GetAverageInterSpacing(), line.GetMaxInterSpacing(), line.GetMinInterSpacing() });
            Assert.Equal(new[] { 20f, 20, 20 }, new[] { line.GetAverageInterWidth(), line.GetMaxInterWidth(), line.GetMinInterWidth() });

            Assert.Equal(CaliperPolarityTypeEnum.CaliperPositivePolarity, line.CaliperPolarityType);
            // These caliper figures change with CaliperPolarityType without a new Execute.
            // Positive gives 30, negative gives 35, and both gives 10 inside and 45 outside. The
            // extremum, first to last edge (64.5-19.5=45), stays the same under every polarity.
            Assert.Equal(new[] { 30f, 30, 45 }, new[] { line.GetInsideDistanceCaliper(), line.GetOutsideDistanceCaliper(), line.GetExtremumDistance() });
            line.CaliperPolarityType = CaliperPolarityTypeEnum.CaliperNegativePolarity;
            Assert.Equal(new[] { 35f, 35, 45 }, new[] { line.GetInsideDistanceCaliper(), line.GetOutsideDistanceCaliper(), line.GetExtremumDistance() });
            line.CaliperPolarityType = CaliperPolarityTypeEnum.CaliperBothPolarity;
            Assert.Equal(new[] { 10f, 45, 45 }, new[] { line.GetInsideDistanceCaliper(), line.GetOutsideDistanceCaliper(), line.GetExtremumDistance() });
        }

        [Fact]
        public void PolyLineMeasuresAcrossItsCorners()
        {
            // a stripe x 20..29; the path crosses it at (19.5, 5) and (29.5, 15), 20 apart along the path
            CProMeasMarkerPolyLine poly = new CProMeasMarkerPolyLine();
            CProVector points = new CProVector();
            foreach (CProFPoint p in new[] { new CProFPoint(5, 5), new CProFPoint(25, 5), new CProFPoint(25, 15), new CProFPoint(50, 15) })
                points.Add(p);
            poly.PointVector = points;
            poly.EdgeType = EdgeTypeEnum.EdgeRisingOrFalling;
            Assert.True(poly.Execute(Make.Image(60, 20, (x, y) => x >= 20 && x < 30 ? 200 : 0)));
            // By default the result is the straight distance between the two crossings,
            // sqrt(10²+10²)=sqrt(200).
            Assert.Equal(Math.Sqrt(200), poly.GetAverageSeparation(), 4);
            Assert.Equal(Math.Sqrt(200), poly.GetAverageWidth(), 4);

            // Along the path the distance is 5.5 to the first corner, 10 down and 4.5 on, 20 in
            // all.
            poly.ComputeResultsUsingMarkerPath = true;
            Assert.Equal(20f, poly.GetAverageWidth(), 4);
        }

        [Fact]
        public void ArcMeasuresTheStripeItCrosses()
        {
            CProMeasMarkerArc arc = Load(new CProMeasMarkerArc(), "MarkerArc", "Center 50 50", "Radius 20", "StartAngle 0", "EndAngle 180", "Clockwise false");
            Assert.Equal(new[] { 20f, 0, 180 }, new[] { arc.Radius, arc.StartAngle, arc.EndAngle });
            Assert.False(arc.Clockwise);
            arc.EdgeType = EdgeTypeEnum.EdgeRisingOrFalling;
            Assert.True(arc.Execute(StripeAt40()));
            // Between angles 0 and 180 the arc crosses the stripe once, so there is a width near
            // 20 but no dark gap between two bright crossings, hence -1.
            Assert.InRange(arc.GetAverageWidth(), 19.5f, 20.5f);
            Assert.Equal(-1f, arc.GetAverageInterWidth());

            // a whole turn, 0 to 360, crosses the stripe twice as the circle does
            CProMeasMarkerArc turn = Load(new CProMeasMarkerArc(), "MarkerArc", "Center 50 50", "Radius 20", "StartAngle 0", "EndAngle 360", "EdgeType EdgeRisingOrFalling");
            Assert.True(turn.Execute(StripeAt40()));
            Assert.InRange(turn.GetMinWidth(), 19.5f, 20.5f);
            Assert.InRange(turn.GetMaxWidth(), 19.5f, 20.5f);
        }

        [Fact]
        public void CircleMeasuresTheStripeTwice()
        {
            CProMeasMarkerCircle circle = Load(new CProMeasMarkerCircle(), "MarkerCircle", "Center 50 50", "Radius 20");
            Assert.Equal(20f, circle.Radius);
            circle.EdgeType = EdgeTypeEnum.EdgeRisingOrFalling;
            Assert.True(circle.Execute(StripeAt40()));
            Assert.InRange(circle.GetMinWidth(), 19.5f, 20.5f);
            Assert.InRange(circle.GetMaxWidth(), 19.5f, 20.5f);
            // Worked: 2·sqrt(400−110.25) ≈ 34.0 is the straight distance between the circle's two
            // crossings of x 39.5.
            Assert.InRange(circle.GetAverageInterWidth(), 2 * Math.Sqrt(400 - 10.5 * 10.5) - 0.5, 2 * Math.Sqrt(400 - 10.5 * 10.5) + 0.5);
        }

        [Fact]
        public void RakeMeasuresEachElementAndFitsTheTiltedEdge()
        {
            // elements run down (angle 90) at x 70, 60, 50, 40, 30 from y 30 to 70:
            // rising edges at y 43.5, 41.5, 39.5, 37.5, 35.5 and falling edges at y 59.5
            CProMeasMarkerRake rake = Load(new CProMeasMarkerRake(), "MarkerRake", "Center 50 50", "Length 40", "Width 40");
            rake.Angle = 90;
            rake.NumElement = 5;
            rake.EdgeType = EdgeTypeEnum.EdgeRisingOrFalling;
            rake.CaliperPolarityType = CaliperPolarityTypeEnum.CaliperBothPolarity;
            Assert.True(rake.Execute(TiltedBand()));

            // Element 0 at x 70 meets the tilted edge at y 40+0.2·20=44, so its rising edge is at
            // 43.5 and the separation to 59.5 is 16. Element 4 at x 30 rises at 35.5, which gives
            // a width of 24.
            Assert.Equal(16f, rake.GetAverageSeparation(0), 4);
            Assert.Equal(24f, rake.GetAverageWidth(4), 4);
            // The five separations are 16, 18, 20, 22 and 24, averaging 20. Each element holds a
            // single rising-falling pair, so there is no spacing and -1 is returned.
            Assert.Equal(new[] { 20f, 24, 16 }, new[] { rake.GetAverageSeparation(), rake.GetMaxSeparation(), rake.GetMinSeparation() });
            Assert.Equal(-1f, rake.GetAverageSpacing());

            CProVector edges = rake.get_EdgeList(0), path = rake.get_PathPoints(0);
            Assert.Equal(new[] { new CProFPoint(70, 43.5f), new CProFPoint(70, 59.5f) }, new[] { (CProFPoint)edges[0], (CProFPoint)edges[1] });
            // The path has one point per unit from y 30 to y 70, 41 points in all.
            Assert.Equal(41, path.Count);
            Assert.Equal(new CProFPoint(70, 30), path[0]);
            // Distances count from the element's start at y 30: 35.5-30=5.5 and 59.5-30=29.5.
            Assert.Equal(new[] { 5.5f, 29.5f }, Floats(rake.get_EdgeDistanceFromStartPoint(4)));

            // Element 1 at x 60 gives 59.5-41.5=18, and element 3 at x 40 gives 59.5-37.5=22.
            Assert.Equal(18f, rake.GetOutsideDistanceCaliper(1), 4);
            Assert.Equal(22f, rake.GetInsideDistanceCaliper(3), 4);
            Assert.Equal(20f, rake.GetExtremumDistance(2), 4);
            Assert.Equal(new[] { 20f, 24, 16 }, new[] { rake.GetAverageOutsideDistanceCaliper(), rake.GetMaxOutsideDistanceCaliper(), rake.GetMinOutsideDistanceCaliper() });
            Assert.Equal(new[] { 20f, 24, 16 }, new[] { rake.GetAverageInsideDistanceCaliper(), rake.GetMaxInsideDistanceCaliper(), rake.GetMinInsideDistanceCaliper() });
            Assert.Equal(new[] { 20f, 24, 16 }, new[] { rake.GetAverageExtremumDistance(), rake.GetMaxExtremumDistance(), rake.GetMinExtremumDistance() });

            // The rising edges lie on y = 0.2x + 29.5, so the angle is atan 0.2 and the distance
            // from the origin is 29.5/sqrt(1+0.2²). All five elements enter the fit, and the
            // quality is 1.
            Assert.Equal(Math.Atan(0.2) * 180 / Math.PI, rake.GetAngleOfFittedLine(), 3);
            Assert.Equal(29.5 / Math.Sqrt(1.04), rake.GetDistanceToOriginOfFittedLine(), 3);
            Assert.Equal(1f, rake.GetFittedQuality());
        }

        [Fact]
        public void SpokeFitsTheDiscEdge()
        {
            CProMeasMarkerSpoke spoke = Load(new CProMeasMarkerSpoke(), "MarkerSpoke", "Center 50 50", "Radius1 5", "Radius2 20", "NumElement 8", "EdgeType EdgeFalling");
            Assert.Equal(new[] { 5f, 20 }, new[] { spoke.Radius1, spoke.Radius2 });
            Assert.True(spoke.Execute(DiscAndRing()));
            // Radius2 20 stops short of the ring at 25 to 27, so the falling edges found are at
            // the disc rim, just past radius 15.
            Assert.InRange(spoke.GetFittedRadius(), 15f, 16f);
            Assert.Equal(2 * Math.PI * spoke.GetFittedRadius(), spoke.GetFittedCircumference(), 3);
            Assert.Equal(1f, spoke.GetFittedQuality());
        }

        [Fact]
        public void PartialSpokeFitsTheEdgeInItsRadiusRange()
        {
            CProMeasMarkerPartialSpoke spoke = Load(new CProMeasMarkerPartialSpoke(), "MarkerPartialSpoke", "Center 50 50", "Radius1 5", "Radius2 35",
                "StartAngle 0", "EndAngle 90", "NumElement 3", "EdgeType EdgeFalling");
            Assert.Equal(new[] { 5f, 35, 0, 90 }, new[] { spoke.Radius1, spoke.Radius2, spoke.StartAngle, spoke.EndAngle });
            Assert.True(spoke.Execute(DiscAndRing()));
            // With Radius2 35 the spokes reach the ring, yet the fit first follows the disc rim.
            // MinFitRadius 20 moves the fit to the ring's outer edge near 27.5. MaxFitRadius 25
            // then leaves no edge between 20 and 25, so radius and quality become -1.
            Assert.InRange(spoke.GetFittedRadius(), 15f, 16f);
            spoke.MinFitRadius = 20;
            Assert.InRange(spoke.GetFittedRadius(), 27f, 28f);
            spoke.MaxFitRadius = 25;
            Assert.Equal(-1f, spoke.GetFittedRadius());
            Assert.Equal(-1f, spoke.GetFittedQuality());
        }

        [Fact]
        public void BullsEyeMeasuresEachCircle()
        {
            CProMeasMarkerBullsEye bulls = Load(new CProMeasMarkerBullsEye(), "MarkerBullsEye", "Center 50 50", "Radius1 15", "Radius2 25", "NumElement 2");
            // The indexer gives each circle's radius, and with two elements these are Radius1 and
            // Radius2.
            Assert.Equal(new[] { 15f, 25 }, new[] { bulls[0], bulls[1] });
            bulls.EdgeType = EdgeTypeEnum.EdgeRisingOrFalling;
            Assert.True(bulls.Execute(StripeAt40()));
            Assert.InRange(bulls.GetAverageWidth(0), 19.5f, 20.5f);
            // Worked: radius 15 gives 2·sqrt(225−110.25) ≈ 21.4, and radius 25 gives
            // 2·sqrt(625−110.25) ≈ 45.4.
            Assert.InRange(bulls.GetAverageInterWidth(0), 2 * Math.Sqrt(225 - 10.5 * 10.5) - 0.5, 2 * Math.Sqrt(225 - 10.5 * 10.5) + 0.5);
            Assert.InRange(bulls.GetAverageInterWidth(1), 2 * Math.Sqrt(625 - 10.5 * 10.5) - 0.5, 2 * Math.Sqrt(625 - 10.5 * 10.5) + 0.5);
        }

        [Fact]
        public void RainbowMeasuresEachArc()
        {
            CProMeasMarkerRainbow rainbow = Load(new CProMeasMarkerRainbow(), "MarkerRainbow", "Center 50 50", "Radius1 15", "Radius2 25",
                "StartAngle 0", "EndAngle 180", "Clockwise true", "NumElement 2", "EdgeType EdgeRising");
            Assert.Equal(new[] { 15f, 25, 0, 180 }, new[] { rainbow[0], rainbow[1], rainbow.StartAngle, rainbow.EndAngle });
            Assert.True(rainbow.Clockwise);
            Assert.True(rainbow.Execute(StripeAt40()));
            // clockwise from angle 0 the arcs enter the stripe at x 59.5, below the centre
            CProFPoint entry = (CProFPoint)rainbow.get_EdgeList(1)[0];
            Assert.Equal(59.5f, entry.x, 0.5f);
            Assert.True(entry.y < 50);
        }

        [Fact]
        public void CalibrationGivesDistancesInItsUnits()
        {
            CProMeasMarkerLine line = Load(new CProMeasMarkerLine(), "MarkerLine", "Start 5 50", "End 95 50", "EdgeType EdgeRisingOrFalling");
            // CProCalib(0.5f) halves the distances here: separation 15 becomes 7.5 and extremum 45
            // becomes 22.5. The clone below keeps the calibration and gives the same halved
            // result.
            line.CalibrationObject = new CProCalib(0.5f);
            Assert.True(line.Execute(Make.Stripes()));
            Assert.Equal(7.5f, line.GetAverageSeparation());
            Assert.Equal(22.5f, line.GetExtremumDistance());
            CProMeasMarkerLine clone = line.Clone();
            Assert.True(clone.Execute(Make.Stripes()));
            Assert.Equal(7.5f, clone.GetAverageSeparation());
        }

        #endregion

        #region Rules

        // A one-element rake along the profile row, from x 5 to x 95: an edge at x lies at s = x - 5;
        // the rake of length 30 runs from x 35 over the dark valley alone
        [Theory]
        [InlineData("EdgeType EdgeRising", 14.5f, 54.5f)]
        [InlineData("EdgeType EdgeFalling", 24.5f, 44.5f)]
        [InlineData("EdgeType EdgeRisingOrFalling", 14.5f, 24.5f, 44.5f, 54.5f)]
        [InlineData("EdgeType EdgePeak", 15f)]
        [InlineData("EdgeType EdgeValley", 45f)]
        [InlineData("EdgeType EdgePeakOrValley", 15f)]
        [InlineData("EdgeType EdgePeakOrValley|Center 50 10|Length 30", 15f)]
        [InlineData("SlopeThresh 100", 14.5f)]
        [InlineData("LevelType LevelAbsolute|LevelThresh 100", 14.5f)]
        [InlineData("LevelThresh 30", 14.5f)]
        [InlineData("LevelThresh 20", 14.5f, 54.5f)]
        [InlineData("Smoothing 9", 14.5f)]
        [InlineData("SampleSpacing 2", 15f, 55f)]
        [InlineData("EdgeType EdgeRisingOrFalling|MaxEdges 2", 14.5f, 24.5f)]
        [InlineData("SearchDirection SearchBackward", 44.5f, 24.5f)]
        public void EdgeSettings(string settings, params float[] expected)
        {
            // Along the row, 50 to 200 at x 19.5 is s 14.5, 200 to 50 at 29.5 is 24.5, 50 to 0 at
            // 49.5 is 44.5, and 0 to 50 at 59.5 is 54.5. The rising steps are 150 and 50, and
            // SlopeThresh 100 keeps only the first. SampleSpacing 2 moves the edges to 15 and 55.
            // Searching backward, the rising edges are the forward falling ones, listed 44.5 then
            // 24.5, while distances are still counted from the start.
            CProMeasMarkerRake rake = Load(new CProMeasMarkerRake(), new[] { "MarkerRake", "Center 50 10", "Length 90" }.Concat(settings.Split('|')).ToArray());
            Assert.True(rake.Execute(Make.Profile()));
            Assert.Equal(expected, Floats(rake.get_EdgeDistanceFromStartPoint(0)));
        }

        [Fact]
        public void RakeFitTakesTheEdgesInItsDistanceRange()
        {
            CProMeasMarkerRake rake = Load(new CProMeasMarkerRake(), "MarkerRake", "Center 50 50", "Length 40", "Width 40", "Angle 90", "NumElement 5",
                "EdgeType EdgeRisingOrFalling");
            Assert.True(rake.Execute(TiltedBand()));
            // Rising edges lie 5.5 to 13.5 from each start and falling edges at 29.5. MinFit 20
            // therefore fits only the level falling edge at y 59.5, giving angle 0 and distance
            // 59.5.
            rake.MinFitDistanceFromStartPoint = 20;
            Assert.Equal(0f, rake.GetAngleOfFittedLine(), 3);
            Assert.Equal(59.5f, rake.GetDistanceToOriginOfFittedLine(), 3);
            rake.MinFitDistanceFromStartPoint = 0;
            // MaxFit 8 keeps only the rising edges at 7.5 and 5.5 (elements 3 and 4): two of five
            // give quality 0.4 with the slope still atan 0.2. MaxFit 6 leaves a single edge, and
            // the fit returns -1.
            rake.MaxFitDistanceFromStartPoint = 8;
            Assert.Equal(Math.Atan(0.2) * 180 / Math.PI, rake.GetAngleOfFittedLine(), 3);
            Assert.Equal(0.4f, rake.GetFittedQuality(), 4);
            rake.MaxFitDistanceFromStartPoint = 6;
            Assert.Equal(-1f, rake.GetAngleOfFittedLine());
        }

        [Fact]
        public void NothingToMeasureGivesMinusOne()
        {
            CProMeasMarkerLine line = Load(new CProMeasMarkerLine(), "MarkerLine", "Start 5 10", "End 95 10");
            // A flat image has no edges, yet Execute succeeds and Valid stays true while each
            // getter returns -1.
            Assert.True(line.Execute(Make.Image(100, 20, (x, y) => 80)));
            Assert.True(line.Valid);
            Assert.Equal(new[] { -1f, -1, -1, -1, -1 }, new[] { line.GetAverageSeparation(), line.GetMaxWidth(), line.GetMinInterSpacing(), line.GetExtremumDistance(), line.GetOutsideDistanceCaliper() });

            CProMeasMarkerSpoke spoke = Load(new CProMeasMarkerSpoke(), "MarkerSpoke", "Center 50 50", "Radius1 5", "Radius2 20");
            Assert.True(spoke.Execute(Make.Image(100, 100, (x, y) => 80)));
            Assert.Equal(new[] { -1f, -1, -1 }, new[] { spoke.GetFittedRadius(), spoke.GetFittedCircumference(), spoke.GetFittedQuality() });
        }

        [Fact]
        public void StatusFollowsExecuteAndClearResults()
        {
            CProMeasMarkerLine line = new CProMeasMarkerLine();
            // No geometry is loaded, so Execute fails and Valid is false.
            Assert.False(line.Execute(Make.Stripes()));
            Assert.False(line.Valid);

            // an image of too few pixels is refused, and what is left of it is finalized quietly
            Assert.Throws<ArgumentException>(() => new CProImage(100, 100, new byte[50]));
            // Running collection and finalizers here brings the finalization of the refused image
            // about within this test.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            Load(line, "MarkerLine", "Start 5 50", "End 95 50");
            Assert.True(line.Execute(Make.Stripes()));
            Assert.True(line.Valid);
            // With the default rising edges only, the edges are at 19.5 and 49.5, 30 apart.
            Assert.Equal(30f, line.GetAverageSeparation());
            // After ClearResults, Valid is false and the getters return -1 again.
            Assert.True(line.ClearResults());
            Assert.False(line.Valid);
            Assert.Equal(-1f, line.GetAverageSeparation());
        }

        #endregion
    }
}

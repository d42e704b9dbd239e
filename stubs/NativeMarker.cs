// Stand-in for the native Sapera Processing measurement library: the marker that every native
// marker handle points at, one model for every kind (a basic marker has one element). It finds
// the edges along each element of the marker on an image and measures them, plainly;
// every result is computed from the image and the marker.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using static CProMeasMarker;

internal sealed class NativeMarker
{
	// Geometry and settings: the public fields, named as the keys of the marker file
	public MarkerType Kind;
	public float[] Start = new float[2], End = new float[2], Center = new float[2], Points = new float[0];
	public float Radius, StartAngle, EndAngle, Length, Width, Angle, Radius1, Radius2;
	public bool Clockwise;
	public int NumElement = 1;
	public EdgeType EdgeType = EdgeType.EdgeRising;
	public float SlopeThresh = 10, LevelThresh, SampleSpacing = 1;
	public LevelType LevelType = LevelType.LevelRelative;
	public int Smoothing = 1, MaxEdges;
	public SearchDirection SearchDirection = SearchDirection.SearchForward;
	public bool ComputeResultsUsingMarkerPath;
	public CaliperPolarityType CaliperPolarityType = CaliperPolarityType.CaliperPositivePolarity;
	public float MinFitDistanceFromStartPoint, MaxFitDistanceFromStartPoint, MinFitRadius, MaxFitRadius;
	public float Units = 1;

	// Results: each element's edges and samples, null when there are none
	internal List<Element> Results;

	internal sealed class Element
	{
		public List<Edge> Edges = new List<Edge>();
		public List<(double X, double Y)> Samples = new List<(double X, double Y)>();
	}

	internal record struct Edge(double S, double X, double Y, bool Rising);

	record struct Path(double Length, Func<double, (double X, double Y)> At);

	public enum Distance { Separation, Spacing, InterSpacing, Width, InterWidth, Extremum, Inside, Outside }

	public enum Stat { Average, Max, Min }

	#region Geometry

	static double Rad(double degrees) => degrees * Math.PI / 180;

	static double Hypot(double dx, double dy) => Math.Sqrt(dx * dx + dy * dy);

	(double X, double Y) Polar(double r, double degrees) => (Center[0] + r * Math.Cos(Rad(degrees)), Center[1] + r * Math.Sin(Rad(degrees)));

	static double Mod360(double degrees) => (degrees % 360 + 360) % 360;

	// a whole turn (EndAngle 360 from StartAngle 0) stays a whole turn
	static double Turn(double degrees) => degrees != 0 && Mod360(degrees) == 0 ? 360 : Mod360(degrees);

	double Sweep() => Clockwise ? -Turn(StartAngle - EndAngle) : Turn(EndAngle - StartAngle);

	public double RadiusOfElement(int i) => NumElement > 1 ? Radius1 + (Radius2 - Radius1) * i / (NumElement - 1) : Radius1;

	Path Arc(double r, double start, double sweep) =>
		new Path(Math.Abs(Rad(sweep)) * r, s => Polar(r, start + Math.Sign(sweep) * s / r * 180 / Math.PI));

	static Path Poly(params (double X, double Y)[] p)
	{
		static double Step((double X, double Y)[] p, int k) => Hypot(p[k].X - p[k - 1].X, p[k].Y - p[k - 1].Y);
		return new Path(Enumerable.Range(1, Math.Max(p.Length - 1, 0)).Sum(k => Step(p, k)), s =>
		{
			int k = 1;
			for (; k < p.Length - 1 && s > Step(p, k); k++)
				s -= Step(p, k);
			double t = Step(p, k) > 0 ? s / Step(p, k) : 0;
			return (p[k - 1].X + (p[k].X - p[k - 1].X) * t, p[k - 1].Y + (p[k].Y - p[k - 1].Y) * t);
		});
	}

	IEnumerable<Path> Elements()
	{
		int n = Kind < MarkerType.MarkerRake ? 1 : NumElement;
		for (int i = 0; i < n; i++)
		{
			double a = Rad(Angle), across = n > 1 ? -Width / 2 + Width * i / (n - 1) : 0;
			(double X, double Y) c = (Center[0] - Math.Sin(a) * across, Center[1] + Math.Cos(a) * across);
			double spoke = Kind == MarkerType.MarkerSpoke ? 360.0 * i / n : n > 1 ? StartAngle + (EndAngle - StartAngle) * i / (n - 1) : StartAngle;
			yield return Kind switch
			{
				MarkerType.MarkerLine => Poly((Start[0], Start[1]), (End[0], End[1])),
				MarkerType.MarkerPolyLine => Poly(Enumerable.Range(0, Points.Length / 2).Select(k => ((double)Points[2 * k], (double)Points[2 * k + 1])).ToArray()),
				MarkerType.MarkerCircle => Arc(Radius, 0, 360),
				MarkerType.MarkerArc => Arc(Radius, StartAngle, Sweep()),
				MarkerType.MarkerRake => Poly((c.X - Math.Cos(a) * Length / 2, c.Y - Math.Sin(a) * Length / 2), (c.X + Math.Cos(a) * Length / 2, c.Y + Math.Sin(a) * Length / 2)),
				MarkerType.MarkerSpoke or MarkerType.MarkerPartialSpoke => Poly(Polar(Radius1, spoke), Polar(Radius2, spoke)),
				MarkerType.MarkerBullsEye => Arc(RadiusOfElement(i), 0, 360),
				_ => Arc(RadiusOfElement(i), StartAngle, Sweep()),
			};
		}
	}

	public bool Singular => NumElement < 1 || Kind > MarkerType.MarkerRake && Radius1 == Radius2 || Elements().Any(p => !(p.Length > 0));

	#endregion

	#region Execute

	public bool Execute(byte[,] image)
	{
		Results = null;
		if (Singular)
			return false;
		Results = Elements().Select(path => Measure(path, image)).ToList();
		return true;
	}

	static double Grey(byte[,] image, double x, double y)
	{
		int h = image.GetLength(0), w = image.GetLength(1);
		x = Math.Clamp(x, 0, w - 1);
		y = Math.Clamp(y, 0, h - 1);
		int x0 = (int)x, y0 = (int)y, x1 = Math.Min(x0 + 1, w - 1), y1 = Math.Min(y0 + 1, h - 1);
		double fx = x - x0, fy = y - y0;
		return (image[y0, x0] * (1 - fx) + image[y0, x1] * fx) * (1 - fy) + (image[y1, x0] * (1 - fx) + image[y1, x1] * fx) * fy;
	}

	Element Measure(Path path, byte[,] image)
	{
		Element e = new Element();
		int n = (int)Math.Floor(path.Length / SampleSpacing + 1e-9) + 1;
		double[] s = new double[n], raw = new double[n], g = new double[n];
		for (int k = 0; k < n; k++)
		{
			s[k] = SearchDirection == SearchDirection.SearchBackward ? path.Length - k * SampleSpacing : k * SampleSpacing;
			e.Samples.Add(path.At(s[k]));
			raw[k] = Grey(image, e.Samples[k].X, e.Samples[k].Y);
		}
		int before = (Math.Max(Smoothing, 1) - 1) / 2, after = Math.Max(Smoothing, 1) - 1 - before;
		for (int k = 0; k < n; k++)
		{
			int lo = Math.Max(k - before, 0), hi = Math.Min(k + after, n - 1);
			g[k] = raw.Skip(lo).Take(hi - lo + 1).Average();
		}

		double min = g.Min(), max = g.Max();
		double level = LevelType == LevelType.LevelAbsolute ? LevelThresh : min + LevelThresh / 100 * (max - min);
		void Add(double at, int lo, int hi, bool rising)
		{
			if ((LevelThresh <= 0 || Math.Max(g[lo], g[hi]) >= level) && (MaxEdges <= 0 || e.Edges.Count < MaxEdges))
			{
				(double X, double Y) p = path.At(at);
				e.Edges.Add(new Edge(at, p.X, p.Y, rising));
			}
		}

		if (EdgeType >= EdgeType.EdgePeak)
		{
			double mean = g.Average();
			bool peak = EdgeType == EdgeType.EdgePeak || EdgeType == EdgeType.EdgePeakOrValley && max - mean >= mean - min;
			int k = Array.IndexOf(g, peak ? max : min);
			Add(s[k], k, k, peak);
			return e;
		}
		// runs of slopes past the threshold; each gives an edge at the middle of its steepest steps
		int start = -1, first = 0, last = 0, sign = 0;
		double steep = 0;
		for (int k = 0; k < n; k++)
		{
			double slope = k < n - 1 ? (g[k + 1] - g[k]) / SampleSpacing : 0;
			int sg = k == n - 1 ? 0 : slope >= SlopeThresh && EdgeType != EdgeType.EdgeFalling ? 1 : slope <= -SlopeThresh && EdgeType != EdgeType.EdgeRising ? -1 : 0;
			if (start >= 0 && sg != sign)
			{
				Add((s[first] + s[last + 1]) / 2, start, k, sign > 0);
				start = -1;
			}
			if (sg == 0)
				continue;
			if (start < 0)
			{
				start = k;
				sign = sg;
				steep = 0;
			}
			if (Math.Abs(slope) > steep + 1e-9)
			{
				first = last = k;
				steep = Math.Abs(slope);
			}
			else if (Math.Abs(slope) > steep - 1e-9)
				last = k;
		}
		return e;
	}

	#endregion

	#region Results

	public Element Measured(int index) => Results?[index] ?? new Element();

	List<Element> All => Results ?? new List<Element>();

	double Dist(Edge a, Edge b) => (ComputeResultsUsingMarkerPath ? Math.Abs(b.S - a.S) : Hypot(b.X - a.X, b.Y - a.Y)) * Units;

	static float Of(IEnumerable<double> values, Stat stat)
	{
		List<double> v = values.ToList();
		return v.Count == 0 ? -1 : (float)(stat == Stat.Average ? v.Average() : stat == Stat.Max ? v.Max() : v.Min());
	}

	IEnumerable<double> Pairs(Distance d, Element element)
	{
		List<Edge> edges = d == Distance.Spacing || d == Distance.InterSpacing ? element.Edges.Where(x => x.Rising == (d == Distance.Spacing)).ToList() : element.Edges;
		for (int k = 1; k < edges.Count; k++)
			if (d <= Distance.InterSpacing || edges[k - 1].Rising == (d == Distance.Width) && edges[k].Rising != edges[k - 1].Rising)
				yield return Dist(edges[k - 1], edges[k]);
	}

	public float Result(Distance d, int index, Stat stat) =>
		Of((index < 0 ? All : new List<Element> { Measured(index) }).SelectMany(el => Pairs(d, el)), stat);

	double CaliperOf(Distance d, Element element)
	{
		List<Edge> c = d == Distance.Extremum || CaliperPolarityType == CaliperPolarityType.CaliperBothPolarity ? element.Edges
			: element.Edges.Where(x => x.Rising == (CaliperPolarityType == CaliperPolarityType.CaliperPositivePolarity)).ToList();
		if (c.Count < 2)
			return -1;
		return d == Distance.Inside ? Enumerable.Range(1, c.Count - 1).Min(k => Dist(c[k - 1], c[k])) : Dist(c[0], c[c.Count - 1]);
	}

	public float Caliper(Distance d, int index) => (float)CaliperOf(d, Measured(index));

	public float Caliper(Distance d, Stat stat) => Of(All.Select(el => CaliperOf(d, el)).Where(v => v >= 0), stat);

	// Fit: the rake's line (angle, distance to origin, quality) or the spoke's circle
	// (radius, circumference, quality); -1 when there is nothing to fit
	public float Fit(int which)
	{
		bool rake = Kind == MarkerType.MarkerRake;
		double R(Edge e) => Hypot(e.X - Center[0], e.Y - Center[1]);
		bool Within(double v, float min, float max) => v >= min && (max <= 0 || v <= max);
		List<Edge> p = All.SelectMany(el => el.Edges.Where(e => rake
			? Within(e.S, MinFitDistanceFromStartPoint, MaxFitDistanceFromStartPoint) : Within(R(e), MinFitRadius, MaxFitRadius)).Take(1)).ToList();
		if (p.Count < (rake ? 2 : 1))
			return -1;
		double[] fit;
		if (rake)
		{
			double mx = p.Average(e => e.X), my = p.Average(e => e.Y);
			double t = 0.5 * Math.Atan2(2 * p.Sum(e => (e.X - mx) * (e.Y - my)), p.Sum(e => (e.X - mx) * (e.X - mx) - (e.Y - my) * (e.Y - my)));
			double Off(double x, double y) => Math.Abs(x * Math.Sin(t) - y * Math.Cos(t));
			fit = new[] { (t * 180 / Math.PI + 180) % 180, Off(mx, my) * Units, (double)p.Count(e => Off(e.X - mx, e.Y - my) <= 1) / Results.Count };
		}
		else
		{
			double r = p.Average(R);
			fit = new[] { r * Units, 2 * Math.PI * r * Units, (double)p.Count(e => Math.Abs(R(e) - r) <= 1) / Results.Count };
		}
		return (float)fit[which];
	}

	#endregion

	#region Files and copies

	const string Settings = " EdgeType SlopeThresh LevelType LevelThresh SampleSpacing Smoothing MaxEdges SearchDirection ComputeResultsUsingMarkerPath";

	string[] Keys() => (Kind switch
	{
		MarkerType.MarkerLine => "Start End CaliperPolarityType",
		MarkerType.MarkerPolyLine => "Points",
		MarkerType.MarkerCircle => "Center Radius",
		MarkerType.MarkerArc => "Center Radius StartAngle EndAngle Clockwise",
		MarkerType.MarkerRake => "Center Length Width Angle NumElement CaliperPolarityType MinFitDistanceFromStartPoint MaxFitDistanceFromStartPoint",
		MarkerType.MarkerSpoke => "Center Radius1 Radius2 NumElement MinFitRadius MaxFitRadius",
		MarkerType.MarkerPartialSpoke => "Center Radius1 Radius2 StartAngle EndAngle NumElement MinFitRadius MaxFitRadius",
		MarkerType.MarkerBullsEye => "Center Radius1 Radius2 NumElement",
		_ => "Center Radius1 Radius2 StartAngle EndAngle Clockwise NumElement",
	} + Settings).Split(' ');

	static string Format(object v) => v is float[] a ? string.Join(" ", a.Select(x => x.ToString(CultureInfo.InvariantCulture)))
		: v is bool b ? (b ? "true" : "false") : Convert.ToString(v, CultureInfo.InvariantCulture);

	static object Parse(Type t, string[] v) => t == typeof(float[]) ? v.Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray()
		: t.IsEnum ? Enum.Parse(t, v[0]) : Convert.ChangeType(v[0], t, CultureInfo.InvariantCulture);

	static MarkerType KindNamed(string line) =>
		Enum.GetNames(typeof(MarkerType)).Contains(line?.Trim()) ? Enum.Parse<MarkerType>(line.Trim()) : MarkerType.MarkerUnknown;

	static bool FileFault(Exception x) => x is IOException || x is UnauthorizedAccessException || x is ArgumentException;

	public static MarkerType KindOfFile(string fileName)
	{
		try
		{
			return KindNamed(File.ReadLines(fileName).FirstOrDefault());
		}
		catch (Exception x) when (FileFault(x))
		{
			return MarkerType.MarkerUnknown;
		}
	}

	public bool Save(string fileName)
	{
		try
		{
			File.WriteAllLines(fileName, Keys().Select(k => k + " " + Format(typeof(NativeMarker).GetField(k).GetValue(this))).Prepend(Kind.ToString()));
			return true;
		}
		catch (Exception x) when (FileFault(x))
		{
			return false;
		}
	}

	public bool Load(string fileName)
	{
		try
		{
			string[] lines = File.ReadAllLines(fileName);
			if (lines.Length == 0 || KindNamed(lines[0]) != Kind)
				return false;
			NativeMarker loaded = new NativeMarker { Kind = Kind, Units = Units };
			string[] keys = Keys();
			foreach (string[] v in lines.Skip(1).Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(v => v.Length > 1 && keys.Contains(v[0])))
			{
				FieldInfo f = typeof(NativeMarker).GetField(v[0]);
				f.SetValue(loaded, Parse(f.FieldType, v.Skip(1).ToArray()));
			}
			loaded.CopyTo(this);
			return true;
		}
		catch (Exception x) when (FileFault(x) || x is FormatException)
		{
			return false;
		}
	}

	// CopyTo: kind, geometry, settings and calibration; not the results
	public void CopyTo(NativeMarker to)
	{
		foreach (FieldInfo f in typeof(NativeMarker).GetFields())
			f.SetValue(to, f.GetValue(this));
		to.Results = null;
	}

	#endregion
}

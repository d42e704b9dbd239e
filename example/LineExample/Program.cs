// Measures two bright stripes with a line marker loaded from its marker file
using System;
using System.IO;
using DALSA.SaperaProcessing.CPro;
using DALSA.SaperaProcessing.CProMeasurement;

// a grey image, 100 x 40: stripes of 200 on x 20..29 and x 50..64, on 20
const int width = 100, height = 40;
// Pixels are stored row by row at index y * width + x, so pixel (25, 3) sits at 325.
byte[] pixels = new byte[width * height];
// Columns 20..29 and 50..64 get 200 and the rest get 20, giving stripes 10 and 15 pixels wide.
for (int y = 0; y < height; y++)
    for (int x = 0; x < width; x++)
        pixels[y * width + x] = (byte)(x >= 20 && x < 30 || x >= 50 && x < 65 ? 200 : 20);

string file = Path.Combine(Path.GetTempPath(), "stripes-line.marker");
// The line runs from x 5 to x 95 along row 20, so it crosses both stripes.
File.WriteAllLines(file, new[] { "MarkerLine", "Start 5 20", "End 95 20", "EdgeType EdgeRisingOrFalling" });

using CProMeasMarkerLine line = new CProMeasMarkerLine();
// Because of the short-circuit, Execute runs only when Load succeeded.
if (!line.Load(file) || !line.Execute(new CProImage(width, height, pixels)))
{
    Console.Error.WriteLine("The marker could not be loaded or executed.");
    // A failure ends the program with exit code 1 and prints no measurements.
    return 1;
}

Console.WriteLine($"separation:    average {line.GetAverageSeparation()}, max {line.GetMaxSeparation()}, min {line.GetMinSeparation()}");
Console.WriteLine($"width:         average {line.GetAverageWidth()}, max {line.GetMaxWidth()}, min {line.GetMinWidth()}");
Console.WriteLine($"spacing:       average {line.GetAverageSpacing()}");
Console.WriteLine($"inter-width:   average {line.GetAverageInterWidth()}");
foreach (CProMeasMarker.CaliperPolarityTypeEnum polarity in Enum.GetValues<CProMeasMarker.CaliperPolarityTypeEnum>())
{
    // The polarity is set before each group of caliper queries, so each printed line reflects that
    // polarity.
    line.CaliperPolarityType = polarity;
    Console.WriteLine($"{polarity}: inside {line.GetInsideDistanceCaliper()}, outside {line.GetOutsideDistanceCaliper()}, extremum {line.GetExtremumDistance()}");
}
return 0;

using System;
using System.IO;

namespace CProMeasurement.Tests
{
    using DALSA.SaperaProcessing.CPro;

    // Test images and marker files
    static class Make
    {
        public static CProImage Image(int width, int height, Func<int, int, int> grey)
        {
            // Pixels are row-major: (x, y) sits at y * width + x, so with width 100 the pixel (3,
            // 2) is at 203.
            byte[] pixels = new byte[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    pixels[y * width + x] = (byte)grey(x, y);
            return new CProImage(width, height, pixels);
        }

        public static string File(params string[] lines)
        {
            string path = Path.GetTempFileName();
            System.IO.File.WriteAllLines(path, lines);
            return path;
        }

        // A row profile: 50, bright 200 on x 20..29, 50, dark 0 on x 50..59, 50
        public static CProImage Profile() => Image(100, 20, (x, y) => x >= 20 && x < 30 ? 200 : x >= 50 && x < 60 ? 0 : 50);

        // Two bright stripes, x 20..29 and 50..64, on black
        public static CProImage Stripes() => Image(100, 100, (x, y) => x >= 20 && x < 30 || x >= 50 && x < 65 ? 200 : 0);
    }
}

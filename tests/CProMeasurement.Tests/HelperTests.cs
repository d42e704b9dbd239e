/*
 * Checks the CProHelper bridge between managed and native CPro types. Strings are copied into
 * native memory and read back. Each point, rectangle, complex and float colour struct is written
 * into native storage, swapped with CProSwap and read back. Each packed colour is written with its
 * 32-bit value intact. The native side is reached only through raw pointers, so every test is
 * unsafe and uses stack or local storage that lasts only for the test.
 */
using Xunit;

namespace CProMeasurement.Tests
{
    using DALSA.SaperaProcessing.CProMeasurement;
    using CPro = DALSA.SaperaProcessing.CPro;

    // CProHelper: native strings and the native/managed struct conversions; CProSwap
    public class HelperTests
    {
        [Fact]
        public unsafe void NativeStringsRoundTrip()
        {
            // Both ManagedString and ToManagedString read this one native copy, and it is handed
            // to ReleaseNativeString only after both have read it.
            sbyte* native = CProHelper.NativeString("marker line.txt");
            Assert.Equal("marker line.txt", CProHelper.ManagedString(native));
            Assert.Equal("marker line.txt", CProHelper.ToManagedString(native));
            CProHelper.ReleaseNativeString(native);
        }

        [Fact]
        public unsafe void StructsRoundTripAndSwap()
        {
            // Each block writes two distinct values into a two-slot stack buffer, swaps the slots
            // in place and expects each value in the other slot. A swap that copied one way only,
            // or a converter that dropped a field such as the fraction of 1.5 or the sign of -2,
            // fails here.
            global::CProFPoint* f = stackalloc global::CProFPoint[2];
            CProHelper.NativeCProFPoint(f, new CPro.CProFPoint(1.5f, -2));
            CProHelper.NativeCProFPoint(f + 1, new CPro.CProFPoint(3, 4));
            global::CProFPoint.CProSwap(f, f + 1);
            Assert.Equal(new CPro.CProFPoint(3, 4), CProHelper.ManagedCProFPoint(f));
            Assert.Equal(new CPro.CProFPoint(1.5f, -2), CProHelper.ManagedCProFPoint(f + 1));

            global::CProPoint* p = stackalloc global::CProPoint[2];
            CProHelper.NativeCProPoint(p, new CPro.CProPoint(7, -8));
            CProHelper.NativeCProPoint(p + 1, new CPro.CProPoint(9, 10));
            global::CProPoint.CProSwap(p, p + 1);
            Assert.Equal(new CPro.CProPoint(9, 10), CProHelper.ManagedCProPoint(p));
            Assert.Equal(new CPro.CProPoint(7, -8), CProHelper.ManagedCProPoint(p + 1));

            global::CProRect* r = stackalloc global::CProRect[2];
            CProHelper.NativeCProRect(r, new CPro.CProRect(1, 2, 30, 40));
            CProHelper.NativeCProRect(r + 1, new CPro.CProRect(5, 6, 70, 80));
            global::CProRect.CProSwap(r, r + 1);
            Assert.Equal(new CPro.CProRect(5, 6, 70, 80), CProHelper.ManagedCProRect(r));
            Assert.Equal(new CPro.CProRect(1, 2, 30, 40), CProHelper.ManagedCProRect(r + 1));

            global::CProComplex* c = stackalloc global::CProComplex[2];
            CProHelper.NativeCProComplex(c, new CPro.CProComplex(1, -1));
            CProHelper.NativeCProComplex(c + 1, new CPro.CProComplex(0.5f, 2));
            global::CProComplex.CProSwap(c, c + 1);
            Assert.Equal(new CPro.CProComplex(0.5f, 2), CProHelper.ManagedCProComplex(c));
            Assert.Equal(new CPro.CProComplex(1, -1), CProHelper.ManagedCProComplex(c + 1));

            global::CProColorFloat* k = stackalloc global::CProColorFloat[2];
            CProHelper.NativeCProColorFloat(k, new CPro.CProColorFloat(0.1f, 0.2f, 0.3f));
            CProHelper.NativeCProColorFloat(k + 1, new CPro.CProColorFloat(4, 5, 6));
            global::CProColorFloat.CProSwap(k, k + 1);
            Assert.Equal(new CPro.CProColorFloat(4, 5, 6), CProHelper.ManagedCProColorFloat(k));
            Assert.Equal(new CPro.CProColorFloat(0.1f, 0.2f, 0.3f), CProHelper.ManagedCProColorFloat(k + 1));
        }

        [Fact]
        public unsafe void PackedColoursKeepTheirValue()
        {
            global::CProRgb rgb;
            global::CProHsv hsv;
            global::CProYuv yuv;
            global::CProLab lab;
            global::CProColorUByte ubyte;
            // Each Native* call returns the pointer it filled, so ->Value reads the native copy
            // straight back. Every byte of each test value differs, so a reordering of bytes would
            // change the result.
            Assert.Equal(0x00102030u, CProHelper.NativeCProRgb(&rgb, new CPro.CProRgb { Value = 0x00102030 })->Value);
            Assert.Equal(0x00405060u, CProHelper.NativeCProHsv(&hsv, new CPro.CProHsv { Value = 0x00405060 })->Value);
            Assert.Equal(0x00708090u, CProHelper.NativeCProYuv(&yuv, new CPro.CProYuv { Value = 0x00708090 })->Value);
            Assert.Equal(0x00A0B0C0u, CProHelper.NativeCProLab(&lab, new CPro.CProLab { Value = 0x00A0B0C0 })->Value);
            // The managed Value is an int, so the pattern with its top bit set is cast unchecked.
            // The native Value is compared as the unsigned 0xFFD0E0F0, so all 32 bits must
            // survive.
            Assert.Equal(0xFFD0E0F0u, CProHelper.NativeCProColorUByte(&ubyte, new CPro.CProColorUByte { Value = unchecked((int)0xFFD0E0F0) })->Value);
        }
    }
}

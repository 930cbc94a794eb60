/*
 * Each bit names one display mode by width, height and refresh rate; with [Flags], several modes
 * combine by bitwise OR into one value.
 */
using System;

namespace uEhR
{
    /// <summary>The established timings of bytes 35-37, read as one little-endian 24-bit number.</summary>
    [Flags]
    public enum hEh9 : uint
    {
        W800H600R60 = 0x000001,
        W800H600R56 = 0x000002,
        W640H480R75 = 0x000004,
        W640H480R72 = 0x000008,
        W640H480R67 = 0x000010,
        W640H480R60 = 0x000020,
        W720H400R88 = 0x000040,
        W720H400R70 = 0x000080,
        W1280H1024R75 = 0x000100,
        W1024H768R75 = 0x000200,
        W1024H768R70 = 0x000400,
        W1024H768R60 = 0x000800,
        W1024H768R87Interlaced = 0x001000,
        W832H624R75 = 0x002000,
        W800H600R75 = 0x004000,
        W800H600R72 = 0x008000,
        /// <summary>
        /// Bit 23, the top of the 24 bits; bits 16 to 22 have no name here.
        /// </summary>
        W1152H870R75 = 0x800000
    }
}

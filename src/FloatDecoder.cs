using System;

namespace Privitia
{
    // obfuscator proxy: BitConverter.ToSingle
    internal static class FloatDecoder
    {
        internal static readonly Func<byte[], int, float> Method = BitConverter.ToSingle;

        internal static float Decode(byte[] bytes, int index, Func<byte[], int, float> selector) => selector(bytes, index);
    }
}

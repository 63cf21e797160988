using System;

namespace Privitia
{
    // obfuscator proxy: BitConverter.ToInt16
    internal static class ByteDecoderD
    {
        internal static readonly Func<byte[], int, short> Method = BitConverter.ToInt16;

        internal static short Decode(byte[] bytes, int index, Func<byte[], int, short> selector) => selector(bytes, index);
    }
}

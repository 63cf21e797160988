using System;

namespace Privitia
{
    // obfuscator proxy: BitConverter.ToInt32
    internal static class ByteDecoderC
    {
        internal static readonly Func<byte[], int, int> Method = BitConverter.ToInt32;

        internal static int Decode(byte[] bytes, int index, Func<byte[], int, int> selector) => selector(bytes, index);
    }
}

using System;

namespace Privitia
{
    // obfuscator proxy: BitConverter.ToUInt32
    internal static class ByteDecoderB
    {
        internal static readonly Func<byte[], int, uint> Method = BitConverter.ToUInt32;

        internal static uint Decode(byte[] bytes, int index, Func<byte[], int, uint> selector) => selector(bytes, index);
    }
}

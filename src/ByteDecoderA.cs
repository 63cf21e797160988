using System;

namespace Privitia
{
    // obfuscator proxy: BitConverter.ToUInt16
    internal static class ByteDecoderA
    {
        internal static readonly Func<byte[], int, ushort> Method = BitConverter.ToUInt16;

        internal static ushort Decode(byte[] bytes, int index, Func<byte[], int, ushort> selector) => selector(bytes, index);
    }
}

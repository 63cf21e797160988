using System;
using System.Text;

namespace Privitia
{
    // obfuscator proxy: Encoding.GetString(bytes, index, count)
    internal static class ByteDecoder
    {
        internal static readonly Func<Encoding, byte[], int, int, string> Handler = (encoding, bytes, index, count) => encoding.GetString(bytes, index, count);
        internal static readonly Func<Encoding, byte[], int, int, string> BK = (encoding, bytes, index, count) => encoding.GetString(bytes, index, count);

        internal static string Decode(Encoding encoding, byte[] bytes, int index, int count, Func<Encoding, byte[], int, int, string> selector) => selector(encoding, bytes, index, count);
        internal static string b8(Encoding encoding, byte[] bytes, int index, int count, Func<Encoding, byte[], int, int, string> selector) => selector(encoding, bytes, index, count);
    }
}

using System;
using System.Text;

namespace Privitia
{
    // obfuscator proxy: Encoding.GetBytes(string)
    internal static class ByteArrayEncoder
    {
        internal static readonly Func<Encoding, string, byte[]> Default = (encoding, text) => encoding.GetBytes(text);
        internal static readonly Func<Encoding, string, byte[]> TV = (encoding, text) => encoding.GetBytes(text);

        internal static byte[] GetBytes(Encoding encoding, string text, Func<Encoding, string, byte[]> selector) => selector(encoding, text);
        internal static byte[] b8(Encoding encoding, string text, Func<Encoding, string, byte[]> selector) => selector(encoding, text);
    }
}

using System;
using System.Text;

namespace Privitia
{
    // obfuscator proxy: Encoding.GetString(byte[])
    internal static class StringConcat
    {
        internal static readonly Func<Encoding, byte[], string> Default = (encoding, bytes) => encoding.GetString(bytes);

        internal static string Join(Encoding encoding, byte[] bytes, Func<Encoding, byte[], string> selector) => selector(encoding, bytes);
        internal static string Combine(Encoding encoding, byte[] bytes, Func<Encoding, byte[], string> selector) => selector(encoding, bytes);
    }
}

using System;
using System.IO;

namespace Privitia
{
    // obfuscator proxy: File.ReadAllBytes
    internal static class ByteArrayConverter
    {
        internal static readonly Func<string, byte[]> Default = File.ReadAllBytes;

        internal static byte[] Convert(string path, Func<string, byte[]> selector) => selector(path);
    }
}

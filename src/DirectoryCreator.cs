using System;
using System.IO;

namespace Privitia
{
    // obfuscator proxy: Directory.CreateDirectory
    internal static class DirectoryCreator
    {
        internal static readonly Func<string, DirectoryInfo> Default = Directory.CreateDirectory;

        internal static DirectoryInfo Create(string path, Func<string, DirectoryInfo> selector) => selector(path);
    }
}

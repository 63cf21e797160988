using System;
using System.IO;

namespace Privitia
{
    // obfuscator proxy: Directory.Exists, File.Exists
    internal static class FileExistenceChecker
    {
        internal static readonly Func<string, bool> DirectoryOption = Directory.Exists;
        internal static readonly Func<string, bool> FileOption = File.Exists;

        internal static bool Exists(string path, Func<string, bool> selector) => selector(path);
    }
}

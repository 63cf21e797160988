using System;
using System.Text;

namespace Privitia
{
    // obfuscator proxy: the text encoding (UTF-8)
    internal static class SingletonHolder25
    {
        internal static readonly Func<Encoding> Instance1 = () => Encoding.UTF8;

        internal static Encoding b8(Func<Encoding> selector) => selector();
        internal static Encoding GetEncoding(Func<Encoding> selector) => selector();
    }
}

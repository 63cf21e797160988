using System;
using System.Text;

namespace Privitia
{
    // obfuscator proxy: the text encoding (UTF-8)
    internal static class EncodingSource
    {
        internal static readonly Func<Encoding> Instance1 = () => Encoding.UTF8;

        internal static Encoding Get(Func<Encoding> selector) => selector();
    }
}

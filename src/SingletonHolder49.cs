namespace Privitia
{
    // obfuscator proxy: int.TryParse
    internal static class SingletonHolder49
    {
        internal delegate bool TryParseHandler(string text, out int value);

        internal static readonly TryParseHandler Instance1 = int.TryParse;

        internal static bool b8(string text, ref int value, TryParseHandler selector) => selector(text, out value);
    }
}

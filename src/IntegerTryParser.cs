namespace Privitia
{
    // obfuscator proxy: int.TryParse
    internal static class IntegerTryParser
    {
        internal delegate bool TryParseHandler(string text, out int value);

        internal static readonly TryParseHandler Instance1 = int.TryParse;

        internal static bool TryParse(string text, ref int value, TryParseHandler selector) => selector(text, out value);
    }
}

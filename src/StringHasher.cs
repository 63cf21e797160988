namespace Privitia
{
    // obfuscator helper: string-switch hash
    internal static class StringHasher
    {
        // the hash that compiled string switches use (FNV-1a)
        internal static uint ComputeStringHash(string text)
        {
            uint hash = 0;
            if (text != null)
            {
                hash = 2166136261u;
                for (int i = 0; i < text.Length; i++)
                {
                    hash = (text[i] ^ hash) * 16777619u;
                }
            }
            return hash;
        }
    }
}

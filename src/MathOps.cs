using System;

namespace Privitia
{
    // obfuscator proxy: Log10, Exp, Sinh, Cosh, Tanh
    internal static class MathOps
    {
        internal static readonly Func<double, double> KKp = Math.Log10;
        internal static readonly Func<double, double> kKj = Math.Exp;
        internal static readonly Func<double, double> jKx = Math.Sinh;
        internal static readonly Func<double, double> KKW = Math.Cosh;
        internal static readonly Func<double, double> WKP = Math.Tanh;

        internal static double b8(double value, Func<double, double> selector) => selector(value);
    }
}

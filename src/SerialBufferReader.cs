using System;
using System.IO.Ports;

namespace Privitia
{
    // obfuscator proxy: SerialPort.Read(buffer, offset, count)
    internal static class SerialBufferReader
    {
        internal static readonly Func<SerialPort, byte[], int, int, int> Q8U = (port, buffer, offset, count) => port.Read(buffer, offset, count);

        internal static int b8(SerialPort port, byte[] buffer, int offset, int count, Func<SerialPort, byte[], int, int, int> selector) => selector(port, buffer, offset, count);
    }
}

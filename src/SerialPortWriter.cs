using System;
using System.IO.Ports;

namespace Privitia
{
    // obfuscator proxy: SerialPort.Write(buffer, offset, count)
    internal static class SerialPortWriter
    {
        internal static readonly Action<SerialPort, byte[], int, int> WriteTimeout = (port, buffer, offset, count) => port.Write(buffer, offset, count);

        internal static void WriteBytes(SerialPort port, byte[] buffer, int offset, int count, Action<SerialPort, byte[], int, int> selector) => selector(port, buffer, offset, count);
    }
}

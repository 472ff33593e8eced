using System;

namespace Normevio
{
    /// <summary>
    /// Type of communication event between the fiscal device and the host
    /// </summary>
    public enum LogEventType
    {
        /// <summary>Data is read. Text format.</summary>
        Read = 1,
        /// <summary>Data is read. Hexadecimal format.</summary>
        ReadHEX,
        /// <summary>Data is written. Text format.</summary>
        Write,
        /// <summary>Data is written. Hexadecimal format.</summary>
        WriteHEX
    }
}

using System;

namespace ZENVAREL.SerialEngine
{
    /// <summary>
    /// A serial port could not be opened or written.
    /// </summary>
    public class SerialConnectionException : Exception
    {
        public SerialConnectionException(string strMessage, Exception Inner = null) : base(strMessage, Inner)
        {
        }
    }
}

/*
 * Exception that carries the name of the offending clip alongside the message.
 */
using System;

namespace ZENVAREL.Components
{
    public class AudioClipException : ApplicationException
    {
        public AudioClipException() { }

        public AudioClipException(string strClipName, string message) : base(message) => this.Name = strClipName;

        public string Name { get; }
    }
}

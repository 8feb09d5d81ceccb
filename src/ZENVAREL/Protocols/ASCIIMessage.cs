using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace ZENVAREL.Protocols
{
    /// <summary>
    /// A text message, optionally with C-style escapes (\r \n \t \\ \xHH) and a carriage return and/or line feed added.
    /// </summary>
    public class ASCIIMessage : IMessage
    {
        private readonly byte[] m_abyMessage;

        public ASCIIMessage(string strMessage, bool bProcessEscapes, bool bAddCR, bool bAddLF)
        {
            if (bProcessEscapes)
            {
                strMessage = Regex.Replace(strMessage, @"\\(x[0-9A-Fa-f]{2}|[rnt\\])", Match =>
                {
                    switch (Match.Value[1])
                    {
                        case 'r': return "\r";
                        case 'n': return "\n";
                        case 't': return "\t";
                        case '\\': return "\\";
                    }
                    return ((char)System.Convert.ToByte(Match.Value.Substring(2), 16)).ToString();
                });
            }
            if (bAddCR)
                strMessage += "\r";
            if (bAddLF)
                strMessage += "\n";

            // Latin-1 keeps every \xHH a single byte.
            m_abyMessage = Encoding.GetEncoding(28591).GetBytes(strMessage);
        }

        public IEnumerable<byte[]> GetBlockIterator()
        {
            yield return m_abyMessage;
        }
    }
}

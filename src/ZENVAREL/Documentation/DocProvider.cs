using System;
using System.Configuration;

namespace ZENVAREL.Documentation
{
    /// <summary>
    /// Documentation pages under the address in the program's settings (DocumentationAddress), shown in the
    /// system's browser. Without that address there is no help.
    /// </summary>
    public class DocProvider : IDocProvider
    {
        public Uri GetUri(string strContext, string strItem)
        {
            string strAddress = ConfigurationManager.AppSettings["DocumentationAddress"];
            if (string.IsNullOrEmpty(strAddress))
            {
                return null;
            }

            return new Uri(new Uri(strAddress), strContext.ToLowerInvariant() + "/#" + strItem.ToLowerInvariant());
        }

        public void ShowHelp(string strContext, string strItem, string strKeyword)
        {
            Uri Address = GetUri(strContext, strItem);
            if (Address != null)
            {
                WebBrowser.ShowUrl(Address);
            }
        }
    }
}

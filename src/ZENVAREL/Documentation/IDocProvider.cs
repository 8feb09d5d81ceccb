/*
 * Looks up a documentation address for a context and item, and shows help.
 */
using System;

namespace ZENVAREL.Documentation
{
    public interface IDocProvider
    {
        Uri GetUri(string strContext, string strItem);

        void ShowHelp(string strContext, string strItem, string strKeyword);
    }
}

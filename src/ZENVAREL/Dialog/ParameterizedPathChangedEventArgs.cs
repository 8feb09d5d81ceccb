/*
 * Event data carrying one ParameterizedPath, set at construction and exposed read-only.
 */
using System;

using ZENVAREL.Storage;

namespace ZENVAREL.Dialog
{
    public class ParameterizedPathChangedEventArgs : EventArgs
    {
        public ParameterizedPathChangedEventArgs(ParameterizedPath Path)
        {
            this.Path = Path;
        }

        public ParameterizedPath Path { get; }
    }
}

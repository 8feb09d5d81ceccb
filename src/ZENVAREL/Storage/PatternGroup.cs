/*
 * Keeps the descriptor array it is given as its sequence, so a caller passing an existing array
 * shares that array rather than a copy.
 */
using System.Collections.Generic;

namespace ZENVAREL.Storage
{
    public class PatternGroup
    {
        public PatternGroup(params PatternDescriptor[] Patterns)
        {
            this.Patterns = Patterns;
        }

        public IEnumerable<PatternDescriptor> Patterns { get; }
    }
}

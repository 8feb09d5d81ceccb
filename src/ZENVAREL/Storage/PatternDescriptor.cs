/*
 * Holds a description together with its pattern string; both are fixed at construction and
 * read-only after that.
 */
namespace ZENVAREL.Storage
{
    public class PatternDescriptor
    {
        public PatternDescriptor(string strDescription, string strPattern)
        {
            Description = strDescription;
            Pattern = strPattern;
        }

        public string Description { get; }
        public string Pattern { get; }
    }
}

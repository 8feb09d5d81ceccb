/*
 * Declares no members and serves only as a marker type for structured data.
 */
namespace ZENVAREL.StructuredData
{
    public interface IStructuredData
    {
    }
}

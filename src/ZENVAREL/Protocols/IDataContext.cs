namespace ZENVAREL.Protocols
{
    /// <summary>
    /// Where data comes from and goes to: the destinations registered on a source.
    /// </summary>
    public interface IDataContext
    {
        bool Writeable { get; }
        DataDestinationCollection DataDestinations { get; }
    }
}

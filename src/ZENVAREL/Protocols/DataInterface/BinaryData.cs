namespace ZENVAREL.Protocols.DataInterface
{
    /// <summary>
    /// Every byte a source receives, unchanged.
    /// </summary>
    public interface IBinaryDataReceived
    {
        void ProcessData(IDataContext Context, byte[] abyData);
    }

    /// <summary>
    /// Every byte a source sends.
    /// </summary>
    public interface IBinaryDataSent
    {
        void ProcessSentData(IDataContext Context, byte[] abyData);
    }
}

namespace ZENVAREL.Controls.Stream.SerialData
{
    /// <summary>
    /// Where the text shown in a stream viewer came from.
    /// </summary>
    public enum DataDirection
    {
        Received,
        Sent,
        Outgoing,
    }
}

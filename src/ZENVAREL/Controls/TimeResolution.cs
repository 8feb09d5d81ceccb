namespace ZENVAREL.Controls
{
    /// <summary>
    /// The finest unit shown in a time stamp. Hundreds/Tens/Ones name the same values in milliseconds.
    /// </summary>
    public enum TimeResolution
    {
        Minutes,
        Seconds,
        TenthsOfSeconds,
        HundredthsOfSeconds,
        ThousandthsOfSeconds,

        Hundreds = TenthsOfSeconds,
        Tens = HundredthsOfSeconds,
        Ones = ThousandthsOfSeconds,
    }
}

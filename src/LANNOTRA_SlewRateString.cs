namespace WF2KUtility
{
    /// <summary>
    /// formDiagnostic_2026 only constructs these: the slew rate combo they would fill is hidden and
    /// never filled.
    /// </summary>
    public class LANNOTRA_SlewRateVString
    {
    }

    public class LANNOTRA_SlewRateIString
    {
    }
}

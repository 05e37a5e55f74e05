namespace WF2KUtility
{
    /// <summary>
    /// The WFM-R14 dialog: the WF-2042 dialog with 4 relay outputs (coils 0-3).
    /// </summary>
    public class formDiagnostic_R14 : formDiagnostic_2042
    {
        public formDiagnostic_R14(string ip, DevicePar DP, TCPSocket TCPSoc)
            : base(ip, DP, TCPSoc)
        {
            DOTotalCH = 4;
            ModelName = "WFM-R14";
        }
    }
}

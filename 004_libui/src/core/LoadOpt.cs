namespace lib.core
{
    /// <summary>
    /// Options of what the client's screens show.
    /// </summary>
    public class LoadOpt
    {
        public static bool reportParamAuto;
        public static bool showReportParamAdvAeOptionSelect;
    }
}

namespace lib.info
{
    /// <summary>
    /// A report layout that fills its header from the report's parameters.
    /// </summary>
    public interface UIReportTemplate
    {
        void initTemplate(ReportParam a_param);
    }
}

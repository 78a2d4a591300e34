/*
 * Empty virtual hooks for before and after a report source is retrieved and for initialization,
 * which a subclass overrides as needed.
 */
using System;
using System.Collections.Concurrent;

using lib.data;

namespace lib.info
{
    public class ServerCustomization
    {
        public virtual void processReportSourceRetrieveBefore(ReportParam a_rpt_param)
        {

        }

        public virtual void processReportSourceRetrieveAfter(Object a_datasource, ReportParam a_rpt_param)
        {

        }

        public virtual void initCustomization()
        {
        }
    }
}

// Stand-in for Grid++Report (gregn6Lib), the COM report designer and printer: the detail records of a report.
namespace gregn6Lib
{
    public class ReportRecordset
    {
        private readonly GridppReport oReport;

        internal ReportRecordset(GridppReport report)
        {
            oReport = report;
        }

        /// <summary>Starts a new record; FieldByName then writes into it.</summary>
        public void Append()
        {
            oReport.StartRecord();
        }

        /// <summary>Keeps the record.</summary>
        public void Post()
        {
            oReport.PostRecord();
        }
    }
}

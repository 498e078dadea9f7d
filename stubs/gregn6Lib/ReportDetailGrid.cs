// Stand-in for Grid++Report (gregn6Lib), the COM report designer and printer: the detail grid of a report.
namespace gregn6Lib
{
    public class ReportDetailGrid
    {
        public ReportRecordset Recordset { get; internal set; }
    }
}

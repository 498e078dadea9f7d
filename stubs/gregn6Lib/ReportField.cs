// Stand-in for Grid++Report (gregn6Lib), the COM report designer and printer: one field of a report record.
namespace gregn6Lib
{
    public class ReportField
    {
        public string AsString { get; set; }
    }
}

// Stand-in for Grid++Report (gregn6Lib), the COM report designer and printer, which cannot run here.
// It loads a plain-text template (see LoadFromFile), raises the form's events to take the header fields and
// the detail rows, and shows them as plain text in a preview window (PrintPreview) or writes them to a text
// file beside the template (Print).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace gregn6Lib
{
    public class GridppReport
    {
        /// <summary>Raised first when a report is made: the form sets the header fields.</summary>
        public event Action BeforePostRecord;
        /// <summary>Raised next: the form appends the detail records.</summary>
        public event Action FetchRecord;

        public ReportDetailGrid DetailGrid { get; private set; }

        private string sTemplateFile = "";
        private string sTitle = "";
        private readonly List<string> HeaderNames = new List<string>();
        private readonly List<string> DetailNames = new List<string>();
        private readonly List<Dictionary<string, ReportField>> Records = new List<Dictionary<string, ReportField>>();
        private Dictionary<string, ReportField> CurRecord = new Dictionary<string, ReportField>();

        public GridppReport()
        {
            DetailGrid = new ReportDetailGrid();
            DetailGrid.Recordset = new ReportRecordset(this);
        }

        /// <summary>
        /// Reads a template: a title line, then a [Header] section with one header field name a line and a
        /// [Detail] section with one detail column name a line. An empty [Detail] shows every column the form fills
        /// (template files are UTF-8 text; the program's own are src/Report/<bill type>_<caption>.grf).
        /// </summary>
        public bool LoadFromFile(string fileName)
        {
            sTemplateFile = fileName;
            HeaderNames.Clear();
            DetailNames.Clear();
            List<string> section = null;
            foreach (string sLine in File.ReadAllLines(fileName).Select(l => l.Trim()).Where(l => l != ""))
            {
                if (sLine == "[Header]") section = HeaderNames;
                else if (sLine == "[Detail]") section = DetailNames;
                else if (section == null) sTitle = sLine;
                else section.Add(sLine);
            }
            return true;
        }

        /// <summary>The field of that name in the record being made.</summary>
        public ReportField FieldByName(string name)
        {
            ReportField oField;
            if (!CurRecord.TryGetValue(name, out oField))
            {
                oField = new ReportField();
                CurRecord[name] = oField;
            }
            return oField;
        }

        internal void StartRecord()
        {
            CurRecord = new Dictionary<string, ReportField>();
        }

        internal void PostRecord()
        {
            Records.Add(CurRecord);
        }

        /// <summary>Makes the report from the form's data as plain text.</summary>
        public string Generate()
        {
            StartRecord();
            if (BeforePostRecord != null) BeforePostRecord();
            Dictionary<string, ReportField> oHeader = CurRecord;
            Records.Clear();
            StartRecord();
            if (FetchRecord != null) FetchRecord();
            List<string> oColumns = DetailNames.Count > 0 ? DetailNames : Records.SelectMany(r => r.Keys).Distinct().ToList();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(sTitle);
            foreach (string sName in HeaderNames.Where(oHeader.ContainsKey))   // a field the form never sets is left out
                sb.AppendLine(sName + ": " + ValueOf(oHeader, sName));
            sb.AppendLine();
            sb.AppendLine(string.Join("\t", oColumns));
            foreach (Dictionary<string, ReportField> oRecord in Records)
                sb.AppendLine(string.Join("\t", oColumns.Select(c => ValueOf(oRecord, c))));
            return sb.ToString();
        }

        private static string ValueOf(Dictionary<string, ReportField> record, string name)
        {
            ReportField oField;
            return record.TryGetValue(name, out oField) ? oField.AsString : "";
        }

        /// <summary>Shows the report as plain text in a preview window (modal when asked).</summary>
        public void PrintPreview(bool modal)
        {
            Form oForm = new Form();
            oForm.Text = "打印预览 " + sTitle;
            oForm.Width = 800;
            oForm.Height = 600;
            TextBox oText = new TextBox();
            oText.Multiline = true;
            oText.ReadOnly = true;
            oText.ScrollBars = ScrollBars.Both;
            oText.WordWrap = false;
            oText.Dock = DockStyle.Fill;
            oText.Text = Generate().Replace("\r\n", "\n").Replace("\n", "\r\n");
            oForm.Controls.Add(oText);
            oForm.Shown += (s, e) => oText.Select(0, 0);
            if (modal) oForm.ShowDialog();
            else oForm.Show();
        }

        /// <summary>
        /// Prints the report: there is no printer here, so the text goes to a file beside the template,
        /// named after it with the extension .txt (Report/7817.grf prints to Report/7817.txt).
        /// </summary>
        public void Print(bool showPrintDialog)
        {
            File.WriteAllText(Path.ChangeExtension(sTemplateFile, ".txt"), Generate(), Encoding.UTF8);
        }
    }
}

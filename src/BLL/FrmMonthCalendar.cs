using System;
using System.Windows.Forms;

namespace BLL
{
    /// <summary>The date picker of the bill grids: shows sDate; choosing a date sets isSelected and closes, the date in MC1.SelectionStart.</summary>
    public class FrmMonthCalendar : Form
    {
        public MonthCalendar MC1 = new MonthCalendar();
        public DateTime sDate = DateTime.Today;
        public bool isSelected;

        public FrmMonthCalendar()
        {
            Text = "日期";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            MC1.MaxSelectionCount = 1;
            // Mono draws the days of the month only when the calendar is given a font.
            MC1.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8f);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(MC1);
            MC1.DateSelected += (s, e) => { isSelected = true; Close(); };
            Load += (s, e) => { isSelected = false; MC1.SetDate(sDate); };
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }
    }
}

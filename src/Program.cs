using System;
using System.Configuration;
using System.Windows.Forms;
using Pub_Class;

namespace DORRENOR
{
    static class Program
    {
        /// <summary>Reads the operator from the config file (DORRENOR.exe.config) and opens the main window.</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            ClsPub.CurUserName = ConfigurationManager.AppSettings["UserName"];
            ClsPub.AppPath = Application.StartupPath;
            Application.Run(new FrmMain());
        }
    }
}

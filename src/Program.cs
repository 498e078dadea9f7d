using System;
using System.Windows.Forms;

namespace DORRENOR
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
        }
    }
}

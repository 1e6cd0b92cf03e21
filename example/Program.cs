using System;
using System.Windows.Forms;

namespace Zenrolor.Compressor.Example
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // The database file and the settings sit beside the exe.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Application.EnableVisualStyles();
            Application.Run(Host.Start("SampleData.sql"));
        }
    }
}

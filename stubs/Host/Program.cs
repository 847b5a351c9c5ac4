// The example host: stands in for the host program, shows the plug-in in a window and takes its luminaires.
using System;
using System.Windows;
using Dial.PlugIns.Standard.Offline;
using Ralneren;

namespace Host
{
    public class Program : IRalneren
    {
        [STAThread]
        public static void Main() => new Application().Run(new Window { Title = "Offline article search", Content = new OfflinePlugIn(new Program()).View });

        public void InsertLuminaire(string name, string photometryFile) => MessageBox.Show($"{name}\n{photometryFile}", "Luminaire inserted");
    }
}

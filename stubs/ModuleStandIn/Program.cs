// Stand-in for a module program of the vendor (a game that reads the hits). Served zipped as the
// catalogue's module download, installed by the module installer and started from the Modules
// form, it reads the hit bridge with the existing Receiver and shows (and prints) the licence
// string and every new hit.
using System;
using System.Drawing;
using System.Windows.Forms;
using LaserTrainingSystem.UniNormeTixBridge;

namespace ModuleStandIn
{
    internal static class Program
    {
        private static long _LastFrameId;
        private static TextBox _Text;

        [STAThread]
        private static void Main()
        {
            var form = new Form { Text = "Module Stand-In", ClientSize = new Size(480, 320) };
            _Text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
            form.Controls.Add(_Text);
            Show("Licence: " + Receiver.GetLicenceInfo());
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => ReadHit();
            timer.Start();
            Application.Run(form);
        }

        private static void ReadHit()
        {
            HitPoint hp = Receiver.GetBridgedData();
            if (hp == null || hp.FrameId == _LastFrameId)
                return;
            _LastFrameId = hp.FrameId;
            Show($"Hit frame {hp.FrameId}: X {hp.X:0.0} Y {hp.Y:0.0}");
        }

        private static void Show(string line)
        {
            Console.WriteLine(line);
            _Text.AppendText(line + Environment.NewLine);
        }
    }
}

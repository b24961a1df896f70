/*
 * Wraps a Windows Forms Screen for display in a selection list, naming it by the last part of its
 * device name. A static helper writes the properties of every attached screen to the console.
 */
using System.Windows.Forms;

namespace VirtualShootingRange
{
    public class ProjectionScreen
    {
        /// <summary>
        /// Set once at construction and exposed read-only through ScreenInfo.
        /// </summary>
        readonly Screen scr;

        public Screen ScreenInfo 
        { 
            get { return scr; }
        }

        public ProjectionScreen(Screen scr)
        {
            this.scr = scr;
        }

        public override string ToString()
        {
            // Device names are backslash-separated; for example, "\\.\DISPLAY1" splits into "",
            // "", ".", "DISPLAY1" and yields "DISPLAY1", while a name with no backslash is
            // returned whole.
            var nameParts = scr.DeviceName.Split(new[] { '\\' });
            
            return nameParts[nameParts.Length - 1];
        }

        public static void GetScreens()
        {
            // Writes a block of bounds, working area, primary flag and bit depth for each screen,
            // ending with a dashed separator line; nothing is returned.
            foreach (var item in Screen.AllScreens)
            {
                System.Console.WriteLine("Device Name: " + item.DeviceName);
                System.Console.WriteLine("Bounds: " + item.Bounds.ToString());
                System.Console.WriteLine("Type: " + item.GetType().ToString());
                System.Console.WriteLine("Working Area: " + item.WorkingArea.ToString());
                System.Console.WriteLine("Primary Screen: " + item.Primary.ToString());
                System.Console.WriteLine("Bits Per Pixel: " + item.BitsPerPixel.ToString());
                System.Console.WriteLine("Bounds: " + item.Bounds.ToString());
                System.Console.WriteLine("Working Area: " + item.WorkingArea.ToString());
                System.Console.WriteLine("Primary Screen: " + item.Primary.ToString());
                System.Console.WriteLine("Bits Per Pixel: " + item.BitsPerPixel.ToString());
                System.Console.WriteLine("Screen Width: " + item.Bounds.Width.ToString());
                System.Console.WriteLine("Screen Height: " + item.Bounds.Height.ToString());
                System.Console.WriteLine("Screen Resolution: " + item.Bounds.Width.ToString() + " x " + item.Bounds.Height.ToString());
                System.Console.WriteLine("Screen Working Area: " + item.WorkingArea.Width.ToString() + " x " + item.WorkingArea.Height.ToString());
                System.Console.WriteLine("Screen Working Area Resolution: " + item.WorkingArea.Width.ToString() + " x " + item.WorkingArea.Height.ToString());
                System.Console.WriteLine("Primary Screen: " + item.Primary.ToString());
                System.Console.WriteLine("Device Name: " + item.DeviceName);
                System.Console.WriteLine("------------------------------------------------------------");
            }
        }
    }
}

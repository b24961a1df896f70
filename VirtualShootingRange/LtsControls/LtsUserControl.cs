using System.Windows.Forms;

namespace VirtualShootingRange.LtsControls
{
    /// <summary>
    /// Base of the program's user controls.
    /// </summary>
    public class LtsUserControl : UserControl
    {
    }

    public enum ColorTheme
    {
        Gray,
        DarkGray
    }
}

using System.Windows.Forms;

namespace SearchGTAVScripts
{
    /// <summary>
    /// A TabControl that paints through a back buffer so its owner-drawn tabs do not flicker.
    /// </summary>
    public class NoFlickerTabControl : TabControl
    {
        public NoFlickerTabControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}

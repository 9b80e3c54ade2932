using System.Windows.Forms;

namespace Teleprompter3
{
    /// <summary>
    /// State and colour helpers shared by the editor and the prompt window.
    /// </summary>
    public class CommonConstant
    {
        /// <summary>
        /// True while the prompt window is shown.
        /// </summary>
        public static bool isRunning;

        /// <summary>
        /// Shows the Windows Forms colour dialog and returns the colour it holds when it closes.
        /// </summary>
        public static System.Windows.Media.Color openColorDialog()
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.ShowDialog();
            return convertMediaColorFromDrawingColor(colorDialog.Color);
        }

        public static System.Drawing.Color convertDrawingColorFromMediacolor(System.Windows.Media.Color color)
        {
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static System.Windows.Media.Color convertMediaColorFromDrawingColor(System.Drawing.Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}

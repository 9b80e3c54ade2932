using System.Collections;
using System.Windows.Forms;

namespace Teleprompter3
{
    public class DisplayDetails
    {
        /// <summary>
        /// The connected monitors, as Windows Forms screens.
        /// </summary>
        public static IEnumerable GetMonitorDetails()
        {
            return Screen.AllScreens;
        }
    }
}

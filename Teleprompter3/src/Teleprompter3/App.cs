/*
 * Declares the WPF application class, adding nothing beyond what Application provides.
 */
using System.Windows;

namespace Teleprompter3
{
    public class App : Application
    {
        public App()
            : base()
        {
        }
    }
}

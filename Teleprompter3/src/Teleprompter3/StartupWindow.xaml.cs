using System.Windows;

namespace Teleprompter3
{
    /// <summary>
    /// Interaction logic for StartupWindow.xaml
    /// </summary>
    public partial class StartupWindow : Window
    {
        public StartupWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The button does nothing but close this window.
        /// </summary>
        private void startButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Teleprompter3.Properties;

namespace Teleprompter3
{
    /// <summary>
    /// The prompt window: shows the editor's text full screen and rolls it at SpeedScroller's
    /// speed.
    /// </summary>
    public partial class MainWindow : Window
    {
        public DispatcherTimer dt = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(30) };

        /// <summary>
        /// Pauses the rolling while true.
        /// </summary>
        public bool isSkip = false;

        /// <summary>
        /// While false, the text stands still whenever prevWindow, the editor, is active.
        /// </summary>
        public bool keepRollingWhileEditing = false;

        public Window prevWindow = null;

        public MainWindow()
        {
            InitializeComponent();
            dt.Tick += dt_Tick;
        }

        void dt_Tick(object sender, EventArgs e)
        {
            if (isSkip || (!keepRollingWhileEditing && prevWindow != null && prevWindow.IsActive))
            {
                return;
            }
            // A negative speed rolls the text back up.
            scroller.ScrollToVerticalOffset(scroller.VerticalOffset + SpeedScroller.Value);
        }

        public void open()
        {
            scroller.ScrollToTop();
            updateCustomUISetting();
            dt.Start();
        }

        public void updateCustomUISetting()
        {
            Background = richTextBox1.Background = new SolidColorBrush(CommonConstant.convertMediaColorFromDrawingColor(Settings.Default.BackgroundColor));
            richTextBox1.FontSize = Settings.Default.FontSize;
        }

        public void flipHorizontal()
        {
            flip.ScaleX = -flip.ScaleX;
        }

        public void flipVertical()
        {
            flip.ScaleY = -flip.ScaleY;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Hidden, not closed, so the editor can show this window again; the editor ends the
            // program itself.
            e.Cancel = true;
            Hide();
        }
    }
}

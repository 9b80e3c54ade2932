/*
 * A WPF editor window where the user writes and formats a script, opens, saves and prints it,
 * picks an output display, and starts or stops prompting in a separate MainWindow held in the
 * field mw. The constructor shows StartupWindow modally and fills the display list. Loaded then
 * fills the font lists and applies the saved background and font size. StartStopButton_Click
 * copies the document into mw's rich text box when starting, places mw on the chosen screen, shows
 * or hides it, and attaches or detaches forwarding of SpeedScroller to mw's slider. The shared
 * flag CommonConstant.isRunning follows mw's visibility through mw_IsVisibleChanged. That flag
 * controls the mouse-wheel speed changes and the live copying of each edit into mw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Teleprompter3.model;
using Teleprompter3.Properties;
using WordProcessor;
using FontFamily = System.Windows.Media.FontFamily;
using Screen = System.Windows.Forms.Screen;
using SystemInformation = System.Windows.Forms.SystemInformation;

namespace Teleprompter3
{
    /// <summary>
    /// Interaction logic for TextEditor.xaml
    /// </summary>
    public partial class TextEditor : Window
    {
        #region NativeMethod
        /// <summary>
        /// Sequential ANSI layout handed to EnumDisplayDevices; the ByValTStr fields are fixed-size
        /// inline character buffers, so the struct has a fixed marshaled size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct DISPLAY_DEVICE
        {
            public int cb;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceString;
            public int StateFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceKey;

            /// <summary>
            /// cb is zeroed first because a struct constructor must assign every field before it
            /// may pass this to Marshal.SizeOf; the final cb holds the marshaled size, which the
            /// Win32 call expects to find in the structure it fills.
            /// </summary>
            public DISPLAY_DEVICE(int flags)
            {
                cb = 0;
                StateFlags = flags;
                DeviceName = new string(' ', 32);
                DeviceString = new string(' ', 128);
                DeviceID = new string(' ', 128);
                DeviceKey = new string(' ', 128);
                cb = Marshal.SizeOf(this);
            }
        }

        /// <summary>
        /// Sequential ANSI layout filled by EnumDisplaySettings; of its fields, EnumDevices reads
        /// dmPelsWidth, dmPelsHeight, dmOrientation and dmPaperLength.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct DEVMODE
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            public Int16 dmOrientation;
            public Int16 dmPaperSize;
            public Int16 dmPaperLength;
            public Int16 dmPaperWidth;
            public Int16 dmScale;
            public Int16 dmCopies;
            public Int16 dmDefaultSource;
            public Int16 dmPrintQuality;
            public Int16 dmColor;
            public Int16 dmDuplex;
            public Int16 dmYResolution;
            public Int16 dmTTOption;
            public Int16 dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            public Int16 dmUnusedPadding;
            public Int16 dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
        }
        [DllImport("User32.dll")]
        static extern bool EnumDisplayDevices(IntPtr lpDevice, int iDevNum, ref DISPLAY_DEVICE lpDisplayDevice, int dwFlags);

        [DllImport("User32.dll")]
        static extern bool EnumDisplaySettings(string devName, int modeNum, ref DEVMODE devMode);

        [DllImport("user32.dll")]
        static extern bool EnumDisplayMonitors(IntPtr hdc, IntPtr lprcClip, MonitorEnumDelegate lpfnEnum, IntPtr dwData);

        [DllImport("user32.dll")]
        static extern bool GetMonitorInfo(IntPtr hmon, ref MonitorInfo mi);

        /// <summary>
        /// Callback shape for EnumDisplayMonitors; returning true asks Windows to continue with the
        /// next monitor.
        /// </summary>
        delegate bool MonitorEnumDelegate(IntPtr hMonitor, IntPtr hdcMonitor, ref Rect lprcMonitor, IntPtr dwData);
        #endregion

        #region Display

        /// <summary>
        /// Receives GetMonitorInfo output; size must be set to the marshaled struct size before the
        /// call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]

        private struct MonitorInfo
        {

            public uint size;
            public Rect monitor;
            public Rect work;
            public uint flags;

        }


        /// <summary>
        /// Same field order as a Win32 RECT: the four edges of a rectangle in pixel coordinates.
        /// </summary>
        private struct Rect
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        #endregion


        private DispatcherTimer dt = null;

        /// <summary>
        /// Returns the adapter name at index devNum, or the text "#error#" when EnumDisplayDevices
        /// fails, as it does for an index past the last adapter.
        /// </summary>
        String GetDeviceName(int devNum)
        {
            var d = new DISPLAY_DEVICE(0);

            bool result = EnumDisplayDevices(IntPtr.Zero, devNum, ref d, 0);
            if (result == false)
                return "#error#";
            return d.DeviceName.Trim();
        }



        /// <summary>
        /// Walks adapter indices from 0 upward until EnumDisplayDevices returns false, adding a
        /// combo item tagged with a MyScreen for each adapter whose current mode reports a nonzero
        /// height. The loop also runs GetDevmode on the final failing index, but that pass adds
        /// nothing because result is false.
        /// </summary>
        void EnumDevices()
        {
            DISPLAY_DEVICE d = new DISPLAY_DEVICE(0);
            bool result;
            int devNum = 0;
            do
            {
                result = EnumDisplayDevices(IntPtr.Zero, devNum, ref d, 0);
                // Mode number -1 requests the adapter's current settings rather than one entry
                // from its list of supported modes.
                DEVMODE dv = GetDevmode(devNum, -1);

                if (result && dv.dmPelsHeight!=0)
                {
                    MyScreen myScreen = new MyScreen(d.DeviceString,
                                                     dv.dmPelsWidth,
                                                     dv.dmPelsHeight,
                                                     dv.dmOrientation,
                                                     dv.dmPaperLength);
                    ComboBoxItem cbi = new ComboBoxItem();
                    cbi.Tag = myScreen;
                    cbi.Content = d.DeviceString;
                   
                    displayComboBox.Items.Add(cbi);
                    
                }

                devNum++;
            }
            while (result);

        }

        /// <summary>
        /// dmSize tells EnumDisplaySettings which structure layout it is filling. Its return value
        /// is ignored, so on failure the fields stay at their zero defaults, and EnumDevices
        /// filters that case out by height.
        /// </summary>
        DEVMODE GetDevmode(int devNum, int modeNum)
        {
            DEVMODE d = new DEVMODE();
            string n = GetDeviceName(devNum);
            d.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
            EnumDisplaySettings(n, modeNum, ref d);

            return d;
        }

        private List<MyScreen> screens = new List<MyScreen>();
        /// <summary>
        /// Borderless 100x100 font-preview window. fontSelection_DropDownOpened makes it visible,
        /// and tb_MouseEnter puts sampleBlock in it.
        /// </summary>
        Window textWin = new Window { Width = 100, Height = 100, WindowStyle = WindowStyle.None };
        TextBlock sampleBlock = new TextBlock { Text = "Sample Text" };





        /// <summary>
        /// The prompting window is created together with the editor and then shown or hidden, never
        /// recreated, so its settings and scroll state carry over between runs.
        /// </summary>
        MainWindow mw = new MainWindow();
        public TextEditor()
        {
            InitializeComponent();

            // Keeps CommonConstant.isRunning matching mw's visibility, including when mw is hidden
            // by its own code rather than through this editor.
            mw.IsVisibleChanged += mw_IsVisibleChanged;
            this.Loaded += TextEditor_Loaded;
            this.Closed+=TextEditor_Closed;
            this.PreviewMouseWheel += TextEditor_PreviewMouseWheel;

            this.KeyUp += TextEditor_KeyUp;


           // ShowDialog blocks, so the display list is filled only after the startup window
           // closes.
           new StartupWindow().ShowDialog();
                checkMonitor();
                displayComboBox.SelectedIndex = 0;
              checkDevices();

        }




        void TextEditor_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void checkDevices()
        {
            IEnumerable monitorDetails = DisplayDetails.GetMonitorDetails();

            IEnumerator e=monitorDetails.GetEnumerator();

            while ( e.MoveNext()){

                object display=e.Current;

            }

              
      }

        /// <summary>
        /// Fills a MonitorInfo for the monitor handed in by EnumDisplayMonitors and returns true so
        /// the enumeration continues.
        /// </summary>
        private static bool MonitorEnum(IntPtr hMonitor, IntPtr hdcMonitor, ref Rect lprcMonitor, IntPtr dwData)
        {
            MonitorInfo monitorInfo = new MonitorInfo();
            monitorInfo.size = (uint)Marshal.SizeOf(monitorInfo);
            GetMonitorInfo(hMonitor, ref monitorInfo);

            return true;
        }

            /// <summary>
            /// Runs on every show or hide of mw. The flag is set from the actual visibility, which
            /// overrides the toggle StartStopButton_Click made, and the buttons are then redrawn to
            /// match.
            /// </summary>
            void mw_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            CommonConstant.isRunning = mw.IsVisible;
           
            checkRunningStatus();
        }

        /// <summary>
        /// Only acts while prompting. Wheel up (positive Delta, for example 120) lowers the speed
        /// by 2 and wheel down raises it by 2. Marking the event handled keeps the editor itself
        /// from scrolling.
        /// </summary>
        void TextEditor_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (CommonConstant.isRunning)
            {
                SpeedScroller.Value += e.Delta > 0 ? -2 : 2;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Closing the editor ends the whole application, including mw whether it is shown or
        /// hidden.
        /// </summary>
        void TextEditor_Closed(object sender, EventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// checkMonitor runs again here to pick up displays added since construction. prevWindow
        /// gives mw a reference back to this editor.
        /// </summary>
        void TextEditor_Loaded(object sender, RoutedEventArgs e)
        {

            loadFontFamily();
            loadFontSize();
            checkMonitor();
            updateCustomUISetting();

            mw.prevWindow = this;
        }


        /// <summary>
        /// Always sets bold; clicking again on bold text leaves it bold.
        /// </summary>
        private void boldButton_Click(object sender, RoutedEventArgs e)
        {
            this.richTextBox1.Selection.ApplyPropertyValue(Inline.FontWeightProperty, FontWeights.Bold);

        }


        /// <summary>
        /// A selection of mixed decorations reports a value other than Underline, so it is
        /// underlined as a whole. A selection that is already underlined is left unchanged.
        /// </summary>
        private void underlineButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.richTextBox1.Selection.GetPropertyValue(Inline.TextDecorationsProperty) != TextDecorations.Underline)
            {
                this.richTextBox1.Selection.ApplyPropertyValue(Inline.TextDecorationsProperty, TextDecorations.Underline);
            }
            else
            {
                TextRange tr = this.richTextBox1.Selection;
            }
        }

        private void italicButton_Click(object sender, RoutedEventArgs e)
        {
            this.richTextBox1.Selection.ApplyPropertyValue(Inline.FontStyleProperty, FontStyles.Italic);
        }



        private void textIndent()
        {
        }



        private void fontSelection_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Fonts are listed in name order. Each item's Tag carries its FontFamily, which
        /// fontSelection_SelectionChanged, cbi_Loaded and tb_MouseEnter read. An item that fails to
        /// build is skipped. Setting SelectedIndex to 0 raises SelectionChanged for the first font.
        /// </summary>
        private void loadFontFamily()
        {
            foreach (FontFamily curFontFamily in Fonts.SystemFontFamilies.OrderBy(p => p.ToString()))
            {
                try
                {
                    ComboBoxItem comboxItem = new ComboBoxItem();
                    var f = new TextBlock { Text = curFontFamily.ToString() };
                    comboxItem.Content = f;
                    comboxItem.Tag = curFontFamily;
                    fontSelection.Items.Add(comboxItem);
                }
                catch (Exception e1)
                {

                }
            }
            fontSelection.SelectedIndex = 0;
        }


        private void fontSelection_DropDownOpened(object sender, EventArgs e)
        {
            textWin.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The sender is expected to be the TextBlock that loadFontFamily put inside a
        /// ComboBoxItem. If any cast in that chain fails, the exception is swallowed and the
        /// preview keeps its previous font.
        /// </summary>
        private void tb_MouseEnter(object sender, MouseEventArgs e)
        {
            textWin.Content = sampleBlock;
            try
            {
                sampleBlock.FontFamily = ((((sender as TextBlock).Parent as ComboBoxItem).Tag as FontFamily));

            }
            catch (Exception ee)
            {

            }
        }



        /// <summary>
        /// Renders each list item in its own font; the cast yields null when the Tag is not a
        /// FontFamily.
        /// </summary>
        private void cbi_Loaded(object sender, RoutedEventArgs e)
        {

            ComboBoxItem cbi = sender as ComboBoxItem;
            cbi.FontFamily = (cbi.Tag as FontFamily);
        }

        /// <summary>
        /// Offers sizes 1, 5, 9 … 197, which is fifty values in steps of 4. A saved size off that
        /// step, such as 12, matches no item, so nothing is selected.
        /// </summary>
        private void loadFontSize()
        {
            for (int i = 1; i < 200; i += 4)
            {
                fontSizeSelection.Items.Add(i);
            }

            fontSizeSelection.SelectedValue = Settings.Default.FontSize;

        }

        /// <summary>
        /// Applies the family to the current editor selection by its name string (Tag.ToString()),
        /// not by the FontFamily object.
        /// </summary>
        private void fontSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem comboxItem = e.AddedItems[0] as ComboBoxItem;
            this.richTextBox1.Selection.ApplyPropertyValue(Block.FontFamilyProperty, comboxItem.Tag.ToString());
        }

        /// <summary>
        /// The size is applied to the selection and saved only if the item converts to an integer.
        /// Any exception shows the message and puts the saved size back in the box.
        /// </summary>
        private void fontSizeSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                int i = Convert.ToInt32(e.AddedItems[0].ToString());
                this.richTextBox1.Selection.ApplyPropertyValue(Block.FontSizeProperty, e.AddedItems[0].ToString());
                Settings.Default.FontSize = i;
                Settings.Default.Save();
            }
            catch (Exception e1)
            {
                System.Windows.MessageBox.Show("Font Size has to be a number", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                e.Handled = true;
                fontSizeSelection.SelectedItem = Settings.Default.FontSize;
            }
        }



        private void orderButton_Click(object sender, RoutedEventArgs e)
        {
        }

        private void unorderButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;

        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// While prompting, the button shows the power-on image and pause is enabled; when stopped,
        /// it shows power-on2 and pause is disabled. Start Over stays enabled in both states.
        /// </summary>
        private void checkRunningStatus()
        {



            StartStopButtonImage.Source =
                    new BitmapImage(new Uri(
                        String.Format("Images/New4/{0}.png", (CommonConstant.isRunning ? "power-on-Putton" : "power-on2-Putton")), UriKind.Relative));
            StartOverButton.IsEnabled = true;
            StartOverButtonImage.Source =          new BitmapImage(new Uri(
                        "Images/New4/Restart.png", UriKind.Relative));

            pauseRolling.IsEnabled = CommonConstant.isRunning;
        }

        /// <summary>
        /// Toggles prompting. The editor text is copied into mw only on the stopped-to-running
        /// transition, before the flag flips. The window is put in Normal state while Left, Top,
        /// Width and Height are set to the chosen screen's working area, so the later maximize
        /// happens on that screen. The Tag cast relies on checkMonitor having stored a Screen.
        /// After Show or Hide, mw_IsVisibleChanged sets the flag again from visibility.
        /// </summary>
        private void StartStopButton_Click(object sender, RoutedEventArgs e)
        {
          
            if (!CommonConstant.isRunning)
            {
                PromptingUtility.MoveDocument(richTextBox1.Document, mw.richTextBox1.Document);
            }

            CommonConstant.isRunning = !CommonConstant.isRunning;
            if (displayComboBox.SelectedItem != null)
            {
                mw.WindowState = WindowState.Normal;
                Screen s = (displayComboBox.SelectedItem as ComboBoxItem).Tag as Screen;

                mw.WindowStartupLocation = WindowStartupLocation.Manual;
                mw.Left = s.WorkingArea.X;
                mw.Top = s.WorkingArea.Y;
                mw.Width = s.WorkingArea.Width;
                mw.Height = s.WorkingArea.Height;

                Control1.Visibility = Visibility.Visible;
                Control2.Visibility = Visibility.Visible;
            }


            if (!mw.IsVisible)
            {         

                mw.Show();
                mw.open();
               
                mw.WindowState = WindowState.Maximized;

                
                // Slider forwarding is attached only while mw is shown and detached when it is
                // hidden, so moving the editor slider while stopped does not reach mw.
                SpeedScroller.ValueChanged += SpeedScroller_ValueChanged;
            }
            else
            {
                SpeedScroller.ValueChanged -= SpeedScroller_ValueChanged;
                mw.Visibility = Visibility.Hidden;
            }


        }




        private void mw_LayoutUpdated(object sender, RoutedEventArgs e)
        {
            captureMoveScreen();
        }

        private void captureMoveScreen()
        {
            CaptureScreen(0, 0, 1000, 800);
        }

        /// <summary>
        /// Copies every change of the editor slider, including those made by the wheel and the
        /// function keys, to mw's slider.
        /// </summary>
        private void SpeedScroller_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

            mw.SpeedScroller.Value = SpeedScroller.Value;

        }



        public void CaptureScreen(double x, double y, double width, double height)
        {
        }


        /// <summary>
        /// This handler, displayComboBox_MouseEnter and displayComboBox_DropDownOpened all rerun
        /// checkMonitor, so the list picks up plugged or unplugged displays before the user chooses
        /// one.
        /// </summary>
        private void displayComboBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            checkMonitor();
        }

        private void displayComboBox_GotFocus(object sender, RoutedEventArgs e)
        {

        }



        /// <summary>
        /// The extension is the text after the last dot, matched case-sensitively. For example,
        /// "show.v2.txt" gives "txt", while "NOTES.TXT" and a name with no dot fall to the default
        /// branch and load as RTF. Exceptions reach menuOpen_Click, which shows them.
        /// </summary>
        private void openFile()
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1;
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Filter = "Microsoft Word Files (*.doc,*.docx)| *.doc;*.docx|Rich Text files (*.rtf)|*.rtf|txt files (*.txt)|*.txt|All files (*.*)|*.*";
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK && File.Exists(openFileDialog1.FileName))
            {
                
                String extension = openFileDialog1.FileName.Substring(openFileDialog1.FileName.LastIndexOf(".") + 1);
                switch (extension)
                {
                    case "doc":
                    case "docx":
                        {
                            RTFProcessor rtfProcessor;
                            rtfProcessor = new RTFProcessor();
                            // RTFProcessor returns the Word file's content as RTF text. That text
                            // is turned into bytes with the system default encoding and loaded
                            // over the whole selection, which replaces the existing content.
                            String rtfString = rtfProcessor.openFile(openFileDialog1.FileName);
                            MemoryStream topText = new MemoryStream(Encoding.Default.GetBytes(rtfString));
                            richTextBox1.SelectAll();
                            richTextBox1.Selection.Load(topText, DataFormats.Rtf);
                        }
                        break;
                    case "rtf":
                    case "txt":
                    default:
                        // Text files load as plain text and everything else as RTF, into a range
                        // covering the whole document. The finally block closes the stream even if
                        // Load throws.
                        FileStream fs = new FileStream(openFileDialog1.FileName, FileMode.Open, FileAccess.Read);
                        TextRange tr1 = new TextRange(richTextBox1.Document.ContentStart, richTextBox1.Document.ContentEnd);
                        try
                        {
                            tr1.Load(fs, extension == "txt" ? DataFormats.Text : DataFormats.Rtf);
                        }
                        finally
                        {
                            fs.Close();
                        }

                        break;
                }

            }
        }

        private void saveWordDoc()
        {
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file of the same name.
        /// </summary>
        private void saveRTFfile(TextRange tr, String filename)
        {
                FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
                tr.Save(fs, DataFormats.Rtf);
                fs.Close();
            
        }
        
         /// <summary>
         /// Word cannot take the editor content directly, so it is first written as RTF to a
         /// temporary file next to the target. Word automation then opens that file and saves it
         /// under the chosen name in Word's default document format. For example, a target of
         /// C:\scripts\show.docx gives the temporary file C:\scripts\TeMP4821.rtf, with the number
         /// drawn from 0 to 99999. The folder is the text up to the last backslash.
         /// </summary>
         private void saveWordFile(TextRange tr, String filename)
        {



            Random random = new Random();
           
           String rtfFileName = "TeMP"+ random.Next(100000);
            rtfFileName += ".rtf";
            String path = filename.Substring(0, filename.LastIndexOf("\\") + 1);
            Microsoft.Office.Interop.Word.Application objWord = null;
            try
            {
                 String wordExtension=   filename.Substring(filename.LastIndexOf(".")+1);
                FileStream fs = new FileStream(path + rtfFileName, FileMode.OpenOrCreate, FileAccess.Write);
                tr.Save(fs, DataFormats.Rtf);

                fs.Close();
                objWord = new Microsoft.Office.Interop.Word.Application();
                Microsoft.Office.Interop.Word.Document objDoc = objWord.Documents.Open(path + rtfFileName);
                objDoc.SaveAs(filename, Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocumentDefault);

                objDoc.Close();
            }
            catch (Exception e)
            {
                // saveFile shows the error.
                throw;
            }
            finally
            {
                // Runs whether or not Word succeeded, so Word never stays running. FileInfo.Delete
                // does nothing if the file was never created.
                if (objWord != null)
                {
                    objWord.Quit();
                }
                FileInfo fileToDel = new FileInfo(path + rtfFileName);
                fileToDel.Delete();
            }
            
        }



        /// <summary>
        /// The action follows the extension typed or chosen. An extension other than rtf, doc, docx
        /// or txt closes the dialog without writing anything. Any exception, including one from
        /// Word automation, is shown in a message box.
        /// </summary>
        private void saveFile()
        {

            try
            {
                System.Windows.Forms.SaveFileDialog saveDlg;
                saveDlg = new System.Windows.Forms.SaveFileDialog();
                saveDlg.Filter = "Microsoft Word Files (*.doc,*.docx)| *.doc;*.docx|Rich Text files (*.rtf)|*.rtf|txt files (*.txt)|*.txt|All files (*.*)|*.*";

                TextRange tr = new TextRange(richTextBox1.Document.ContentStart, richTextBox1.Document.ContentEnd);
                if (saveDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    String extension = saveDlg.FileName.Substring(saveDlg.FileName.LastIndexOf(".") + 1);
                    switch (extension)
                    {
                        case "rtf":
                            saveRTFfile(tr, saveDlg.FileName);
                            break;
                        case "doc":
                        case "docx":
                            saveWordFile(tr, saveDlg.FileName);
                            break;
                        case "txt":
                            FileStream fs = new FileStream(saveDlg.FileName, FileMode.Create, FileAccess.Write);
                            tr.Save(fs, DataFormats.Text);
                            fs.Close();
                            break;
                      
                    }
                }
                
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message, "Unable to save");
            }
        }

        /// <summary>
        /// Rebuilds the display list when the number of monitors differs from the number of items,
        /// and returns at once when they are equal. Each Screen becomes an item labeled, for
        /// example, "Display 2:[1920x1080]" or "Display 1 - main :[2560x1440]". The previously
        /// selected screen is matched again by DeviceName. If none matches, or the list was empty,
        /// the first entry is selected.
        /// </summary>
        private void checkMonitor()
        {
            var monitorCount = SystemInformation.MonitorCount;
            if (monitorCount==displayComboBox.Items.Count)
            {
                return;
            }
            
            List<ComboBoxItem> comboList = new List<ComboBoxItem>();
            for (int i = 0; i < monitorCount; i++)
            {
                Screen screen = Screen.AllScreens[i];

                ComboBoxItem comboItem = new ComboBoxItem();
                comboItem.Tag = screen;
                comboItem.Content = "Output " + (i + 1) + ":[" +
                    screen.Bounds.Width + "x"
                    + screen.Bounds.Height + "]";

                comboItem.Content =
                      "Display " + ((i) + 1) + (screen.Primary ? " - main " : "") + ":[" +
                     screen.Bounds.Width + "x"
                     + screen.Bounds.Height + "]";
                comboList.Add(comboItem);

              
            }

            Screen selectedScreen=null;
            ComboBoxItem cbi =( displayComboBox.SelectedItem as ComboBoxItem);
            if (cbi!=null)
            {
                selectedScreen= cbi.Tag as Screen;
            }
            

            // Set when any new item's Tag is the same Screen object as an existing item's Tag.
            bool containsExistNewScreen = false;
            foreach (ComboBoxItem screenCombobox in comboList)
            {
                
                for (int i = 0; i < displayComboBox.Items.Count;i++ )
                {
                    ComboBoxItem existDisplayCombobox = displayComboBox.Items[i] as ComboBoxItem;
                    if (existDisplayCombobox.Tag == screenCombobox.Tag)
                    {
                        containsExistNewScreen = true;
                    }

                }
                if (containsExistNewScreen)
                {
                    break;
                }
               
            }

            // Reaching this point means the counts differ, so the list is cleared and refilled.
            if (containsExistNewScreen || displayComboBox.Items.Count != comboList.Count)
            {
                displayComboBox.Items.Clear();
                foreach (ComboBoxItem item in comboList)
                {
                    displayComboBox.Items.Add(item);

                    if (selectedScreen != null)
                    {
                        if (selectedScreen.DeviceName == (item.Tag as Screen).DeviceName)
                        {
                            displayComboBox.SelectedItem = item;
                        }
                    }
                }
            }
          
            if (displayComboBox.SelectedIndex < 0)
            {
                displayComboBox.SelectedIndex = 0;
            }
        }

        private void detectDisplay_Click(object sender, RoutedEventArgs e)
        {

            checkMonitor();
        }

        /// <summary>
        /// Passes the checkbox state to mw, which decides whether rolling continues while the text
        /// is edited.
        /// </summary>
        private void promptEditing_Click(object sender, RoutedEventArgs e)
        {
            mw.keepRollingWhileEditing = (sender as CheckBox).IsChecked.Value;
        }

        private void flipHBtn_Click(object sender, RoutedEventArgs e)
        {
            mw.flipHorizontal();
        }

        private void flipVBtn_Click(object sender, RoutedEventArgs e)
        {
            mw.flipVertical();
        }




        private void menuSave_Click(object sender, RoutedEventArgs e)
        {
            saveFile();
        }

        private void menuOpen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                openFile();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Unable to open");
            }
        }

        /// <summary>
        /// While prompting, every edit copies the whole document into mw again, so the prompter
        /// shows the changes live.
        /// </summary>
        private void richTextBox1_TextChanged(object sender, TextChangedEventArgs e)
        {

            if (CommonConstant.isRunning)
            {

                PromptingUtility.MoveDocument(richTextBox1.Document, mw.richTextBox1.Document);
            }

            
        }

        

        /// <summary>
        /// The chosen color is applied here, saved through CommonConstant's conversion, and then
        /// re-read from settings by mw.
        /// </summary>
        private void colorDialog_Click(object sender, RoutedEventArgs e)
        {
            Color c = CommonConstant.openColorDialog();
            richTextBox1.Background = new SolidColorBrush(c);
            Settings.Default.BackgroundColor = CommonConstant.convertDrawingColorFromMediacolor(c);
            Settings.Default.Save();

            mw.updateCustomUISetting();
        }

        private void fontColorDialog_Click(object sender, RoutedEventArgs e)
        {
            richTextBox1.Selection.ApplyPropertyValue(Inline.ForegroundProperty,new SolidColorBrush(CommonConstant.openColorDialog()));
        }

      /// <summary>
      /// Applies the saved background and font size to the whole editor; Loaded calls this.
      /// </summary>
      public void updateCustomUISetting()
        {
            richTextBox1.Background = new SolidColorBrush(CommonConstant.convertMediaColorFromDrawingColor(Settings.Default.BackgroundColor));
            richTextBox1.FontSize = Settings.Default.FontSize;
        }

        /// <summary>
        /// For printing, the text is forced to black and spell check is turned off. Afterwards the
        /// previous foreground comes back, and spell check is turned on whatever its earlier state.
        /// </summary>
        private void menuPrint_Click(object sender, RoutedEventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            bool? dialogResult = printDialog.ShowDialog();
            if (dialogResult == true && dialogResult.HasValue)
            {
                var fore = richTextBox1.Foreground;
                richTextBox1.Foreground = System.Windows.Media.Brushes.Black;
                richTextBox1.SpellCheck.IsEnabled = false;
                printDialog.PrintDocument(((IDocumentPaginatorSource)richTextBox1.Document).DocumentPaginator, "Print Content");
                richTextBox1.SpellCheck.IsEnabled = true;
                richTextBox1.Foreground = fore;
            }
        }

        /// <summary>
        /// Flips mw's skip flag. The icon shows Play while skipping and Pause otherwise.
        /// </summary>
        private void pauseRolling_Click(object sender, RoutedEventArgs e)
        {
            mw.isSkip = !mw.isSkip;

            pauseRollingImage.Source = new BitmapImage(new Uri(String.Format("Images/New4/{0}.png", mw.isSkip ? "Play" : "Pause"), UriKind.Relative));
            
        }

        private void menuExit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Each click multiplies every block's line height by 1.5. For example, a 20-unit font
        /// whose family LineSpacing is 1.2 goes from automatic (24) to 36, and a second click makes
        /// it 54.
        /// </summary>
        private void LineHeight_Click(object sender, RoutedEventArgs e)
        {
            foreach (Block item in richTextBox1.Document.Blocks)
            {
                // The default height is NaN (automatic), so the font's own line spacing is used.
                var x = double.IsNaN(item.LineHeight) ? item.FontSize * item.FontFamily.LineSpacing : item.LineHeight;
                item.LineHeight = x * 1.5;
            }
        }

        private void displayComboBox_MouseEnter(object sender, MouseEventArgs e)
        {
            checkMonitor();
        }

        private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {

        }

        /// <summary>
        /// When the document has content, choosing Yes runs the save dialog and keeps the text, and
        /// choosing No clears the document without saving.
        /// </summary>
        private void menuNew_Click(object sender, RoutedEventArgs e)
        {
            if (richTextBox1.Document.ContentStart != richTextBox1.Document.ContentEnd)
            {
                if (System.Windows.MessageBox.Show("Do you want to save your content?", "Save", MessageBoxButton.YesNo, MessageBoxImage.Information, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    menuSave_Click(null, null);
                }
                else
                {
                    

                    richTextBox1.SelectAll();
                    TextRange textRange = new TextRange(
                      // TextPointer to the start of content in the RichTextBox.
                        richTextBox1.Document.ContentStart,
                      // TextPointer to the end of content in the RichTextBox.
                        richTextBox1.Document.ContentEnd
                    );

                    textRange.Text = "";
                }

            }
        }

        private void displayComboBox_DropDownOpened(object sender, EventArgs e)
        {
            checkMonitor();
        }

        /// <summary>
        /// When mw is shown, this jumps its scroller back to the top. Otherwise it starts prompting
        /// the same way the start button does.
        /// </summary>
        private void StartOverButton_Click(object sender, RoutedEventArgs e)
        {
            if (mw.IsVisible)
            {
                mw.scroller.ScrollToVerticalOffset(0);
            }
            else
            {
                StartStopButton_Click(null, null);
            }
        }

        /// <summary>
        /// Swaps between the enabled and disabled cut icons for any button wired to this handler.
        /// Buttons with no content are ignored. The new value is the boolean IsEnabled, compared
        /// through its text form.
        /// </summary>
        private void Button_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Button button = sender as Button;
            if (button.Content == null)
            {
                return;
            }
            Image image = button.Content as Image;

            if (e.NewValue.ToString() == "False")
            {
                image.Source = new BitmapImage(new Uri("Images/New4/cut_disable.png", UriKind.Relative));
            }
            else
            {
                image.Source = new BitmapImage(new Uri("Images/New4/cut.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Keys change the editor slider, which forwards to mw while prompting, and the slider
        /// keeps the value inside its own range. F5 and F6 set the sign of the speed and keep its
        /// size, so 7 becomes -7 or 7. F9 and F10 step it by 10, and Up/F11 or Down/F12 by 1. F10
        /// is covered by Key.System because WPF reports F10 as a system key. F7 and F8 pause mw's
        /// timer while jumping to the top, or to one unit above the bottom with the speed set to 0.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.F5:
                    SpeedScroller.Value = -Math.Abs(SpeedScroller.Value);
                    break;
                case Key.F6:
                    SpeedScroller.Value = Math.Abs(SpeedScroller.Value);
                    break;

                case Key.F7:
                    mw.dt.Stop();
                    mw.scroller.ScrollToTop();
                    mw.dt.Start();

                    break;
                case Key.F8:
                    mw.dt.Stop();
                    mw.scroller.ScrollToVerticalOffset(mw.scroller.ScrollableHeight-1);
                    SpeedScroller.Value = 0;
                    mw.dt.Start();

                    break;
                    case Key.F9:
                    SpeedScroller.Value -= 10;
                    break;
                    case Key.F10:
                    case Key.System:
                    SpeedScroller.Value += 10;
                    break;
                    case Key.Up:
                    case Key.F11:
                    SpeedScroller.Value -= 1;
                    break;
                    case Key.Down:
                    case Key.F12:
                    SpeedScroller.Value += 1;
                    break;
                
                    case Key.Escape:
                    // Escape only stops prompting. Forcing true first makes the toggle in
                    // StartStopButton_Click end at false and skips the document copy it does only
                    // when starting.
                    if (mw.IsVisible)
                    {
                        CommonConstant.isRunning = true;
                        StartStopButton_Click(null, null);
                    }
                break;
            }

        }
    }
}

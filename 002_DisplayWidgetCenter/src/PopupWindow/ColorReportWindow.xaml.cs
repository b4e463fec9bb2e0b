/*
 * Shows a calibration report for one device serial. The constructor starts an asynchronous fetch
 * of the factory report, and its first entry goes into CalibrationReportControl.ReportData. After
 * a half-second pause the window itself is rendered to a 300-dpi image and saved as a one-page PDF
 * in a ColorReport folder under the working directory, followed by a confirmation or failure
 * window. Without report data, a no-internet window appears instead. Corner grips resize the
 * window while keeping its height about 1.422 times its width.
 */
using DisplayWidgetCenter.CalibrationReport;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// ColorReportWindow.xaml 的互動邏輯
    /// </summary>
    public partial class ColorReportWindow : Window
    {
        /// <summary>
        /// Passed on to every CompleteWindow this window opens.
        /// </summary>
        private double mainWindowHeight;
        private double mainWindowWidth;
        private string modelName = "";
        private string serialNumber = "";
        /// <summary>
        /// True between mouse-down and mouse-up on a resize grip; Resizing_Form acts only while it
        /// is set.
        /// </summary>
        private bool ResizeInProcess = false;

        /// <summary>
        /// GetColorReportFromServer is async void and not awaited, so the constructor returns while
        /// the fetch is still running.
        /// </summary>
        public ColorReportWindow(string name, string serial, double height, double width)
        {
            InitializeComponent();
            mainWindowHeight = height;
            mainWindowWidth = width;
            modelName = name;
            serialNumber = serial;
            GetColorReportFromServer(serial);
        }

        private bool CheckInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Network and parsing exceptions are swallowed here; the ReportData check further down
        /// then decides between saving the PDF and showing the no-internet window.
        /// </summary>
        private async void GetColorReportFromServer(string serial)
        {
            try
            {
                // GetIsNetworkAvailable only tells whether some network interface is up, not
                // whether the report server can be reached.
                if (CheckInternet())
                {
                    var serialList = new List<string>() { serial };
                    using HttpResponseMessage response = await FactoryReportHelper.GetReportResponse(serialList);

                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        var reportDatas = await FactoryReportHelper.ParsingReportFromResponse(response);
                        // Only the first parsed report is used; a null result makes ReportData
                        // null.
                        CalibrationReportControl.ReportData = reportDatas?.FirstOrDefault();
                    }
                }
            }
            catch (Exception)
            {
            }

            // This continuation runs on the UI thread, so the pause lets pending layout and
            // rendering for the new ReportData happen before the window is captured.
            await WaitReportReady();

            if (CalibrationReportControl.ReportData != null)
            {
                try
                {
                    SaveColorReportAsPDF();
                    ShowCompleteWindow();
                }
                catch (Exception ex)
                {
                    // A failure while rendering or saving is reported with the exception message
                    // instead of the confirmation.
                    var failWindow = new CompleteWindow(false, false, "", mainWindowHeight, mainWindowWidth, "The color report could not be saved: " + ex.Message)
                    {
                        WindowStartupLocation = WindowStartupLocation.CenterOwner,
                        Owner = this
                    };
                    failWindow.Show();
                }
            }
            else
            {
                ShowNoInternetWindow();
            }
        }

        private async Task WaitReportReady()
        {
            await Task.Delay(500);
        }

        /// <summary>
        /// WPF sizes are in 1/96-inch units, so a 600 x 853 window becomes a 1875 x 2665 pixel
        /// bitmap at 300 dpi (853*300/96 = 2665.6, truncated).
        /// </summary>
        private void SaveColorReportAsPDF()
        {
            double dpi = 300.0;
            RenderTargetBitmap rtb = new RenderTargetBitmap(
                (int)(this.ActualWidth * dpi / 96),
                (int)(this.ActualHeight * dpi / 96),
                dpi,
                dpi,
                PixelFormats.Pbgra32);
            rtb.Render(this);

            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(rtb));
            var ms = new System.IO.MemoryStream();
            encoder.Save(ms);
            // Rewinds the stream so XImage.FromStream reads the PNG from its start.
            ms.Seek(0, System.IO.SeekOrigin.Begin);

            string fileFolder = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "ColorReport");
            if (!System.IO.Directory.Exists(fileFolder))
            {
                System.IO.Directory.CreateDirectory(fileFolder);
            }
            // The name is model_serial.pdf, so a later report for the same device replaces the
            // earlier file.
            string fileName = System.IO.Path.Combine(fileFolder, modelName + "_" + serialNumber + ".pdf");
            using (var document = new PdfDocument())
            {
                PdfPage page = document.AddPage();
                XGraphics xgraphics = XGraphics.FromPdfPage(page);
                XImage ximage = XImage.FromStream(ms);
                // The image is stretched to the full page width and height, whatever the window's
                // aspect ratio.
                xgraphics.DrawImage(ximage, 0, 0, page.Width, page.Height);
                document.Save(fileName);
            }
        }

        private System.Drawing.Bitmap CaptureScreen()
        {
            // The window's Left, Top, ActualWidth and ActualHeight are passed unchanged to
            // CopyFromScreen, which works in screen pixels.
            Rect bounds = new Rect(Left, Top, ActualWidth, ActualHeight);
            System.Drawing.Bitmap screenshot = new System.Drawing.Bitmap((int)bounds.Width, (int)bounds.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(screenshot))
            {
                graphics.CopyFromScreen((int)bounds.Left, (int)bounds.Top, 0, 0, new System.Drawing.Size((int)bounds.Width, (int)bounds.Height), System.Drawing.CopyPixelOperation.SourceCopy);
            }
            return screenshot;
        }

        private void ShowCompleteWindow()
        {
            string FileFolder = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "ColorReport");
            // The localized text comes from DeviceStatus.DeviceLanguageDictionary and is followed
            // by the report folder path.
            string msg = DeviceStatus.DeviceLanguageDictionary["SaveColorReport_String"] as string;
            msg = msg + " " + FileFolder;
            var completeWindow = new CompleteWindow(
                    false,
                    false,
                    "",
                    mainWindowHeight,
                    mainWindowWidth,
                    msg);

            completeWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            completeWindow.Owner = this;
            completeWindow.Show();
        }

        private void ShowNoInternetWindow()
        {
            string msg =  DeviceStatus.DeviceLanguageDictionary["InternetFail_String"] as string;
            var confirmationWindow = new CompleteWindow(
                    false,
                    false,
                    "",
                    mainWindowHeight,
                    mainWindowWidth,
                    msg);

            confirmationWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // This window is owned by the application's main window rather than by this one.
            confirmationWindow.Owner = Application.Current.MainWindow;
            confirmationWindow.Show();
        }

        private void bdrWindowTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Resize_Init(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse on the grip keeps MouseMove and the matching button-up coming
            // even when the pointer leaves the thin grip rectangle.
            Rectangle senderRect = sender as Rectangle;
            if (senderRect != null)
            {
                ResizeInProcess = true;
                senderRect.CaptureMouse();
            }
        }

        private void Resize_End(object sender, MouseButtonEventArgs e)
        {
            Rectangle senderRect = sender as Rectangle;
            if (senderRect != null)
            {
                ResizeInProcess = false;
                senderRect.ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// The grip's Tag must hold the window to resize, because pointer positions are taken
        /// relative to that window.
        /// </summary>
        private void Resizing_Form(object sender, MouseEventArgs e)
        {
            if (ResizeInProcess)
            {
                Rectangle senderRect = sender as Rectangle;
                Window mainWindow = senderRect.Tag as Window;
                if (senderRect != null)
                {
                    double width = e.GetPosition(mainWindow).X;
                    double height = e.GetPosition(mainWindow).Y;
                    senderRect.CaptureMouse();
                    if (senderRect.Name.ToLower().Contains("bottomrightsizegrip"))// 當滑鼠点击右下角拖动边框进行拉伸
                    {
                        // Bottom-right: the new width is pointer X plus 5, and the height follows
                        // at 1.422 times the width; a pointer at X 595 gives 600 x 853.2.
                        width += 5;
                        if (width > 0)
                        {
                            mainWindow.Width = width;
                            mainWindow.Height = mainWindow.Width * 1.422;
                        }
                    }
                    if (senderRect.Name.ToLower().Contains("bottomleftsizegrip"))// 当滑鼠点击左下角拖动边框进行拉伸
                    {
                        // Bottom-left: Left moves by the pointer offset minus 5, and the width
                        // grows by the same amount. With width 600 and pointer X -45, Left moves
                        // by -50 and the window becomes 650 wide and 924.3 high.
                        width -= 5;
                        mainWindow.Left += width;
                        width = mainWindow.Width - width;
                        if (width > 0)
                        {
                            mainWindow.Width = width;
                            mainWindow.Height = mainWindow.Width * 1.422;
                        }
                    }
                    if (senderRect.Name.ToLower().Contains("toprightsizegrip"))// 当滑鼠点击右上角拖动边框进行拉伸
                    {
                        // Top-right: the same scheme on the vertical axis, with the width set to
                        // 0.703 times the height, the inverse of 1.422.
                        height -= 5;
                        mainWindow.Top += height;
                        height = mainWindow.Height - height;
                        if (height > 0)
                        {
                            mainWindow.Height = height;
                            mainWindow.Width = mainWindow.Height * 0.703;
                        }
                    }
                }
            }
        }
    }
}

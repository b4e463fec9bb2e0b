/*
 * Frames one part of a chosen monitor's working area with this window, then puts the window handed
 * to the constructor back on top of it. On load the window reads its own Win32 handle, hides
 * itself as a 1x1 window, and looks up the process that owns the main frame handle. A caller then
 * passes a screen index and a layout code to SetWindowSize. SetControlFramePosition takes that
 * screen's working area and sorts its aspect ratio into one of three bands. It picks a rectangle
 * for the layout code, shrinks it by 20 pixels on each side, moves and shows the window, and then
 * raises the main frame window above it. SetWindowSize should come after the Loaded event, because
 * selfHandle stays IntPtr.Zero until then.
 */
namespace DisplayWidgetCenter
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Interop;

    /// <summary>
    /// MaskWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MaskWindow : Window
    {
        /// <summary>
        /// The mask's own Win32 handle, filled in by MaskWindow_Loaded. Until then it is
        /// IntPtr.Zero, and SetControlFramePosition would pass that zero to the move call.
        /// </summary>
        private IntPtr selfHandle = IntPtr.Zero;

        /// <summary>
        /// Layout code stored by SetWindowSize. It is passed to SetControlFramePosition and matched
        /// against the Defines.MonitorType cases there.
        /// </summary>
        private uint frameIndex;

        /// <summary>
        /// Index into System.Windows.Forms.Screen.AllScreens that picks the monitor to divide. A
        /// value at or past the screen count makes that lookup throw, and the catch in
        /// SetControlFramePosition absorbs it.
        /// </summary>
        private uint targetIndex;

        /// <summary>
        /// Handle given to the constructor. IntPtr.Zero skips both the process lookup and the step
        /// that raises that window above the mask.
        /// </summary>
        private IntPtr mainframeHandle = IntPtr.Zero;

        public MaskWindow(IntPtr handler)
        {
            this.InitializeComponent();
            mainframeHandle = handler;
        }

        /// <summary>
        /// Runs once the WPF window has been created. That is the earliest point at which a real
        /// Win32 handle exists.
        /// </summary>
        private void MaskWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Reading the handle here rather than in the constructor gives the created window's
            // handle instead of zero.
            selfHandle = new WindowInteropHelper(this).Handle;
            // Keeps the mask invisible and tiny at (1, 1) until a layout is applied through
            // SetWindowSize.
            this.SetWindowHide();
            GetMainFrameHandler();
        }

        private void GetMainFrameHandler()
        {
            if (mainframeHandle == IntPtr.Zero)
            {
                return;
            }
            // Scans every running process for one whose main window handle equals mainframeHandle.
            // It keeps the first match's process name, or null when no process matches.
            var mainWindowProc = System.Diagnostics.Process.GetProcesses().Where(item => item.MainWindowHandle == mainframeHandle).Select(item => item.ProcessName).FirstOrDefault();
        }

        public void SetWindowHide()
        {
            // Dispatcher.Invoke runs these changes synchronously on the window's UI thread, so
            // this method may be called from other threads.
            Action action = () =>
            {
                this.Visibility = System.Windows.Visibility.Hidden;
                this.Width = 1;
                this.Height = 1;
                this.Left = 1;
                this.Top = 1;
            };
            this.Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Stores both indices first, because SetControlFramePosition reads targetIndex from the
        /// field while the layout code arrives as its argument.
        /// </summary>
        public void SetWindowSize(uint tIndex, uint fIndex)
        {
            this.targetIndex = tIndex;
            this.frameIndex = fIndex;
            SetControlFramePosition(frameIndex);
        }

        private void SetControlFramePosition(uint indexNumber)
        {
            try
            {
                // The working area excludes the taskbar and docked bars. Each case below places
                // its rectangle relative to this origin and size, in device pixels.
                int ParenttX = System.Windows.Forms.Screen.AllScreens[targetIndex].WorkingArea.Left;
                int ParenttY = System.Windows.Forms.Screen.AllScreens[targetIndex].WorkingArea.Top;
                int ParentWidth = System.Windows.Forms.Screen.AllScreens[targetIndex].WorkingArea.Width;
                int ParentHeight = System.Windows.Forms.Screen.AllScreens[targetIndex].WorkingArea.Height;

                int tX = 0; int tY = 0; int targetWidth = 0; int targetHeight = 0;
                bool is32Ratio = false;
                bool is21Ratio = false;
                //1. monitor A ratio check is ultra lagrge    
                double aTargetRatio = (double)ParentWidth / ParentHeight;
                // Ratio bands: width divided by height of 3.4 or more sets is32Ratio, and 2.2 up
                // to 3.4 sets is21Ratio. Anything narrower, such as 1920x1080 at about 1.78, sets
                // neither. A 2560x1080 area gives about 2.37 and takes the 21:9 branches. A
                // 3840x1080 area gives about 3.56 and takes the four-column branches.
                if (aTargetRatio >= 3.4)
                {
                    is32Ratio = true;
                }
                else if (aTargetRatio >= 2.2 && aTargetRatio < 3.4)
                {
                    is21Ratio = true;
                }

                // Each case sets the rectangle in int pixels with integer division, so remainders
                // are dropped. The result is later shrunk by 20 pixels on every side: a full
                // 1920x1080 area becomes 1880x1040 at (20, 20). A code that matches no case leaves
                // all four values at zero, and the move call then receives (20, 20, -40, -40).
                switch (indexNumber)
                {
                    // Covers the whole working area.
                    case (uint)Defines.MonitorType.MainType_Vertical12:
                        {
                            targetWidth = ParentWidth;
                            targetHeight = ParentHeight;
                            tX = ParenttX;
                            tY = ParenttY;
                            break;
                        }
                    // Vertical22 A and B stack two full-width halves. A starts at the origin and B
                    // starts at half the height, so a 1080-pixel-high area gives 540 pixels each,
                    // with B at y 540.
                    case (uint)Defines.MonitorType.MainType_Vertical22_A:
                        {
                            targetWidth = ParentWidth;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Vertical22_B:
                        {
                            targetWidth = ParentWidth;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX;
                            tY = ParenttY + targetHeight;
                            break;
                        }
                    // Vertical11 A and B put two full-height halves side by side. B starts at half
                    // the width, for example x 960 on a 1920-wide area.
                    case (uint)Defines.MonitorType.MainType_Vertical11_A:
                        {
                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight;
                            tX = ParenttX;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Vertical11_B:
                        {
                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight;
                            tX = ParenttX + targetWidth;
                            tY = ParenttY;
                            break;
                        }
                    // On a 21:9 area the width is split 16 to 5 out of 21 parts. Multiplying
                    // before dividing keeps the fraction exact until the final truncation: 2560 *
                    // 16 / 21 = 1950. Otherwise the left two-thirds are used, 1280 of 1920.
                    case (uint)Defines.MonitorType.MainType_Vertical13_Center_A:
                        {

                            //get Ratio 
                            //chek 21:9 or other(16:9)
                            if (is21Ratio)
                            {
                                //21 : 16 : 5
                                targetWidth = ParentWidth * 16 / 21;
                                targetHeight = ParentHeight;
                                tX = ParenttX;
                                tY = ParenttY;
                            }
                            else
                            {
                                targetWidth = ParentWidth * 2 / 3;
                                targetHeight = ParentHeight;
                                tX = ParenttX;
                                tY = ParenttY;
                            }
                            break;
                        }

                    // Complement of Center_A. On a 2560-wide 21:9 area this gives width 2560 * 5 /
                    // 21 = 609 at x offset 1950, so the two pieces cover 2559 pixels after
                    // truncation. Otherwise it gives one third, 640 wide at offset 1280 of 1920.
                    case (uint)Defines.MonitorType.MainType_Vertical13_Center_B:
                        {

                            if (is21Ratio)
                            {
                                //21 : 16 : 5
                                targetWidth = ParentWidth * 5 / 21;
                                targetHeight = ParentHeight;
                                tX = ParenttX + ParentWidth * 16 / 21;
                                tY = ParenttY;
                            }
                            else
                            { 
                                targetWidth = ParentWidth / 3;
                                targetHeight = ParentHeight;
                                tX = ParenttX + ParentWidth * 2 / 3;
                                tY = ParenttY;
                            }
                            break;
                        }
                    // Mirrored split: here the narrow piece, five twenty-firsts or one third of
                    // the width, sits at the left edge.
                    case (uint)Defines.MonitorType.MainType_Vertical13_Center_A_Right:
                        {

                            //get Ratio 
                            //chek 21:9
                            if (is21Ratio)
                            {
                                //21 : 16 : 5
                                targetWidth = ParentWidth * 5 / 21;
                                targetHeight = ParentHeight;
                                tX = ParenttX;
                                tY = ParenttY;
                            }
                            else
                            {
                                targetWidth = ParentWidth / 3;
                                targetHeight = ParentHeight;
                                tX = ParenttX;
                                tY = ParenttY;
                            }
                            break;
                        }
                    // The wide piece of the mirrored split starts right after the narrow one. On a
                    // 2560-wide 21:9 area that is x offset 609 with width 1950; on a 1920-wide
                    // area it is offset 640 with width 1280.
                    case (uint)Defines.MonitorType.MainType_Vertical13_Center_B_Right:
                        {

                            if (is21Ratio)
                            {
                                //21 : 16 : 5
                                targetWidth = ParentWidth * 16 / 21;
                                targetHeight = ParentHeight;
                                tX = ParenttX + ParentWidth * 5 / 21;
                                tY = ParenttY;
                            }
                            else
                            {
                                targetWidth = ParentWidth * 2 / 3;
                                targetHeight = ParentHeight;
                                tX = ParenttX + ParentWidth / 3;
                                tY = ParenttY;
                            }
                            break;
                        }
                    // Horizontal12 takes the top two-thirds and Horizontal32 the bottom third. On
                    // a 1080-pixel-high area that is 720 from the top, then 360 starting at y 720.
                    case (uint)Defines.MonitorType.MainType_Horizontal12:
                        {
                            targetWidth = ParentWidth;
                            targetHeight = ParentHeight * 2 / 3;
                            tX = ParenttX;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal32:
                        {
                            targetWidth = ParentWidth;
                            targetHeight = ParentHeight / 3;
                            tX = ParenttX;
                            tY = ParenttY + ParentHeight * 2 / 3;
                            break;
                        }
                    // This case alone adds 8 pixels to both width and height before the 20-pixel
                    // inset. On 1920x1080 it gives 1928x368, which the inset turns into 1888x328
                    // at (20, 20). Horizontal21_B fills the lower two-thirds starting at y 360.
                    case (uint)Defines.MonitorType.MainType_Horizontal21_A:
                        {

                            targetWidth = ParentWidth + 8;
                            targetHeight = ParentHeight / 3 + 8;
                            tX = ParenttX;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal21_B:
                        {

                            targetWidth = ParentWidth;
                            targetHeight = ParentHeight * 2 / 3;
                            tX = ParenttX;
                            tY = ParenttY + ParentHeight / 3;
                            break;
                        }
                    // Vertical21 A1 to A3 stack two quarters in the left half and give A3 the
                    // full-height right half. Vertical12 A1 to A3 mirror this: a full-height left
                    // half and two stacked quarters on the right.
                    case (uint)Defines.MonitorType.MainType_Vertical21_A1:
                        {

                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Vertical21_A2:
                        {

                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX;
                            tY = ParenttY + ParentHeight / 2;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Vertical21_A3:
                        {

                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight;
                            tX = ParenttX + ParentWidth / 2;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Vertical12_A1:
                        {

                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight;
                            tX = ParenttX;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Vertical12_A2:
                        {

                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX + ParentWidth / 2;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Vertical12_A3:
                        {

                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX + ParentWidth / 2;
                            tY = ParenttY + ParentHeight / 2;
                            break;
                        }

                    // Horizontal21 A1 to A3 put a full-width top half over two bottom quarters.
                    // Horizontal12 A1 to A3 invert this, with two top quarters over a full-width
                    // bottom half.
                    case (uint)Defines.MonitorType.MainType_Horizontal21_A1:
                        {

                            targetWidth = ParentWidth;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal21_A2:
                        {
                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX;
                            tY = ParenttY + ParentHeight / 2;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal21_A3:
                        {
                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX + ParentWidth / 2;
                            tY = ParenttY + ParentHeight / 2;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal12_A1:
                        {

                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal12_A2:
                        {

                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX + ParentWidth / 2;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal12_A3:
                        {

                            targetWidth = ParentWidth;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX;
                            tY = ParenttY + ParentHeight / 2;
                            break;
                        }

                    // Horizontal31 makes three columns. With is32Ratio the outer columns are
                    // quarters and the middle one is twice as wide: on 3840, that is 960, then
                    // 1920 at x 960, then 960 at x 2880. Otherwise the columns are equal thirds,
                    // 640 each on 1920.
                    case (uint)Defines.MonitorType.MainType_Horizontal31_A:
                        {

                            if (is32Ratio)
                            {
                                targetWidth = ParentWidth / 4;
                                targetHeight = ParentHeight;
                                tX = ParenttX;
                                tY = ParenttY;
                            }
                            else
                            {
                                targetWidth = ParentWidth / 3;
                                targetHeight = ParentHeight;
                                tX = ParenttX;
                                tY = ParenttY;
                            }
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal31_B:
                        {
                            if (is32Ratio)
                            {
                                targetWidth = ParentWidth * 2 / 4;
                                targetHeight = ParentHeight;
                                tX = ParenttX + ParentWidth / 4;
                                tY = ParenttY;
                            }
                            else
                            {
                                targetWidth = ParentWidth / 3;
                                targetHeight = ParentHeight;
                                tX = ParenttX + ParentWidth / 3;
                                tY = ParenttY;
                            }
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal31_C:
                        {

                            if (is32Ratio)
                            {
                                targetWidth = ParentWidth / 4;
                                targetHeight = ParentHeight;
                                tX = ParenttX + ParentWidth * 3 / 4;
                                tY = ParenttY;
                            }
                            else
                            {
                                targetWidth = ParentWidth / 3;
                                targetHeight = ParentHeight;
                                tX = ParenttX + ParentWidth * 2 / 3;
                                tY = ParenttY;
                            }

                            break;
                        }
                    // Horizontal121 makes three full-width stripes, each a third high. On a
                    // 1080-pixel-high area they start at y 0, 360 and 720.
                    case (uint)Defines.MonitorType.MainType_Horizontal121_A:
                        {

                            targetWidth = ParentWidth;
                            targetHeight = ParentHeight / 3;
                            tX = ParenttX;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal121_B:
                        {
                            targetWidth = ParentWidth;
                            targetHeight = ParentHeight / 3;
                            tX = ParenttX;
                            tY = ParenttY + ParentHeight / 3;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal121_C:
                        {
                            targetWidth = ParentWidth;
                            targetHeight = ParentHeight / 3;
                            tX = ParenttX;
                            tY = ParenttY + ParentHeight * 2 / 3;
                            break;
                        }
                    // Horizontal131 makes four quadrants: A is top-left, B bottom-left, C
                    // top-right and D bottom-right.
                    case (uint)Defines.MonitorType.MainType_Horizontal131_A:
                        {

                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal131_B:
                        {
                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX;
                            tY = ParenttY + ParentHeight / 2;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal131_C:
                        {
                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX + ParentWidth / 2;
                            tY = ParenttY;
                            break;
                        }
                    case (uint)Defines.MonitorType.MainType_Horizontal131_D:
                        {
                            targetWidth = ParentWidth / 2;
                            targetHeight = ParentHeight / 2;
                            tX = ParenttX + ParentWidth / 2;
                            tY = ParenttY + ParentHeight / 2;
                            break;

                        }
                }
                // 한번만 창의 크기와 위치를 조정
                SetWindowPositionAndSize(selfHandle, tX + 20, tY + 20, targetWidth - 40, targetHeight - 40);
                // After the move the mask is brought to the top and made topmost, so it sits over
                // other windows on that monitor.
                WindowController.BringWindowToTop(selfHandle);
                this.Topmost = true;
                // With a main frame window known, setting Topmost to true and then false leaves
                // the mask raised but without the always-on-top flag. That lets the main frame
                // window, raised next with show code 5, sit above the mask.
                if (mainframeHandle != IntPtr.Zero)
                {
                    this.Topmost = true;
                    this.Topmost = false;
                    WindowController.BringWindowToTop(mainframeHandle);
                    WindowController.ShowWindow(mainframeHandle, 5);//SW_SHOW=5
                }
            }
            catch
            {
                // Any exception in the block is only traced, and the remaining steps are skipped.
                // Examples are an out-of-range targetIndex or WPF properties touched from a thread
                // other than the window's own. The caller receives no error.
                Trace.WriteLine("[DisplayWidgetCenter::SetControlFramePosition] Error ");
            }
        }


        /// <summary>
        /// Moves the given handle through WindowController.MoveWindow with true as the last
        /// argument, then makes this WPF window visible. The visibility change is not dispatched,
        /// so this method needs the window's UI thread.
        /// </summary>
        public void SetWindowPositionAndSize(IntPtr hWnd, int x, int y, int width, int height)
        {
            WindowController.MoveWindow(hWnd, x, y, width, height, true);
            this.Visibility = System.Windows.Visibility.Visible;
        }
    }
}

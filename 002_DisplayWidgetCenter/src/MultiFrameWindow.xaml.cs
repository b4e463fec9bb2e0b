/*
 * Shows a topmost, normally hidden window with frame targets while a window drag is in progress,
 * driven by a global mouse hook. The constructor places the control frames from a three-entry
 * setting, and the Loaded handler creates one numbered label window per display plus a mask window
 * and then starts the hook. Each hook event runs a small state machine on the hook's
 * IsMouseDraging and IsCheckHover flags: the first drag event positions and shows the window,
 * later drag events check which frame the cursor hovers, and the end of a drag restores the main
 * window's auto check and hides everything again. Closing stops the hook before closing the helper
 * windows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DisplayWidgetCenter
{
    public partial class MultiFrameWindow : Window
    {
        private int index = 0;
        private uint targetIndex = 0;
        private MultiScreen multiScreen;
        private MaskWindow maskWindow;
        /// <summary>
        /// Number-label windows, one per display, numbered 1 to 8; each is created lazily on first
        /// use and then reused.
        /// </summary>
        private ShowNumberWindow showNumberWindow1, showNumberWindow2, showNumberWindow3, showNumberWindow4;
        private ShowNumberWindow showNumberWindow5, showNumberWindow6, showNumberWindow7, showNumberWindow8;
        /// <summary>
        /// Holds the first totalMonitorCount label windows in display order, so entry i is the
        /// window numbered i + 1; the show, hide and close loops index it by that count.
        /// </summary>
        private List<ShowNumberWindow> showNumberWindowsList = new List<ShowNumberWindow>();
        /// <summary>
        /// Native handle of this window, read once it has loaded and passed to the mask window.
        /// </summary>
        private IntPtr selfHandle = IntPtr.Zero;
        /// <summary>
        /// Foreground window captured from the hook each time the frame window is shown for a new
        /// drag.
        /// </summary>
        private IntPtr windowHandle = IntPtr.Zero;
        private MouseHook mouseHook = new MouseHook();
        /// <summary>
        /// These values match the SetWindowPos flags SWP_NOSIZE, SWP_NOMOVE and SWP_NOZORDER.
        /// </summary>
        private const uint SWP_NOSIZE = 1;
        private const int SWP_NOMOVE = 2;
        private const uint SWP_NOZORDER = 0x0004;
        /// <summary>
        /// Number of displays; drives how many label windows exist and the vertical placement
        /// rules, where 5 or more displays take a different branch.
        /// </summary>
        private uint totalMonitorCount = 1;
        /// <summary>
        /// Control frame numbers, each 1 to 13, shown in slots 1, 2 and 3; the defaults are
        /// replaced by the constructor through SetControlFrameUI.
        /// </summary>
        private uint multiFrameValue1 = 1, multiFrameValue2 = 2, multiFrameValue3 = 13;
        private uint frameIndex = 0;
        /// <summary>
        /// Only when this is true does SetMultiFrameShowUpPosition hide the mask window and clear
        /// it.
        /// </summary>
        private bool isMaskWindowShow = false;
        /// <summary>
        /// Paired flags for display numbers 1 to 8; SetAllDragFlag sets all sixteen to one value.
        /// </summary>
        private bool isMainDragEnter = false, isSubDragEnter = false;
        private bool isMainDragEnter2 = false, isSubDragEnter2 = false;
        private bool isMainDragEnter3 = false, isSubDragEnter3 = false;
        private bool isMainDragEnter4 = false, isSubDragEnter4 = false;
        private bool isMainDragEnter5 = false, isSubDragEnter5 = false;
        private bool isMainDragEnter6 = false, isSubDragEnter6 = false;
        private bool isMainDragEnter7 = false, isSubDragEnter7 = false;
        private bool isMainDragEnter8 = false, isSubDragEnter8 = false;

        private bool isMainDragEnterHU = false, isMainDragEnterHD = false, isMainDragEnterVL = false, isMainDragEnterVR = false;
        private bool isMainDragEnterVLL = false, isMainDragEnterVLR = false, isMainDragEnterVRL = false, isMainDragEnterVRR = false;
        private bool isMainDragEnterHUU = false, isMainDragEnterHUD = false, isMainDragEnterHDU = false, isMainDragEnterHDD = false;
        private bool isMainDragEnterVR3LU = false, isMainDragEnterVR3LD = false, isMainDragEnterVR3R = false;
        private bool isMainDragEnterVL3L = false, isMainDragEnterVL3RU = false, isMainDragEnterVL3RD = false;
        private bool isMainDragEnterHU3U = false, isMainDragEnterHU3DL = false, isMainDragEnterHU3DR = false;
        private bool isMainDragEnterHD3UL = false, isMainDragEnterHD3UR = false, isMainDragEnterHD3D = false;
        private bool isMainDragEnterV3L = false, isMainDragEnterV3M = false, isMainDragEnterV3R = false;
        private bool isMainDragEnterH3U = false, isMainDragEnterH3M = false, isMainDragEnterH3D = false;
        private bool isMainDragEnterHV4LU = false, isMainDragEnterHV4LD = false, isMainDragEnterHV4RU = false, isMainDragEnterHV4RD = false;

        /// <summary>
        /// multiFrameSettings must have at least three entries, since SetControlFrameUI reads
        /// indexes 0, 1 and 2. InitializeComponent has to run first because the later calls use the
        /// XAML-created borders.
        /// </summary>
        public MultiFrameWindow(MultiScreen mScreen, uint deviceCount, uint[] multiFrameSettings)
        {
            InitializeComponent();
            multiScreen = mScreen;
            totalMonitorCount = deviceCount;
            SetControlFramePageBorderPosition(totalMonitorCount);
            SetControlFrameUI(multiFrameSettings);

            // Keeps the frame window above the windows being dragged once it is shown.
            Topmost = true;
        }

        /// <summary>
        /// The native handle exists only once the window is loaded, which is why the mask window,
        /// which takes that handle, is created here and not in the constructor.
        /// </summary>
        private void MultiFrameWindow_Loaded(object sender, RoutedEventArgs e)
        {
            selfHandle = new System.Windows.Interop.WindowInteropHelper(this).Handle;

            // Hiding and shrinking to 1 by 1 at (1, 1) keeps the loaded window out of sight until
            // a drag shows it; the same hidden state is restored after each drag.
            Action hideAction = delegate ()
            {
                Visibility = System.Windows.Visibility.Hidden;
                Width = 1.0;
                Height = 1.0;
                Left = 1.0;
                Top = 1.0;
            };

            // Dispatcher.Invoke runs the delegate synchronously on this window's thread.
            Dispatcher.Invoke(hideAction);

            SetMainFrameStyleByDisplayCount(totalMonitorCount);
            
            // Label windows must exist before the list is built, since InitializeNumberWindowList
            // copies the fields.
            CreateNumberWindows();
            InitializeNumberWindowList();
            CreateMaskWindows();

            // The hook is started last so no mouse event arrives before the label and mask windows
            // exist.
            mouseHook.OnMouseActivity += Mouse_OnMouseActivity;
            mouseHook.Start();
        }

        private void MultiFrameWindow_Closing(object sender, CancelEventArgs e)
        {
            // Stopping the hook first keeps its callback from touching windows that are being
            // closed.
            mouseHook.Stop();

            // The mask and label windows are both created in the Loaded handler, so a non-null
            // mask window means the label windows exist too.
            if (maskWindow != null)
            {
                maskWindow.Close();
                CloseNumberWindows();
            }
        }

        private void CreateMaskWindows()
        {
            // Gives the mask window this window's handle; the flag below starts false even though
            // the mask is shown.
            maskWindow = new MaskWindow(selfHandle);
            maskWindow.Show();
            isMaskWindowShow = false;
        }

        /// <summary>
        /// count selects label window 1 to 8; an existing window is reused, then shown and given
        /// its number.
        /// </summary>
        private void CreateNumberWindow(int count)
        {
            ShowNumberWindow window = null;
            switch (count)
            {
                case 1:
                    if (showNumberWindow1 == null)
                    {
                        showNumberWindow1 = new ShowNumberWindow();
                    }
                    window = showNumberWindow1;
                    break;
                case 2:
                    if (showNumberWindow2 == null)
                    {
                        showNumberWindow2 = new ShowNumberWindow();
                    }
                    window = showNumberWindow2;
                    break;
                case 3:
                    if (showNumberWindow3 == null)
                    {
                        showNumberWindow3 = new ShowNumberWindow();
                    }
                    window = showNumberWindow3;
                    break;
                case 4:
                    if (showNumberWindow4 == null)
                    {
                        showNumberWindow4 = new ShowNumberWindow();
                    }
                    window = showNumberWindow4;
                    break;
                case 5:
                    if (showNumberWindow5 == null)
                    {
                        showNumberWindow5 = new ShowNumberWindow();
                    }
                    window = showNumberWindow5;
                    break;
                case 6:
                    if (showNumberWindow6 == null)
                    {
                        showNumberWindow6 = new ShowNumberWindow();
                    }
                    window = showNumberWindow6;
                    break;
                case 7:
                    if (showNumberWindow7 == null)
                    {
                        showNumberWindow7 = new ShowNumberWindow();
                    }
                    window = showNumberWindow7;
                    break;
                case 8:
                    if (showNumberWindow8 == null)
                    {
                        showNumberWindow8 = new ShowNumberWindow();
                    }
                    window = showNumberWindow8;
                    break;
            }
            window.Show();
            window.SetDeviceNumber((uint)count);
        }

        /// <summary>
        /// Creates labels 1 through totalMonitorCount inclusive; with 3 displays, windows 1, 2 and
        /// 3 are created.
        /// </summary>
        private void CreateNumberWindows()
        {
            if (totalMonitorCount > 0)
            {
                for (int i = 1; i < (totalMonitorCount + 1); i++)
                {
                    CreateNumberWindow(i);
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from the fields in number order; a count outside 1 to 8 matches no
        /// case and leaves the list empty.
        /// </summary>
        private void InitializeNumberWindowList()
        {
            showNumberWindowsList.Clear();
            switch (totalMonitorCount)
            {
                case 1:
                    showNumberWindowsList.Add(showNumberWindow1);
                    break;
                case 2:
                    showNumberWindowsList.Add(showNumberWindow1);
                    showNumberWindowsList.Add(showNumberWindow2);
                    break;
                case 3:
                    showNumberWindowsList.Add(showNumberWindow1);
                    showNumberWindowsList.Add(showNumberWindow2);
                    showNumberWindowsList.Add(showNumberWindow3);
                    break;
                case 4:
                    showNumberWindowsList.Add(showNumberWindow1);
                    showNumberWindowsList.Add(showNumberWindow2);
                    showNumberWindowsList.Add(showNumberWindow3);
                    showNumberWindowsList.Add(showNumberWindow4);
                    break;
                case 5:
                    showNumberWindowsList.Add(showNumberWindow1);
                    showNumberWindowsList.Add(showNumberWindow2);
                    showNumberWindowsList.Add(showNumberWindow3);
                    showNumberWindowsList.Add(showNumberWindow4);
                    showNumberWindowsList.Add(showNumberWindow5);
                    break;
                case 6:
                    showNumberWindowsList.Add(showNumberWindow1);
                    showNumberWindowsList.Add(showNumberWindow2);
                    showNumberWindowsList.Add(showNumberWindow3);
                    showNumberWindowsList.Add(showNumberWindow4);
                    showNumberWindowsList.Add(showNumberWindow5);
                    showNumberWindowsList.Add(showNumberWindow6);
                    break;
                case 7:
                    showNumberWindowsList.Add(showNumberWindow1);
                    showNumberWindowsList.Add(showNumberWindow2);
                    showNumberWindowsList.Add(showNumberWindow3);
                    showNumberWindowsList.Add(showNumberWindow4);
                    showNumberWindowsList.Add(showNumberWindow5);
                    showNumberWindowsList.Add(showNumberWindow6);
                    showNumberWindowsList.Add(showNumberWindow7);
                    break;
                case 8:
                    showNumberWindowsList.Add(showNumberWindow1);
                    showNumberWindowsList.Add(showNumberWindow2);
                    showNumberWindowsList.Add(showNumberWindow3);
                    showNumberWindowsList.Add(showNumberWindow4);
                    showNumberWindowsList.Add(showNumberWindow5);
                    showNumberWindowsList.Add(showNumberWindow6);
                    showNumberWindowsList.Add(showNumberWindow7);
                    showNumberWindowsList.Add(showNumberWindow8);
                    break;
            }
        }
        /// <summary>
        /// Relies on the list having totalMonitorCount entries, as InitializeNumberWindowList gives
        /// for counts 1 to 8.
        /// </summary>
        private void ShowNumberWindows()
        {
            for (int i = 0; i < totalMonitorCount; i++)
            {
                showNumberWindowsList[i].SetWindowShow();
            }
        }

        private void HideNumberWindows()
        {
            for (int i = 0; i < totalMonitorCount; i++)
            {
                showNumberWindowsList[i].SetWindowHide();
            }
        }

        private void CloseNumberWindows()
        {
            for (int i = 0; i < totalMonitorCount; i++)
            {
                showNumberWindowsList[i].Close();
            }
        }

        /// <summary>
        /// Hook callback. While dragging, the first event (IsCheckHover false) shows and places the
        /// window, and SetMultiFrameShowUpPosition then sets IsCheckHover so later drag events only
        /// run hover checks. When not dragging, a still-set IsCheckHover means a drag just ended,
        /// so one last hover check runs before the main window's auto check is turned back on.
        /// </summary>
        private void Mouse_OnMouseActivity(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            
            // Exceptions are caught and traced so a failure while handling one mouse event does
            // not leave this handler.
            try{
                    if (mouseHook.IsMouseDraging)
                    {
                        if (mouseHook.IsCheckHover)
                        {
                            CheckMultiFrameHover();
                        }
                        else
                        {
                            SetMultiFrameShowUpPosition();
                            // Turns off the main window's auto check while the drag is in
                            // progress; it is turned back on when the drag ends.
                            multiScreen.Set_MainWindow_AutoCheckStartStop(false);
                        }
                    }
                    else
                    {
                        if (mouseHook.IsCheckHover)
                        {
                            CheckMultiFrameHover();
                            multiScreen.Set_MainWindow_AutoCheckStartStop(true);
                        }

                        // Runs for every non-drag mouse event, not only at the end of a drag,
                        // returning the window to its hidden 1 by 1 state.
                        Action hideAction = delegate ()
                        {
                            FramePageBorder.Visibility = System.Windows.Visibility.Hidden;
                            Visibility = System.Windows.Visibility.Hidden;
                            Width = 1.0;
                            Height = 1.0;
                            Left = 1.0;
                            Top = 1.0;
                        };

                        Dispatcher.Invoke(hideAction);
                        // Resetting this makes the next drag start again with the show-up branch.
                        mouseHook.IsCheckHover = false;
                        HideNumberWindows();
                    }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[DisplayWidgetCenter::Mouse_OnMouseActivity] Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Checks the main frames first, then the three chosen control frames in slot order 1, 2
        /// and 3.
        /// </summary>
        private void CheckMultiFrameHover()
        {
            CheckAllMainFrameHoverStatus();
            CheckAllControlFramesHoverStatus(multiFrameValue1);
            CheckAllControlFramesHoverStatus(multiFrameValue2);
            CheckAllControlFramesHoverStatus(multiFrameValue3);
        }

        private void SetMultiFrameShowUpPosition()
        {
            // Records the foreground window reported by the hook at the start of this drag.
            windowHandle = mouseHook.foregroundWindowHandle;

            System.Drawing.Point mousePoint = System.Windows.Forms.Cursor.Position;
            // Placement is computed in screen pixels against the working area of the display under
            // the cursor.
            System.Windows.Forms.Screen curScreen = System.Windows.Forms.Screen.FromPoint(new System.Drawing.Point(mousePoint.X, mousePoint.Y));

            // Near the left edge the window snaps to Left + 10; near the right edge to Right -
            // 880; otherwise it starts 420 to the left of the cursor. For a working area from 0 to
            // 1920, X 1000 gives 580, and X 1300, at or past 1220, gives 1040.
            if (mousePoint.X < curScreen.WorkingArea.Left + 230)
            {
                mousePoint.X = curScreen.WorkingArea.Left + 10;
            }
            else if (mousePoint.X >= curScreen.WorkingArea.Right - 700)
            {
                mousePoint.X = curScreen.WorkingArea.Right - 880;
            }
            else
            {
                mousePoint.X -= 420;
            }

            // Branch order matters. With fewer than 5 displays, Y at or below Bottom - 320 snaps
            // to Bottom - 280, else Y + 30. With 5 or more, Y above Top + 120 snaps to Top + 50, Y
            // at or below Bottom - 450 snaps to Bottom - 580, else Y - 80. For Bottom 1040: 2
            // displays and Y 900 give 760; 6 displays and Y 700 give 460.
            if (mousePoint.Y < curScreen.WorkingArea.Top + 120 && totalMonitorCount >= 5)
            {
                mousePoint.Y = curScreen.WorkingArea.Top + 50;
            }
            else if (mousePoint.Y >= curScreen.WorkingArea.Bottom - 320 && totalMonitorCount < 5)
            {
                mousePoint.Y = curScreen.WorkingArea.Bottom - 280;
            }
            else if (mousePoint.Y >= curScreen.WorkingArea.Bottom - 450 && totalMonitorCount >= 5)
            {
                mousePoint.Y = curScreen.WorkingArea.Bottom - 580;
            }
            else if (totalMonitorCount < 5)
            {
                mousePoint.Y += 30;
            }
            else
            {
                mousePoint.Y -= 80;
            }

            // Converts the pixel point through this window's PointFromScreen, and the result is
            // used directly as the new Left and Top.
            Point newPosition = this.PointFromScreen(new Point(mousePoint.X, mousePoint.Y));

            double newX = newPosition.X, newY = newPosition.Y;

            // Restores the full 826 by 440 size and shows the window at the computed position.
            Action reStartAction = delegate ()
            {
                Left = newX;
                Top = newY;
                Width = 826.0;
                Height = 440.0;
                Visibility = System.Windows.Visibility.Visible;
            };

            Dispatcher.Invoke(reStartAction);

            // Later drag events now take the hover check branch instead of repositioning.
            mouseHook.IsCheckHover = true;

            if (isMaskWindowShow == true)
            {
                maskWindow.SetWindowHide();
                isMaskWindowShow = false;
            }

            // Shows the number label on each display along with the frame window.
            ShowNumberWindows();
        }

        /// <summary>
        /// Hides all thirteen borders first so that only the chosen ones end up visible. When two
        /// entries are equal, the same border is moved to the later slot and fewer than three are
        /// shown; a value outside 1 to 13 leaves its slot empty.
        /// </summary>
        public void SetControlFrameUI(uint[] frameSetting)
        {
            multiFrameValue1 = frameSetting[0];
            multiFrameValue2 = frameSetting[1];
            multiFrameValue3 = frameSetting[2];

            SetAllControlFrameDisable();
            SetControlFramePositionByIndex(multiFrameValue1, 1);
            SetControlFramePositionByIndex(multiFrameValue2, 2);
            SetControlFramePositionByIndex(multiFrameValue3, 3);
        }

        private void SetAllControlFrameDisable()
        {
            ControlFrameBorder1.Visibility = System.Windows.Visibility.Hidden;
            ControlFrameBorder2.Visibility = System.Windows.Visibility.Hidden;
            ControlFrameBorder3.Visibility = System.Windows.Visibility.Hidden;
            ControlFrameBorder4.Visibility = System.Windows.Visibility.Hidden;
            ControlFrameBorder5.Visibility = System.Windows.Visibility.Hidden;
            ControlFrameBorder6.Visibility = System.Windows.Visibility.Hidden;
            ControlFrameBorder7.Visibility = System.Windows.Visibility.Hidden;
            ControlFrameBorder8.Visibility = System.Windows.Visibility.Hidden;
            ControlFrameBorder9.Visibility = System.Windows.Visibility.Hidden;
            ControlFrameBorder10.Visibility = System.Windows.Visibility.Hidden;
            ControlFrameBorder11.Visibility = System.Windows.Visibility.Hidden;
            ControlFrameBorder12.Visibility = System.Windows.Visibility.Hidden;
            ControlFrameBorder13.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// index picks which of the thirteen borders to show, and position picks slot 1, 2 or 3
        /// with left margins 8, 144 and 280, which are 136 apart, all 8 from the top. A position
        /// outside 1 to 3 still makes the border visible but keeps its current margin.
        /// </summary>
        private void SetControlFramePositionByIndex(uint index, uint position)
        {
            switch (index)
            {
                case 1:
                    ControlFrameBorder1.Visibility = System.Windows.Visibility.Visible;
                    if (position == 1)
                    {
                        ControlFrameBorder1.Margin = new Thickness(8, 8, 0, 0);
                    }
                    else if (position == 2)
                    {
                        ControlFrameBorder1.Margin = new Thickness(144, 8, 0, 0);
                    }
                    else if (position == 3)
                    {
                        ControlFrameBorder1.Margin = new Thickness(280, 8, 0, 0);
                    }
                    break;
                case 2:
                    ControlFrameBorder2.Visibility = System.Windows.Visibility.Visible;
                    if (position == 1)
                    {
                        ControlFrameBorder2.Margin = new Thickness(8, 8, 0, 0);
                    }
                    else if (position == 2)
                    {
                        ControlFrameBorder2.Margin = new Thickness(144, 8, 0, 0);
                    }
                    else if (position == 3)
                    {
                        ControlFrameBorder2.Margin = new Thickness(280, 8, 0, 0);
                    }
                    break;
                case 3:
                    ControlFrameBorder3.Visibility = System.Windows.Visibility.Visible;
                    if (position == 1)
                    {
                        ControlFrameBorder3.Margin = new Thickness(8, 8, 0, 0);
                    }
                    else if (position == 2)
                    {
                        ControlFrameBorder3.Margin = new Thickness(144, 8, 0, 0);
                    }
                    else if (position == 3)
                    {
                        ControlFrameBorder3.Margin = new Thickness(280, 8, 0, 0);
                    }
                    break;
                case 4:
                    ControlFrameBorder4.Visibility = System.Windows.Visibility.Visible;
                    if (position == 1)
                    {
                        ControlFrameBorder4.Margin = new Thickness(8, 8, 0, 0);
                    }
                    else if (position == 2)
                    {
                        ControlFrameBorder4.Margin = new Thickness(144, 8, 0, 0);
                    }
                    else if (position == 3)
                    {
                        ControlFrameBorder4.Margin = new Thickness(280, 8, 0, 0);
                    }
                    break;
                case 5:
                    ControlFrameBorder5.Visibility = System.Windows.Visibility.Visible;
                    if (position == 1)
                    {
                        ControlFrameBorder5.Margin = new Thickness(8, 8, 0, 0);
                    }
                    else if (position == 2)
                    {
                        ControlFrameBorder5.Margin = new Thickness(144, 8, 0, 0);
                    }
                    else if (position == 3)
                    {
                        ControlFrameBorder5.Margin = new Thickness(280, 8, 0, 0);
                    }
                    break;
                case 6:
                    ControlFrameBorder6.Visibility = System.Windows.Visibility.Visible;
                    if (position == 1)
                    {
                        ControlFrameBorder6.Margin = new Thickness(8, 8, 0, 0);
                    }
                    else if (position == 2)
                    {
                        ControlFrameBorder6.Margin = new Thickness(144, 8, 0, 0);
                    }
                    else if (position == 3)
                    {
                        ControlFrameBorder6.Margin = new Thickness(280, 8, 0, 0);
                    }
                    break;
                case 7:
                    ControlFrameBorder7.Visibility = System.Windows.Visibility.Visible;
                    if (position == 1)
                    {
                        ControlFrameBorder7.Margin = new Thickness(8, 8, 0, 0);
                    }
                    else if (position == 2)
                    {
                        ControlFrameBorder7.Margin = new Thickness(144, 8, 0, 0);
                    }
                    else if (position == 3)
                    {
                        ControlFrameBorder7.Margin = new Thickness(280, 8, 0, 0);
                    }
                    break;
                case 8:
                    ControlFrameBorder8.Visibility = System.Windows.Visibility.Visible;
                    if (position == 1)
                    {
                        ControlFrameBorder8.Margin = new Thickness(8, 8, 0, 0); ;
                    }
                    else if (position == 2)
                    {
                        ControlFrameBorder8.Margin = new Thickness(144, 8, 0, 0); ;
                    }
                    else if (position == 3)
                    {
                        ControlFrameBorder8.Margin = new Thickness(280, 8, 0, 0);
                    }
                    break;
                case 9:
                    ControlFrameBorder9.Visibility = System.Windows.Visibility.Visible;
                    if (position == 1)
                    {
                        ControlFrameBorder9.Margin = new Thickness(8, 8, 0, 0);
                    }
                    else if (position == 2)
                    {
                        ControlFrameBorder9.Margin = new Thickness(144, 8, 0, 0);
                    }
                    else if (position == 3)
                    {
                        ControlFrameBorder9.Margin = new Thickness(280, 8, 0, 0);
                    }
                    break;
                case 10:
                    ControlFrameBorder10.Visibility = System.Windows.Visibility.Visible;
                    if (position == 1)
                    {
                        ControlFrameBorder10.Margin = new Thickness(8, 8, 0, 0);
                    }
                    else if (position == 2)
                    {
                        ControlFrameBorder10.Margin = new Thickness(144, 8, 0, 0);
                    }
                    else if (position == 3)
                    {
                        ControlFrameBorder10.Margin = new Thickness(280, 8, 0, 0);
                    }
                    break;
                case 11:
                    ControlFrameBorder11.Visibility = System.Windows.Visibility.Visible;
                    if (position == 1)
                    {
                        ControlFrameBorder11.Margin = new Thickness(8, 8, 0, 0); ;
                    }
                    else if (position == 2)
                    {
                        ControlFrameBorder11.Margin = new Thickness(144, 8, 0, 0); ;
                    }
                    else if (position == 3)
                    {
                        ControlFrameBorder11.Margin = new Thickness(280, 8, 0, 0);
                    }
                    break;
                case 12:
                    ControlFrameBorder12.Visibility = System.Windows.Visibility.Visible;
                    if (position == 1)
                    {
                        ControlFrameBorder12.Margin = new Thickness(8, 8, 0, 0);
                    }
                    else if (position == 2)
                    {
                        ControlFrameBorder12.Margin = new Thickness(144, 8, 0, 0);
                    }
                    else if (position == 3)
                    {
                        ControlFrameBorder12.Margin = new Thickness(280, 8, 0, 0);
                    }
                    break;
                case 13:
                    ControlFrameBorder13.Visibility = System.Windows.Visibility.Visible;
                    if (position == 1)
                    {
                        ControlFrameBorder13.Margin = new Thickness(8, 8, 0, 0);
                    }
                    else if (position == 2)
                    {
                        ControlFrameBorder13.Margin = new Thickness(144, 8, 0, 0);
                    }
                    else if (position == 3)
                    {
                        ControlFrameBorder13.Margin = new Thickness(280, 8, 0, 0);
                    }
                    break;
            }
        }

        /// <summary>
        /// Lets other code set the dragging state that Mouse_OnMouseActivity reads from the hook.
        /// </summary>
        public void SetMouseDragingFlagEnable(bool isEnable)
        {
            mouseHook.IsMouseDraging = isEnable;
        }

        /// <summary>
        /// Sets all sixteen numbered main and sub flags to the same value; the flags named by
        /// layout position are left as they are.
        /// </summary>
        private void SetAllDragFlag(bool isEnable)
        {
            if (isEnable)
            {
                isMainDragEnter = true; isSubDragEnter = true;
                isMainDragEnter2 = true; isSubDragEnter2 = true;
                isMainDragEnter3 = true; isSubDragEnter3 = true;
                isMainDragEnter4 = true; isSubDragEnter4 = true;
                isMainDragEnter5 = true; isSubDragEnter5 = true;
                isMainDragEnter6 = true; isSubDragEnter6 = true;
                isMainDragEnter7 = true; isSubDragEnter7 = true;
                isMainDragEnter8 = true; isSubDragEnter8 = true;
            }
            else
            {
                isMainDragEnter = false; isSubDragEnter = false;
                isMainDragEnter2 = false; isSubDragEnter2 = false;
                isMainDragEnter3 = false; isSubDragEnter3 = false;
                isMainDragEnter4 = false; isSubDragEnter4 = false;
                isMainDragEnter5 = false; isSubDragEnter5 = false;
                isMainDragEnter6 = false; isSubDragEnter6 = false;
                isMainDragEnter7 = false; isSubDragEnter7 = false;
                isMainDragEnter8 = false; isSubDragEnter8 = false;
            }
        }
    }
}

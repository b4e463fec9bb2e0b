/*
 * Lays out the per-display frame buttons of the window and tracks the pointer over them, using an
 * A layout of up to four frame and sub-frame pairs for fewer than five displays and a B layout of
 * up to eight pairs for five or more. SetMainFrameStyleByDisplayCount picks the layout, shows the
 * matching borders and gives each button a style from application resources based on its position.
 * ResetMainFrameBackground restores full opacity and the dark background on the layout chosen by
 * the totalMonitorCount field. Hover is found by comparing the global cursor with each button's
 * bounds in window coordinates, and CheckMainFrameHover turns changes in hover into Mouse_Enter,
 * Mouse_Up and Mouse_Leave calls while keeping each button's entered state in a ref bool field.
 * CheckAllMainFrameHoverStatus uses totalMonitorCount to pick a chain of IsHoverDisplayFrame
 * methods, which test the pairs in order and stop at the first hovered one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Button = System.Windows.Controls.Button;
using Color = System.Windows.Media.Color;
using Application = System.Windows.Application;
using winF = System.Windows.Forms;

namespace DisplayWidgetCenter
{
    public partial class MultiFrameWindow : System.Windows.Window
    {
        /// <summary>
        /// Shows one of the two grids and the borders for the first count pairs, then assigns each
        /// frame and sub-frame a style looked up by key in Application.Current.Resources; the key
        /// depends on the button's place in the row, so first, middle, last and lone frames can
        /// look different.
        /// </summary>
        private void SetMainFrameStyleByDisplayCount(uint count)
        {
            // The work is wrapped in an Action so that Dispatcher.Invoke at the end runs it
            // synchronously on the window's thread, which lets a caller on another thread use this
            // method and still see the layout updated when it returns.
            Action action = () =>
            {
                // Both grids are hidden first, so only the grid chosen below ends up visible, even
                // when the count moves between the A and B layouts.
                MainDeviceGridA.Visibility = Visibility.Hidden;
                MainDeviceGridB.Visibility = Visibility.Hidden;

                // Only the borders of the layout about to be used are reset. For example, with
                // count 3 all four A borders are hidden and borders 1 to 3 are shown again, so
                // border 4 stays hidden. With a count under 5 the B borders are left as they were,
                // but their grid is hidden anyway.
                if (count < 5)
                {
                    MainFrameBorder.Visibility = Visibility.Hidden;
                    MainFrameBorder2.Visibility = Visibility.Hidden;
                    MainFrameBorder3.Visibility = Visibility.Hidden;
                    MainFrameBorder4.Visibility = Visibility.Hidden;
                }
                else
                {
                    MainFrameBorderB.Visibility = Visibility.Hidden;
                    MainFrameBorderB2.Visibility = Visibility.Hidden;
                    MainFrameBorderB3.Visibility = Visibility.Hidden;
                    MainFrameBorderB4.Visibility = Visibility.Hidden;
                    MainFrameBorderB5.Visibility = Visibility.Hidden;
                    MainFrameBorderB6.Visibility = Visibility.Hidden;
                    MainFrameBorderB7.Visibility = Visibility.Hidden;
                    MainFrameBorderB8.Visibility = Visibility.Hidden;
                }

                // count is unsigned, so this branch covers 0 as well as 1, and both show the
                // single A pair with its own stand-alone styles.
                if (count <= 1)
                {
                    MainDeviceGridA.Visibility = Visibility.Visible;
                    MainFrameBorder.Visibility = Visibility.Visible;

                    MainFrame.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameA"]);
                    SubMainFrame.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameA"]);
                }
                else if (count == 2)
                {
                    MainDeviceGridA.Visibility = Visibility.Visible;
                    MainFrameBorder.Visibility = Visibility.Visible;
                    MainFrameBorder2.Visibility = Visibility.Visible;

                    // With two or more A frames the first pair gets the A1 styles and the last
                    // pair gets the A3 styles; the frames between them use A2, as the three- and
                    // four-display branches show.
                    MainFrame.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameA1"]);
                    SubMainFrame.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameA1"]);

                    MainFrame2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameA3"]);
                    SubMainFrame2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameA3"]);
                }
                else if (count == 3)
                {
                    MainDeviceGridA.Visibility = Visibility.Visible;
                    MainFrameBorder.Visibility = Visibility.Visible;
                    MainFrameBorder2.Visibility = Visibility.Visible;
                    MainFrameBorder3.Visibility = Visibility.Visible;

                    MainFrame.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameA1"]);
                    SubMainFrame.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameA1"]);

                    MainFrame2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameA2"]);
                    SubMainFrame2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameA2"]);

                    MainFrame3.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameA3"]);
                    SubMainFrame3.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameA3"]);
                }
                else if (count == 4)
                {
                    MainDeviceGridA.Visibility = Visibility.Visible;
                    MainFrameBorder.Visibility = Visibility.Visible;
                    MainFrameBorder2.Visibility = Visibility.Visible;
                    MainFrameBorder3.Visibility = Visibility.Visible;
                    MainFrameBorder4.Visibility = Visibility.Visible;

                    MainFrame.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameA1"]);
                    SubMainFrame.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameA1"]);

                    MainFrame2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameA2"]);
                    SubMainFrame2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameA2"]);

                    // With four displays both inner pairs, MainFrame2 and MainFrame3, share the A2
                    // styles.
                    MainFrame3.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameA2"]);
                    SubMainFrame3.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameA2"]);

                    MainFrame4.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameA3"]);
                    SubMainFrame4.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameA3"]);
                }
                else if (count == 5)
                {
                    // The B layout begins here. Borders B to B5 are shown, and B6 to B8 stay
                    // hidden from the reset step above because the count is 5 or more.
                    MainDeviceGridB.Visibility = Visibility.Visible;
                    MainFrameBorderB.Visibility = Visibility.Visible;
                    MainFrameBorderB2.Visibility = Visibility.Visible;
                    MainFrameBorderB3.Visibility = Visibility.Visible;
                    MainFrameBorderB4.Visibility = Visibility.Visible;
                    MainFrameBorderB5.Visibility = Visibility.Visible;

                    // The sub-frames of the first four B pairs follow a fixed pattern of BUp,
                    // BUp1, BUp1 and BUp2 in every B branch. The pairs from the fifth on use the
                    // BDown family.
                    MainFrameB1.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB1.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp"]);

                    MainFrameB2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp1"]);

                    MainFrameB3.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB3.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp1"]);

                    // In the five-, six- and seven-display branches MainFrameB4 gets
                    // ButtonStyleMultiFrameB1, while the eight-display branch gives it
                    // ButtonStyleMultiFrameB like the other frames.
                    MainFrameB4.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB1"]);
                    SubMainFrameB4.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp2"]);

                    MainFrameB5.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    // With exactly five displays the fifth sub-frame is the only one in the BDown
                    // family, so it gets BDown0.
                    SubMainFrameB5.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBDown0"]);
                }
                else if (count == 6)
                {
                    MainDeviceGridB.Visibility = Visibility.Visible;
                    MainFrameBorderB.Visibility = Visibility.Visible;
                    MainFrameBorderB2.Visibility = Visibility.Visible;
                    MainFrameBorderB3.Visibility = Visibility.Visible;
                    MainFrameBorderB4.Visibility = Visibility.Visible;
                    MainFrameBorderB5.Visibility = Visibility.Visible;
                    MainFrameBorderB6.Visibility = Visibility.Visible;

                    MainFrameB1.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB1.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp"]);

                    MainFrameB2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp1"]);

                    MainFrameB3.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB3.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp1"]);

                    MainFrameB4.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB1"]);
                    SubMainFrameB4.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp2"]);

                    MainFrameB5.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    // With six displays the two later sub-frames get BDown and then BDown2 for the
                    // last one. Seven displays add BDown1 in between, and eight use BDown1 for
                    // both sixth and seventh.
                    SubMainFrameB5.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBDown"]);

                    MainFrameB6.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB6.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBDown2"]);
                }
                else if (count == 7)
                {
                    MainDeviceGridB.Visibility = Visibility.Visible;
                    MainFrameBorderB.Visibility = Visibility.Visible;
                    MainFrameBorderB2.Visibility = Visibility.Visible;
                    MainFrameBorderB3.Visibility = Visibility.Visible;
                    MainFrameBorderB4.Visibility = Visibility.Visible;
                    MainFrameBorderB5.Visibility = Visibility.Visible;
                    MainFrameBorderB6.Visibility = Visibility.Visible;
                    MainFrameBorderB7.Visibility = Visibility.Visible;

                    MainFrameB1.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB1.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp"]);

                    MainFrameB2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp1"]);

                    MainFrameB3.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB3.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp1"]);

                    MainFrameB4.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB1"]);
                    SubMainFrameB4.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp2"]);

                    MainFrameB5.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB5.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBDown"]);

                    MainFrameB6.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB6.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBDown1"]);

                    MainFrameB7.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB7.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBDown2"]);
                }
                else if (count >= 8)
                {
                    MainDeviceGridB.Visibility = Visibility.Visible;
                    MainFrameBorderB.Visibility = Visibility.Visible;
                    MainFrameBorderB2.Visibility = Visibility.Visible;
                    MainFrameBorderB3.Visibility = Visibility.Visible;
                    MainFrameBorderB4.Visibility = Visibility.Visible;
                    MainFrameBorderB5.Visibility = Visibility.Visible;
                    MainFrameBorderB6.Visibility = Visibility.Visible;
                    MainFrameBorderB7.Visibility = Visibility.Visible;
                    MainFrameBorderB8.Visibility = Visibility.Visible;

                    MainFrameB1.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB1.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp"]);

                    MainFrameB2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB2.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp1"]);

                    MainFrameB3.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB3.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp1"]);

                    MainFrameB4.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB4.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBUp2"]);

                    MainFrameB5.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB5.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBDown"]);

                    MainFrameB6.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB6.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBDown1"]);

                    MainFrameB7.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB7.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBDown1"]);

                    MainFrameB8.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMultiFrameB"]);
                    SubMainFrameB8.SetValue(Button.StyleProperty, Application.Current.Resources["ButtonStyleMiniMultiFrameBDown2"]);
                }
            };
            // Invoke blocks until the action has run on the dispatcher thread.
            Dispatcher.Invoke(action);
        }
        /// <summary>
        /// Gives every frame and sub-frame of the current layout an opacity of 1 and a #1e1e1e
        /// background. The layout is chosen by the totalMonitorCount field with the same under-5
        /// threshold used for styling. There is no dispatcher call, so it has to run on the
        /// window's thread, since WPF elements can only be changed there.
        /// </summary>
        private void ResetMainFrameBackground()
        {
            if (totalMonitorCount < 5)
            {
                MainFrame.Opacity = 1;
                // Each assignment builds a new SolidColorBrush from the parsed hex string.
                // ColorConverter.ConvertFromString returns an object, which is cast to Color
                // before the brush is made.
                MainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
                SubMainFrame.Opacity = 1;
                SubMainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

                MainFrame2.Opacity = 1;
                MainFrame2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
                SubMainFrame2.Opacity = 1;
                SubMainFrame2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

                MainFrame3.Opacity = 1;
                MainFrame3.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
                SubMainFrame3.Opacity = 1;
                SubMainFrame3.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

                MainFrame4.Opacity = 1;
                MainFrame4.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
                SubMainFrame4.Opacity = 1;
                SubMainFrame4.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

                // The early return keeps the A reset from touching the B buttons.
                return;
            }

            // For five or more displays all eight B pairs are reset, including pairs whose borders
            // are hidden for a count of 5 to 7.
            MainFrameB1.Opacity = 1;
            MainFrameB1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
            SubMainFrameB1.Opacity = 1;
            SubMainFrameB1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

            MainFrameB2.Opacity = 1;
            MainFrameB2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
            SubMainFrameB2.Opacity = 1;
            SubMainFrameB2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

            MainFrameB3.Opacity = 1;
            MainFrameB3.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
            SubMainFrameB3.Opacity = 1;
            SubMainFrameB3.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

            MainFrameB4.Opacity = 1;
            MainFrameB4.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
            SubMainFrameB4.Opacity = 1;
            SubMainFrameB4.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

            MainFrameB5.Opacity = 1;
            MainFrameB5.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
            SubMainFrameB5.Opacity = 1;
            SubMainFrameB5.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

            MainFrameB6.Opacity = 1;
            MainFrameB6.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
            SubMainFrameB6.Opacity = 1;
            SubMainFrameB6.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

            MainFrameB7.Opacity = 1;
            MainFrameB7.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
            SubMainFrameB7.Opacity = 1;
            SubMainFrameB7.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

            MainFrameB8.Opacity = 1;
            MainFrameB8.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
            SubMainFrameB8.Opacity = 1;
            SubMainFrameB8.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
        }
        /// <summary>
        /// Tests whether the system cursor is inside the button's rectangle at the moment of the
        /// call. The test is done by polling the position, not by using WPF mouse events, so the
        /// result depends only on where the cursor is now. Any exception gives false.
        /// </summary>
        private bool IsMouseHoverButton(Button button)
        {
            try
            {
                bool isActive = false;

                // Cursor.Position gives the cursor in screen pixels. PointFromScreen then turns it
                // into this window's device-independent coordinates, so that it can be compared
                // with layout sizes.
                System.Drawing.Point cursorPosition = winF.Cursor.Position;
                System.Windows.Point mousePosition = PointFromScreen(new System.Windows.Point(cursorPosition.X, cursorPosition.Y));

                // Translating the button's origin to the window puts its top-left corner in the
                // same window space as the converted cursor. ActualWidth and ActualHeight then
                // give the extent. For example, a button at (100, 50) that is 200 by 120 covers x
                // 100 to 300 and y 50 to 170, so a cursor at (150, 80) counts as hovering.
                System.Windows.Point buttonPositionInMainWindow = button.TranslatePoint(new System.Windows.Point(0, 0), this);
                Rect buttonBounds = new System.Windows.Rect(buttonPositionInMainWindow.X, buttonPositionInMainWindow.Y, button.ActualWidth, button.ActualHeight);

                if (buttonBounds.Contains(mousePosition))
                    isActive = true;

                return isActive;
            }
            catch
            {
                // PointFromScreen throws when the window has no presentation source, such as
                // before it is shown. That case, and any other failure, is reported as not
                // hovering.
                return false;
            }
        }
        /// <summary>
        /// Compares the button's current hover state with the entered flag passed by ref and fires
        /// the matching handler. Going from not entered to hovered calls Mouse_Enter. Going from
        /// entered to not hovered calls Mouse_Leave. On a main frame only, staying hovered after
        /// mouseHook reports no drag calls Mouse_Up. The return value is whether the cursor is over
        /// the button now.
        /// </summary>
        private bool CheckMainFrameHover(Button button, ref bool isEnter)
        {
            try
            {
                bool buttonHoverActive = false;

                bool isMainFrame = false;
                // The caller's flag is copied to a local and written back through isEnter only
                // when the state changes, so the field keeps its value when nothing happens.
                bool dragEnterControl = isEnter;

                Button hoverButton = null;

                // Main frames are recognised only by these exact Name strings. Any other button,
                // including every SubMainFrame, goes through the sub-frame branch below, which has
                // no Mouse_Up step.
                if (button.Name == "MainFrame" || button.Name == "MainFrame2" || button.Name == "MainFrame3"
                    || button.Name == "MainFrame4" || button.Name == "MainFrameB1" || button.Name == "MainFrameB2"
                    || button.Name == "MainFrameB3" || button.Name == "MainFrameB4" || button.Name == "MainFrameB5"
                    || button.Name == "MainFrameB6" || button.Name == "MainFrameB7" || button.Name == "MainFrameB8")
                {
                    isMainFrame = true;
                }

                if (button != null)
                {
                    hoverButton = button;
                }

                if (isMainFrame)
                {
                    buttonHoverActive = IsMouseHoverButton(hoverButton);
                    if (buttonHoverActive)
                    {
                        // The first call that sees the cursor over the button enters it, clears
                        // every drag flag through SetAllDragFlag, marks it entered and returns
                        // true at once.
                        if (!dragEnterControl)
                        {
                            Mouse_Enter(hoverButton, null);

                            SetAllDragFlag(false);

                            dragEnterControl = true;
                            isEnter = dragEnterControl;

                            return buttonHoverActive;
                        }
                        else if (dragEnterControl && !mouseHook.IsMouseDraging)
                        {
                            Mouse_Up(hoverButton, null);

                            dragEnterControl = false;
                            isEnter = dragEnterControl;
                        }
                    }
                    else
                    {
                        // The cursor has moved off a button that was entered, so Mouse_Leave runs
                        // and the flag goes back to false. The method returns false.
                        if (dragEnterControl)
                        {
                            Mouse_Leave(hoverButton, null);

                            dragEnterControl = false;
                            isEnter = dragEnterControl;
                        }
                    }
                }
                else
                {
                    // In the sub-frame branch, staying hovered while already entered does nothing
                    // and keeps the flag true. Only leaving the button clears it.
                    buttonHoverActive = IsMouseHoverButton(hoverButton);
                    if (buttonHoverActive)
                    {
                        if (!dragEnterControl)
                        {
                            Mouse_Enter(hoverButton, null);

                            SetAllDragFlag(false);

                            dragEnterControl = true;
                            isEnter = dragEnterControl;

                            return buttonHoverActive;
                        }
                    }
                    else
                    {
                        if (dragEnterControl)
                        {
                            Mouse_Leave(hoverButton, null);

                            dragEnterControl = false;
                            isEnter = dragEnterControl;
                        }
                    }
                }

                return buttonHoverActive;
            }
            catch
            {
                // An exception returns false. If the exception comes before a write-back, isEnter
                // keeps the value it had on entry.
                return false;
            }
        }
        /// <summary>
        /// Chooses the hover chain that matches the number of displays. A count of 0 or above 8
        /// checks nothing, and the hover result of the chosen chain is thrown away here.
        /// </summary>
        private void CheckAllMainFrameHoverStatus()
        {
            switch (totalMonitorCount)
            {
                case 1:
                    IsHoverDisplayFrame1();
                    break;

                case 2:
                    IsHoverDisplayFrame1to2();
                    break;

                case 3:
                    IsHoverDisplayFrame1to3();
                    break;

                case 4:
                    IsHoverDisplayFrame1to4();
                    break;

                case 5:
                    IsHoverDisplayFrame1to5();
                    break;

                case 6:
                    IsHoverDisplayFrame1to6();
                    break;

                case 7:
                    IsHoverDisplayFrame1to7();
                    break;

                case 8:
                    IsHoverDisplayFrame1to8();
                    break;
            }
        }

        /// <summary>
        /// Checks MainFrame first and then SubMainFrame, each against its own entered field. The
        /// sub-frame is checked only when the main frame is not hovered.
        /// </summary>
        private bool IsHoverDisplayFrame1()
        {
            bool anyHover = false;

            anyHover = CheckMainFrameHover(MainFrame, ref isMainDragEnter);

            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(SubMainFrame, ref isSubDragEnter);
            }

            return anyHover;
        }
        /// <summary>
        /// Builds on the one-display check. Once a hovered pair is found, later pairs are not
        /// checked during that call, so their entered flags are not updated until a later call
        /// reaches them.
        /// </summary>
        private bool IsHoverDisplayFrame1to2()
        {
            bool anyHover = IsHoverDisplayFrame1();

            if (anyHover)
                return anyHover;

            anyHover = CheckMainFrameHover(MainFrame2, ref isMainDragEnter2);

            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(SubMainFrame2, ref isSubDragEnter2);
            }

            return anyHover;
        }
        /// <summary>
        /// Adds the third A pair after the first two, keeping the same stop-at-first-hover order.
        /// </summary>
        private bool IsHoverDisplayFrame1to3()
        {
            bool anyHover = IsHoverDisplayFrame1to2();

            if (anyHover)
                return anyHover;

            anyHover = CheckMainFrameHover(MainFrame3, ref isMainDragEnter3);

            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(SubMainFrame3, ref isSubDragEnter3);
            }

            return anyHover;
        }
        /// <summary>
        /// Adds the fourth A pair, which is the last pair of the A layout.
        /// </summary>
        private bool IsHoverDisplayFrame1to4()
        {
            bool anyHover = IsHoverDisplayFrame1to3();

            if (anyHover)
                return anyHover;

            anyHover = CheckMainFrameHover(MainFrame4, ref isMainDragEnter4);

            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(SubMainFrame4, ref isSubDragEnter4);
            }

            return anyHover;
        }
        /// <summary>
        /// Walks the five B pairs in order, main frame before sub-frame, and stops at the first
        /// hovered button. The B buttons reuse the isMainDragEnter and isSubDragEnter fields 1 to 4
        /// that the A layout also uses, and add the fifth pair. For example, with the cursor over
        /// SubMainFrameB2 the checks run MainFrameB1, SubMainFrameB1, MainFrameB2 and
        /// SubMainFrameB2, and stop there without reaching pairs 3 to 5.
        /// </summary>
        private bool IsHoverDisplayFrame1to5()
        {
            bool anyHover = false;

            anyHover = CheckMainFrameHover(MainFrameB1, ref isMainDragEnter);

            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(SubMainFrameB1, ref isSubDragEnter);
            }
            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(MainFrameB2, ref isMainDragEnter2);
            }
            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(SubMainFrameB2, ref isSubDragEnter2);
            }
            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(MainFrameB3, ref isMainDragEnter3);
            }
            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(SubMainFrameB3, ref isSubDragEnter3);
            }
            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(MainFrameB4, ref isMainDragEnter4);
            }
            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(SubMainFrameB4, ref isSubDragEnter4);
            }
            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(MainFrameB5, ref isMainDragEnter5);
            }
            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(SubMainFrameB5, ref isSubDragEnter5);
            }

            return anyHover;
        }
        /// <summary>
        /// Runs the five-pair check and adds the sixth pair only when none of the first five
        /// buttons is hovered.
        /// </summary>
        private bool IsHoverDisplayFrame1to6()
        {
            bool anyHover = IsHoverDisplayFrame1to5();

            if (anyHover)
                return anyHover;

            anyHover = CheckMainFrameHover(MainFrameB6, ref isMainDragEnter6);

            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(SubMainFrameB6, ref isSubDragEnter6);
            }
            return anyHover;
        }
        /// <summary>
        /// Runs the six-pair check and adds the seventh pair in the same way, again stopping at the
        /// first hovered button.
        /// </summary>
        private bool IsHoverDisplayFrame1to7()
        {
            bool anyHover = IsHoverDisplayFrame1to6();

            if (anyHover)
                return anyHover;

            anyHover = CheckMainFrameHover(MainFrameB7, ref isMainDragEnter7);

            if (!anyHover)
            {
                anyHover = CheckMainFrameHover(SubMainFrameB7, ref isSubDragEnter7);
            }

            return anyHover;
        }
    }
}

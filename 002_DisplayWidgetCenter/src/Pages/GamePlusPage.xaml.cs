/*
 * Shows and edits a monitor's in-game overlay settings (crosshair, timer, FPS counter and display
 * alignment) as groups of radio buttons, and sends repeated move commands while an arrow button is
 * held. PagePreNavigate stores the monitor handle and calls LoadStatus. LoadStatus first decides
 * which of the two crosshair button sets is usable, then reads each setting through vcpAPI and
 * checks the matching button on the UI dispatcher. Every Checked handler writes its value back
 * only while mainWindow.IsLoadAndSet is true. Choosing any non-off option also checks the Off
 * button of the other three features, whose own handlers then send Off. The arrow buttons share
 * isMouseDown and four 50 ms repeat timers, and any arrow's release stops all of them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace DisplayWidgetCenter
{
    public partial class GamePlusPage : BasePage
    {
        /// <summary>
        /// Single command channel for this page; every read and write below goes through it with
        /// hMonitor as the target.
        /// </summary>
        private VCPAPI vcpAPI = new VCPAPI();
        /// <summary>
        /// Each arrow has its own repeat timer, so Arrow_MouseUp can stop all four without knowing
        /// which one is running.
        /// </summary>
        private DispatcherTimer ArrowUpTimer = new DispatcherTimer();
        private DispatcherTimer ArrowDownTimer = new DispatcherTimer();
        private DispatcherTimer ArrowRightTimer = new DispatcherTimer();
        private DispatcherTimer ArrowLeftTimer = new DispatcherTimer();
        /// <summary>
        /// Only read for IsLoadAndSet, the gate that decides whether a checked radio button is also
        /// written to the monitor.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Zero until SetPresentMonitor or PagePreNavigate runs, so any load or write before then
        /// goes to a zero handle.
        /// </summary>
        private IntPtr hMonitor;
        /// <summary>
        /// True from the first arrow press until any arrow's mouse-up; it keeps a second press from
        /// starting another timer while one is already repeating.
        /// </summary>
        private bool isMouseDown = false;
        /// <summary>
        /// Used only by the four tab handlers to count tab clicks.
        /// </summary>
        private AppEvent appEvent = new AppEvent();


        /// <summary>
        /// Keeps the main window for its IsLoadAndSet flag, builds the XAML tree, then registers
        /// the arrow timers and mouse handlers.
        /// </summary>
        public GamePlusPage(MainWindow mainWin)
        {
            this.mainWindow = mainWin;
            // Must run before InitialMode, because ArrowTimerRegister attaches handlers to
            // ArrowUp, ArrowDown, ArrowRight and ArrowLeft, which exist only after the XAML is
            // loaded.
            this.InitializeComponent();
            InitialMode();
        }

        /// <summary>
        /// Public, so it may be called again; ArrowTimerRegister removes each Tick handler before
        /// adding it, so a second call does not make the timers fire twice per tick.
        /// </summary>
        public void InitialMode()
        {
            ArrowTimerRegister();
        }

        /// <summary>
        /// Only stores the handle; nothing is reloaded until LoadStatus runs.
        /// </summary>
        public void SetPresentMonitor(IntPtr monitor)
        {
            this.hMonitor = monitor;
        }

        /// <summary>
        /// Entry point before the page is shown. The handle must be set before LoadStatus, because
        /// every vcpAPI read in LoadStatus uses hMonitor.
        /// </summary>
        public void PagePreNavigate(IntPtr displayPtr)
        {
            this.GamePlusGrid.Visibility = Visibility.Visible;
            SetPresentMonitor(displayPtr);
            LoadStatus();
        }

        /// <summary>
        /// Only a true value acts: it checks the Crosshair tab, which raises Crosshair_Checked and
        /// shows the crosshair grid. A false value leaves the current tab as it is.
        /// </summary>
        public void SetSupportStatus(bool isSupport)
        {
            if(isSupport)
            {
                this.Crosshair.IsChecked = true;
            }
            
        }

        /// <summary>
        /// Applies the language dictionary and then the per-language font sizes of the option
        /// labels.
        /// </summary>
        public void SetLanguageAndStringUI()
        {
            SetLanguageDictionary();
            SetStringUI();
        }

        //Set StringUI to GamePlus Page
        private void SetStringUI()
        {
            // Font sizes depend on DeviceStatus.DeviceLanguageCode. For Russian the thirteen
            // crosshair labels get 15 and the three FPS labels 16. For English they get 13 and 15.
            // Any other language falls through both checks and gets 16 for all sixteen labels.
            if(DeviceStatus.DeviceLanguageCode == Convert.ToUInt32(BRIVERIAMonitorControlLanguage.Russian))
            {
                //FontSize 15(Russion) 13(English)
                CrosshairOFF.FontSize = 15;
                RedPoint.FontSize = 15;
                GreenPoint0.FontSize = 15;
                RedDial.FontSize = 15;
                GreenDial.FontSize = 15;
                RedCrosshair.FontSize = 15;
                GreenCrosshair.FontSize = 15;
                BluePoint.FontSize = 15;
                GreenPoint.FontSize = 15;
                BlueTargetDial.FontSize = 15;
                GreenTargetDial.FontSize = 15;
                BlueTargetCrosshair.FontSize = 15;
                GreenTargetCrosshair.FontSize = 15;
                FPSOFF.FontSize = 16;
                Numerical.FontSize = 16;
                BarGraph.FontSize = 16;
               
                // Return keeps the shared size-16 block at the end from overwriting the Russian
                // sizes.
                return;

            }//RUS

            // Same sixteen labels as the Russian branch, one point smaller for the FPS labels and
            // two points smaller for the crosshair labels.
            if (DeviceStatus.DeviceLanguageCode == Convert.ToUInt32(BRIVERIAMonitorControlLanguage.English))
            {
                //FontSize 15(Russion) 13(English)
                CrosshairOFF.FontSize = 13;
                RedPoint.FontSize = 13;
                GreenPoint0.FontSize = 13;
                RedDial.FontSize = 13;
                GreenDial.FontSize = 13;
                RedCrosshair.FontSize = 13;
                GreenCrosshair.FontSize = 13;
                BluePoint.FontSize = 13;
                GreenPoint.FontSize = 13;
                BlueTargetDial.FontSize = 13;
                GreenTargetDial.FontSize = 13;
                BlueTargetCrosshair.FontSize = 13;
                GreenTargetCrosshair.FontSize = 13;
                FPSOFF.FontSize = 15;
                Numerical.FontSize = 15;
                BarGraph.FontSize = 15;

                // Return keeps the fall-through block for other languages from resetting these
                // sizes to 16.
                return;
            }//ENU

            //FontSize 16(Others)
            CrosshairOFF.FontSize = 16;
            RedPoint.FontSize = 16;
            GreenPoint0.FontSize = 16;
            RedDial.FontSize = 16;
            GreenDial.FontSize = 16;
            RedCrosshair.FontSize = 16;
            GreenCrosshair.FontSize = 16;
            BluePoint.FontSize = 16;
            GreenPoint.FontSize = 16;
            BlueTargetDial.FontSize = 16;
            GreenTargetDial.FontSize = 16;
            BlueTargetCrosshair.FontSize = 16;
            GreenTargetCrosshair.FontSize = 16;
            FPSOFF.FontSize = 16;
            Numerical.FontSize = 16;
            BarGraph.FontSize = 16;

        }

        //Set style to GamePlus Page
        public void SetThemeStyle()
        {
            // Restyles the frame, the title, the GV grids and the arrow pad for the current
            // DeviceStatus.DeviceTheme. The ROG, Standard and ProArt branches each return at their
            // end. Any other theme value changes nothing, so the XAML defaults stay in place.
            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                //Label Title
                this.GamePlusLabel.FontFamily = new FontFamily("SegoeUI");
                this.GamePlusLabel.FontWeight = FontWeights.Bold;

                //Border GamePlusItems_Border
                ImageBrush imgBrush;
                imgBrush = new ImageBrush();
                // Loads the card background from the application's resources with a relative URI.
                // GetResourceStream throws if that resource is not built into the application, so
                // renaming the image breaks this theme.
                BitmapFrame frame1 = BitmapFrame.Create(Application.GetResourceStream(new Uri("UIContent/ROG/Card Background@3x.png", UriKind.Relative)).Stream);
                imgBrush.ImageSource = frame1;
                this.GamePlusItems_Border.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#212121"));
                this.GamePlusItemsGrid.Background = imgBrush;
                // Square corners match the image background; the other two themes use a 5 px
                // radius with a transparent grid.
                this.GamePlusItems_Border.CornerRadius = new CornerRadius(0, 0, 0, 0);     

                //Grid GV
                this.GVGrid1.Visibility = Visibility.Visible;
                // The two GV grids are shown only in this theme; Standard and ProArt hide them.
                this.GVGrid2.Visibility = Visibility.Visible;

                //Border CrosshairTitleBorder (Crosshair Style )
                this.CrosshairTitleBorder.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#212121"));
                this.CrosshairTitleBorder.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#212121"));

                //Arrow color
                this.LabelArrow.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                // The four arrows form a plus shape around one centre. Left edges 69.5, 129.5 and
                // 189.5 are 60 apart, and top edges 115.5, 175.5 and 235.5 are also 60 apart. With
                // 48 px buttons this leaves a 12 px gap between neighbours. Changing the size
                // below without changing these margins would make the buttons overlap or drift
                // off-centre.
                this.ArrowUpBorder.Margin = new Thickness(129.5, 115.5, 0, 0);
                this.ArrowDownBorder.Margin = new Thickness(129.5, 235.5, 0, 0);
                this.ArrowRightBorder.Margin = new Thickness(189.5, 175.5, 0, 0);
                this.ArrowLeftBorder.Margin = new Thickness(69.5, 175.5, 0, 0);
                // Both the border and the arrow inside it are set to the same size, so the
                // clickable area matches the visible border.
                this.ArrowUpBorder.Width = 48;
                this.ArrowUpBorder.Height = 48;
                this.ArrowDownBorder.Width = 48;
                this.ArrowDownBorder.Height = 48;
                this.ArrowRightBorder.Width = 48;
                this.ArrowRightBorder.Height = 48;
                this.ArrowLeftBorder.Width = 48;
                this.ArrowLeftBorder.Height = 48;
                this.ArrowUp.Width = 48;
                this.ArrowUp.Height = 48;
                this.ArrowDown.Width = 48;
                this.ArrowDown.Height = 48;
                this.ArrowRight.Width = 48;
                this.ArrowRight.Height = 48;
                this.ArrowLeft.Width = 48;
                this.ArrowLeft.Height = 48;              
                // Return stops the Standard and ProArt checks from running for this theme.
                return;

            }//StyleOne Only ROG

            // Standard theme: light grey border, rounded frame and a transparent grid instead of
            // the image background.
            if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
            {
                //Label Title
                this.GamePlusLabel.FontFamily = new FontFamily("SegoeUI");
                this.GamePlusLabel.FontWeight = FontWeights.Bold;

                //Border GamePlusItems_Border
                this.GamePlusItems_Border.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#dcdcdc"));
                this.GamePlusItems_Border.CornerRadius = new CornerRadius(5, 5, 5, 5);
                this.GamePlusItemsGrid.Background = new SolidColorBrush(Colors.Transparent);

                //Grid GV
                this.GVGrid1.Visibility = Visibility.Hidden;
                // Hidden rather than Collapsed, so the GV grids keep their layout space even
                // though they are not drawn.
                this.GVGrid2.Visibility = Visibility.Hidden;

                //Border CrosshairTitleBorder (Crosshair Style )
                this.CrosshairTitleBorder.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#dcdcdc"));
                this.CrosshairTitleBorder.Background = new SolidColorBrush(Colors.Transparent);

                //Arrow color
                this.LabelArrow.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                // Standard arrow pad: left edges 43, 115 and 187 and top edges 110, 182 and 254
                // step by 72, which equals the 72 px button size. The four buttons therefore meet
                // edge to edge around an empty 72 px centre square at (115, 182).
                this.ArrowUpBorder.Margin = new Thickness(115, 110, 0, 0);
                this.ArrowDownBorder.Margin = new Thickness(115, 254, 0, 0);
                this.ArrowRightBorder.Margin = new Thickness(187, 182, 0, 0);
                this.ArrowLeftBorder.Margin = new Thickness(43, 182, 0, 0);
                this.ArrowUpBorder.Width = 72;
                this.ArrowUpBorder.Height = 72;
                this.ArrowDownBorder.Width = 72;
                this.ArrowDownBorder.Height = 72;
                this.ArrowRightBorder.Width = 72;
                this.ArrowRightBorder.Height = 72;
                this.ArrowLeftBorder.Width = 72;
                this.ArrowLeftBorder.Height = 72;
                this.ArrowUp.Width = 72;
                this.ArrowUp.Height = 72;
                this.ArrowDown.Width = 72;
                this.ArrowDown.Height = 72;
                this.ArrowRight.Width = 72;
                this.ArrowRight.Height = 72;
                this.ArrowLeft.Width = 72;
                this.ArrowLeft.Height = 72;
                return;

            }//StyleStandard Only BRIVERIA

            // ProArt uses the same arrow geometry and visibility as Standard. It differs only in
            // the title font and weight and in the dark border and title background colours.
            if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                //Label Title
                this.GamePlusLabel.FontFamily = new FontFamily("CenturyGothicPro");
                this.GamePlusLabel.FontWeight = FontWeights.Normal;

                //Border
                this.GamePlusItems_Border.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#343842"));
                this.GamePlusItems_Border.CornerRadius = new CornerRadius(5, 5, 5, 5);
                this.GamePlusItemsGrid.Background = new SolidColorBrush(Colors.Transparent);

                 //Grid GV
                this.GVGrid1.Visibility = Visibility.Hidden;
                this.GVGrid2.Visibility = Visibility.Hidden;

                //Border CrosshairTitleBorder (Crosshair Style )
                this.CrosshairTitleBorder.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#343842"));
                this.CrosshairTitleBorder.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#17191e"));

                //Arrow color
                this.LabelArrow.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                this.ArrowUpBorder.Margin = new Thickness(115, 110, 0, 0);
                this.ArrowDownBorder.Margin = new Thickness(115, 254, 0, 0);
                this.ArrowRightBorder.Margin = new Thickness(187, 182, 0, 0);
                this.ArrowLeftBorder.Margin = new Thickness(43, 182, 0, 0);
                this.ArrowUpBorder.Width = 72;
                this.ArrowUpBorder.Height = 72;
                this.ArrowDownBorder.Width = 72;
                this.ArrowDownBorder.Height = 72;
                this.ArrowRightBorder.Width = 72;
                this.ArrowRightBorder.Height = 72;
                this.ArrowLeftBorder.Width = 72;
                this.ArrowLeftBorder.Height = 72;
                this.ArrowUp.Width = 72;
                this.ArrowUp.Height = 72;
                this.ArrowDown.Width = 72;
                this.ArrowDown.Height = 72;
                this.ArrowRight.Width = 72;
                this.ArrowRight.Height = 72;
                this.ArrowLeft.Width = 72;
                this.ArrowLeft.Height = 72;
                return;

            }//StyleProArt Only BRIVERIA
        }

        /// <summary>
        /// Rebuilds the whole page from the monitor. It first chooses the crosshair button set,
        /// then reads the crosshair, timer, FPS counter and alignment values in that order, and
        /// finally adjusts the tabs for the product series.
        /// </summary>
        public void LoadStatus()
        {
            // Must run before LoadGamePlusCrosshair. Checking a button from the set that is hidden
            // and disabled would select an option the user cannot see or change.
            LoadCrosshairStyle(DisplayVariables.IsNewCrosshair);

            // Each load checks a button, and a non-off button's handler checks the Off button of
            // the other features. If the monitor reports more than one feature on, the later load
            // in this order unchecks the earlier one on screen.
            LoadGamePlusCrosshair();
            LoadGamePlusTimer();
            LoadGamePlusCounter();
            LoadGamePlusDisplayAlign();

            // Portable products hide the FPS counter tab and move the alignment tab 123 px to the
            // left (from 369 to 246).
            if (DeviceStatus.Series == ProductLine.Portable)
            {             
                //隱藏FPS
                FPSCounter.Visibility = Visibility.Hidden;
                //Adjust TabItem Crosshair Position
                DisplayAlignment.Margin = new Thickness(246, 37, 0, 0);

            }
            else
            {
                // Non-portable products restore both the FPS tab and the alignment tab position,
                // so switching from a portable monitor back to another one undoes the portable
                // layout.
                FPSCounter.Visibility = Visibility.Visible;
                DisplayAlignment.Margin = new Thickness(369, 37, 0, 0);
            }
        }

        //Load GamePlus Crosshare status from vcpAPI
        private void LoadGamePlusCrosshair()
        {
            // The read happens on the calling thread; only the radio-button update below is sent
            // to the dispatcher.
            uint currentLocal = 0;
            uint maxLocal = 0;

            vcpAPI.GetCrosshair(hMonitor, ref currentLocal, ref maxLocal);
            Action act = () =>
            {
                // Maps the reported value to exactly one button. The matching button's Checked
                // handler then runs and, for a non-off style, checks TimerOFF, FPSOFF and
                // AlignmentOFF. It writes to the monitor only if IsLoadAndSet is already true.
                switch (currentLocal)
                {
                    case (uint)DisplayWidgetCenter.Crosshair.Off:
                        this.CrosshairOFF.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Crosshair.RedPoint:
                        this.RedPoint.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Crosshair.GreenPoint:
                        this.GreenPoint0.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Crosshair.RedDial:
                        this.RedDial.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Crosshair.GreenDial:
                        this.GreenDial.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Crosshair.RedCrosshair:
                        this.RedCrosshair.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Crosshair.GreenCrosshair:
                        this.GreenCrosshair.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Crosshair.BluePoint:
                        this.BluePoint.IsChecked = true;
                        break;

                    // The enum value GreenPoint2 maps to the control named GreenPoint, while the
                    // enum value GreenPoint maps to GreenPoint0; these names are crossed.
                    case (uint)DisplayWidgetCenter.Crosshair.GreenPoint2:
                        this.GreenPoint.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Crosshair.BlueTargetDial:
                        this.BlueTargetDial.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Crosshair.GreenTargetDial:
                        this.GreenTargetDial.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Crosshair.BlueTargetCrosshair:
                        this.BlueTargetCrosshair.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Crosshair.GreenTargetCrosshair:
                        this.GreenTargetCrosshair.IsChecked = true;
                        break;

                    // An unknown value, for example one above the last enum member, shows as Off
                    // instead of leaving a stale selection.
                    default:
                        this.CrosshairOFF.IsChecked = true;
                        break;
                }
            };
            // Dispatcher.Invoke runs the update synchronously on the UI thread. It runs inline
            // when the caller is already on that thread, so each load finishes before the next
            // load starts.
            Dispatcher.Invoke(act);
        }

        //Load GamePlus Timer status from vcpAPI
        private void LoadGamePlusTimer()
        {
            // Reads the timer value the same way as the crosshair and checks one of six buttons.
            uint currentLocal = 0;
            uint maxLocal = 0;
            vcpAPI.GetTimer(hMonitor, ref currentLocal, ref maxLocal);

            Action act = () =>
            {
                switch (currentLocal)
                {
                    // Only the Off case clears the five minute buttons explicitly. The other cases
                    // rely on checking a single button.
                    case (uint)DisplayWidgetCenter.Timer.Off:
                        TimerOFF.IsChecked = true;
                        Min30.IsChecked = false;
                        Min40.IsChecked = false;
                        Min50.IsChecked = false;
                        Min60.IsChecked = false;
                        Min90.IsChecked = false;
                        break;

                    case (uint)DisplayWidgetCenter.Timer.Min30:
                        Min30.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Timer.Min40:
                        Min40.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Timer.Min50:
                        Min50.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Timer.Min60:
                        Min60.IsChecked = true;
                        break;

                    case (uint)DisplayWidgetCenter.Timer.Min90:
                        Min90.IsChecked = true;
                        break;

                    // Unknown timer values show as Off, like the crosshair default.
                    default:
                        TimerOFF.IsChecked = true;
                        break;
                }
            };
            Dispatcher.Invoke(act);           
        }

        //Load GamePlus FPS Counter status from vcpAPI
        private void LoadGamePlusCounter()
        {
            // Reads the FPS counter value and checks Off, Numerical or BarGraph.
            uint currentLocal = 0;
            uint maxLocal = 0;
            vcpAPI.GetFPSCounter(hMonitor, ref currentLocal, ref maxLocal);

            Action act = () =>
            {
                switch (currentLocal)
                {
                    case (uint)Counter.Off:
                        FPSOFF.IsChecked = true;
                        Numerical.IsChecked = false;
                        BarGraph.IsChecked = false;
                        break;

                    case (uint)Counter.Numerical:
                        Numerical.IsChecked = true;
                        break;

                    case (uint)Counter.BarGraph:
                        BarGraph.IsChecked = true;
                        break;

                    // Unlike the other loads, an unknown counter value changes nothing, so the
                    // previous selection on screen stays.
                    default:
                        break;

                }
            };
            Dispatcher.Invoke(act);
        }

        //Load GamePlus Display status from vcpAPI
        private void LoadGamePlusDisplayAlign()
        {
            // Reads the alignment value. Only On checks AlignmentON; Off and any unknown value
            // check AlignmentOFF.
            uint currentLocal = 0;
            uint maxLocal = 0;
            vcpAPI.GetDisplayAlignment(hMonitor, ref currentLocal, ref maxLocal);

            Action act = () =>
            {
                switch (currentLocal)
                {
                    case (uint)Align.Off:
                        AlignmentOFF.IsChecked = true;
                        break;

                    case (uint)Align.On:
                        AlignmentON.IsChecked = true;
                        break;

                    default:
                        AlignmentOFF.IsChecked = true;
                        break;
                }
            };
            Dispatcher.Invoke(act);
        }
              
        private void LoadCrosshairStyle(bool isNewType)
        {
            // Enables and shows exactly one of the two six-button crosshair sets. The Red/Green
            // set is used when isNewType is false, and the Blue/Green target set when it is true.
            // The Off button stays usable in both.
            Action act = () =>
            {
                // Re-enabled here because SetGamePlusStatusByPowerFlag(true) may have disabled it
                // earlier.
                this.CrosshairOFF.IsEnabled = true;
                this.CrosshairOFF.Visibility = Visibility.Visible;

                if (isNewType == false)//用佝眃Style
                {
                    this.RedPoint.IsEnabled = true;
                    this.GreenPoint0.IsEnabled = true;
                    this.RedDial.IsEnabled = true;
                    this.GreenDial.IsEnabled = true;
                    this.RedCrosshair.IsEnabled = true;
                    this.GreenCrosshair.IsEnabled = true;
                    this.RedPoint.Visibility = Visibility.Visible;
                    this.GreenPoint0.Visibility = Visibility.Visible;
                    this.RedDial.Visibility = Visibility.Visible;
                    this.GreenDial.Visibility = Visibility.Visible;
                    this.RedCrosshair.Visibility = Visibility.Visible;
                    this.GreenCrosshair.Visibility = Visibility.Visible;

                    // The unused set is disabled as well as hidden. Hidden keeps its layout space,
                    // so the visible set keeps the positions laid out in XAML.
                    this.BluePoint.IsEnabled = false;
                    this.GreenPoint.IsEnabled = false;
                    this.BlueTargetDial.IsEnabled = false;
                    this.GreenTargetDial.IsEnabled = false;
                    this.BlueTargetCrosshair.IsEnabled = false;
                    this.GreenTargetCrosshair.IsEnabled = false;
                    this.BluePoint.Visibility = Visibility.Hidden;
                    this.GreenPoint.Visibility = Visibility.Hidden;
                    this.BlueTargetDial.Visibility = Visibility.Hidden;
                    this.GreenTargetDial.Visibility = Visibility.Hidden;
                    this.BlueTargetCrosshair.Visibility = Visibility.Hidden;
                    this.GreenTargetCrosshair.Visibility = Visibility.Hidden;
                }

                // A separate if instead of else, but the two conditions cannot both hold, so only
                // one set is ever switched on.
                if (isNewType == true)//用新的Style
                {
                    this.RedPoint.IsEnabled = false;
                    this.GreenPoint0.IsEnabled = false;
                    this.RedDial.IsEnabled = false;
                    this.GreenDial.IsEnabled = false;
                    this.RedCrosshair.IsEnabled = false;
                    this.GreenCrosshair.IsEnabled = false;
                    this.RedPoint.Visibility = Visibility.Hidden;
                    this.GreenPoint0.Visibility = Visibility.Hidden;
                    this.RedDial.Visibility = Visibility.Hidden;
                    this.GreenDial.Visibility = Visibility.Hidden;
                    this.RedCrosshair.Visibility = Visibility.Hidden;
                    this.GreenCrosshair.Visibility = Visibility.Hidden;

                    this.BluePoint.IsEnabled = true;
                    this.GreenPoint.IsEnabled = true;
                    this.BlueTargetDial.IsEnabled = true;
                    this.GreenTargetDial.IsEnabled = true;
                    this.BlueTargetCrosshair.IsEnabled = true;
                    this.GreenTargetCrosshair.IsEnabled = true;
                    this.BluePoint.Visibility = Visibility.Visible;
                    this.GreenPoint.Visibility = Visibility.Visible;
                    this.BlueTargetDial.Visibility = Visibility.Visible;
                    this.GreenTargetDial.Visibility = Visibility.Visible;
                    this.BlueTargetCrosshair.Visibility = Visibility.Visible;
                    this.GreenTargetCrosshair.Visibility = Visibility.Visible;
                   
                }
            };
            Dispatcher.Invoke(act);
        }

        //Set GamePlus status by powerFlag
        public void SetGamePlusStatusByPowerFlag(bool powerFlag)
        {
            // powerFlag true forces every feature to Off and locks all buttons. False unlocks them
            // but does not reload the values; LoadStatus does that.
            Action act = () =>
            {
                // Checking the Off buttons raises their Checked handlers only if they were not
                // already checked. Those handlers send Off to the monitor when IsLoadAndSet is
                // true.
                if (powerFlag == true)         
                {
                    //Set RadioBotton Default is "OFF"
                    CrosshairOFF.IsChecked = true;
                    TimerOFF.IsChecked = true;
                    FPSOFF.IsChecked = true;
                    AlignmentOFF.IsChecked = true;

                    //Set RadioBotton Disable
                    CrosshairOFF.IsEnabled = false;


                    // Only the current crosshair set is disabled; the other set is already
                    // disabled and hidden by LoadCrosshairStyle.
                    if (DisplayVariables.IsNewCrosshair)//用新的Crosshair Style
                    {
                        BluePoint.IsEnabled = false;
                        GreenPoint.IsEnabled = false;
                        BlueTargetDial.IsEnabled = false;
                        GreenTargetDial.IsEnabled = false;
                        BlueTargetCrosshair.IsEnabled = false;
                        GreenTargetCrosshair.IsEnabled = false;
                    }
                    else//用舊的Crosshair Style
                    {
                        RedPoint.IsEnabled = false;
                        GreenPoint0.IsEnabled = false;
                        RedDial.IsEnabled = false;
                        GreenDial.IsEnabled = false;
                        RedCrosshair.IsEnabled = false;
                        GreenCrosshair.IsEnabled = false;
                    }

                    // The minute buttons and the FPS and alignment buttons are disabled whatever
                    // the crosshair style.
                    TimerOFF.IsEnabled = false;
                    Min30.IsEnabled = false;
                    Min40.IsEnabled = false;
                    Min50.IsEnabled = false;
                    Min60.IsEnabled = false;
                    Min90.IsEnabled = false;

                    FPSOFF.IsEnabled = false;
                    Numerical.IsEnabled = false;
                    BarGraph.IsEnabled = false;

                    AlignmentOFF.IsEnabled = false;
                    AlignmentON.IsEnabled = false;

                }
                else//PowerOn and Click the GamePlus Icon 
                {
                    //Set RadioBotton Enable
                    CrosshairOFF.IsEnabled = true;

                    // Re-enables only the set matching DisplayVariables.IsNewCrosshair, so the
                    // hidden set stays disabled. If that flag has changed since LoadCrosshairStyle
                    // ran, the enabled set and the visible set can differ until LoadStatus runs
                    // again.
                    if (DisplayVariables.IsNewCrosshair)//用新的Crosshair Style
                    {
                        BluePoint.IsEnabled = true;
                        GreenPoint.IsEnabled = true;
                        BlueTargetDial.IsEnabled = true;
                        GreenTargetDial.IsEnabled = true;
                        BlueTargetCrosshair.IsEnabled = true;
                        GreenTargetCrosshair.IsEnabled = true;
                    }
                    else//用舊的Crosshair Style
                    {
                        RedPoint.IsEnabled = true;
                        GreenPoint0.IsEnabled = true;
                        RedDial.IsEnabled = true;
                        GreenDial.IsEnabled = true;
                        RedCrosshair.IsEnabled = true;
                        GreenCrosshair.IsEnabled = true;
                    }
                    TimerOFF.IsEnabled = true;
                    Min30.IsEnabled = true;
                    Min40.IsEnabled = true;
                    Min50.IsEnabled = true;
                    Min60.IsEnabled = true;
                    Min90.IsEnabled = true;

                    FPSOFF.IsEnabled = true;
                    Numerical.IsEnabled = true;
                    BarGraph.IsEnabled = true;

                    AlignmentOFF.IsEnabled = true;
                    AlignmentON.IsEnabled = true;
                }
            };//act
            Dispatcher.Invoke(act);
        }

        #region  GamePlus RadioButton Event
        //
        //Selection Grid Event Section
        //
        private void Crosshair_Checked(object sender, RoutedEventArgs e)
        {
            // Tab handler: shows and enables only the crosshair grid and its label, so the hidden
            // grids cannot take input.
            CrosshairGrid.IsEnabled = true;
            TimerGrid.IsEnabled = false;
            FPSGrid.IsEnabled = false;
            DisplayGrid.IsEnabled = false;
            CrosshairGrid.Visibility = Visibility.Visible;
            TimerGrid.Visibility = Visibility.Hidden;
            FPSGrid.Visibility = Visibility.Hidden;
            DisplayGrid.Visibility = Visibility.Hidden;

            LabelCross.Visibility = Visibility.Visible;
            LabelTimer.Visibility = Visibility.Hidden;
            LabelFPS.Visibility = Visibility.Hidden;
            LabelDisplayAlignment.Visibility = Visibility.Hidden;

            // Whether the arrow pad appears depends on
            // DisplayVariables.IsSupportGamePlusPosControl.
            SetArrowGridVisibility();

            // Counts one click per monthly bucket for this tab; the three other tab handlers do
            // the same with their own names.
            appEvent.SendCountEvent(DateType.Month, "click", "GamePlus" , "Crosshair", "", "", 1);

        }

        /// <summary>
        /// Same pattern as Crosshair_Checked, with only the timer grid and label active.
        /// </summary>
        private void Timer_Checked(object sender, RoutedEventArgs e)
        {
            CrosshairGrid.IsEnabled = false;
            TimerGrid.IsEnabled = true;
            FPSGrid.IsEnabled = false;
            DisplayGrid.IsEnabled = false;
            CrosshairGrid.Visibility = Visibility.Hidden;
            TimerGrid.Visibility = Visibility.Visible;
            FPSGrid.Visibility = Visibility.Hidden;
            DisplayGrid.Visibility = Visibility.Hidden;

            LabelCross.Visibility = Visibility.Hidden;
            LabelTimer.Visibility = Visibility.Visible;
            LabelFPS.Visibility = Visibility.Hidden;
            LabelDisplayAlignment.Visibility = Visibility.Hidden;

            SetArrowGridVisibility();

            appEvent.SendCountEvent(DateType.Month, "click", "GamePlus" , "Timer", "", "", 1);
        }

        /// <summary>
        /// Same pattern, with only the FPS grid and label active.
        /// </summary>
        private void FPSCounter_Checked(object sender, RoutedEventArgs e)
        {
            CrosshairGrid.IsEnabled = false;
            TimerGrid.IsEnabled = false;
            FPSGrid.IsEnabled = true;
            DisplayGrid.IsEnabled = false;
            CrosshairGrid.Visibility = Visibility.Hidden;
            TimerGrid.Visibility = Visibility.Hidden;
            FPSGrid.Visibility = Visibility.Visible;
            DisplayGrid.Visibility = Visibility.Hidden;

            LabelCross.Visibility = Visibility.Hidden;
            LabelTimer.Visibility = Visibility.Hidden;
            LabelFPS.Visibility = Visibility.Visible;
            LabelDisplayAlignment.Visibility = Visibility.Hidden;

            SetArrowGridVisibility();

            appEvent.SendCountEvent(DateType.Month, "click", "GamePlus" , "FPSCounter", "", "", 1);
        }


        /// <summary>
        /// Same pattern, with only the alignment grid and label active.
        /// </summary>
        private void DisplayAlignment_Checked(object sender, RoutedEventArgs e)
        {
            CrosshairGrid.IsEnabled = false;
            TimerGrid.IsEnabled = false;
            FPSGrid.IsEnabled = false;
            DisplayGrid.IsEnabled = true;
            CrosshairGrid.Visibility = Visibility.Hidden;
            TimerGrid.Visibility = Visibility.Hidden;
            FPSGrid.Visibility = Visibility.Hidden;
            DisplayGrid.Visibility = Visibility.Visible;

            LabelCross.Visibility = Visibility.Hidden;
            LabelTimer.Visibility = Visibility.Hidden;
            LabelFPS.Visibility = Visibility.Hidden;
            LabelDisplayAlignment.Visibility = Visibility.Visible;

            // The alignment tab always hides the arrow pad, whether or not position control is
            // supported.
            ArrowGrid.Visibility = Visibility.Hidden;
            

            appEvent.SendCountEvent(DateType.Month, "click", "GamePlus" , "DisplayAlignment", "", "", 1);
        }

        /// <summary>
        /// Shared by the crosshair, timer and FPS tabs, so all three show or hide the arrow pad the
        /// same way.
        /// </summary>
        private void SetArrowGridVisibility()
        {
            if (DisplayVariables.IsSupportGamePlusPosControl)
            {
                this.ArrowGrid.Visibility = Visibility.Visible;
            }
            else
            {
                this.ArrowGrid.Visibility = Visibility.Hidden;
            }
        }

        //
        //Crosshair Section
        //
        private void CrosshairOFF_Checked(object sender, RoutedEventArgs e)
        {
            // Off handlers only send Off for their own feature and do not touch the other groups,
            // so checking Off never starts a chain of further writes.
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetCrosshair(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Crosshair.Off));
            }
        }

        /// <summary>
        /// Choosing a crosshair style first switches the timer, FPS counter and alignment to Off.
        /// Each Off handler sends its own Off command when that button was not already checked and
        /// IsLoadAndSet is true. The crosshair itself is then written.
        /// </summary>
        private void RedPoint_Checked(object sender, RoutedEventArgs e)
        {
            TimerOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            // During loading this gate controls whether the programmatic check also writes the
            // value back to the monitor.
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetCrosshair(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Crosshair.RedPoint));
            }
                
        }

        private void GreenPoint0_Checked(object sender, RoutedEventArgs e)
        {
            TimerOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetCrosshair(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Crosshair.GreenPoint));
            }             
        }

        private void RedDial_Checked(object sender, RoutedEventArgs e)
        {
            TimerOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetCrosshair(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Crosshair.RedDial));
            }  
        }

        private void GreenDial_Checked(object sender, RoutedEventArgs e)
        {
            TimerOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetCrosshair(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Crosshair.GreenDial));
            }             
        }

        private void RedCrosshair_Checked(object sender, RoutedEventArgs e)
        {
            TimerOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetCrosshair(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Crosshair.RedCrosshair));
            }               
        }

        private void GreenCrosshair_Checked(object sender, RoutedEventArgs e)
        {
            TimerOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetCrosshair(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Crosshair.GreenCrosshair));
            }                
        }

        private void BluePoint_Checked(object sender, RoutedEventArgs e)
        {
            TimerOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetCrosshair(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Crosshair.BluePoint));
            }             
        }

        private void GreenPoint_Checked(object sender, RoutedEventArgs e)
        {
            TimerOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                // The GreenPoint control sends the GreenPoint2 value; GreenPoint0 sends
                // GreenPoint.
                vcpAPI.SetCrosshair(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Crosshair.GreenPoint2));
            }             
        }

        private void BlueTargetDial_Checked(object sender, RoutedEventArgs e)
        {
            TimerOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetCrosshair(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Crosshair.BlueTargetDial));
            }             
        }

        private void GreenTargetDial_Checked(object sender, RoutedEventArgs e)
        {
            TimerOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetCrosshair(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Crosshair.GreenTargetDial));
            }            
        }

        private void BlueTargetCrosshair_Checked(object sender, RoutedEventArgs e)
        {
            TimerOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetCrosshair(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Crosshair.BlueTargetCrosshair));
            }             
        }

        private void GreenTargetCrosshair_Checked(object sender, RoutedEventArgs e)
        {
            TimerOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetCrosshair(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Crosshair.GreenTargetCrosshair));
            }                
        }

        //
        //Timer Section
        //
        private void TimerOFF_Checked(object sender, RoutedEventArgs e)
        {
            // Sends Off for the timer only and leaves the other features as they are.
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetTimer(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Timer.Off));
            }
        }

        /// <summary>
        /// A timer choice switches the crosshair, FPS counter and alignment off first, following
        /// the same order as the crosshair handlers, and then writes the timer.
        /// </summary>
        private void Min30_Checked(object sender, RoutedEventArgs e)
        {
            CrosshairOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetTimer(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Timer.Min30));
            }                
        }

        private void Min40_Checked(object sender, RoutedEventArgs e)
        {
            CrosshairOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetTimer(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Timer.Min40));
            }             
        }

        private void Min50_Checked(object sender, RoutedEventArgs e)
        {
            CrosshairOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetTimer(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Timer.Min50));
            }              
        }

        private void Min60_Checked(object sender, RoutedEventArgs e)
        {
            CrosshairOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetTimer(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Timer.Min60));
            }               
        }

        private void Min90_Checked(object sender, RoutedEventArgs e)
        {
            CrosshairOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetTimer(hMonitor, Convert.ToUInt32(DisplayWidgetCenter.Timer.Min90));
            }               
        }

        //
        //FPSCounter Section
        //
        private void FPSOFF_Checked(object sender, RoutedEventArgs e)
        {
            // Sends Off for the FPS counter only.
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetFPSCounter(hMonitor, Convert.ToUInt32(Counter.Off));
            }
        }

        /// <summary>
        /// An FPS counter mode switches the crosshair, timer and alignment off first, then writes
        /// the counter.
        /// </summary>
        private void Numerical_Checked(object sender, RoutedEventArgs e)
        {
            CrosshairOFF.IsChecked = true;
            TimerOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetFPSCounter(hMonitor, Convert.ToUInt32(Counter.Numerical));
            }              
        }

        private void BarGraph_Checked(object sender, RoutedEventArgs e)
        {
            CrosshairOFF.IsChecked = true;
            TimerOFF.IsChecked = true;
            AlignmentOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetFPSCounter(hMonitor, Convert.ToUInt32(Counter.BarGraph));
            }               
        }

        //
        //DisplayAlignment Section
        //
        private void AlignmentOFF_Checked(object sender, RoutedEventArgs e)
        {
            // Sends Off for alignment only.
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetDisplayAlignment(hMonitor, Convert.ToUInt32(Align.Off));
            }
        }

        /// <summary>
        /// Turning alignment on switches the other three features off first, so at most one feature
        /// is on when these handlers drive the state.
        /// </summary>
        private void AlignmentON_Checked(object sender, RoutedEventArgs e)
        {
            CrosshairOFF.IsChecked = true;
            TimerOFF.IsChecked = true;
            FPSOFF.IsChecked = true;
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetDisplayAlignment(hMonitor, Convert.ToUInt32(Align.On));
            }            
        }       

        #endregion  GamePlus RadioButton Event

        #region BRIVERIA GamePlus Position Control

        /// <summary>
        /// Sets up the press-and-hold behaviour of the arrow pad: a 50 ms repeat timer per
        /// direction and mouse-button handlers on each arrow.
        /// </summary>
        private void ArrowTimerRegister()
        {
            // 0.05 s gives about 20 position commands per second while an arrow is held, on top of
            // the one sent at press time.
            this.ArrowUpTimer.Interval = TimeSpan.FromSeconds(0.05);
            // Removing the handler before adding it keeps exactly one subscription even if this
            // method runs more than once.
            this.ArrowUpTimer.Tick -= ArrowUpTimer_Tick;
            this.ArrowUpTimer.Tick += ArrowUpTimer_Tick;
            this.ArrowDownTimer.Interval = TimeSpan.FromSeconds(0.05);
            this.ArrowDownTimer.Tick -= ArrowDownTimer_Tick;
            this.ArrowDownTimer.Tick += ArrowDownTimer_Tick;
            this.ArrowRightTimer.Interval = TimeSpan.FromSeconds(0.05);
            this.ArrowRightTimer.Tick -= ArrowRightTimer_Tick;
            this.ArrowRightTimer.Tick += ArrowRightTimer_Tick;
            this.ArrowLeftTimer.Interval = TimeSpan.FromSeconds(0.05);
            this.ArrowLeftTimer.Tick -= ArrowLeftTimer_Tick;
            this.ArrowLeftTimer.Tick += ArrowLeftTimer_Tick;

            // Passing true for handledEventsToo makes these handlers run even when the control has
            // already marked the mouse event handled. Without it a button-like control could
            // swallow the press and the arrows would never fire.
            this.ArrowUp.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(ArrowUp_MouseDown), true);
            // All four arrows share one mouse-up handler, which stops every timer.
            this.ArrowUp.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(Arrow_MouseUp), true);
            this.ArrowDown.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(ArrowDown_MouseDown), true);
            this.ArrowDown.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(Arrow_MouseUp), true);
            this.ArrowRight.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(ArrowRight_MouseDown), true);
            this.ArrowRight.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(Arrow_MouseUp), true);
            this.ArrowLeft.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(ArrowLeft_MouseDown), true);
            this.ArrowLeft.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(Arrow_MouseUp), true);

        }
        
        /// <summary>
        /// A press sends one Up step at once, so a quick click moves one step before the first
        /// tick, which comes 50 ms later. The timer then repeats the step until release.
        /// </summary>
        private void ArrowUp_MouseDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // If another arrow is already held, this press starts nothing. That keeps two timers
            // from sending opposing moves at the same time.
            if (isMouseDown == false)
            {              
                this.vcpAPI.SetGamePlusPosition(hMonitor, Convert.ToUInt32(GamePlusPos.Up));
                ArrowUpTimer.Start();
            }
            // Set after the check, so a repeated press only keeps the flag true and does not
            // restart the timer.
            isMouseDown = true;
            
        }

        /// <summary>
        /// Runs on the UI thread every 50 ms while started, sending the same Up step each time.
        /// </summary>
        private void ArrowUpTimer_Tick(object sender, EventArgs e)
        {
            this.vcpAPI.SetGamePlusPosition(hMonitor, Convert.ToUInt32(GamePlusPos.Up));
        }

        /// <summary>
        /// Same pattern as ArrowUp_MouseDown, for the Down direction.
        /// </summary>
        private void ArrowDown_MouseDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (isMouseDown == false)
            {
                this.vcpAPI.SetGamePlusPosition(hMonitor, Convert.ToUInt32(GamePlusPos.Down));
                ArrowDownTimer.Start();
            }
            isMouseDown = true;

        }

        private void ArrowDownTimer_Tick(object sender, EventArgs e)
        {
            this.vcpAPI.SetGamePlusPosition(hMonitor, Convert.ToUInt32(GamePlusPos.Down));
        }

        /// <summary>
        /// Same pattern, for the Right direction.
        /// </summary>
        private void ArrowRight_MouseDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (isMouseDown == false)
            {
                this.vcpAPI.SetGamePlusPosition(hMonitor, Convert.ToUInt32(GamePlusPos.Right));
                ArrowRightTimer.Start();
            }
            isMouseDown = true;

        }

        private void ArrowRightTimer_Tick(object sender, EventArgs e)
        {
            this.vcpAPI.SetGamePlusPosition(hMonitor, Convert.ToUInt32(GamePlusPos.Right));
        }

        /// <summary>
        /// Same pattern, for the Left direction.
        /// </summary>
        private void ArrowLeft_MouseDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (isMouseDown == false)
            {
                this.vcpAPI.SetGamePlusPosition(hMonitor, Convert.ToUInt32(GamePlusPos.Left));
                ArrowLeftTimer.Start();
            }
            isMouseDown = true;

        }

        private void ArrowLeftTimer_Tick(object sender, EventArgs e)
        {
            this.vcpAPI.SetGamePlusPosition(hMonitor, Convert.ToUInt32(GamePlusPos.Left));
        }

        /// <summary>
        /// Clears the press flag and stops all four timers, so releasing any arrow ends whatever
        /// movement is repeating.
        /// </summary>
        private void Arrow_MouseUp(object sender, System.Windows.Input.MouseEventArgs e)
        {
            isMouseDown = false;
            // Calling Stop on a timer that is not running has no effect, so stopping all four is
            // harmless.
            this.ArrowUpTimer.Stop();
            this.ArrowDownTimer.Stop();            
            this.ArrowRightTimer.Stop();
            this.ArrowLeftTimer.Stop();
        }
        #endregion BRIVERIA GamePlus Position Control

    }//end of GamePlus Page
}//end of namespace

/*
 * Drives a WPF page where the user records keyboard combinations: one EZOSD combination kept in
 * page fields and shown in named controls, and ten per-feature rows kept as KeySetViewModel
 * objects, six of which also take a second, minus combination. ItemsSourceInitial reads
 * hotkeyList, so LoadStatus (through PagePreNavigate) has to have filled it before the Loaded
 * worker thread merges saved entries into the rows and binds them. Each key press in a text box
 * toggles at most one of up to two modifier flags and appends one key, rebuilding text such as
 * "Ctrl + Alt + k". Save checks completeness and conflicts against hotkeyList and writes the whole
 * list; Cancel restores a snapshot and rebuilds the modifier flags from its text.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using System.Windows.Markup;
using System.Windows.Interop;
using System.IO;
using System.Text;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// HotKeyPage.xaml 的交互逻辑
    /// </summary>
    public partial class HotKeyPage : BasePage
    {
        /// <summary>
        /// Usage reporter: only the two Checked handlers send a count event, one per enable;
        /// turning a hotkey off sends nothing.
        /// </summary>
        private AppEvent appEvent = new AppEvent();

        /// <summary>
        /// Row state for one feature hotkey. The plus and minus sides each keep their own modifier
        /// flags, Key, virtual key code and a snapshot (PreText, PreviousKeyCode) for Cancel. Only
        /// the properties with backing fields raise PropertyChanged; the auto-properties are read
        /// and written by the page's code, and a later change to them is not announced to bindings.
        /// </summary>
        public class KeySetViewModel : INotifyPropertyChanged
        {
            public string _hkPlusText;
            public string _hkMinusText;
            private Visibility _minusVisibility;
            private Visibility _editswitchVisibility;
            private Visibility _savecancelVisibility;
            private SolidColorBrush _hkTextForeground;
            private bool _isControlEnabled;
            private bool _isSwitchChecked;
            private bool _isSwitchEnabled;

            public string KeyName { get; set; }
            public string HKImageSource { get; set; }
            /// <summary>
            /// Matched against HotKeyClass.HotKeyId to find this row's saved entry in hotkeyList,
            /// both when loading and when saving.
            /// </summary>
            public HotKeyGroup KeyGroupID { get; set; }
            /// <summary>
            /// Mirrors the saved enable state: set from the saved entry on load and by the row's
            /// switch handlers, and copied back to the entry by SaveSingleHotKeySettings.
            /// </summary>
            public bool HKKeyEnable { get; set; }
            public bool HKPlusCtrlPressed { get; set; }
            public bool HKPlusAltPressed { get; set; }
            public bool HKPlusShiftPressed { get; set; }
            public Key HKPlusCurrentKey { get; set; }
            /// <summary>
            /// Virtual key code of the non-modifier key; 0 means no key, which the completeness
            /// checks and the save methods treat as not entered.
            /// </summary>
            public int HKPlusCurrentKeyCode { get; set; }
            /// <summary>
            /// Snapshot of HKPlusCurrentKeyCode taken by BackupHotKeySettings and restored by
            /// RollBackHotKeySettings, together with HKPlusPreText.
            /// </summary>
            public int HKPlusPreviousKeyCode { get; set; }
            public string HKPlusPreText { get; set; }
            public string HKPlusText
            {
                get => _hkPlusText;
                set
                {
                    if (_hkPlusText != value)
                    {
                        _hkPlusText = value;
                        OnPropertyChanged();
                    }
                }
            }
            public bool HKMinusCtrlPressed { get; set; }
            public bool HKMinusAltPressed { get; set; }
            public bool HKMinusShiftPressed { get; set; }
            public Key HKMinusCurrentKey { get; set; }
            public int HKMinusCurrentKeyCode { get; set; }
            public int HKMinusPreviousKeyCode { get; set; }
            public string HKMinusPreText { get; set; }
            public string HKMinusText
            {
                get => _hkMinusText;
                set
                {
                    if (_hkMinusText != value)
                    {
                        _hkMinusText = value;
                        OnPropertyChanged();
                    }
                }
            }
            /// <summary>
            /// Numbered 1 to 10 in list order by InitialHotKeySetToDefault.
            /// </summary>
            public int HotKeyCount { get; set; }
            /// <summary>
            /// True for the first six rows; only those show the minus text box, see
            /// SetMinusItemsVisibility.
            /// </summary>
            public bool IsPlusMinusKey { get; set; }
            /// <summary>
            /// Only the Brightness row gets a top margin (66). It is set before DataContext is
            /// assigned, so the binding reads it without a change notification.
            /// </summary>
            public Thickness ItemsMargin { get; set; }

            // Declaring ICommand properties
            public ICommand ReportButtonClickCommand { get; private set; }
            public ICommand CopyButtonClickCommand { get; private set; }

            /// <summary>
            /// Both commands only write the row's KeyName to the console.
            /// </summary>
            public KeySetViewModel()
            {
                ReportButtonClickCommand = new DelegateCommand(OnReportButtonClick);
                CopyButtonClickCommand = new DelegateCommand(OnCopyButtonClick);
            }

            private void OnReportButtonClick()
            {
                Console.WriteLine("Report Button Clicked for " + KeyName);
            }

            private void OnCopyButtonClick()
            {
                Console.WriteLine("Copy Button Clicked for " + KeyName);
            }

            public Visibility MinusVisibility
            {
                get => _minusVisibility;
                set
                {
                    if (_minusVisibility != value)
                    {
                        _minusVisibility = value;
                        OnPropertyChanged();
                    }
                }
            }

            /// <summary>
            /// EditSwitchVisibility and SaveCancelVisibility are kept opposite by
            /// SetHotKeySaveCancelBTNVisibility: editing shows Save and Cancel and hides Edit and
            /// the switch, leaving edit mode reverses it.
            /// </summary>
            public Visibility EditSwitchVisibility
            {
                get => _editswitchVisibility;
                set
                {
                    if (_editswitchVisibility != value)
                    {
                        _editswitchVisibility = value;
                        OnPropertyChanged();
                    }
                }
            }

            public Visibility SaveCancelVisibility
            {
                get => _savecancelVisibility;
                set
                {
                    if (_savecancelVisibility != value)
                    {
                        _savecancelVisibility = value;
                        OnPropertyChanged();
                    }
                }
            }

            public SolidColorBrush HKTextForeground
            {
                get => _hkTextForeground;
                set
                {
                    if (_hkTextForeground != value)
                    {
                        _hkTextForeground = value;
                        OnPropertyChanged();
                    }
                }
            }

            /// <summary>
            /// False after loading and after Save or Cancel; ItemEdit_Click sets it true for the
            /// length of an edit.
            /// </summary>
            public bool IsControlEnabled
            {
                get => _isControlEnabled;
                set
                {
                    if (_isControlEnabled != value)
                    {
                        _isControlEnabled = value;
                        OnPropertyChanged();
                    }
                }
            }

            /// <summary>
            /// Set from HKKeyEnable by SetSwitcherEnable on load, and to true or false by
            /// ItemSave_Click.
            /// </summary>
            public bool IsSwitchChecked
            {
                get => _isSwitchChecked;
                set
                {
                    if (_isSwitchChecked != value)
                    {
                        _isSwitchChecked = value;
                        OnPropertyChanged();
                    }
                }
            }

            /// <summary>
            /// False when both texts are empty on load, or when a Save finds no key on either side.
            /// </summary>
            public bool IsSwitchEnabled
            {
                get => _isSwitchEnabled;
                set
                {
                    if (_isSwitchEnabled != value)
                    {
                        _isSwitchEnabled = value;
                        OnPropertyChanged();
                    }
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// CallerMemberName fills in the calling property's name, so each setter raises the
            /// event for itself.
            /// </summary>
            protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Ten rows built by InitialHotKeySetToDefault on the worker thread and bound when
        /// ItemsSourceInitial sets DataContext to the page.
        /// </summary>
        public ObservableCollection<KeySetViewModel> KeySetViewModels { get; set; }

        private MainWindow mainWindow;
        /// <summary>
        /// Instance used for hook start and stop, modifier status and hook factor updates; loading
        /// and saving the list go through HotKeyClass's static methods instead.
        /// </summary>
        private HotKeyClass hotKeyClass;
        DisplayManager displayManager;
        IntPtr hMonitor;
        /// <summary>
        /// Saved entries, looked up by HotKeyGroup, EZOSD included. Filled by LoadStatus, edited in
        /// place by the save methods and written whole on every save and on CloseWindow.
        /// </summary>
        private List<HotKeyClass> hotkeyList;
        /// <summary>
        /// Last group applied or saved; each save method sets it and looks it up straight away.
        /// </summary>
        private HotKeyGroup currentModeId;

        /// <summary>
        /// The EZOSD combination being edited, shared by the key handlers, Save, Cancel, LoadStatus
        /// and the hook updates; the toggle rule keeps at most two modifiers on.
        /// </summary>
        private bool ctrlPressed, altPressed, shiftPressed;
        /// <summary>
        /// Set by key presses and by RollBackEZOSDSettings only; LoadStatus passes it to the hook
        /// as it stands.
        /// </summary>
        private Key currentKey;
        private int currentKeyCode;
        /// <summary>
        /// previousKeyCode and preText form the EZOSD snapshot taken on load and on each successful
        /// Save and restored by Cancel. Modifier flags are not part of it; Cancel rebuilds them
        /// from the restored text.
        /// </summary>
        private int previousKeyCode;
        private string preText;
        /// <summary>
        /// True from construction until HotKeyListGenerator's Loaded-priority dispatch; while true
        /// the four switch handlers return at once, so switches set during setup neither save nor
        /// report.
        /// </summary>
        private bool isInitial;

        #region EZOSD
        /// <summary>
        /// InitializeComponent runs first because InitMethod reads and sizes named elements
        /// (OtherHotKeysBorder, HotKeyListGrid); the keyboard hook is initialised last, once
        /// hotKeyClass exists. hotkeyList is not loaded here but in PagePreNavigate.
        /// </summary>
        public HotKeyPage(MainWindow mainWin)
        {
            this.InitializeComponent();

            isInitial = true;
            mainWindow = mainWin;
            InitMethod();
            hotKeyClass.KeyBoardHookInitial();
        }

        /// <summary>
        /// Locks the EZOSD text box until Edit is pressed, then builds the rows on a worker thread
        /// so the handler returns at once; UI work is sent back through the Dispatcher.
        /// </summary>
        private void HotKeyWindow_Loaded(object sender, RoutedEventArgs e)
        {
            EZOSDKeyText.IsEnabled = false;
            Thread iniThread = new Thread(HotKeyListGenerator);
            iniThread.Start();
        }

        /// <summary>
        /// Stops the hook first, then writes hotkeyList on a new thread; the caller does not wait
        /// for the write to finish.
        /// </summary>
        public void CloseWindow()
        {
            hotKeyClass.SetHookStop();
            Thread iniThread = new Thread(SaveAllHotKeySettings);
            iniThread.Start();
        }

        private void InitMethod()
        {
            hotKeyClass = new HotKeyClass();
            displayManager = new DisplayManager();

            SetVersion1030();
        }

        /// <summary>
        /// Always hides OtherHotKeysBorder, so the list grid ends up 650 high; the 728 height would
        /// apply with the border visible. Save_Click reads the same border to decide whether EZOSD
        /// conflicts count.
        /// </summary>
        private void SetVersion1030()
        {
            OtherHotKeysBorder.Visibility = System.Windows.Visibility.Hidden;

            if (OtherHotKeysBorder.Visibility == Visibility.Hidden)
            {
                HotKeyListGrid.Height = 650;
                return;
            }

            HotKeyListGrid.Height = 728;
        }

        /// <summary>
        /// Runs on the worker thread started in HotKeyWindow_Loaded. Only the plain default list is
        /// built here; merging saved values and binding touch UI objects, so they run inside
        /// Dispatcher.Invoke.
        /// </summary>
        private void HotKeyListGenerator()
        {
            // Preset all the platform's hotkey setting
            InitialHotKeySetToDefault();

            Action action = () =>
            {
                ItemsSourceInitial();
                SetLanguageDictionary();
            };

            // Invoke is synchronous: the worker waits here until the rows are merged and bound and
            // the language dictionary is applied.
            this.Dispatcher.Invoke(action);

            // Handlers act only after the bound switches have taken their values
            this.Dispatcher.Invoke(() => { isInitial = false; }, System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Defaults for the ten rows: all disabled, no modifiers, key code 0 and empty text, all
        /// sharing one icon path. Brightness through Shadow Boost take plus and minus keys; ASCR,
        /// PIP/PBP, KVM and Power Saving take only a plus key. Saved values replace these in
        /// ItemsSourceInitial.
        /// </summary>
        private void InitialHotKeySetToDefault()
        {
            KeySetViewModels = new ObservableCollection<KeySetViewModel>
            {
                new KeySetViewModel
                {
                    HotKeyCount = 1, KeyName = "Brightness", KeyGroupID = HotKeyGroup.Brightness,
                    HKKeyEnable = false, 
                    HKPlusCtrlPressed = false, HKPlusAltPressed = false, HKPlusShiftPressed = false,
                    HKPlusCurrentKey = Key.None, HKPlusCurrentKeyCode = 0, HKPlusPreviousKeyCode = 0,
                    HKPlusPreText = "", HKPlusText = "",
                    HKMinusCtrlPressed = false, HKMinusAltPressed = false, HKMinusShiftPressed = false,
                    HKMinusCurrentKey = Key.None, HKMinusCurrentKeyCode = 0, HKMinusPreviousKeyCode = 0,
                    HKMinusPreText = "", HKMinusText = "",
                    HKImageSource = "../UIContent/ROG/briveria_dwc_kb_hotkey_function_icon_ez_osd_n@3x.png",
                    IsPlusMinusKey = true
                },
                new KeySetViewModel
                {
                    HotKeyCount = 2, KeyName = "Contrast", KeyGroupID = HotKeyGroup.Contrast,
                    HKKeyEnable = false,
                    HKPlusCtrlPressed = false, HKPlusAltPressed = false, HKPlusShiftPressed = false,
                    HKPlusCurrentKey = Key.None, HKPlusCurrentKeyCode = 0, HKPlusPreviousKeyCode = 0,
                    HKPlusPreText = "", HKPlusText = "",
                    HKMinusCtrlPressed = false, HKMinusAltPressed = false, HKMinusShiftPressed = false,
                    HKMinusCurrentKey = Key.None, HKMinusCurrentKeyCode = 0, HKMinusPreviousKeyCode = 0,
                    HKMinusPreText = "", HKMinusText = "",
                    HKImageSource = "../UIContent/ROG/briveria_dwc_kb_hotkey_function_icon_ez_osd_n@3x.png",
                    IsPlusMinusKey = true
                },
                new KeySetViewModel
                {
                    HotKeyCount = 3, KeyName = "Saturation", KeyGroupID = HotKeyGroup.Saturation,
                    HKKeyEnable = false,
                    HKPlusCtrlPressed = false, HKPlusAltPressed = false, HKPlusShiftPressed = false,
                    HKPlusCurrentKey = Key.None, HKPlusCurrentKeyCode = 0, HKPlusPreviousKeyCode = 0,
                    HKPlusPreText = "", HKPlusText = "",
                    HKMinusCtrlPressed = false, HKMinusAltPressed = false, HKMinusShiftPressed = false,
                    HKMinusCurrentKey = Key.None, HKMinusCurrentKeyCode = 0, HKMinusPreviousKeyCode = 0,
                    HKMinusPreText = "", HKMinusText = "",
                    HKImageSource = "../UIContent/ROG/briveria_dwc_kb_hotkey_function_icon_ez_osd_n@3x.png",
                    IsPlusMinusKey = true
                },
                new KeySetViewModel
                {
                    HotKeyCount = 4, KeyName = "Variable OD", KeyGroupID = HotKeyGroup.OD,
                    HKKeyEnable = false,
                    HKPlusCtrlPressed = false, HKPlusAltPressed = false, HKPlusShiftPressed = false,
                    HKPlusCurrentKey = Key.None, HKPlusCurrentKeyCode = 0, HKPlusPreviousKeyCode = 0,
                    HKPlusPreText = "", HKPlusText = "",
                    HKMinusCtrlPressed = false, HKMinusAltPressed = false, HKMinusShiftPressed = false,
                    HKMinusCurrentKey = Key.None, HKMinusCurrentKeyCode = 0, HKMinusPreviousKeyCode = 0,
                    HKMinusPreText = "", HKMinusText = "",
                    HKImageSource = "../UIContent/ROG/briveria_dwc_kb_hotkey_function_icon_ez_osd_n@3x.png",
                    IsPlusMinusKey = true
                },
                new KeySetViewModel
                {
                    HotKeyCount = 5, KeyName = "Blue Light Filter", KeyGroupID = HotKeyGroup.BlueLightFilter,
                    HKKeyEnable = false,
                    HKPlusCtrlPressed = false, HKPlusAltPressed = false, HKPlusShiftPressed = false,
                    HKPlusCurrentKey = Key.None, HKPlusCurrentKeyCode = 0, HKPlusPreviousKeyCode = 0,
                    HKPlusPreText = "", HKPlusText = "",
                    HKMinusCtrlPressed = false, HKMinusAltPressed = false, HKMinusShiftPressed = false,
                    HKMinusCurrentKey = Key.None, HKMinusCurrentKeyCode = 0, HKMinusPreviousKeyCode = 0,
                    HKMinusPreText = "", HKMinusText = "",
                    HKImageSource = "../UIContent/ROG/briveria_dwc_kb_hotkey_function_icon_ez_osd_n@3x.png",
                    IsPlusMinusKey = true
                },
                new KeySetViewModel
                {
                    HotKeyCount = 6, KeyName = "Shadow Boost", KeyGroupID = HotKeyGroup.ShadowBoost,
                    HKKeyEnable = false,
                    HKPlusCtrlPressed = false, HKPlusAltPressed = false, HKPlusShiftPressed = false,
                    HKPlusCurrentKey = Key.None, HKPlusCurrentKeyCode = 0, HKPlusPreviousKeyCode = 0,
                    HKPlusPreText = "", HKPlusText = "",
                    HKMinusCtrlPressed = false, HKMinusAltPressed = false, HKMinusShiftPressed = false,
                    HKMinusCurrentKey = Key.None, HKMinusCurrentKeyCode = 0, HKMinusPreviousKeyCode = 0,
                    HKMinusPreText = "", HKMinusText = "",
                    HKImageSource = "../UIContent/ROG/briveria_dwc_kb_hotkey_function_icon_ez_osd_n@3x.png",
                    IsPlusMinusKey = true
                },
                new KeySetViewModel
                {
                    HotKeyCount = 7, KeyName = "ASCR", KeyGroupID = HotKeyGroup.ASCR,
                    HKKeyEnable = false,
                    HKPlusCtrlPressed = false, HKPlusAltPressed = false, HKPlusShiftPressed = false,
                    HKPlusCurrentKey = Key.None, HKPlusCurrentKeyCode = 0, HKPlusPreviousKeyCode = 0,
                    HKPlusPreText = "", HKPlusText = "",
                    HKMinusCtrlPressed = false, HKMinusAltPressed = false, HKMinusShiftPressed = false,
                    HKMinusCurrentKey = Key.None, HKMinusCurrentKeyCode = 0, HKMinusPreviousKeyCode = 0,
                    HKMinusPreText = "", HKMinusText = "",
                    HKImageSource = "../UIContent/ROG/briveria_dwc_kb_hotkey_function_icon_ez_osd_n@3x.png",
                    IsPlusMinusKey = false
                },
                new KeySetViewModel
                {
                    HotKeyCount = 8, KeyName = "PIP/PBP", KeyGroupID = HotKeyGroup.PIPPBP,
                    HKKeyEnable = false,
                    HKPlusCtrlPressed = false, HKPlusAltPressed = false, HKPlusShiftPressed = false,
                    HKPlusCurrentKey = Key.None, HKPlusCurrentKeyCode = 0, HKPlusPreviousKeyCode = 0,
                    HKPlusPreText = "", HKPlusText = "",
                    HKMinusCtrlPressed = false, HKMinusAltPressed = false, HKMinusShiftPressed = false,
                    HKMinusCurrentKey = Key.None, HKMinusCurrentKeyCode = 0, HKMinusPreviousKeyCode = 0,
                    HKMinusPreText = "", HKMinusText = "",
                    HKImageSource = "../UIContent/ROG/briveria_dwc_kb_hotkey_function_icon_ez_osd_n@3x.png",
                    IsPlusMinusKey = false
                },
                new KeySetViewModel
                {
                    HotKeyCount = 9, KeyName = "KVM", KeyGroupID = HotKeyGroup.KVM,
                    HKKeyEnable = false,
                    HKPlusCtrlPressed = false, HKPlusAltPressed = false, HKPlusShiftPressed = false,
                    HKPlusCurrentKey = Key.None, HKPlusCurrentKeyCode = 0, HKPlusPreviousKeyCode = 0,
                    HKPlusPreText = "", HKPlusText = "",
                    HKMinusCtrlPressed = false, HKMinusAltPressed = false, HKMinusShiftPressed = false,
                    HKMinusCurrentKey = Key.None, HKMinusCurrentKeyCode = 0, HKMinusPreviousKeyCode = 0,
                    HKMinusPreText = "", HKMinusText = "",
                    HKImageSource = "../UIContent/ROG/briveria_dwc_kb_hotkey_function_icon_ez_osd_n@3x.png",
                    IsPlusMinusKey = false
                },
                new KeySetViewModel
                {
                    HotKeyCount = 10, KeyName = "Power Saving", KeyGroupID = HotKeyGroup.PowerSaving,
                    HKKeyEnable = false,
                    HKPlusCtrlPressed = false, HKPlusAltPressed = false, HKPlusShiftPressed = false,
                    HKPlusCurrentKey = Key.None, HKPlusCurrentKeyCode = 0, HKPlusPreviousKeyCode = 0,
                    HKPlusPreText = "", HKPlusText = "",
                    HKMinusCtrlPressed = false, HKMinusAltPressed = false, HKMinusShiftPressed = false,
                    HKMinusCurrentKey = Key.None, HKMinusCurrentKeyCode = 0, HKMinusPreviousKeyCode = 0,
                    HKMinusPreText = "", HKMinusText = "",
                    HKImageSource = "../UIContent/ROG/briveria_dwc_kb_hotkey_function_icon_ez_osd_n@3x.png",
                    IsPlusMinusKey = false
                },
            };
        }

        /// <summary>
        /// For each row: copy any matching saved entry, snapshot it for Cancel, then derive switch
        /// state, margin, text color and minus visibility. Backup comes before SetSwitcherEnable so
        /// the snapshot holds the saved text, e.g. "" for an unset key, not the localized
        /// not-entered string. DataContext is assigned last so the bindings read finished values.
        /// </summary>
        private void ItemsSourceInitial()
        {
            // Update current mode setting
            foreach (KeySetViewModel keysetViewModel in KeySetViewModels)
            {
                // Every entry with the same id is copied, so with duplicates the last one in
                // hotkeyList wins; a row with no entry keeps its defaults.
                foreach (HotKeyClass hotKeys in hotkeyList)
                {
                    if (hotKeys.HotKeyId == keysetViewModel.KeyGroupID)
                    {
                        SyncHotKeyListToItemsSource(hotKeys, keysetViewModel);
                    }
                }

                BackupHotKeySettings(keysetViewModel);
                SetSwitcherEnable(keysetViewModel);
                SetItemHeightAndTextBoxForeground(keysetViewModel);
                SetMinusItemsVisibility(keysetViewModel);
            }
            DataContext = this;
        }

        /// <summary>
        /// Copies enable state, flags, key codes and texts from a saved entry. HKPlusCurrentKey and
        /// HKMinusCurrentKey are not set here and stay Key.None until a key is pressed or Cancel
        /// rolls back.
        /// </summary>
        private void SyncHotKeyListToItemsSource(HotKeyClass mode, KeySetViewModel keysetViewModel)
        {
            keysetViewModel.HKKeyEnable = mode.KeyEnable;
            keysetViewModel.HKPlusCtrlPressed = mode.PlusCtrlStatus;
            keysetViewModel.HKPlusAltPressed = mode.PlusAltStatus;
            keysetViewModel.HKPlusShiftPressed = mode.PlusShiftStatus;
            keysetViewModel.HKPlusCurrentKeyCode = mode.PlusKeyCode;
            keysetViewModel.HKPlusText = mode.PlusKeySetString;
            keysetViewModel.HKMinusCtrlPressed = mode.MinusCtrlStatus;
            keysetViewModel.HKMinusAltPressed = mode.MinusAltStatus;
            keysetViewModel.HKMinusShiftPressed = mode.MinusShiftStatus;
            keysetViewModel.HKMinusCurrentKeyCode = mode.MinusKeyCode;
            keysetViewModel.HKMinusText = mode.MinusKeySetString;
        }

        /// <summary>
        /// Disabled rows get grey text and enabled rows the theme's text color. Text boxes start
        /// locked (IsControlEnabled false) until ItemEdit_Click.
        /// </summary>
        private void SetItemHeightAndTextBoxForeground(KeySetViewModel keysetViewModel)
        {
            if (keysetViewModel.KeyGroupID == HotKeyGroup.Brightness)
            {
                // Move plus item & minus item down to next line
                keysetViewModel.ItemsMargin = new Thickness(0, 66, 0, 0);
            }
            else
            {
                keysetViewModel.ItemsMargin = new Thickness(0, 0, 0, 0);
            }

            // Set Textbox Foreground when hotkey state is enable
            if (keysetViewModel.HKKeyEnable == true)
            {
                SetHotKeyTextBoxForeground(keysetViewModel, true);
            }
            else
            {
                SetHotKeyTextBoxForeground(keysetViewModel, false);
            }

            keysetViewModel.IsControlEnabled = false;
        }

        /// <summary>
        /// Save and Cancel start hidden on every row; the minus box is shown only on plus/minus
        /// rows.
        /// </summary>
        private void SetMinusItemsVisibility(KeySetViewModel keysetViewModel)
        {
            bool isPlusMinusKey = keysetViewModel.IsPlusMinusKey;
            keysetViewModel.MinusVisibility = Visibility.Hidden;
            keysetViewModel.SaveCancelVisibility = Visibility.Hidden;
            if (isPlusMinusKey == true)
            {
                keysetViewModel.MinusVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Sets the switch from the saved enable flag, then decides whether it can be used and
        /// fills unset sides with the localized not-entered text.
        /// </summary>
        private void SetSwitcherEnable(KeySetViewModel keysetViewModel)
        {
            if (keysetViewModel.HKKeyEnable == true)
            {
                keysetViewModel.IsSwitchChecked = true;
            }
            else
            {
                keysetViewModel.IsSwitchChecked = false;
            }

            // Checked before the not-entered strings are filled in below; after that both texts
            // would be non-empty and the switch would always be enabled.
            if (keysetViewModel.HKPlusText == "" && keysetViewModel.HKMinusText == "")
            {
                keysetViewModel.IsSwitchEnabled = false;
            }
            else
            {
                keysetViewModel.IsSwitchEnabled = true;
            }

            // Set string “Not entered” 
            if ((keysetViewModel.HKPlusCtrlPressed == false) &&
                (keysetViewModel.HKPlusAltPressed == false) &&
                (keysetViewModel.HKPlusShiftPressed == false) &&
                (keysetViewModel.HKPlusCurrentKeyCode == 0))
            {
                // A side counts as unset only when all three modifiers are off and the key code is
                // 0. Its text is replaced for display only; SaveSingleHotKeySettings turns it back
                // into "" when storing.
                keysetViewModel.HKPlusText = DeviceStatus.DeviceLanguageDictionary["NotEnterd_String"] as string;
            }

            if ((keysetViewModel.HKMinusCtrlPressed == false) &&
                (keysetViewModel.HKMinusAltPressed == false) &&
                (keysetViewModel.HKMinusShiftPressed == false) &&
                (keysetViewModel.HKMinusCurrentKeyCode == 0))
            {
                keysetViewModel.HKMinusText = DeviceStatus.DeviceLanguageDictionary["NotEnterd_String"] as string;
            }
        }

        /// <summary>
        /// Every call reloads the saved settings through LoadStatus and reapplies the EZOSD entry.
        /// </summary>
        public void PagePreNavigate(IntPtr displayPtr)
        {
            LoadStatus();
        }

        /// <summary>
        /// Loads hotkeyList, copies the EZOSD entry into the page fields and controls, pushes the
        /// combination to the hook and snapshots it for Cancel. The switch and text color then
        /// follow the loaded text: text without a modifier name turns the switch off and disables
        /// it.
        /// </summary>
        private void LoadStatus()
        {
            hotkeyList = HotKeyClass.LoadHotKeys();
            ApplyEZOSDKeySet(HotKeyGroup.EZOSD);
            // ApplyEZOSDSettings sets only the key code, not the Key, so on the first load
            // currentKey is still Key.None here.
            hotKeyClass.UpdateHookKeyFactors(ctrlPressed, altPressed, shiftPressed, currentKey, currentKeyCode);

            BackupEZOSDSettings();

            // Reset Textbox Value when CheckBox Enabled
            if (CheckEZOSDSwitcherStatus(EZOSDKeyText.Text) == false)
            {
                // Only the shown text is replaced; the EZOSD fields keep their loaded values.
                EZOSDKeyText.Text = DeviceStatus.DeviceLanguageDictionary["NotEnterd_String"] as string;
            }

            // Set Switcher Status
            if (EZOSDSwitcher.IsChecked == true)
            {
                SetEZOSDTextBoxForeground(true);
            }
            else
            {
                SetEZOSDTextBoxForeground(false);
            }
        }
        #endregion

        /// <summary>
        /// Decides from the text alone whether an EZOSD combination is entered: true when the
        /// lowercased text contains ctrl, alt or shift. As a side effect it enables the switch, or
        /// unchecks and disables it. Example: "Ctrl + k" gives true; "" or " + k" gives false.
        /// </summary>
        private bool CheckEZOSDSwitcherStatus(string text)
        {
            bool isEnable = true;

            if (!(text.ToLower().Contains("ctrl")) && !(text.ToLower().Contains("alt")) && !(text.ToLower().Contains("shift")))
            {
                EZOSDSwitcher.IsChecked = false;
                EZOSDSwitcher.IsEnabled = false;
                isEnable = false;
            }
            else
            {
                EZOSDSwitcher.IsEnabled = true;
            }

            return isEnable;
        }

        /// <summary>
        /// Applies the theme's icon, label font and text color. Dispatcher.Invoke waits for the UI
        /// thread, so the change is done when this returns, whatever thread called it. A theme
        /// other than these three changes nothing.
        /// </summary>
        public void SetThemeStyle()
        {
            Action action = () =>
            {
                if (DisplayWidgetCenter.ThemeStyle.ROG == DeviceStatus.DeviceTheme)
                {
                    HotKeyLabel.FontFamily = new FontFamily("SegoeUI");
                    HotKeyLabel.FontWeight = FontWeights.Bold;
                    ImageBrush ib = new ImageBrush();
                    ib.ImageSource = BitmapFrame.Create(Application.GetResourceStream(new Uri("UIContent/ROG/Card Background@3x.png", UriKind.Relative)).Stream);

                    EZOSDImage.Source = BitmapFrame.Create(Application.GetResourceStream(new Uri("UIContent/ROG/briveria_dwc_kb_hotkey_function_icon_ez_osd_n@3x.png", UriKind.Relative)).Stream);

                    EZOSDKeyText.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
                else if (DisplayWidgetCenter.ThemeStyle.Standard == DeviceStatus.DeviceTheme)
                {
                    EZOSDImage.Source = BitmapFrame.Create(Application.GetResourceStream(new Uri("UIContent/STD/briveria_dwc_kb_hotkey_function_icon_ez_osd_n@3x.png", UriKind.Relative)).Stream);

                    HotKeyLabel.FontFamily = new FontFamily("SegoeUI");
                    HotKeyLabel.FontWeight = FontWeights.Bold;

                    EZOSDKeyText.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                }
                else if (DisplayWidgetCenter.ThemeStyle.ProArt == DeviceStatus.DeviceTheme)
                {
                    EZOSDImage.Source = BitmapFrame.Create(Application.GetResourceStream(new Uri("UIContent/ProArt/briveria_dwc_kb_hotkey_function_icon_ez_osd_n@3x.png", UriKind.Relative)).Stream);

                    HotKeyLabel.FontFamily = new FontFamily("CenturyGothicPro");
                    HotKeyLabel.FontWeight = FontWeights.Normal;

                    EZOSDKeyText.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
            };

            this.Dispatcher.Invoke(action);
        }

        #region EZOSD
        /// <summary>
        /// Editing shows Save and Cancel and hides the switch; leaving edit mode reverses it.
        /// </summary>
        private void SetEZOSDSaveCancelBTNVisibility(bool isEnable)
        {
            if (isEnable == true)
            {
                Save.Visibility = Visibility.Visible;
                Cancel.Visibility = Visibility.Visible;
                EZOSDSwitcher.Visibility = Visibility.Hidden;
            }
            else
            {
                Save.Visibility = Visibility.Hidden;
                Cancel.Visibility = Visibility.Hidden;
                EZOSDSwitcher.Visibility = Visibility.Visible;
            }
        }

        private void SetHotKeySaveCancelBTNVisibility(KeySetViewModel keysetViewModel, bool isEnable)
        {
            if (isEnable == true)
            {
                keysetViewModel.EditSwitchVisibility = Visibility.Hidden;
                keysetViewModel.SaveCancelVisibility = Visibility.Visible;
            }
            else
            {
                keysetViewModel.EditSwitchVisibility = Visibility.Visible;
                keysetViewModel.SaveCancelVisibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Grey (#5e5e5e) marks a disabled hotkey in every theme; enabled text is white on ROG and
        /// ProArt and black on Standard. With any other theme an enabled call leaves the color as
        /// it is.
        /// </summary>
        private void SetEZOSDTextBoxForeground(bool isEnable)
        {
            if (isEnable == true)
            {
                if ((DisplayWidgetCenter.ThemeStyle.ROG == DeviceStatus.DeviceTheme) || (DisplayWidgetCenter.ThemeStyle.ProArt == DeviceStatus.DeviceTheme))
                {
                    EZOSDKeyText.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
                else if (DisplayWidgetCenter.ThemeStyle.Standard == DeviceStatus.DeviceTheme)
                {
                    EZOSDKeyText.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                }
            }
            else
            {
                EZOSDKeyText.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#5e5e5e"));
            }
        }

        /// <summary>
        /// Marks the EZOSD entry enabled in hotkeyList, saves it together with the current fields,
        /// brightens the text and reports one usage event. Does nothing during setup.
        /// </summary>
        private void EZOSDSwitcher_Checked(object sender, RoutedEventArgs e)
        {
            if (isInitial == true)
            {
                return;
            }

            // Update Hook Factor
            foreach (HotKeyClass mode in hotkeyList)
            {
                if (mode.HotKeyId == HotKeyGroup.EZOSD)
                {
                    mode.KeyEnable = true;
                    SaveEZOSDSettings(HotKeyGroup.EZOSD);
                }
            }

            SetEZOSDTextBoxForeground(true);
            appEvent.SendCountEvent(DateType.Month, "click", "HotKeyEnable", HotKeyGroup.EZOSD.ToString(), "", "", 1);
        }

        /// <summary>
        /// Same as the Checked handler with the entry disabled; no usage event is sent.
        /// </summary>
        private void EZOSDSwitcher_Unchecked(object sender, RoutedEventArgs e)
        {
            if (isInitial == true)
            {
                return;
            }

            // Update Hook Factor
            foreach (HotKeyClass mode in hotkeyList)
            {
                if (mode.HotKeyId == HotKeyGroup.EZOSD)
                {
                    mode.KeyEnable = false;
                    SaveEZOSDSettings(HotKeyGroup.EZOSD);
                }
            }

            // Handle text block foreground color
            SetEZOSDTextBoxForeground(false);
        }

        /// <summary>
        /// Only a button named "Edit" acts. The hook stays stopped until Save_Click or Cancel_Click
        /// calls SetHookStart.
        /// </summary>
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            Button thisBtn = sender as Button;
            if (thisBtn != null)
            {
                switch (thisBtn.Name)
                {
                    case "Edit":
                        // Set hook flag out
                        hotKeyClass.SetHookStop();

                        SetEZOSDSaveCancelBTNVisibility(true);

                        // Set textbox editable
                        EZOSDKeyText.IsEnabled = true;

                        // Set textbox warn for “Key word Required
                        Warning.Visibility = Visibility.Visible;

                        // Hide Edit button
                        Edit.Visibility = Visibility.Hidden;

                        // Change TextBox Foreground to #ffffff when Edit
                        SetEZOSDTextBoxForeground(true);

                        break;
                }
            }
        }

        private void Intro_Click(object sender, RoutedEventArgs e)
        {
            // Opens the EZOSD introduction window without blocking, owned by and centred on the
            // application's main window and sized from the page's MainWindow.
            EZOSDWindow ezosdWindow = new EZOSDWindow(mainWindow.Height, mainWindow.Width)
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Application.Current.MainWindow
            };
            ezosdWindow.Show();
        }

        /// <summary>
        /// Nothing happens unless IsEZOSDKeySetDone accepts the fields, so with e.g. a lone key or
        /// lone modifiers the user stays in edit mode. Text without a modifier name saves as not
        /// entered and leaves the switch off; otherwise the switch is turned on. A conflict returns
        /// early, still in edit mode, with nothing saved.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (IsEZOSDKeySetDone() == true)
            {
                bool isNotEntered = false;

                HotKeyGroup modeConflictId = HotKeyGroup.None;

                // Set string “Not entered” if enter ESC key
                if (CheckEZOSDSwitcherStatus(EZOSDKeyText.Text) == false)
                {
                    isNotEntered = true;
                    EZOSDKeyText.Text = DeviceStatus.DeviceLanguageDictionary["NotEnterd_String"] as string;
                }
                else
                {
                    // isNotEntered stays false, so the switch is turned on below.
                    isNotEntered = false;

                    // Check key setting conflict with other hotkey setting here
                    modeConflictId = IsEZOSDKeyConflict();
                }

                // Check Version
                if (OtherHotKeysBorder.Visibility == Visibility.Hidden)
                {
                    // While OtherHotKeysBorder is hidden, and SetVersion1030 always hides it, any
                    // conflict found above is dropped and the save goes ahead.
                    modeConflictId = HotKeyGroup.None;
                }

                if (modeConflictId != HotKeyGroup.None)
                {
                    Console.WriteLine(String.Format("----------- EZOSDKey Conflict with {0}", modeConflictId));
                    return;
                }
                // Update for Hook factors 
                hotKeyClass.UpdateHookKeyFactors(ctrlPressed, altPressed, shiftPressed, currentKey, currentKeyCode);

                // Snapshot taken before saving so a later Cancel returns to this combination.
                BackupEZOSDSettings();
                SaveEZOSDSettings(HotKeyGroup.EZOSD);

                SetEZOSDSaveCancelBTNVisibility(false);

                // Disable TextBox
                EZOSDKeyText.IsEnabled = false;

                // Set CheckBox is Checked as default
                EZOSDSwitcher.IsChecked = false;
                if (isNotEntered == false)
                {
                    EZOSDSwitcher.IsChecked = true;
                }

                // Hide warning
                Warning.Visibility = Visibility.Hidden;

                // Show Edit button
                Edit.Visibility = Visibility.Visible;

                // Measure: can modify
                hotKeyClass.SetHookStart();

                // Set textbox Foreground
                if (EZOSDSwitcher.IsChecked == true)
                {
                    SetEZOSDTextBoxForeground(true);
                }
                else
                {
                    SetEZOSDTextBoxForeground(false);
                }
            }
        }

        /// <summary>
        /// EZOSD key presses only change page fields and never write hotkeyList, so restoring the
        /// snapshot is enough; unlike ItemCancel_Click nothing is saved. Modifier flags are rebuilt
        /// from the restored text and sent to the hook.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            RollBackEZOSDSettings();
            ReSyncEZOSDKeyFlagsFromString(EZOSDKeyText.Text);
            hotKeyClass.UpdateModifierKeyFactors(ctrlPressed, altPressed, shiftPressed);
            SetEZOSDSaveCancelBTNVisibility(false);

            // Disable TextBox
            EZOSDKeyText.IsEnabled = false;

            // Hide warning
            Warning.Visibility = Visibility.Hidden;

            // Show Edit button
            Edit.Visibility = Visibility.Visible;

            // Measure: can modify
            hotKeyClass.SetHookStart();

            // Set textbox Foreground
            if (EZOSDSwitcher.IsChecked == true)
            {
                SetEZOSDTextBoxForeground(true);
            }
            else
            {
                SetEZOSDTextBoxForeground(false);
            }
        }
        #endregion

        /// <summary>
        /// Row version of SetEZOSDTextBoxForeground; the brush goes to the bound HKTextForeground
        /// property.
        /// </summary>
        private void SetHotKeyTextBoxForeground(KeySetViewModel keysetViewModel, bool isEnable)
        {
            if (isEnable == true)
            {
                if ((DisplayWidgetCenter.ThemeStyle.ROG == DeviceStatus.DeviceTheme) || (DisplayWidgetCenter.ThemeStyle.ProArt == DeviceStatus.DeviceTheme))
                {
                    keysetViewModel.HKTextForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
                else if (DisplayWidgetCenter.ThemeStyle.Standard == DeviceStatus.DeviceTheme)
                {
                    keysetViewModel.HKTextForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                }
            }
            else
            {
                keysetViewModel.HKTextForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#5e5e5e"));
            }
        }

        #region Other Function
        /// <summary>
        /// sender is a switch inside a row, and its DataContext is that row's KeySetViewModel.
        /// Enables the row, brightens its text, saves it and reports one usage event; does nothing
        /// during setup.
        /// </summary>
        private void ItemSwitcher_Checked(object sender, RoutedEventArgs e)
        {
            if (isInitial == true)
            {
                return;
            }

            var checkBox = sender as FrameworkElement;
            if (checkBox != null)
            {
                var keysetViewModel = checkBox.DataContext as KeySetViewModel;
                if (keysetViewModel != null)
                {
                    Console.WriteLine("----------- ItemSwitcher_Checked for " + keysetViewModel.KeyName);

                    // Update Hook Factor
                    keysetViewModel.HKKeyEnable = true;

                    // Update Text Box
                    SetHotKeyTextBoxForeground(keysetViewModel, true);

                    // Save Info
                    SaveSingleHotKeySettings(keysetViewModel);

                    appEvent.SendCountEvent(DateType.Month, "click", "HotKeyEnable", keysetViewModel.KeyGroupID.ToString(), "", "", 1);
                }
            }
        }

        /// <summary>
        /// Same steps as ItemSwitcher_Checked with the row disabled and grey text; no usage event
        /// is sent.
        /// </summary>
        private void ItemSwitcher_Unchecked(object sender, RoutedEventArgs e)
        {
            if (isInitial == true)
            {
                return;
            }

            var checkBox = sender as FrameworkElement;
            if (checkBox != null)
            {
                var keysetViewModel = checkBox.DataContext as KeySetViewModel;
                if (keysetViewModel != null)
                {
                    Console.WriteLine("----------- ItemSwitcher_UnChecked for " + keysetViewModel.KeyName);
                    // Update Hook Factor
                    keysetViewModel.HKKeyEnable = false;

                    // Update Text Box
                    SetHotKeyTextBoxForeground(keysetViewModel, false);

                    // Save Info
                    SaveSingleHotKeySettings(keysetViewModel);
                }
            }
        }

        /// <summary>
        /// Unlocks the row's text boxes and swaps Edit and the switch for Save and Cancel; the hook
        /// stays stopped until ItemSave_Click or ItemCancel_Click.
        /// </summary>
        private void ItemEdit_Click(object sender, RoutedEventArgs e)
        {
            var editBTN = sender as FrameworkElement;
            if (editBTN != null)
            {
                var keysetViewModel = editBTN.DataContext as KeySetViewModel;
                if (keysetViewModel != null)
                {
                    Console.WriteLine("----------- ItemEdit_Click for " + keysetViewModel.KeyName);
                    // Set hook flag out
                    hotKeyClass.SetHookStop();

                    keysetViewModel.IsControlEnabled = true;

                    // Set Save and Cancel button visible
                    SetHotKeySaveCancelBTNVisibility(keysetViewModel, true);

                    // Change TextBox Foreground to #ffffff when Edit
                    SetHotKeyTextBoxForeground(keysetViewModel, true);
                }
            }
        }

        /// <summary>
        /// Saves a row only when both sides pass their completeness check. If at least one side has
        /// a key, conflicts are checked, and a conflict returns with the row still in edit mode.
        /// With no key on either side the switch is turned off and disabled, otherwise it is
        /// enabled and checked.
        /// </summary>
        private void ItemSave_Click(object sender, RoutedEventArgs e)
        {
            var saveBTN = sender as FrameworkElement;
            if (saveBTN != null)
            {
                var keysetViewModel = saveBTN.DataContext as KeySetViewModel;
                if (keysetViewModel != null)
                {
                    Console.WriteLine("----------- ItemSave_Click for " + keysetViewModel.KeyName);
                    if ((IsPlusKeySetDone(keysetViewModel) == true) && (IsMinusKeySetDone(keysetViewModel) == true))
                    {
                        bool isPlusNotEntered = false;
                        bool isMinusNotEntered = false;

                        HotKeyGroup modeConflictId = HotKeyGroup.None;

                        // Only the key code decides here: modifiers without a key cannot reach
                        // this point because the completeness checks reject them.
                        if (keysetViewModel.HKPlusCurrentKeyCode == 0)
                        {
                            isPlusNotEntered = true;
                            keysetViewModel.HKPlusText = DeviceStatus.DeviceLanguageDictionary["NotEnterd_String"] as string;
                        }

                        if (keysetViewModel.HKMinusCurrentKeyCode == 0)
                        {
                            isMinusNotEntered = true;
                            keysetViewModel.HKMinusText = DeviceStatus.DeviceLanguageDictionary["NotEnterd_String"] as string;
                        }

                        // Both flags are cleared here, so the switch-off branch below runs only
                        // when neither side has a key. Example: plus "Ctrl + k", minus empty: the
                        // conflict check runs and the switch ends enabled and checked.
                        if (isPlusNotEntered == false || isMinusNotEntered == false)
                        {
                            isPlusNotEntered = false;
                            isMinusNotEntered = false;

                            // Check key setting conflict with other hotkey here
                            modeConflictId = IsKeySetConflict(keysetViewModel);
                        }

                        if (modeConflictId != HotKeyGroup.None)
                        {
                            Console.WriteLine(String.Format("----------- HotKey Conflict with {0}", modeConflictId));
                            return;
                        }

                        BackupHotKeySettings(keysetViewModel);
                        SaveSingleHotKeySettings(keysetViewModel);

                        SetHotKeySaveCancelBTNVisibility(keysetViewModel, false);

                        // Disable TextBox
                        keysetViewModel.IsControlEnabled = false;

                        // Set Switcher is Checked as default
                        if (isPlusNotEntered == true && isMinusNotEntered == true)
                        {
                            keysetViewModel.IsSwitchEnabled = false;
                            keysetViewModel.IsSwitchChecked = false;
                        }
                        else
                        {
                            keysetViewModel.IsSwitchEnabled = true;
                            keysetViewModel.IsSwitchChecked = true;
                        }

                        // Measure: can modify
                        hotKeyClass.SetHookStart();

                        // Update Switcher and set Foreground
                        if (keysetViewModel.IsSwitchChecked == true)
                        {
                            SetHotKeyTextBoxForeground(keysetViewModel, true);
                        }
                        else
                        {
                            SetHotKeyTextBoxForeground(keysetViewModel, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restores the row's texts and key codes from the snapshot, rebuilds both sides' modifier
        /// flags from those texts, writes the row back to hotkeyList and leaves edit mode.
        /// </summary>
        private void ItemCancel_Click(object sender, RoutedEventArgs e)
        {
            var cancelBtn = sender as FrameworkElement;
            if (cancelBtn != null)
            {
                var keysetViewModel = cancelBtn.DataContext as KeySetViewModel;
                if (keysetViewModel != null)
                {
                    Console.WriteLine("----------- ItemCancel_Click for " + keysetViewModel.KeyName);
                    RollBackHotKeySettings(keysetViewModel);
                    ReSyncHotKeyFlagsFromString(keysetViewModel);
                    // Each key press was saved: the rolled-back keys are saved again
                    SaveSingleHotKeySettings(keysetViewModel);

                    SetHotKeySaveCancelBTNVisibility(keysetViewModel, false);

                    // Disable TextBox
                    keysetViewModel.IsControlEnabled = false;

                    // Measure: can modify
                    hotKeyClass.SetHookStart();

                    // Set Textbox foreground color
                    if (keysetViewModel.IsSwitchChecked == true)
                    {
                        SetHotKeyTextBoxForeground(keysetViewModel, true);
                    }
                    else
                    {
                        SetHotKeyTextBoxForeground(keysetViewModel, false);
                    }
                }
            }
        }

        /// <summary>
        /// Linear search returning the first entry with the id, or null when there is none.
        /// </summary>
        private HotKeyClass GetHotKeySettingFromList(HotKeyGroup modeId)
        {
            foreach (HotKeyClass mode in hotkeyList)
            {
                if (mode.HotKeyId == modeId)
                {
                    return mode;
                }
            }

            return null;
        }

        private void ApplyEZOSDKeySet(HotKeyGroup modeId)
        {
            ApplyEZOSDSettings(GetHotKeySettingFromList(modeId));
        }

        /// <summary>
        /// The entry is used without a null check, so hotkeyList must hold an EZOSD entry. An empty
        /// stored string is shown as the localized not-entered text; the key code is copied but not
        /// the Key.
        /// </summary>
        private void ApplyEZOSDSettings(HotKeyClass mode)
        {
            // Update current mode setting
            currentModeId = mode.HotKeyId;
            EZOSDSwitcher.IsChecked = mode.KeyEnable;
            EZOSDKeyText.Text = mode.PlusKeySetString;
            ctrlPressed = mode.PlusCtrlStatus;
            altPressed = mode.PlusAltStatus;
            shiftPressed = mode.PlusShiftStatus;
            currentKeyCode = mode.PlusKeyCode;

            if (mode.PlusKeySetString == "")
            {
                // Set string to “Not entered”
                EZOSDKeyText.Text = DeviceStatus.DeviceLanguageDictionary["NotEnterd_String"] as string;
            }
        }

        /// <summary>
        /// Copies the EZOSD fields and the switch state into its hotkeyList entry and writes the
        /// whole list. The entry must exist, as the lookup result is used without a null check.
        /// </summary>
        private void SaveEZOSDSettings(HotKeyGroup hotkeyType)
        {
            // Update current mode setting
            currentModeId = hotkeyType;
            HotKeyClass mode = GetHotKeySettingFromList(currentModeId);
            mode.HotKeyId = currentModeId;
            if (EZOSDSwitcher.IsChecked == true)
            {
                mode.KeyEnable = true;
            }
            else
            {
                mode.KeyEnable = false;
            }

            mode.PlusCtrlStatus = ctrlPressed;
            mode.PlusAltStatus = altPressed;
            mode.PlusShiftStatus = shiftPressed;
            mode.PlusKeyCode = currentKeyCode;
            mode.PlusKeySetString = EZOSDKeyText.Text;

            // Stored as "" rather than the localized text, whatever the UI language;
            // ApplyEZOSDSettings shows the localized text again on load.
            if (ctrlPressed == false && altPressed == false && shiftPressed == false && currentKeyCode == 0)
            {
                // Set string to “Not entered”
                mode.PlusKeySetString = "";
            }

            HotKeyClass.SaveHotKeySettings(hotkeyList);
        }

        /// <summary>
        /// Writes one row into its hotkeyList entry and saves the whole list; called on every
        /// switch change, Save, Cancel and modifier toggle. A side with all modifiers off and key
        /// code 0 is stored with an empty string.
        /// </summary>
        private void SaveSingleHotKeySettings(KeySetViewModel keysetViewModel)
        {
            currentModeId = keysetViewModel.KeyGroupID;
            HotKeyClass mode = GetHotKeySettingFromList(currentModeId);
            mode.HotKeyId = currentModeId;
            if (keysetViewModel.HKKeyEnable == true)
            {
                mode.KeyEnable = true;
            }
            else
            {
                mode.KeyEnable = false;
            }

            mode.PlusCtrlStatus = keysetViewModel.HKPlusCtrlPressed;
            mode.PlusAltStatus = keysetViewModel.HKPlusAltPressed;
            mode.PlusShiftStatus = keysetViewModel.HKPlusShiftPressed;
            mode.PlusKeyCode = keysetViewModel.HKPlusCurrentKeyCode;
            mode.PlusKeySetString = keysetViewModel.HKPlusText;

            if (keysetViewModel.HKPlusCtrlPressed == false &&
                keysetViewModel.HKPlusAltPressed == false &&
                keysetViewModel.HKPlusShiftPressed == false &&
                keysetViewModel.HKPlusCurrentKeyCode == 0)
            {
                // Set string to “Not entered”
                mode.PlusKeySetString = "";
            }

            mode.MinusCtrlStatus = keysetViewModel.HKMinusCtrlPressed;
            mode.MinusAltStatus = keysetViewModel.HKMinusAltPressed;
            mode.MinusShiftStatus = keysetViewModel.HKMinusShiftPressed;
            mode.MinusKeyCode = keysetViewModel.HKMinusCurrentKeyCode;
            mode.MinusKeySetString = keysetViewModel.HKMinusText;

            if (keysetViewModel.HKMinusCtrlPressed == false &&
                keysetViewModel.HKMinusAltPressed == false &&
                keysetViewModel.HKMinusShiftPressed == false &&
                keysetViewModel.HKMinusCurrentKeyCode == 0)
            {
                // Set string to “Not entered”
                mode.MinusKeySetString = "";
            }

            HotKeyClass.SaveHotKeySettings(hotkeyList);
        }

        /// <summary>
        /// Writes hotkeyList as it stands; CloseWindow runs it on its own thread.
        /// </summary>
        private void SaveAllHotKeySettings()
        {
            HotKeyClass.SaveHotKeySettings(hotkeyList);
        }

        /// <summary>
        /// Accepts either nothing at all, which clears the hotkey, or at least one modifier
        /// together with a key. Examples: Ctrl + k gives true, Ctrl alone false, k alone false,
        /// nothing true.
        /// </summary>
        private bool IsEZOSDKeySetDone()
        {
            // Check All Key Factor Num, if zero -> ready to save
            if (ctrlPressed == false && altPressed == false && shiftPressed == false && currentKeyCode == 0)
            {
                return true;
            }

            // Check Modifier Key Factor Num, If not equal 2 -> Not ready to save 
            if (ctrlPressed == false && altPressed == false && shiftPressed == false)
            {
                return false;
            }

            // Check Key Setting, If currentKeyCode is ZERO -> Not ready to save 
            if (currentKeyCode == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same rule as IsEZOSDKeySetDone, applied to the row's plus side.
        /// </summary>
        private bool IsPlusKeySetDone(KeySetViewModel keysetViewModel)
        {
            // Check All Key Factor Num, if zero -> ready to save
            if (keysetViewModel.HKPlusCtrlPressed == false && keysetViewModel.HKPlusAltPressed == false && keysetViewModel.HKPlusShiftPressed == false && keysetViewModel.HKPlusCurrentKeyCode == 0)
            {
                return true;
            }

            // Check Modifier Key Factor Num, If not equal 2 -> Not ready to save 
            if (keysetViewModel.HKPlusCtrlPressed == false && keysetViewModel.HKPlusAltPressed == false && keysetViewModel.HKPlusShiftPressed == false)
            {
                return false;
            }

            // Check Key Setting, If currentKeyCode is ZERO -> Not ready to save 
            if (keysetViewModel.HKPlusCurrentKeyCode == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same rule as IsEZOSDKeySetDone, applied to the row's minus side.
        /// </summary>
        private bool IsMinusKeySetDone(KeySetViewModel keysetViewModel)
        {
            // Check All Key Factor Num, if zero -> ready to save
            if (keysetViewModel.HKMinusCtrlPressed == false && keysetViewModel.HKMinusAltPressed == false && keysetViewModel.HKMinusShiftPressed == false && keysetViewModel.HKMinusCurrentKeyCode == 0)
            {
                return true;
            }

            // Check Modifier Key Factor Num, If not equal 2 -> Not ready to save 
            if (keysetViewModel.HKMinusCtrlPressed == false && keysetViewModel.HKMinusAltPressed == false && keysetViewModel.HKMinusShiftPressed == false)
            {
                return false;
            }

            // Check Key Setting, If currentKeyCode is ZERO -> Not ready to save 
            if (keysetViewModel.HKMinusCurrentKeyCode == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first other entry whose plus or minus combination equals the EZOSD fields in
        /// all four values, or None. Unlike IsKeySetConflict there is no key code guard, so a key
        /// code of 0 takes part in the comparison.
        /// </summary>
        private HotKeyGroup IsEZOSDKeyConflict()
        {
            HotKeyGroup modeConflictId = HotKeyGroup.None;

            foreach (HotKeyClass mode in hotkeyList)
            {
                if (mode.HotKeyId != HotKeyGroup.EZOSD)
                {
                    if (mode.PlusCtrlStatus == ctrlPressed && mode.PlusAltStatus == altPressed && mode.PlusShiftStatus == shiftPressed && mode.PlusKeyCode == currentKeyCode)
                    {
                        modeConflictId = mode.HotKeyId;
                        break;
                    }

                    if (mode.MinusCtrlStatus == ctrlPressed && mode.MinusAltStatus == altPressed && mode.MinusShiftStatus == shiftPressed && mode.MinusKeyCode == currentKeyCode)
                    {
                        modeConflictId = mode.HotKeyId;
                        break;
                    }
                }
            }

            return modeConflictId;
        }

        /// <summary>
        /// Checks the row against every other entry, EZOSD included, and returns the first match in
        /// list order or None. The plus side is compared only with other plus sides and the minus
        /// side only with minus sides; stored key code 0 never matches, so unset sides do not
        /// conflict.
        /// </summary>
        private HotKeyGroup IsKeySetConflict(KeySetViewModel keysetViewModel)
        {
            HotKeyGroup modeConflictId = HotKeyGroup.None;

            foreach (HotKeyClass mode in hotkeyList)
            {
                if (mode.HotKeyId != keysetViewModel.KeyGroupID)
                {
                    if (mode.PlusCtrlStatus == keysetViewModel.HKPlusCtrlPressed && mode.PlusAltStatus == keysetViewModel.HKPlusAltPressed && mode.PlusShiftStatus == keysetViewModel.HKPlusShiftPressed && mode.PlusKeyCode == keysetViewModel.HKPlusCurrentKeyCode && mode.PlusKeyCode != 0)
                    {
                        modeConflictId = mode.HotKeyId;
                        break;
                    }

                    if (mode.MinusCtrlStatus == keysetViewModel.HKMinusCtrlPressed && mode.MinusAltStatus == keysetViewModel.HKMinusAltPressed && mode.MinusShiftStatus == keysetViewModel.HKMinusShiftPressed && mode.MinusKeyCode == keysetViewModel.HKMinusCurrentKeyCode && mode.MinusKeyCode != 0)
                    {
                        modeConflictId = mode.HotKeyId;
                        break;
                    }
                }
            }

            return modeConflictId;
        }

        #region Back Up Current Key Settings for Roll Back
        private void BackupEZOSDSettings()
        {
            preText = EZOSDKeyText.Text;
            previousKeyCode = currentKeyCode;
        }

        /// <summary>
        /// currentKey is derived from the restored virtual key code through KeyInterop; the
        /// modifier flags are left for the caller to rebuild.
        /// </summary>
        private void RollBackEZOSDSettings()
        {
            EZOSDKeyText.Text = preText;
            currentKeyCode = previousKeyCode;
            currentKey = KeyInterop.KeyFromVirtualKey(currentKeyCode);
        }

        private void BackupHotKeySettings(KeySetViewModel keysetViewModel)
        {
            keysetViewModel.HKPlusPreText = keysetViewModel.HKPlusText;
            keysetViewModel.HKMinusPreText = keysetViewModel.HKMinusText;
            keysetViewModel.HKPlusPreviousKeyCode = keysetViewModel.HKPlusCurrentKeyCode;
            keysetViewModel.HKMinusPreviousKeyCode = keysetViewModel.HKMinusCurrentKeyCode;
        }

        /// <summary>
        /// Restores both sides together and converts the key codes back to Key values. A side with
        /// key code 0 is shown as not entered, which also covers a snapshot holding "" from load.
        /// </summary>
        private void RollBackHotKeySettings(KeySetViewModel keysetViewModel)
        {
            keysetViewModel.HKPlusText = keysetViewModel.HKPlusPreText;
            keysetViewModel.HKMinusText = keysetViewModel.HKMinusPreText;
            keysetViewModel.HKPlusCurrentKeyCode = keysetViewModel.HKPlusPreviousKeyCode;
            keysetViewModel.HKMinusCurrentKeyCode = keysetViewModel.HKMinusPreviousKeyCode;
            keysetViewModel.HKPlusCurrentKey = KeyInterop.KeyFromVirtualKey(keysetViewModel.HKPlusCurrentKeyCode);
            keysetViewModel.HKMinusCurrentKey = KeyInterop.KeyFromVirtualKey(keysetViewModel.HKMinusCurrentKeyCode);

            if (keysetViewModel.HKPlusCurrentKeyCode == 0)
            {
                keysetViewModel.HKPlusText = DeviceStatus.DeviceLanguageDictionary["NotEnterd_String"] as string;
            }

            if (keysetViewModel.HKMinusCurrentKeyCode == 0)
            {
                keysetViewModel.HKMinusText = DeviceStatus.DeviceLanguageDictionary["NotEnterd_String"] as string;
            }
        }
        #endregion

        #region For EZOSD Dialog Text Box
        /// <summary>
        /// Builds the modifier prefix in the fixed order Ctrl, Alt, Shift joined by " + ", whatever
        /// order they were pressed in. Example: alt and shift on gives "Alt + Shift"; none gives
        /// "".
        /// </summary>
        private string UpdateEZOSDTextBox()
        {
            // Init String
            StringBuilder tempString = new StringBuilder();

            // Check Ctrl State
            if (ctrlPressed == true)
            {
                tempString.Append("Ctrl");
            }

            // Check Alt State
            if (altPressed == true)
            {
                // Check if it is first String. If not, append " + " string
                if (tempString.Length > 0)
                {
                    tempString.Append(" + ");
                }

                tempString.Append("Alt");
            }

            // Check Shift State
            if (shiftPressed == true)
            {
                // Check if it is first String. If not, append " + " string
                if (tempString.Length > 0)
                {
                    tempString.Append(" + ");
                }

                tempString.Append("Shift");
            }

            return tempString.ToString();
        }

        /// <summary>
        /// Number of EZOSD modifier flags set, 0 to 3; GetSetEZOSDModifierKeyFactors uses it to cap
        /// new ones at two.
        /// </summary>
        private int CountEZOSDActiveFlags()
        {
            int count = 0;

            if (ctrlPressed == true)
            {
                count++;
            }

            if (altPressed == true)
            {
                count++;
            }

            if (shiftPressed == true)
            {
                count++;
            }

            return count;
        }

        /// <summary>
        /// Toggles at most one flag per key press, testing Ctrl, then Alt, then Shift as reported
        /// by the hook class. The reported modifier is set only if its flag is off and fewer than
        /// two are on; every other case clears it. Example: Ctrl and Alt on, Shift reported: count
        /// 2, so Shift stays off. The result goes to the hook at once.
        /// </summary>
        private void GetSetEZOSDModifierKeyFactors()
        {
            // Check Modifier Key Factor
            ModifierKeyGroup modifierKeyGroup = hotKeyClass.GetModifierKeyStatus();

            if (modifierKeyGroup.Ctrl == true)
            {
                // Toggle can be changed
                if ((ctrlPressed == false) && (CountEZOSDActiveFlags() < 2))
                {
                    ctrlPressed = true;
                }
                else
                {
                    ctrlPressed = false;
                }
            }
            else if (modifierKeyGroup.Alt == true)
            {
                // Toggle can be changed
                if ((altPressed == false) && (CountEZOSDActiveFlags() < 2))
                {
                    altPressed = true;
                }
                else
                {
                    altPressed = false;
                }
            }
            else if (modifierKeyGroup.Shift == true)
            {
                // Toggle can be changed
                if ((shiftPressed == false) && (CountEZOSDActiveFlags() < 2))
                {
                    shiftPressed = true;
                }
                else
                {
                    shiftPressed = false;
                }
            }

            hotKeyClass.UpdateModifierKeyFactors(ctrlPressed, altPressed, shiftPressed);
        }

        /// <summary>
        /// Appends " + " and a label for the pressed key and records its key code. Letters become
        /// lowercase, top-row digits drop the D (D5 gives "5"), numpad digits keep the enum name
        /// such as "NumPad3", and F keys count from F1 (F5 - F1 + 1 = 5 gives "F5"). Unlisted keys,
        /// the modifier keys themselves included, add nothing and leave key code 0.
        /// </summary>
        private string FindEZOSDSingleKey(KeyEventArgs e, string tempString)
        {
            bool isKeyShown = true;
            #region for Row
            if ((e.Key >= Key.A) && (e.Key <= Key.Z))
            {
                tempString = tempString + " + " + e.Key.ToString().ToLower();
            }
            else if ((e.Key >= Key.D0) && (e.Key <= Key.D9))
            {
                tempString = tempString + " + " + e.Key.ToString()[1].ToString();
            }
            else if ((e.Key >= Key.NumPad0) && (e.Key <= Key.NumPad9))
            {
                tempString = tempString + " + " + e.Key.ToString();
            }
            else if ((e.Key >= Key.F1) && (e.Key <= Key.F12))
            {
                tempString = tempString + " + F" + ((e.Key - Key.F1) + 1).ToString();
            }
            else
            {
                switch (e.Key)
                {
                    case Key.OemComma:
                        tempString = tempString + " + ,";
                        break;
                    case Key.OemPeriod:
                        tempString = tempString + " + .";
                        break;
                    case Key.Oem2:
                        tempString = tempString + " + /";
                        break;
                    case Key.Oem1:
                        tempString = tempString + " + ;";
                        break;
                    case Key.Oem7:
                        tempString = tempString + " + '";
                        break;
                    case Key.Oem4:
                        tempString = tempString + " + [";
                        break;
                    case Key.Oem6:
                        tempString = tempString + " + ]";
                        break;
                    case Key.Oem5:
                        tempString = tempString + " + \\";
                        break;
                    case Key.OemMinus:
                        tempString = tempString + " + -";
                        break;
                    case Key.OemPlus:
                        tempString = tempString + " + =";
                        break;
                    case Key.Oem3:
                        tempString = tempString + " + `";
                        break;
                    case Key.Add:
                        tempString = tempString + " + +";
                        break;
                    case Key.Subtract:
                        tempString = tempString + " + -";
                        break;
                    case Key.Multiply:
                        tempString = tempString + " + *";
                        break;
                    case Key.Divide:
                        tempString = tempString + " + /";
                        break;
                    // Backspace trims the text currently shown, not tempString, and rebuilds the
                    // flags from it. With no modifiers tempString is empty, nothing is trimmed
                    // here and the caller shows an empty string.
                    case Key.Back:
                        if (tempString.Length > 0)
                        {
                            tempString = RemoveEZOSDTextBoxLastPart(EZOSDKeyText.Text);
                            DisplayEZOSDText(tempString);
                        }
                        break;
                    case Key.Separator:
                    case Key.Decimal:
                    case Key.AbntC1:
                    case Key.AbntC2:
                    default:
                        e.Handled = true;
                        isKeyShown = false;
                        break;
                }
            }
            #endregion

            // Back and unlisted keys store key code 0, so they never complete a combination.
            currentKey = e.Key;
            if (e.Key == Key.Back || isKeyShown == false)
            {
                currentKeyCode = 0;
            }
            else
            {
                currentKeyCode = KeyInterop.VirtualKeyFromKey(currentKey);
            }

            return tempString;
        }

        /// <summary>
        /// Drops everything from the last '+'. Example: "Ctrl + Alt + k" gives "Ctrl + Alt"; "Ctrl"
        /// gives "". The flags are then rebuilt from the result.
        /// </summary>
        private string RemoveEZOSDTextBoxLastPart(string tempString)
        {
            int index = tempString.LastIndexOf('+');
            if (index != -1) 
            {
                tempString = tempString.Substring(0, index).Trim();
            }
            else
            {
                tempString = "";
            }

            ReSyncEZOSDKeyFlagsFromString(tempString);

            return tempString;
        }

        /// <summary>
        /// Flags follow the text by case-sensitive substring match, e.g. "Ctrl + Shift + F5" turns
        /// ctrl and shift on and alt off. The key code is left as it is.
        /// </summary>
        private void ReSyncEZOSDKeyFlagsFromString(string tempString)
        {
            ctrlPressed = false;
            altPressed = false;
            shiftPressed = false;

            if (tempString.Contains("Ctrl") == true)
            {
                ctrlPressed = true;
            }

            if (tempString.Contains("Alt") == true)
            {
                altPressed = true;
            }

            if (tempString.Contains("Shift") == true)
            {
                shiftPressed = true;
            }
        }

        /// <summary>
        /// Every key press rebuilds the text from scratch: toggle a modifier, write the modifiers,
        /// append the key. Marking the event handled keeps the TextBox from inserting the typed
        /// character. Example: Ctrl with nothing set gives "Ctrl"; then K, with no modifier
        /// reported, gives "Ctrl + k" and stores the K key code.
        /// </summary>
        private void EZOSDTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            string tempString = "";

            // Get Modifier Key Factors
            GetSetEZOSDModifierKeyFactors();

            // Update TextBox
            tempString = UpdateEZOSDTextBox();

            // Find Single Key Value
            tempString = FindEZOSDSingleKey(e, tempString);

            // Display string
            DisplayEZOSDText(tempString);

            // Set as Key Done
            e.Handled = true;
        }

        private void DisplayEZOSDText(string text)
        {
            EZOSDKeyText.Text = text;
        }
        #endregion

        /// <summary>
        /// Writes through the property setters, so the bound text box updates.
        /// </summary>
        private void DisplayText(KeySetViewModel keysetViewModel, bool isPlusString, string text)
        {
            if (isPlusString == true)
            {
                keysetViewModel.HKPlusText = text;
            }
            else
            {
                keysetViewModel.HKMinusText = text;
            }
        }

        #region For HotKey Setting Dialog Text Box
        /// <summary>
        /// Row version of UpdateEZOSDTextBox for the chosen side.
        /// </summary>
        private string UpdateHotKeyTextBox(KeySetViewModel keysetViewModel, bool isPlusString)
        {
            // Init String
            StringBuilder tempString = new StringBuilder();

            // Check Modifier Key Factors 
            if (isPlusString == true)
            {
                // Check Ctrl State
                if (keysetViewModel.HKPlusCtrlPressed == true)
                {
                    tempString.Append("Ctrl");
                }

                // Check Alt State
                if (keysetViewModel.HKPlusAltPressed == true)
                {
                    // Check if it is first String. If not, append " + " string
                    if (tempString.Length > 0)
                    {
                        tempString.Append(" + ");
                    }

                    tempString.Append("Alt");
                }

                // Check Shift State
                if (keysetViewModel.HKPlusShiftPressed == true)
                {
                    // Check if it is first String. If not, append " + " string
                    if (tempString.Length > 0)
                    {
                        tempString.Append(" + ");
                    }

                    tempString.Append("Shift");
                }
            }
            else
            {
                // Check Ctrl State
                if (keysetViewModel.HKMinusCtrlPressed == true)
                {
                    tempString.Append("Ctrl");
                }

                // Check Alt State
                if (keysetViewModel.HKMinusAltPressed == true)
                {
                    // Check if it is first String. If not, append " + " string
                    if (tempString.Length > 0)
                    {
                        tempString.Append(" + ");
                    }

                    tempString.Append("Alt");
                }

                // Check Shift State
                if (keysetViewModel.HKMinusShiftPressed == true)
                {
                    // Check if it is first String. If not, append " + " string
                    if (tempString.Length > 0)
                    {
                        tempString.Append(" + ");
                    }

                    tempString.Append("Shift");
                }
            }

            return tempString.ToString();
        }

        /// <summary>
        /// Row version of CountEZOSDActiveFlags for one side.
        /// </summary>
        private int CountHotKeyActiveFlags(KeySetViewModel keysetViewModel, bool isPlusString)
        {
            int count = 0;

            if (isPlusString == true)
            {
                if (keysetViewModel.HKPlusCtrlPressed == true)
                {
                    count++;
                }

                if (keysetViewModel.HKPlusAltPressed == true)
                {
                    count++;
                }

                if (keysetViewModel.HKPlusShiftPressed == true)
                {
                    count++;
                }
            }
            else
            {
                if (keysetViewModel.HKMinusCtrlPressed == true)
                {
                    count++;
                }

                if (keysetViewModel.HKMinusAltPressed == true)
                {
                    count++;
                }

                if (keysetViewModel.HKMinusShiftPressed == true)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Same toggle rule as GetSetEZOSDModifierKeyFactors for one side of the row.
        /// </summary>
        private void GetSetHotKeyModifierKeyFactors(KeySetViewModel keysetViewModel, bool isPlusString)
        {
            // Check Modifier Key Factor
            ModifierKeyGroup modifierKeyGroup = hotKeyClass.GetModifierKeyStatus();

            if (isPlusString == true)
            {
                if (modifierKeyGroup.Ctrl == true)
                {
                    // Toggle can be changed
                    if ((keysetViewModel.HKPlusCtrlPressed == false) && (CountHotKeyActiveFlags(keysetViewModel, isPlusString) < 2))
                    {
                        keysetViewModel.HKPlusCtrlPressed = true;
                    }
                    else
                    {
                        keysetViewModel.HKPlusCtrlPressed = false;
                    }
                }
                else if (modifierKeyGroup.Alt == true)
                {
                    // Toggle can be changed
                    if ((keysetViewModel.HKPlusAltPressed == false) && (CountHotKeyActiveFlags(keysetViewModel, isPlusString) < 2))
                    {
                        keysetViewModel.HKPlusAltPressed = true;
                    }
                    else
                    {
                        keysetViewModel.HKPlusAltPressed = false;
                    }
                }
                else if (modifierKeyGroup.Shift == true)
                {
                    // Toggle can be changed
                    if ((keysetViewModel.HKPlusShiftPressed == false) && (CountHotKeyActiveFlags(keysetViewModel, isPlusString) < 2))
                    {
                        keysetViewModel.HKPlusShiftPressed = true;
                    }
                    else
                    {
                        keysetViewModel.HKPlusShiftPressed = false;
                    }
                }
            }
            else
            {
                if (modifierKeyGroup.Ctrl == true)
                {
                    // Toggle can be changed
                    if ((keysetViewModel.HKMinusCtrlPressed == false) && (CountHotKeyActiveFlags(keysetViewModel, isPlusString) < 2))
                    {
                        keysetViewModel.HKMinusCtrlPressed = true;
                    }
                    else
                    {
                        keysetViewModel.HKMinusCtrlPressed = false;
                    }
                }
                else if (modifierKeyGroup.Alt == true)
                {
                    // Toggle can be changed
                    if ((keysetViewModel.HKMinusAltPressed == false) && (CountHotKeyActiveFlags(keysetViewModel, isPlusString) < 2))
                    {
                        keysetViewModel.HKMinusAltPressed = true;
                    }
                    else
                    {
                        keysetViewModel.HKMinusAltPressed = false;
                    }
                }
                else if (modifierKeyGroup.Shift == true)
                {
                    // Toggle can be changed
                    if ((keysetViewModel.HKMinusShiftPressed == false) && (CountHotKeyActiveFlags(keysetViewModel, isPlusString) < 2))
                    {
                        keysetViewModel.HKMinusShiftPressed = true;
                    }
                    else
                    {
                        keysetViewModel.HKMinusShiftPressed = false;
                    }
                }
            }

            // Unlike the EZOSD path, the row is saved on every key press. The save runs before
            // this press's text and key code are rebuilt, so the stored text and key code are
            // those from before the press while the flags are new; ItemCancel_Click saves again
            // after rolling back.
            SaveSingleHotKeySettings(keysetViewModel);
        }

        /// <summary>
        /// Row version of FindEZOSDSingleKey. The numpad operator keys (Add, Subtract, Multiply,
        /// Divide), Separator and Decimal have no case here, so they fall to default and add
        /// nothing.
        /// </summary>
        private string FindHotKeySingleKey(KeyEventArgs e, KeySetViewModel keysetViewModel, bool isPlusString, string tempString)
        {
            bool isKeyShown = true;
            #region for Row
            if ((e.Key >= Key.A) && (e.Key <= Key.Z))
            {
                tempString = tempString + " + " + e.Key.ToString().ToLower();
            }
            else if ((e.Key >= Key.D0) && (e.Key <= Key.D9))
            {
                tempString = tempString + " + " + e.Key.ToString()[1].ToString();
            }
            else if ((e.Key >= Key.NumPad0) && (e.Key <= Key.NumPad9))
            {
                tempString = tempString + " + " + e.Key.ToString();
            }
            else if ((e.Key >= Key.F1) && (e.Key <= Key.F12))
            {
                tempString = tempString + " + F" + ((e.Key - Key.F1) + 1).ToString();
            }
            else
            {
                switch (e.Key)
                {
                    case Key.OemComma:
                        tempString = tempString + " + ,";
                        break;
                    case Key.OemPeriod:
                        tempString = tempString + " + .";
                        break;
                    case Key.Oem2:
                        tempString = tempString + " + /";
                        break;
                    case Key.Oem1:
                        tempString = tempString + " + ;";
                        break;
                    case Key.Oem7:
                        tempString = tempString + " + '";
                        break;
                    case Key.Oem4:
                        tempString = tempString + " + [";
                        break;
                    case Key.Oem6:
                        tempString = tempString + " + ]";
                        break;
                    case Key.Oem5:
                        tempString = tempString + " + \\";
                        break;
                    case Key.OemMinus:
                        tempString = tempString + " + -";
                        break;
                    case Key.OemPlus:
                        tempString = tempString + " + =";
                        break;
                    case Key.Oem3:
                        tempString = tempString + " + `";
                        break;
                    // Trims the side's current bound text; RemoveHotKeyTextLastPart also rebuilds
                    // the flags of both sides.
                    case Key.Back:
                        if (tempString.Length > 0)
                        {
                            tempString = RemoveHotKeyTextLastPart(keysetViewModel, isPlusString);
                            DisplayText(keysetViewModel, isPlusString, tempString);
                        }
                        break;
                    case Key.AbntC1:
                    case Key.AbntC2:
                    default:
                        e.Handled = true;
                        isKeyShown = false;
                        break;
                }
            }
            #endregion

            // The Key is stored even for ignored keys; only the key code marks them as no key.
            if (isPlusString == true)
            {
                keysetViewModel.HKPlusCurrentKey = e.Key;
            }
            else
            {
                keysetViewModel.HKMinusCurrentKey = e.Key;
            }
            if (e.Key == Key.Back || isKeyShown == false)
            {
                if (isPlusString == true)
                {
                    keysetViewModel.HKPlusCurrentKeyCode = 0;
                }
                else
                {
                    keysetViewModel.HKMinusCurrentKeyCode = 0;
                }
            }
            else
            {
                if (isPlusString == true)
                {
                    keysetViewModel.HKPlusCurrentKeyCode = KeyInterop.VirtualKeyFromKey(keysetViewModel.HKPlusCurrentKey);
                }
                else
                {
                    keysetViewModel.HKMinusCurrentKeyCode = KeyInterop.VirtualKeyFromKey(keysetViewModel.HKMinusCurrentKey);
                }
            }

            return tempString;
        }

        /// <summary>
        /// Trims the chosen side's bound text back to before its last '+', rebuilds both sides'
        /// flags and returns the new text. Example: "Alt + F5" gives "Alt".
        /// </summary>
        private string RemoveHotKeyTextLastPart(KeySetViewModel keysetViewModel, bool isPlusString)
        {
            string tempString;
            if (isPlusString == true)
            {
                int index = keysetViewModel.HKPlusText.LastIndexOf('+');
                if (index != -1)
                {
                    keysetViewModel.HKPlusText = keysetViewModel.HKPlusText.Substring(0, index).Trim();
                }
                else
                {
                    keysetViewModel.HKPlusText = "";
                }
            }
            else
            {
                int index = keysetViewModel.HKMinusText.LastIndexOf('+');
                if (index != -1)
                {
                    keysetViewModel.HKMinusText = keysetViewModel.HKMinusText.Substring(0, index).Trim();
                }
                else
                {
                    keysetViewModel.HKMinusText = "";
                }
            }

            ReSyncHotKeyFlagsFromString(keysetViewModel);

            if (isPlusString == true)
            {
                tempString = keysetViewModel.HKPlusText;
            }
            else
            {
                tempString = keysetViewModel.HKMinusText;
            }

            return tempString;
        }

        /// <summary>
        /// Rebuilds all six modifier flags of the row from its two texts by case-sensitive
        /// substring match; key codes are untouched.
        /// </summary>
        private void ReSyncHotKeyFlagsFromString(KeySetViewModel keysetViewModel)
        {
            keysetViewModel.HKPlusCtrlPressed = false;
            keysetViewModel.HKPlusAltPressed = false;
            keysetViewModel.HKPlusShiftPressed = false;

            if (keysetViewModel.HKPlusText.Contains("Ctrl") == true)
            {
                keysetViewModel.HKPlusCtrlPressed = true;
            }

            if (keysetViewModel.HKPlusText.Contains("Alt") == true)
            {
                keysetViewModel.HKPlusAltPressed = true;
            }

            if (keysetViewModel.HKPlusText.Contains("Shift") == true)
            {
                keysetViewModel.HKPlusShiftPressed = true;
            }

            keysetViewModel.HKMinusCtrlPressed = false;
            keysetViewModel.HKMinusAltPressed = false;
            keysetViewModel.HKMinusShiftPressed = false;

            if (keysetViewModel.HKMinusText.Contains("Ctrl") == true)
            {
                keysetViewModel.HKMinusCtrlPressed = true;
            }

            if (keysetViewModel.HKMinusText.Contains("Alt") == true)
            {
                keysetViewModel.HKMinusAltPressed = true;
            }

            if (keysetViewModel.HKMinusText.Contains("Shift") == true)
            {
                keysetViewModel.HKMinusShiftPressed = true;
            }
        }

        /// <summary>
        /// Finds the row through the text box's DataContext, then toggles a modifier (which saves
        /// the row), rebuilds the plus text and shows it. The event is marked handled so the box
        /// never takes raw input.
        /// </summary>
        private void PlusTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var plusTextBox = sender as FrameworkElement;
            if (plusTextBox != null)
            {
                var keysetViewModel = plusTextBox.DataContext as KeySetViewModel;
                if (keysetViewModel != null)
                {
                    Console.WriteLine("----------- PlusInputTextBox_PreviewKeyDown for " + keysetViewModel.KeyName);

                    string tempString = "";

                    // Get Modifier Key Factors
                    GetSetHotKeyModifierKeyFactors(keysetViewModel, true);

                    // Update TextBox
                    tempString = UpdateHotKeyTextBox(keysetViewModel, true);

                    // Find Single Key Value
                    tempString = FindHotKeySingleKey(e, keysetViewModel, true, tempString);

                    // Display string
                    DisplayText(keysetViewModel, isPlusString: true, tempString);

                    // Set as Key Done
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same steps as PlusTextBox_PreviewKeyDown for the minus side.
        /// </summary>
        private void MinusTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var minusTextBox = sender as FrameworkElement;
            if (minusTextBox != null)
            {
                var keysetViewModel = minusTextBox.DataContext as KeySetViewModel;
                if (keysetViewModel != null)
                {
                    Console.WriteLine("----------- MinusInputTextBox_PreviewKeyDown for " + keysetViewModel.KeyName);

                    string tempString = "";

                    // Get Modifier Key Factors
                    GetSetHotKeyModifierKeyFactors(keysetViewModel, false);

                    // Update TextBox
                    tempString = UpdateHotKeyTextBox(keysetViewModel, false);

                    // Find Single Key Value
                    tempString = FindHotKeySingleKey(e, keysetViewModel, false, tempString);

                    // Display string
                    DisplayText(keysetViewModel, isPlusString : false, tempString);

                    // Set as Key Done
                    e.Handled = true;
                }
            }
        }
        #endregion
        #endregion
    }
}

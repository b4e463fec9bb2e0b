/*
 * Wires the MultiScreen page's controls to their handlers and defines a nested view model that
 * holds twenty-four image slots and tells listeners when one changes. ConnectEventHandlers
 * attaches several groups of controls to handler methods of the same partial class: the three mode
 * selectors, the per-mode enable checkboxes, the grouped layout-style checkboxes, the per-style
 * configuration buttons, the hotkey checkboxes and the apply buttons. User input then reaches the
 * page through those handlers. MainViewModel does not depend on that wiring: each ImageSource
 * property stores a value in its backing field and then raises PropertyChanged with its own name,
 * so any bound view can refresh.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Windows.Media;
using Image = System.Windows.Controls.Image;
using System.ComponentModel;

using System.Runtime.CompilerServices;


namespace DisplayWidgetCenter
{
    /// <summary>
    /// Interaction logic for MultiScreen.xaml
    /// </summary>
    public partial class MultiScreen : BasePage
    {

        /// <summary>
        /// Must run after the named controls are assigned, because a null control throws
        /// NullReferenceException at its +=. Each extra call adds another subscription, so every
        /// handler would then run once more per event. Nothing is unsubscribed here.
        /// </summary>
        private void ConnectEventHandlers()
        {
            // Only Checked is wired for the three mode selectors, so leaving a mode raises no
            // handler here. A change of mode is seen only through the selector that becomes
            // checked.
            MultiFrame.Checked += MultiFrame_Checked;
            PIPPBP.Checked += PIPPBP_Checked;
            KVM.Checked += KVM_Checked;

            // The MultiFrame and PIP/PBP enable checkboxes get both Checked and Unchecked, so
            // their handlers see turning a mode's function on and off as separate events.
            MultiFrameCB.Checked += MultiFrameFunc_Checked;
            MultiFrameCB.Unchecked += MultiFrameFunc_Unchecked;
            PIPPBPCB.Checked += PIPPBPFunc_Checked;
            PIPPBPCB.Unchecked += PIPPBPFunc_Unchecked;

            // All thirteen layout checkboxes share one Checked and one Unchecked handler. That
            // handler can tell which style changed only from its sender argument. A new style
            // takes effect only once its control is added to this array.
            CheckBox[] multiFrameStyles =
            {
                MultiFrameStyle1, MultiFrameStyle2, MultiFrameStyle3, MultiFrameStyle4,
                MultiFrameStyle5, MultiFrameStyle6, MultiFrameStyle7, MultiFrameStyle8,
                MultiFrameStyle9, MultiFrameStyle10, MultiFrameStyle11, MultiFrameStyle12,
                MultiFrameStyle13
            };
            foreach (CheckBox style in multiFrameStyles)
            {
                style.Checked += SubMultiFrame_Checked;
                style.Unchecked += SubMultiFrame_Unchecked;
            }

            // The seven PIP/PBP styles also get MouseEnter and MouseLeave, which the multi-frame
            // styles do not, so hover handling exists only for this group.
            CheckBox[] pipPbpStyles =
            {
                PIPPBPStyle1, PIPPBPStyle2, PIPPBPStyle3, PIPPBPStyle4,
                PIPPBPStyle5, PIPPBPStyle6, PIPPBPStyle7
            };
            foreach (CheckBox style in pipPbpStyles)
            {
                style.Checked += SubPIPPBP_Checked;
                style.Unchecked += SubPIPPBP_Unchecked;
                style.MouseEnter += PIPPBP_Enter;
                style.MouseLeave += PIPPBP_Leave;
            }

            // All seven configuration buttons raise the same Click handler, which again can tell
            // them apart only by sender. By name they pair with the style array above, PIPPBPBTN1
            // with PIPPBPStyle1 and so on, but nothing in this code links the two arrays.
            Button[] pipPbpButtons =
            {
                PIPPBPBTN1, PIPPBPBTN2, PIPPBPBTN3, PIPPBPBTN4,
                PIPPBPBTN5, PIPPBPBTN6, PIPPBPBTN7
            };
            foreach (Button button in pipPbpButtons)
            {
                button.Click += PIPPBPConfigBtn_Click;
            }

            KVMCB.Checked += KVMFunc_Checked;
            KVMCB.Unchecked += KVMFunc_Unchecked;

            // These four checkboxes each get check, uncheck and hover handlers, the same pattern
            // as the PIP/PBP styles.
            CheckBox[] hotKeys = { CtrlCB, AltCB, ShiftCB, LeftCB };
            foreach (CheckBox hotKey in hotKeys)
            {
                hotKey.Checked += HotKey_Checked;
                hotKey.Unchecked += HotKey_Unchecked;
                hotKey.MouseEnter += HotKey_Enter;
                hotKey.MouseLeave += HotKey_Leave;
            }

            // Each mode has its own apply button with its own handler, and the SmartKVM button has
            // a separate one.
            SmartKVMBtn.Click += SmartKVM_Click;
            MultiFrameApplyBtn.Click += MultiFrameApply_Click;
            PIPPBPApplyBtn.Click += PIPPBPApply_Click;
            KVMApplyBtn.Click += KVMApply_Click;
        }

        /// <summary>
        /// A nested view model with twenty-four ImageSource slots. It holds no reference to the
        /// page, so a view sees updates only if it is bound to an instance and subscribed to
        /// PropertyChanged.
        /// </summary>
        public class MainViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// Each backing field stays null until its property is set.
            /// </summary>
            private ImageSource _imageSource1;
            private ImageSource _imageSource2;
            private ImageSource _imageSource3;
            private ImageSource _imageSource4;
            private ImageSource _imageSource5;
            private ImageSource _imageSource6;
            private ImageSource _imageSource7;
            private ImageSource _imageSource8;
            private ImageSource _imageSource9;
            private ImageSource _imageSource10;
            private ImageSource _imageSource11;
            private ImageSource _imageSource12;
            private ImageSource _imageSource13;
            private ImageSource _imageSource14;
            private ImageSource _imageSource15;
            private ImageSource _imageSource16;
            private ImageSource _imageSource17;
            private ImageSource _imageSource18;
            private ImageSource _imageSource19;
            private ImageSource _imageSource20;
            private ImageSource _imageSource21;
            private ImageSource _imageSource22;
            private ImageSource _imageSource23;
            private ImageSource _imageSource24;
         

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// With no subscribers, the null-conditional skips the call. When the name argument is
            /// left out, CallerMemberName supplies the caller's member name, which inside a
            /// property setter is the property's own name. The setters below pass nameof explicitly
            /// and get the same string. A null or empty name is treated by WPF bindings as meaning
            /// that all properties changed.
            /// </summary>
            protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }


            /// <summary>
            /// Each setter stores the value and then notifies, with no equality check, so setting
            /// the same image again still raises PropertyChanged and bound targets read the value
            /// again. The order matters: notifying before storing would let a listener read the old
            /// image.
            /// </summary>
            public ImageSource ImageSource1
            {
                get { return _imageSource1; }
                set
                {
                    _imageSource1 = value;
                    OnPropertyChanged(nameof(ImageSource1));
                }
            }


            public ImageSource ImageSource2
            {
                get { return _imageSource2; }
                set
                {
                    _imageSource2 = value;
                    OnPropertyChanged(nameof(ImageSource2));
                }
            }


            public ImageSource ImageSource3
            {
                get { return _imageSource3; }
                set
                {
                    _imageSource3 = value;
                    OnPropertyChanged(nameof(ImageSource3));
                }
            }


            public ImageSource ImageSource4
            {
                get { return _imageSource4; }
                set
                {
                    _imageSource4 = value;
                    OnPropertyChanged(nameof(ImageSource4));
                }
            }

            public ImageSource ImageSource5
            {
                get { return _imageSource5; }
                set
                {
                    _imageSource5 = value;
                    OnPropertyChanged(nameof(ImageSource5));
                }
            }
            public ImageSource ImageSource6
            {
                get { return _imageSource6; }
                set
                {
                    _imageSource6 = value;
                    OnPropertyChanged(nameof(ImageSource6));
                }
            }
            public ImageSource ImageSource7
            {
                get { return _imageSource7; }
                set
                {
                    _imageSource7 = value;
                    OnPropertyChanged(nameof(ImageSource7));
                }
            }
            public ImageSource ImageSource8
            {
                get { return _imageSource8; }
                set
                {
                    _imageSource8 = value;
                    OnPropertyChanged(nameof(ImageSource8));
                }
            }

            public ImageSource ImageSource9
            {
                get { return _imageSource9; }
                set
                {
                    _imageSource9 = value;
                    OnPropertyChanged(nameof(ImageSource9));
                }
            }
            public ImageSource ImageSource10
            {
                get { return _imageSource10; }
                set
                {
                    _imageSource10 = value;
                    OnPropertyChanged(nameof(ImageSource10));
                }
            }
            public ImageSource ImageSource11
            {
                get { return _imageSource11; }
                set
                {
                    _imageSource11 = value;
                    OnPropertyChanged(nameof(ImageSource11));
                }
            }
            public ImageSource ImageSource12
            {
                get { return _imageSource12; }
                set
                {
                    _imageSource12 = value;
                    OnPropertyChanged(nameof(ImageSource12));
                }
            }
            public ImageSource ImageSource13
            {
                get { return _imageSource13; }
                set
                {
                    _imageSource13 = value;
                    OnPropertyChanged(nameof(ImageSource13));
                }
            }
            public ImageSource ImageSource14
            {
                get { return _imageSource14; }
                set
                {
                    _imageSource14 = value;
                    OnPropertyChanged(nameof(ImageSource14));
                }
            }
            public ImageSource ImageSource15
            {
                get { return _imageSource15; }
                set
                {
                    _imageSource15 = value;
                    OnPropertyChanged(nameof(ImageSource15));
                }
            }
            public ImageSource ImageSource16
            {
                get { return _imageSource16; }
                set
                {
                    _imageSource16 = value;
                    OnPropertyChanged(nameof(ImageSource16));
                }
            }
            public ImageSource ImageSource17
            {
                get { return _imageSource17; }
                set
                {
                    _imageSource17 = value;
                    OnPropertyChanged(nameof(ImageSource17));
                }
            }
            public ImageSource ImageSource18
            {
                get { return _imageSource18; }
                set
                {
                    _imageSource18 = value;
                    OnPropertyChanged(nameof(ImageSource18));
                }
            }
            public ImageSource ImageSource19
            {
                get { return _imageSource19; }
                set
                {
                    _imageSource19 = value;
                    OnPropertyChanged(nameof(ImageSource19));
                }
            }
            public ImageSource ImageSource20
            {
                get { return _imageSource20; }
                set
                {
                    _imageSource20 = value;
                    OnPropertyChanged(nameof(ImageSource20));
                }
            }
            public ImageSource ImageSource21
            {
                get { return _imageSource21; }
                set
                {
                    _imageSource21 = value;
                    OnPropertyChanged(nameof(ImageSource21));
                }
            }
            public ImageSource ImageSource22
            {
                get { return _imageSource22; }
                set
                {
                    _imageSource22 = value;
                    OnPropertyChanged(nameof(ImageSource22));
                }
            }
            public ImageSource ImageSource23
            {
                get { return _imageSource23; }
                set
                {
                    _imageSource23 = value;
                    OnPropertyChanged(nameof(ImageSource23));
                }
            }
            /// <summary>
            /// The last slot. Bindings address each slot by its property name, so a twenty-fifth
            /// image would need its own field and property in this same pattern.
            /// </summary>
            public ImageSource ImageSource24
            {
                get { return _imageSource24; }
                set
                {
                    _imageSource24 = value;
                    OnPropertyChanged(nameof(ImageSource24));
                }
            }


         
        }



    }
}

using System.Windows.Controls;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Interaction logic for UserControlROG.xaml
    /// </summary>
    public partial class UserControlROG : UserControl
    {
        /// <summary>
        /// Only loads the markup; all content is defined in the XAML.
        /// </summary>
        public UserControlROG()
        {
            InitializeComponent();
        }
    }
}

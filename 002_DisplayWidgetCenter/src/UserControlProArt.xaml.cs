using System.Windows.Controls;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Interaction logic for UserControlProArt.xaml
    /// </summary>
    public partial class UserControlProArt : UserControl
    {
        /// <summary>
        /// Only loads the markup; all content is defined in the XAML.
        /// </summary>
        public UserControlProArt()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace DisplayWidgetCenter.CalibrationReport
{
    /// <summary>
    /// Shows the fields of a factory calibration report.
    /// </summary>
    public partial class ColorReportControl : UserControl
    {
        #region Fields
        private CalibrationReport reportData;
        #endregion

        public ColorReportControl()
        {
            InitializeComponent();
        }

        #region Properties
        public CalibrationReport ReportData
        {
            get
            {
                return reportData;
            }
            set
            {
                reportData = value;
                // Bindings resolve against DataContext, so setting ReportData also replaces what
                // the control shows, and null clears it.
                DataContext = value;
            }
        }
        #endregion
    }
}

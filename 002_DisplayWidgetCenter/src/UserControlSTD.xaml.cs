/*
 * Places sixteen points evenly around a circle that fits inside the control. On each dependency
 * property change, OnPropertyChanged stores a numeric Height or Width in SpinnerHeight or
 * SpinnerWidth. Once both are positive, it calls initialSetup, which rebuilds every Ellipse*
 * position through newPos.
 */
using System;
using System.Linq;
using System.Windows.Controls;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Interaction logic for UserControlSTD.xaml
    /// </summary>
    public partial class UserControlSTD : UserControl
    {
        public int EllipseSize { get; set; } = 8;
        public int LabelSize { get; set; } = 16;
        /// <summary>
        /// These stay 0 until Height and Width are set to numbers, and initialSetup does not run
        /// before then.
        /// </summary>
        public int SpinnerHeight { get; set; }
        public int SpinnerWidth { get; set; }
        public string LabelContent { get; set; } = "Loading...";
        /// <summary>
        /// These are filled only by initialSetup and use screen coordinates, where Top grows
        /// downward.
        /// </summary>
        public EllipseStartPosition EllipseN { get; private set; }
        public EllipseStartPosition EllipseNNE { get; private set; }
        public EllipseStartPosition EllipseNE { get; private set; }
        public EllipseStartPosition EllipseENE { get; private set; }
        public EllipseStartPosition EllipseE { get; private set; }
        public EllipseStartPosition EllipseESE { get; private set; }
        public EllipseStartPosition EllipseSE { get; private set; }
        public EllipseStartPosition EllipseSSE { get; private set; }
        public EllipseStartPosition EllipseS { get; private set; }
        public EllipseStartPosition EllipseSSW { get; private set; }
        public EllipseStartPosition EllipseSW { get; private set; }
        public EllipseStartPosition EllipseWSW { get; private set; }
        public EllipseStartPosition EllipseW { get; private set; }
        public EllipseStartPosition EllipseWNW { get; private set; }
        public EllipseStartPosition EllipseNW { get; private set; }
        public EllipseStartPosition EllipseNNW { get; private set; }
        public UserControlSTD ()
        {
            InitializeComponent ();
        }
        private void initialSetup ()
        {

            // The smaller side sets the radius so the circle stays inside the control. For
            // example, Width 100 and Height 60 give center (50, 30) and radius 30, so EllipseN is
            // at (50, 0) and EllipseE at (80, 30).
            float centerLeft = SpinnerWidth / 2f;
            float centerTop = SpinnerHeight / 2f;
            float radius = Math.Min (SpinnerHeight, SpinnerWidth) / 2f;
            // This is one sixteenth of a full turn, 22.5 degrees in radians, and angles are
            // measured from east.
            const double PIE = (2 * Math.PI) / 16;
            EllipseN = newPos (centerLeft, centerTop - radius);
            // The sine term is subtracted because screen y grows downward. NNE lies at 3 * 22.5 =
            // 67.5 degrees from east.
            EllipseNNE = newPos (centerLeft + (float)(radius * Math.Cos (3 * PIE)), centerTop - (float)(radius * Math.Sin (3 * PIE)));
            EllipseNE = newPos (centerLeft + (float)(radius * Math.Cos (2 * PIE)), centerTop - (float)(radius * Math.Sin (2 * PIE)));
            EllipseENE = newPos (centerLeft + (float)(radius * Math.Cos (PIE)), centerTop - (float)(radius * Math.Sin (PIE)));
            EllipseE = newPos (centerLeft + radius, centerTop);
            EllipseESE = newPos (centerLeft + (float)(radius * Math.Cos (PIE)), centerTop + (float)(radius * Math.Sin (PIE)));
            EllipseSE = newPos (centerLeft + (float)(radius * Math.Cos (2 * PIE)), centerTop + (float)(radius * Math.Sin (2 * PIE)));
            EllipseSSE = newPos (centerLeft + (float)(radius * Math.Cos (3 * PIE)), centerTop + (float)(radius * Math.Sin (3 * PIE)));
            EllipseS = newPos(centerLeft,centerTop+radius);
            // The western points mirror the eastern ones by subtracting the cosine term from the
            // center's Left.
            EllipseSSW = newPos (centerLeft - (float)(radius * Math.Cos (3 * PIE)), centerTop + (float)(radius * Math.Sin (3 * PIE)));
            EllipseSW = newPos (centerLeft - (float)(radius * Math.Cos (2 * PIE)), centerTop + (float)(radius * Math.Sin (2 * PIE)));
            EllipseWSW = newPos (centerLeft - (float)(radius * Math.Cos (PIE)), centerTop + (float)(radius * Math.Sin (PIE)));
            EllipseW = newPos (centerLeft - radius, centerTop);
            EllipseWNW = newPos (centerLeft - (float)(radius * Math.Cos (PIE)), centerTop - (float)(radius * Math.Sin (PIE)));
            EllipseNW = newPos (centerLeft - (float)(radius * Math.Cos (2 * PIE)), centerTop - (float)(radius * Math.Sin (2 * PIE)));
            EllipseNNW = newPos (centerLeft - (float)(radius * Math.Cos (3 * PIE)), centerTop - (float)(radius * Math.Sin (3 * PIE)));

        }
        /// <summary>
        /// Each recompute assigns new EllipseStartPosition objects instead of changing the previous
        /// ones.
        /// </summary>
        private EllipseStartPosition newPos (float left, float top)
        {
            return new EllipseStartPosition() { Left = left, Top = top };
        }

        protected override void OnPropertyChanged (System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // A NaN value, as with automatic sizing, is skipped, so the last numeric size is kept.
            // Convert.ToInt32 rounds fractional sizes to the nearest integer.
            if (e.Property.Name == "Height" && !double.IsNaN(Convert.ToDouble(e.NewValue)))
            {
                SpinnerHeight = Convert.ToInt32(e.NewValue);
            }
            if (e.Property.Name=="Width" && !double.IsNaN(Convert.ToDouble(e.NewValue)))
            {
                SpinnerWidth = Convert.ToInt32 (e.NewValue);
            }
            // This check runs for every property change, so once both sizes are known, any change
            // recomputes the positions.
            if (SpinnerHeight > 0 && SpinnerWidth > 0)
            {
                initialSetup ();
            }

            base.OnPropertyChanged (e);
        }
    }
}

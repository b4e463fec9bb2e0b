namespace DisplayWidgetCenter.CalibrationReport
{
    /// <summary>
    /// A monitor's factory calibration report, as the report service answers it (JSON).
    /// </summary>
    public class CalibrationReport
    {
        #region Properties
        /// <summary>
        /// Names match the JSON fields without regard to case, since the parser is
        /// case-insensitive.
        /// </summary>
        public string ModelName { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// Kept as the text the service sends, without date parsing.
        /// </summary>
        public string CalibrationDate { get; set; }
        public string ColorSpace { get; set; }
        public double DeltaEAverage { get; set; }
        public double DeltaEMax { get; set; }
        public double Gamma { get; set; }
        public int ColorTemperature { get; set; }
        #endregion
    }
}

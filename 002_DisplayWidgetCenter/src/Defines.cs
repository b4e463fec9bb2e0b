namespace DisplayWidgetCenter
{
    public class Defines
    {
        #region Multi-Frame layouts

        /// <summary>
        /// Codes are grouped in blocks of ten, and the last digit separates variants of one layout.
        /// For example, 71, 72 and 73 are the A1 to A3 variants of Vertical21.
        /// </summary>
        public enum MonitorType : uint
        {
            /// <summary>
            /// Only Vertical12 takes 0, so a zero or unset uint maps to it.
            /// </summary>
            MainType_Vertical12 = 0,
            MainType_Vertical22_A = 11,
            MainType_Vertical22_B = 12,
            MainType_Vertical11_A = 21,
            MainType_Vertical11_B = 22,
            MainType_Vertical13_Center_A = 31,
            MainType_Vertical13_Center_B = 32,
            MainType_Vertical13_Center_A_Right = 41,
            MainType_Vertical13_Center_B_Right = 42,
            MainType_Horizontal12 = 51,
            MainType_Horizontal32 = 52,
            MainType_Horizontal21_A = 61,
            MainType_Horizontal21_B = 62,
            MainType_Vertical21_A1 = 71,
            MainType_Vertical21_A2 = 72,
            MainType_Vertical21_A3 = 73,
            MainType_Vertical12_A1 = 81,
            MainType_Vertical12_A2 = 82,
            MainType_Vertical12_A3 = 83,
            MainType_Horizontal21_A1 = 91,
            MainType_Horizontal21_A2 = 92,
            MainType_Horizontal21_A3 = 93,
            MainType_Horizontal12_A1 = 101,
            MainType_Horizontal12_A2 = 102,
            MainType_Horizontal12_A3 = 103,
            MainType_Horizontal31_A = 111,
            MainType_Horizontal31_B = 112,
            MainType_Horizontal31_C = 113,
            MainType_Horizontal121_A = 121,
            MainType_Horizontal121_B = 122,
            MainType_Horizontal121_C = 123,
            MainType_Horizontal131_A = 131,
            MainType_Horizontal131_B = 132,
            MainType_Horizontal131_C = 133,
            MainType_Horizontal131_D = 134
        }

        #endregion
    }
}

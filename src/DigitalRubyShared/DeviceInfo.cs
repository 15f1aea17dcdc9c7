using UnityEngine;

namespace DigitalRubyShared
{
    /// <summary>
    /// Helps you get some metrics about the device the app is running on
    /// </summary>
    public static class DeviceInfo
    {
        /// <summary>
        /// Pixels per inch
        /// </summary>
        public static int PixelsPerInch { get; set; }

        /// <summary>
        /// Unit multiplier
        /// </summary>
        public static int UnitMultiplier { get; set; }

        /// <summary>
        /// Convert centimeters to inches
        /// </summary>
        /// <param name="centimeters">Centimeters</param>
        /// <returns>Inches</returns>
        public static float CentimetersToInches(float centimeters)
        {
            // One centimetre is 0.393701 inch (1 / 2.54), so 2.54 cm gives 1.0. Both properties
            // stay 0 until set.
            return (centimeters * 0.393701f);
        }
    }
}

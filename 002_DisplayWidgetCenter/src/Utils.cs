/*
 * Static helpers that classify a model name by substring tests and report the calling method's
 * name. The tests are case-sensitive, so a token matches only in all-lower or all-upper form: "mb"
 * and "MB" match, but "Mb" does not.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace DisplayWidgetCenter
{
    internal static class Utils
    {
        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so frame 1 is the method that
        /// called GetMethod and not one further up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMethod()
        {
            var frame = new StackTrace();
            return frame.GetFrame(1).GetMethod().Name;
        }

        /// <summary>
        /// True for any name containing mq or MQ, or for a name containing a vg, pg or xg token
        /// plus a d or D anywhere. For example, "XG00D" passes and "XG00" does not.
        /// </summary>
        public static bool IsOledDevice(string modelName)
        {
            if (modelName.Contains("mq") || modelName.Contains("MQ"))
            {
                return true;
            }

            if (modelName.Contains("vg")
                || modelName.Contains("VG")
                || modelName.Contains("pg")
                || modelName.Contains("PG")
                || modelName.Contains("xg")
                || modelName.Contains("XG"))
            {
                if (modelName.IndexOf("d") > -1
                    || modelName.IndexOf("D") > -1)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Branches are tested in order and the first match wins, so a name containing both "pa"
        /// and "vg" falls into the pa branch; names that match none stay NONE.
        /// </summary>
        public static ProductLine GetProductLine(string modelName)
        {
            ProductLine productLine = ProductLine.NONE;
            if (modelName.Contains("mb")
                || modelName.Contains("MB")
                || modelName.Contains("mq")
                || modelName.Contains("MQ"))
            {
                productLine = ProductLine.Portable;
            }
            // MainStream
            else if (modelName.Contains("vx")
                || modelName.Contains("VX")
                || modelName.Contains("vp")
                || modelName.Contains("VP")
                || modelName.Contains("vy")
                || modelName.Contains("VY")
                || modelName.Contains("vz")
                || modelName.Contains("VZ")
                || modelName.Contains("vu")
                || modelName.Contains("VU")
                || modelName.Contains("va")
                || modelName.Contains("VA")
                || modelName.Contains("vt")
                || modelName.Contains("VT"))
            {
                productLine = ProductLine.MainStream;
            }
            else if (modelName.Contains("pa")
                || modelName.Contains("PA"))
            {
                productLine = ProductLine.ProArt;
            }
            else if (modelName.Contains("vg")
                || modelName.Contains("VG")
                || modelName.Contains("pg")
                || modelName.Contains("PG")
                || modelName.Contains("xg")
                || modelName.Contains("XG"))
            {
                productLine = ProductLine.Gaming;
            }
            else if (modelName.Contains("alb")
                || modelName.Contains("ALB"))
            {
                productLine = ProductLine.LightBar;
            }
            else if (modelName.Contains("No Support Device")
                || modelName.Contains("NO SUPPORT DEVICE"))
            {
                productLine = ProductLine.NONE;
            }

            Debug.Log($"Device is {productLine.ToString()}");
            return productLine;
        }

        /// <summary>
        /// Check whether current model in white-list
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns>if true, exist in white-list</returns>
        public static bool CheckModelWhiteList(string modelName)
        {
            // The flag is reset on every call and set only when the upper-cased name contains the
            // listed model token; the method returns true in all cases.
            DeviceWhiteList.IsPG27AQDM = false;

            if (modelName.ToUpper().Contains("PG27AQDM"))
            {
                DeviceWhiteList.IsPG27AQDM = true;
            }

            return true;
        }
    }
}

/*
 * Keeps an in-memory table of light bars keyed by serial number, rebuilt from the DWC_LIGHTBARS
 * list file on every EnumDevices call. The other calls find a serial only if that file listed it
 * at the last enumeration; otherwise they write a Trace line and return false. Colour-temperature
 * and effect calls only store the given bytes and trace them. GetOverPowerState adds up the five
 * stored bytes and reports 1 only when a positive limit is exceeded. Every call that touches the
 * table takes one shared lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace ScreenLightBar
{
    /// <summary>
    /// Stand-in for the light bar's HID library (ScreenLightBarHid, a USB device): only the members the app calls.
    /// The attached light bars are described in the text file named by the environment variable DWC_LIGHTBARS,
    /// one a line, `key=value` fields separated by `;`, `#` starts a comment line:
    ///   model=BRIVERIA ALB;serial=ALB000001;limit=300
    /// limit (optional) is the power budget: over it, GetOverPowerState reports 1. EnumDevices answers every light bar
    /// listed (the app asks only for the light bar's vid/pid, 0B05/1AE8).
    /// Each light bar keeps the colour-temperature light and the colour set on it.
    /// </summary>
    public static class ScreenLightBarHid
    {
        private class LightBar
        {
            public ScreenLightBarDevice Device;
            public int PowerLimit;
            public byte CtGreen, CtBlue;
            public byte R, G, B;
        }

        private static readonly object syncRoot = new object();
        private static readonly Dictionary<string, LightBar> lightBars = new Dictionary<string, LightBar>();

        #region Device list
        private static void LoadLightBars()
        {
            string listPath = Environment.GetEnvironmentVariable("DWC_LIGHTBARS");
            string[] lines = (string.IsNullOrEmpty(listPath) || !File.Exists(listPath)) ? new string[0] : File.ReadAllLines(listPath);
            HashSet<string> present = new HashSet<string>();

            foreach (string line in lines)
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                {
                    continue;
                }

                Dictionary<string, string> fields = new Dictionary<string, string>();
                foreach (string field in line.Split(';'))
                {
                    int index = field.IndexOf('=');
                    if (index > 0)
                    {
                        fields[field.Substring(0, index).Trim().ToLowerInvariant()] = field.Substring(index + 1).Trim();
                    }
                }

                string serial;
                if (!fields.TryGetValue("serial", out serial))
                {
                    continue;
                }

                LightBar lightBar;
                if (!lightBars.TryGetValue(serial, out lightBar))
                {
                    // A light bar newly attached starts dark
                    lightBar = new LightBar { Device = new ScreenLightBarDevice { SerialNumber = serial } };
                    lightBars[serial] = lightBar;
                }

                string value;
                lightBar.Device.ModelName = fields.TryGetValue("model", out value) ? value : "";
                lightBar.PowerLimit = fields.TryGetValue("limit", out value) ? int.Parse(value) : 0;
                present.Add(serial);
            }

            // Light bars no longer listed are unplugged
            foreach (string serial in new List<string>(lightBars.Keys))
            {
                if (!present.Contains(serial))
                {
                    lightBars.Remove(serial);
                }
            }
        }

        private static LightBar FindLightBar(string sn)
        {
            LightBar lightBar;
            if (sn == null || !lightBars.TryGetValue(sn, out lightBar))
            {
                Trace.WriteLine("[ScreenLightBarHid] No light bar " + sn);
                return null;
            }
            return lightBar;
        }

        public static ScreenLightBarDevice[] EnumDevices(int vid, int pid)
        {
            lock (syncRoot)
            {
                LoadLightBars();
                List<ScreenLightBarDevice> devices = new List<ScreenLightBarDevice>();
                foreach (LightBar lightBar in lightBars.Values)
                {
                    devices.Add(lightBar.Device);
                }
                return devices.ToArray();
            }
        }
        #endregion

        #region Colour temperature light
        // Brightness 0-70, colour temperature 2700-6500 K (0 = off): the warm white share goes to green, the cold to blue.
        public static void ComputeCtValues(float brightness, float colorTemp, float defR, float defG, ref float red, ref float green, ref float blue)
        {
            if (colorTemp <= 0)
            {
                red = 0;
                green = 0;
                blue = 0;
                return;
            }

            float cold = Math.Min(Math.Max((colorTemp - 2700f) / (6500f - 2700f), 0f), 1f);
            red = brightness * defR * (1f - cold);
            green = brightness * defG * (1f - cold);
            blue = brightness * cold;
        }

        public static bool SetCtLight(string sn, byte green, byte blue)
        {
            lock (syncRoot)
            {
                LightBar lightBar = FindLightBar(sn);
                if (lightBar == null)
                {
                    return false;
                }
                lightBar.CtGreen = green;
                lightBar.CtBlue = blue;
                Trace.WriteLine("[ScreenLightBarHid] " + sn + " CT light " + green + "," + blue);
                return true;
            }
        }

        public static bool GetOverPowerState(string sn, out byte state)
        {
            lock (syncRoot)
            {
                state = 0;
                LightBar lightBar = FindLightBar(sn);
                if (lightBar == null)
                {
                    return false;
                }
                int power = lightBar.CtGreen + lightBar.CtBlue + lightBar.R + lightBar.G + lightBar.B;
                state = (byte)((lightBar.PowerLimit > 0 && power > lightBar.PowerLimit) ? 1 : 0);
                return true;
            }
        }
        #endregion

        #region Aura effects
        private static bool SetEffect(string sn, string effect, byte r, byte g, byte b)
        {
            lock (syncRoot)
            {
                LightBar lightBar = FindLightBar(sn);
                if (lightBar == null)
                {
                    return false;
                }
                lightBar.R = r;
                lightBar.G = g;
                lightBar.B = b;
                Trace.WriteLine("[ScreenLightBarHid] " + sn + " " + effect + " " + r + "," + g + "," + b);
                return true;
            }
        }

        public static bool SetEffectStatic(string sn, byte r, byte g, byte b)
        {
            return SetEffect(sn, "Static", r, g, b);
        }

        public static bool SetEffectBreath(string sn, byte r, byte g, byte b)
        {
            return SetEffect(sn, "Breath", r, g, b);
        }

        public static bool SetEffectStrobe(string sn, byte r, byte g, byte b)
        {
            return SetEffect(sn, "Strobe", r, g, b);
        }

        public static bool SetEffectCycle(string sn)
        {
            return SetEffect(sn, "Cycle", 0, 0, 0);
        }
        #endregion
    }
}

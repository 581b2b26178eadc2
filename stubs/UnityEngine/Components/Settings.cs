// Stand-in for Unity's UnityEngine screen, quality, cursor, layer and colour helpers (engine runtime): settings are kept, a fixed 1920x1080 display is reported.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }

        public int height { get; set; }

        public int refreshRate { get; set; }

        public override string ToString()
        {
            return width + " x " + height + " @ " + refreshRate + "Hz";
        }
    }

    public enum FullScreenMode
    {
        ExclusiveFullScreen = 0,
        FullScreenWindow = 1,
        MaximizedWindow = 2,
        Windowed = 3
    }

    /// <summary>A headless display of 1920x1080 at 60 Hz; SetResolution changes what width and height report.</summary>
    public sealed class Screen
    {
        private static readonly Resolution[] modes =
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1600, height = 900, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 }
        };

        private static int currentWidth = 1920;
        private static int currentHeight = 1080;
        private static FullScreenMode mode = FullScreenMode.FullScreenWindow;

        public static int width
        {
            get { return currentWidth; }
        }

        public static int height
        {
            get { return currentHeight; }
        }

        /// <summary>
        /// Always these three 60 Hz modes in this stub; Unity lists the modes the monitor actually
        /// supports.
        /// </summary>
        public static Resolution[] resolutions
        {
            get { return (Resolution[])modes.Clone(); }
        }

        /// <summary>The display's own mode, whatever the window size.</summary>
        public static Resolution currentResolution
        {
            get { return modes[modes.Length - 1]; }
        }

        public static bool fullScreen
        {
            get { return mode != FullScreenMode.Windowed; }
            set { mode = value ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed; }
        }

        public static FullScreenMode fullScreenMode
        {
            get { return mode; }
            set { mode = value; }
        }

        /// <summary>
        /// This stub drops preferredRefreshRate and changes width and height at once, whereas Unity
        /// makes the switch when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode, int preferredRefreshRate)
        {
            currentWidth = width;
            currentHeight = height;
            mode = fullscreenMode;
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            SetResolution(width, height, fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed, 0);
        }
    }

    public enum ShadowQuality
    {
        Disable = 0,
        HardOnly = 1,
        All = 2
    }

    public enum AnisotropicFiltering
    {
        Disable = 0,
        Enable = 1,
        ForceEnable = 2
    }

    public sealed class QualitySettings
    {
        public static int masterTextureLimit { get; set; }

        public static int vSyncCount { get; set; } = 1;

        public static int antiAliasing { get; set; }

        public static ShadowQuality shadows { get; set; } = ShadowQuality.All;

        public static AnisotropicFiltering anisotropicFiltering { get; set; } = AnisotropicFiltering.Enable;

        public static int pixelLightCount { get; set; } = 4;
    }

    public enum CursorLockMode
    {
        None = 0,
        Locked = 1,
        Confined = 2
    }

    public sealed class Cursor
    {
        public static bool visible { get; set; } = true;

        public static CursorLockMode lockState { get; set; }
    }

    /// <summary>
    /// Layers: Unity's built-in names keep their numbers; a project layer gets the next free user layer (from 8) the
    /// first time its name is asked for, as the project's settings would have defined it.
    /// </summary>
    public struct LayerMask
    {
        private static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 },
            { "TransparentFX", 1 },
            { "Ignore Raycast", 2 },
            { "Water", 4 },
            { "UI", 5 }
        };

        private static int nextUserLayer = 8;

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
            {
                return -1;
            }
            int layer;
            // An unknown name gets the next free layer from 8 here, whereas Unity returns -1 for
            // any name the project has not defined.
            if (!layers.TryGetValue(layerName, out layer))
            {
                if (nextUserLayer > 31)
                {
                    return -1;
                }
                layer = nextUserLayer++;
                layers[layerName] = layer;
            }
            return layer;
        }
    }

    public static class ColorUtility
    {
        /// <summary>Parses #RGB, #RRGGBB, #RGBA, #RRGGBBAA or a colour name; on failure the colour is all zeros.</summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color(0f, 0f, 0f, 0f);
            if (string.IsNullOrEmpty(htmlString))
            {
                return false;
            }
            if (htmlString[0] != '#')
            {
                // Only these names parse in this stub; Unity's parser also knows others, such as
                // orange, purple, navy and teal, which return false here.
                switch (htmlString.ToLowerInvariant())
                {
                    case "red": color = Color.red; return true;
                    case "cyan": color = Color.cyan; return true;
                    case "blue": color = Color.blue; return true;
                    case "black": color = Color.black; return true;
                    case "white": color = Color.white; return true;
                    case "green": color = Color.green; return true;
                    case "yellow": color = Color.yellow; return true;
                    case "magenta": color = Color.magenta; return true;
                    case "grey":
                    case "gray": color = Color.gray; return true;
                    default: return false;
                }
            }
            string hex = htmlString.Substring(1);
            foreach (char c in hex)
            {
                if (!Uri.IsHexDigit(c))
                {
                    return false;
                }
            }
            if (hex.Length == 3 || hex.Length == 4)
            {
                char[] wide = new char[hex.Length * 2];
                for (int i = 0; i < hex.Length; i++)
                {
                    wide[i * 2] = hex[i];
                    wide[i * 2 + 1] = hex[i];
                }
                hex = new string(wide);
            }
            if (hex.Length != 6 && hex.Length != 8)
            {
                return false;
            }
            float r = Channel(hex, 0), g = Channel(hex, 2), b = Channel(hex, 4);
            float a = hex.Length == 8 ? Channel(hex, 6) : 1f;
            color = new Color(r, g, b, a);
            return true;
        }

        private static float Channel(string hex, int at)
        {
            return int.Parse(hex.Substring(at, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) / 255f;
        }
    }
}

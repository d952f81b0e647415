using System.Drawing;
using Color = System.Drawing.Color;

namespace qualelia
{
    /// <summary>
    /// Contains the main colors used for qualelia products like pendants and the navigation bars
    /// </summary>
    public static class Colors
    {
        /// <summary>
        /// "Blue" highlight color
        /// </summary>
        public static Color Blue(int alpha = 255)
        {
            // An out-of-range alpha falls back to the fully opaque color instead of throwing, as
            // Color.FromArgb would.
            if (alpha < 0 || alpha > 255) return _highlightBlue;
            // FromArgb keeps the RGB of the base color and replaces only its alpha, e.g. Blue(128)
            // is the same blue at half opacity.
            return Color.FromArgb(alpha, _highlightBlue);
        }

        /// <summary>
        /// "Green" main color
        /// </summary>
        public static Color Green(int alpha = 255)
        {
            if (alpha < 0 || alpha > 255) return _mainGreen;
            return Color.FromArgb(alpha, _mainGreen);
        }

        /// <summary>
        /// "Green Light" Product highlight color, can be used for background
        /// </summary>
        public static Color GreenLight(int alpha = 255)
        {
            if (alpha < 0 || alpha > 255) return _accentGreenLight;
            return Color.FromArgb(alpha, _accentGreenLight);
            
        }
        /// <summary>
        /// "Green Soft" Product highlight color, can be used for background, thin borders, etc.
        /// </summary>
        public static Color GreenSoft(int alpha = 255)
        {
            if (alpha < 0 || alpha > 255) return _accentGreenSoft;
            return Color.FromArgb(alpha, _accentGreenSoft);
        }

        /// <summary>
        /// "Grey" main color
        /// </summary>
        public static Color Grey(int alpha = 255)
        {
            if (alpha < 0 || alpha > 255) return _mainGrey;
            return Color.FromArgb(alpha, _mainGrey);
        }

        /// <summary>
        /// "Grey Light" (a more generic color than green/blue for light color overrides)
        /// </summary>
        public static Color GreyLight(int alpha = 255)
        {
            if (alpha < 0 || alpha > 255) return _accentGreyLight;
            return Color.FromArgb(alpha, _accentGreyLight);
        }

        /// <summary>
        /// "Orange" color for secondary highlights
        /// </summary>
        public static Color Orange(int alpha = 255)
        {
            if (alpha < 0 || alpha > 255) return _highlightOrange;
            return Color.FromArgb(alpha, _highlightOrange);
        }

        /// <summary>
        /// "Red" color for even lesser secondary highlights
        /// </summary>
        public static Color Red(int alpha = 255)
        {
            if (alpha < 0 || alpha > 255) return _highlightRed;
            return Color.FromArgb(alpha, _highlightRed);
        }

        /// <summary>
        /// Base colors are stored opaque; each accessor derives its transparency from these on
        /// every call.
        /// </summary>
        static readonly Color _mainGreen = Color.FromArgb(0x00, 0x73, 0x44);
        static readonly Color _mainGrey = Color.FromArgb(0x30, 0x30, 0x30);

        static readonly Color _accentGreenSoft = Color.FromArgb(0x8B, 0xB4, 0x9A);
        static readonly Color _accentGreenLight = Color.FromArgb(0xE5, 0xF1, 0xED);
        static readonly Color _accentGreyLight = Color.FromArgb(0xDA, 0xDA, 0xDA);

        /// <summary>
        /// Shares red and green components with GreenSoft; only the blue component differs.
        /// </summary>
        static readonly Color _highlightBlue = Color.FromArgb(0x8B, 0xB4, 0xDA);
        static readonly Color _highlightOrange = Color.FromArgb(0xF3, 0x92, 0x3C);
        static readonly Color _highlightRed = Color.FromArgb(0xB0, 0x08, 0x34);
    }
}

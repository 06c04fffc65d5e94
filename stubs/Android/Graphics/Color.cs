// Stand-in for Android.Graphics: Color as a plain ARGB value, and paint flags.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public partial struct Color
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public int ToArgb() { return argb; }
        public static implicit operator int(Color c) { return c.argb; }

        /// <summary>
        /// Unlike Android, a missing '#' is accepted, color names such as "red" are not, and bad
        /// input throws .NET exceptions.
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            string hex = colorString.TrimStart('#');
            uint v = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (hex.Length == 6) v |= 0xFF000000;
            else if (hex.Length != 8) throw new ArgumentException("Unknown color");
            return new Color(unchecked((int)v));
        }

        static Color Rgb(uint v) { return new Color(unchecked((int)(0xFF000000 | v))); }
        public static Color Black => Rgb(0x000000);
        public static Color White => Rgb(0xFFFFFF);
        public static Color Gray => Rgb(0x808080);
        public static Color DarkGray => Rgb(0xA9A9A9);
        public static Color DimGray => Rgb(0x696969);
        public static Color Red => Rgb(0xFF0000);
        public static Color ForestGreen => Rgb(0x228B22);
        public static Color DarkGoldenrod => Rgb(0xB8860B);
        public static Color SteelBlue => Rgb(0x4682B4);
    }

    [Flags]
    public enum PaintFlags { UnderlineText = 8 }
}

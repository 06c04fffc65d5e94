// Stand-in for Android.Graphics: Color as a plain ARGB value, paint flags, typefaces and bitmaps the app names.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public partial struct Color
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public Color(byte r, byte g, byte b) { argb = unchecked((int)0xFF000000) | r << 16 | g << 8 | b; }
        public int ToArgb() { return argb; }
        public static implicit operator int(Color c) { return c.argb; }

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
        public static Color Transparent => new Color(0);

        public override string ToString() { return "#" + argb.ToString("X8"); }
    }

    [Flags]
    public enum PaintFlags { AntiAlias = 1, UnderlineText = 8, StrikeThruText = 16 }

    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public class Typeface : Java.Lang.Object
    {
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path) { return new Typeface(); }
    }

    public class Bitmap : Java.Lang.Object { }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; }
    }
}

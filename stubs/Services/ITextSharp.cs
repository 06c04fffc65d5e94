// Stand-in for iTextSharp 4.1.6 names that the served port (iTextSharp.LGPLv2.Core) spells differently.
namespace iTextSharp.text
{
    /// <summary>
    /// Of iTextSharp 4.1.6's named colors, only BLACK, GRAY and RED exist here.
    /// </summary>
    public class Color : BaseColor
    {
        public static readonly Color BLACK = new Color(0, 0, 0);
        public static readonly Color GRAY = new Color(128, 128, 128);
        public static readonly Color RED = new Color(255, 0, 0);

        public Color(int red, int green, int blue) : base(red, green, blue) { }

        public Color(int red, int green, int blue, int alpha) : base(red, green, blue, alpha) { }
    }

    public static class PageSizeNames
    {
        extension(PageSize)
        {
            public static Rectangle LETTER => PageSize.Letter;
        }
    }
}

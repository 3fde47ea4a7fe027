using System.Drawing;

namespace EvtaNex.Common.Properties
{
    /// <summary>
    /// The toolbar and field images the forms show. The original image files are not part of the
    /// sources, so each is a blank 16x16 placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Field_Lookup => Blank();
        internal static Bitmap ok_icon_16x16 => Blank();
        internal static Bitmap Toolbar_Cancel => Blank();
        internal static Bitmap Toolbar_Clear => Blank();
        internal static Bitmap Toolbar_Delete => Blank();
        internal static Bitmap Toolbar_Redisplay => Blank();
        internal static Bitmap VCR_First => Blank();
        internal static Bitmap VCR_Last => Blank();
        internal static Bitmap VCR_Next => Blank();
        internal static Bitmap VCR_Previous => Blank();

        private static Bitmap Blank() => new Bitmap(16, 16);
    }
}

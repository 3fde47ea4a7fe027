using System.Drawing;

namespace EvtaNex.Properties
{
    /// <summary>
    /// Button images of the controls. The pictures are blank 16 by 16 placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap ok_icon_16x16 => Blank();
        internal static Bitmap Actions_window_close_icon16x16 => Blank();
        internal static Bitmap CloakHide_16x => Blank();
        internal static Bitmap Field_Delete => Blank();

        private static Bitmap Blank() => new Bitmap(16, 16);
    }
}

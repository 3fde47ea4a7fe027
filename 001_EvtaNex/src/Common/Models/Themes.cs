using System.Drawing;

namespace EvtaNex.Common.Models
{
    public static class Themes
    {
        /// <summary>
        /// Shared screen colours; they are static fields, so changing one affects every form built
        /// afterwards.
        /// </summary>
        public static Color FormBackGroundColor = Color.LightSteelBlue;

        public static Color PanelBackGroundColor = Color.LightSteelBlue;

        /// <summary>
        /// Controls listview rows dark color (other control similar functionality)
        /// </summary>
        public static Color GridViewAlternatingRowsPrimary = Color.NavajoWhite;

        /// <summary>
        /// Controls listview rows light color (other control similar functionality)
        /// </summary>
        public static Color GridViewAlternatingRowsSecondary = Color.LightSteelBlue;
    }
}

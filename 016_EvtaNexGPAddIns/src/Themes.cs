/*
 * Provides shared colours for forms, panels and alternating grid rows, assigned once by the static
 * constructor; the fields are public and writable, so a change reaches every later reader.
 */
using System.Drawing;

namespace EvtaNex.GPAddIns
{
    public static class Themes
    {
        public static System.Drawing.Color FormBackGroundColor;
        public static System.Drawing.Color PanelBackGroundColor;
        public static System.Drawing.Color GridViewAlternatingRowsPrimary;
        public static System.Drawing.Color GridViewAlternatingRowsSecondary;

        static Themes()
        {
            FormBackGroundColor = Color.LightSteelBlue;
            PanelBackGroundColor = Color.LightSteelBlue;
            GridViewAlternatingRowsPrimary = Color.NavajoWhite;
            // Color is a struct, so this copies the panel colour as it is now; later changes to
            // PanelBackGroundColor don't carry over here.
            GridViewAlternatingRowsSecondary = PanelBackGroundColor;
        }

    }

}

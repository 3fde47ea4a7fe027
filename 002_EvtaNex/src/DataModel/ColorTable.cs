/*
 * Supplies the colors for painting the user interface as read-only properties, each computed once
 * and then cached. Each color getter looks up its KnownColors key in the colors dictionary. On a
 * miss it picks a value, usually from the DisplayInformation flags (glass, theming, Vista theming,
 * high contrast, low resolution) or from SystemColors, then stores and returns it. The choice
 * therefore reflects the display state at the first read after the cache was last emptied. Some
 * colors are built from other colors, which reads and caches those sources as well. Clear and the
 * two system-event handlers empty the whole cache, Dispose detaches the handlers, and Instance
 * hands out one shared object.
 */
namespace EvtaNex.DataModel
{
    #region Using Directives

    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Security;
    using System.Security.Permissions;
    using System.Windows.Forms;

    #endregion

    public partial class ColorTable : IDisposable
    {
        #region Internal Types

        /// <summary>
        /// Members run consecutively from 3801 for TMT_BORDERCOLOR to 3823 for TMT_ACCENTCOLORHINT,
        /// one apart in declaration order, matching the numbering of the Windows visual-styles
        /// color property identifiers. Casting a member to int yields that identifier directly.
        /// </summary>
        internal enum ThemeElement
        {
            TMT_BORDERCOLOR = 3801,
            TMT_FILLCOLOR = 3802,
            TMT_TEXTCOLOR = 3803,
            TMT_EDGELIGHTCOLOR = 3804,
            TMT_EDGEHIGHLIGHTCOLOR = 3805,
            TMT_EDGESHADOWCOLOR = 3806,
            TMT_EDGEDKSHADOWCOLOR = 3807,
            TMT_EDGEFILLCOLOR = 3808,
            TMT_TRANSPARENTCOLOR = 3809,
            TMT_GRADIENTCOLOR1 = 3810,
            TMT_GRADIENTCOLOR2 = 3811,
            TMT_GRADIENTCOLOR3 = 3812,
            TMT_GRADIENTCOLOR4 = 3813,
            TMT_GRADIENTCOLOR5 = 3814,
            TMT_SHADOWCOLOR = 3815,
            TMT_GLOWCOLOR = 3816,
            TMT_TEXTBORDERCOLOR = 3817,
            TMT_TEXTSHADOWCOLOR = 3818,
            TMT_GLYPHTEXTCOLOR = 3819,
            TMT_GLYPHTRANSPARENTCOLOR = 3820,
            TMT_FILLCOLORHINT = 3821,
            TMT_BORDERCOLORHINT = 3822,
            TMT_ACCENTCOLORHINT = 3823
        }

        /// <summary>
        /// Keys of the colors cache, one per cached color property. Values run from 0 to 211 with
        /// no repeats, so no two properties share a dictionary slot. Some property names differ
        /// from their key: MessageBarBackground, MessageBarBorder, MessageBarText and the
        /// MessageBar hover and press getters use the shorter Message keys. When tracing an entry,
        /// search by the key, not the property name.
        /// </summary>
        internal enum KnownColors
        {
            /// <summary>
            /// A new key needs a value of its own. A duplicate would make two properties read, and
            /// fill on a miss, the same cache entry, so whichever getter ran first would decide the
            /// color for both.
            /// </summary>
            Toggle1 = 0,

            Toggle2 = 1,

            ActionButtonStroke1 = 2,
            ActionButtonStroke2 = 3,
            ActionButtonStroke3 = 4,
            ActionButtonStroke4 = 5,
            ActionButtonFill1 = 6,
            ActionButtonFill2 = 7,
            ActionButtonFill3 = 8,
            ActionButtonFill4 = 9,
            ActionLowerBorder = 10,
            ActionLowerHighlight = 11,
            ActionPaneFillTop = 12,
            ActionPaneFillBottom = 13,

            ActionButtonPressedOuterStroke = 14,
            ActionButtonPressedFill = 15,

            ActionButtonHoverOuterStroke = 16,
            ActionButtonHoverFillTop = 17,
            ActionButtonHoverFillMiddle = 18,
            ActionButtonHoverFillBottom = 19,

            ActionToggleButtonCheckedOuterStroke = 20,
            ActionToggleButtonCheckedHoverInnerStroke = 21,
            ActionToggleButtonCheckedFillTop = 22,
            ActionToggleButtonCheckedFillMiddle = 23,
            ActionToggleButtonCheckedFillBottom = 24,
            ActionToggleButtonCheckedHoverFillTop = 25,
            ActionToggleButtonCheckedHoverFillMiddle = 26,
            ActionToggleButtonCheckedHoverFillBottom = 27,

            ActionPaneDropShadowTop = 28,
            ActionPaneDropShadowMiddle = 29,
            ActionPaneDropShadowBottom = 30,
            ActionPaneUpperBorder = 31,
            ActionPaneLowerBorder = 32,
            ActionPaneLightBorder = 33,
            ActionGroupOverflowOuterBorder = 34,
            CollapsedActionGroupIconContainerOuterBorder = 35,

            ActionTabActiveBorder = 36,
            ActionTabHoverBorder = 37,
            ActionTabFocusedBorder = 38,
            ActionTabFocusedGradientTop = 39,

            ActionTextColor = 40,
            ActionPaneTabOverflowButtonFillBottom = 41,

            ActionFill1 = 42,
            ActionFill2 = 43,
            ActionFill3 = 44,
            Alternating = 45,

            BreadcrumbBarStroke = 46,
            BreadcrumbBarGradient1 = 47,
            BreadcrumbBarGradient2 = 48,
            BreadcrumbBarEditBorder = 49,

            BackgroundOffWhite = 50,

            Focus1 = 51,
            Focus2 = 52,
            Focus3 = 53,
            Overlay = 54,

            GroupFill1 = 55,
            GroupFill2 = 56,

            FilterOperatorText = 57,
            FilterTitleGreen = 58,

            CommandBarCrack = 59,
            CommandBarNeutral = 60,
            CommandBarNeutral2 = 61,

            OverflowBorderDark = 62,
            OverflowBorderLight = 63,

            ControlText = 64,
            MenuBar1 = 65,
            MenuBar2 = 66,
            MenuText = 67,

            ShadowDark = 68,
            Black = 69,
            White = 70,
            TextColorBlack = 71,
            FontLight = 72,

            Primary = 73,
            Secondary = 74,
            StrokeDark = 75,
            StrokeLight = 76,

            BorderDark = 77,
            ButtonRest = 78,
            BorderLight = 79,

            Active1 = 80,
            Active2 = 81,
            Hover1 = 82,
            Hover2 = 83,

            Gradient1 = 84,
            Gradient2 = 85,

            Gray1 = 86,
            Gray2 = 87,
            Gray3 = 88,
            Gray4 = 89,
            Gray5 = 90,
            Gray6 = 91,
            Gray7 = 92,

            SelectedHighlight = 93,

            Pressed1 = 94,
            Pressed2 = 95,
            Pressed3 = 96,
            Pressed4 = 97,

            LinkSelection = 98,
            LinkSelectionInner = 99,
            LinkSelectionOuter = 100,
            LinkHover = 101,
            LinkHoverInner = 102,
            LinkHoverOuter = 103,
            LinkInactive = 104,
            LinkSelection1 = 105,
            LinkSelection2 = 106,
            LinkSelectionStroke = 107,
            LinkText = 108,

            NotePreview = 109,

            ContentArea = 110,

            ControlLightLight = 111,
            Control = 112,
            ControlDark = 113,
            ControlDarkDark = 114,

            Highlight = 115,
            HighlightText = 116,
            Background1 = 117,
            Background2 = 118,

            ActiveTabBorder = 119,
            InactiveTabBorder = 120,

            InfoText = 121,

            BorderDark2 = 122,
            MessageBackground = 123,
            MessageBorder = 124,
            MessageText = 125,
            MessageHover1 = 126,
            MessageHover2 = 127,
            MessagePress1 = 128,
            MessagePress2 = 129,

            SectionHeader1 = 130,
            SectionHeader2 = 131,

            BackgroundWhite = 132,

            DropDownMenuImageMargin = 133,
            DropDownMenuText = 134,
            DropDownMenuBorder = 135,

            SelectedRowOuter = 136,
            SelectedRowGradient1 = 137,
            SelectedRowGradient2 = 138,
            SelectedCellGradient1 = 139,
            SelectedCellGradient2 = 140,
            SelectedRowInactiveOuter = 141,
            SelectedRowInactiveGradient1 = 142,
            SelectedRowInactiveGradient2 = 143,
            SelectedCellInactiveGradient1 = 144,
            SelectedCellInactiveGradient2 = 145,

            /// <summary>
            /// Each of the seven style-text keys from here to SubordinateStyleText is filled
            /// through SetColor, as is SystemIndicatorOuterBorder. Every other key is written
            /// straight into the dictionary by its getter.
            /// </summary>
            AttentionStyleText = 146,
            AccentStyleText = 147,
            FavorableStyleText = 148,
            UnfavorableStyleText = 149,
            StrongStyleText = 150,
            AmbiguousStyleText = 151,
            SubordinateStyleText = 152,

            SystemIndicatorOuterBorder = 153,
            SystemIndicatorInnerBorder = 154,
            SystemIndicator1 = 155,
            SystemIndicator2 = 156,
            SystemIndicator3 = 157,
            SystemIndicator4 = 158,
            SystemIndicator5 = 159,
            SystemIndicator6 = 160,
            SystemIndicator7 = 161,
            SystemIndicator8 = 162,

            FormTitle = 163,

            NavigationPaneBackground = 164,

            NavigationPaneSplitterBorder = 165,
            NavigationPaneSplitterTopLine = 166,
            NavigationPaneSplitterMiddleLine = 167,
            NavigationPaneSplitterBottomLine = 168,

            // NavigationChromeTable
            TabButtonTextActive = 169,
            TabButtonTextInactive = 170,
            TabButtonHoverOuter = 171,
            TabButtonHoverInner = 172,
            TabButtonHoverGradient1 = 173,
            TabButtonHoverGradient2 = 174,
            TabButtonHoverGradient3 = 175,
            TabButtonActiveOuter = 176,
            TabButtonActiveInner = 177,
            TabButtonActiveGradient1 = 178,
            TabButtonActiveGradient2 = 179,
            TabButtonActiveGradient3 = 180,
            TabButtonPressedOuter = 181,
            TabButtonPressedInner = 182,
            TabButtonPressedFill = 183,

            // NavigationTreeViewTable
            TreeNodeText = 184,
            TreeNodeHiddenNodesLine = 185,
            TreeNodeHoverOuter = 186,
            TreeNodeHoverInner = 187,
            TreeNodeHoverGradientTop = 188,
            TreeNodeHoverGradientBottom = 189,
            TreeNodeActiveOuter = 190,
            TreeNodeActiveInner = 191,
            TreeNodeActiveGradientTop = 192,
            TreeNodeActiveGradientBottom = 193,
            TreeNodeInactiveOuter = 194,
            TreeNodeInactiveInner = 195,
            TreeNodeInactiveGradientTop = 196,
            TreeNodeInactiveGradientBottom = 197,

            // BusinessChart
            BusinessChartBackground = 198,
            BusinessChartForeground = 199,
            BusinessChartStriplines = 200,
            BusinessChartLines = 201,
            BusinessChartStriplinesText = 202,

            /// <summary>
            /// KeyTip keys come in normal, selected and inactive triples. When themed, the inactive
            /// getters fade the normal colors, and KeyTipSelectedBorder and
            /// KeyTipSelectedForeground copy the normal ones. Reading an inactive or selected color
            /// can therefore cache a normal color as a side effect.
            /// </summary>
            KeyTipNormalForeground = 203,
            KeyTipNormalBackground = 204,
            KeyTipNormalBorder = 205,

            KeyTipSelectedForeground = 206,
            KeyTipSelectedBackground = 207,
            KeyTipSelectedBorder = 208,

            KeyTipInactiveForeground = 209,
            KeyTipInactiveBackground = 210,
            KeyTipInactiveBorder = 211
        }

        #endregion

        #region Static Fields

        /// <summary>
        /// Backing field for Instance. It is null until Instance is first read, and that getter
        /// stores the object it creates here.
        /// </summary>
        private static ColorTable instance;

        #endregion

        #region IDisposable Members

        /// <summary>
        /// With disposing true, it detaches OnUserPreferenceChanged and OnDisplaySettingsChanged
        /// from SystemEvents. With false it does nothing at all. SystemEvents is static, so while a
        /// handler stays attached the delegate keeps this object reachable, and system changes keep
        /// clearing its cache.
        /// </summary>
        [SecuritySafeCritical]
        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path does any work. A call with false, as a finalizer path
            // would make, returns without touching SystemEvents.
            if (disposing)
            {
                try
                {
                    // Demand throws SecurityException unless the callers hold the permission set
                    // named by Guards.PermissionSetName. When it throws, both removals below are
                    // skipped, the handlers stay attached, and the empty catch swallows the
                    // exception, so Dispose still returns normally.
                    new NamedPermissionSet(Guards.PermissionSetName).Demand();

                    // Event removal matches a handler by target object and method, so this freshly
                    // built delegate detaches the one registered earlier for this same object.
                    SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
                    // Both handlers only empty the cache. Once they are detached, the cached
                    // colors stay as last computed until Clear is called, even if the theme or
                    // display settings change.
                    SystemEvents.DisplaySettingsChanged -= new EventHandler(OnDisplaySettingsChanged);
                }
                catch (SecurityException)
                {
                }
            }
        }

        /// <summary>
        /// Public entry point: it runs the disposing path, then asks the garbage collector not to
        /// finalize this object. The color properties keep working after Dispose; only the
        /// automatic cache reset on system changes stops.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Instance Fields

        /// <summary>
        /// Cache from key to computed color. A getter writes its entry only when the key is
        /// missing, so a stored value is never replaced by a getter. Clear and the two handlers
        /// remove all entries at once. Every getter dereferences this field, so it must hold a
        /// dictionary before any color property is read.
        /// </summary>
        private Dictionary<KnownColors, Color> colors;

        #endregion

        #region Public Properties

        /// <summary>
        /// These attributes keep the property out of data binding, the Properties window, editor
        /// completion and designer serialization. Its getter follows the SetColor pattern of the
        /// other style-text colors.
        /// </summary>
        [Bindable(false), Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color AccentStyleText
        {
            // SetColor chooses among its last three arguments. Themed and classic are both (0,
            // 112, 192), so only a high-contrast display with glass and theming off gets
            // ControlText. ControlText is read as an argument before SetColor runs, so its entry
            // is cached even when another value is chosen.
            get { if (!HasColor(KnownColors.AccentStyleText)) { SetColor(KnownColors.AccentStyleText, Color.FromArgb(0, 112, 192), Color.FromArgb(0, 112, 192), ControlText); } return GetColor(KnownColors.AccentStyleText); }
        }

        /// <summary>
        /// First of the plain cached getters. On a miss it stores a fixed color; the three-argument
        /// FromArgb sets alpha to 255. Every later read returns that stored value, whatever the
        /// display mode.
        /// </summary>
        public virtual Color ActionButtonFill1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonFill1))
                {
                    // Lt Orange {tint=35%}=255,199,011
                    colors[KnownColors.ActionButtonFill1] = Color.FromArgb(255, 199, 11);
                }
                // The indexer makes a second lookup after ContainsKey. The TryGetValue getters
                // further down do the same job with one lookup when the entry is present.
                return (colors[KnownColors.ActionButtonFill1]);
            }
        }

        /// <summary>
        /// Fixed like ActionButtonFill1. None of the four ActionButtonFill values consults
        /// DisplayInformation, so they stay the same under high contrast.
        /// </summary>
        public virtual Color ActionButtonFill2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonFill2))
                {
                    // Lt Orange {tint=70%}=255,233,160
                    colors[KnownColors.ActionButtonFill2] = Color.FromArgb(255, 233, 160);
                }
                return (colors[KnownColors.ActionButtonFill2]);
            }
        }

        /// <summary>
        /// A miss writes the entry before the return reads it, so the indexer read here cannot
        /// throw KeyNotFoundException.
        /// </summary>
        public virtual Color ActionButtonFill3
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonFill3))
                {
                    // Lt Orange {tint=10%}=255,140,055
                    colors[KnownColors.ActionButtonFill3] = Color.FromArgb(255, 140, 55);
                }
                return (colors[KnownColors.ActionButtonFill3]);
            }
        }

        /// <summary>
        /// Fixed value. Clearing the cache only recomputes the same constant, so Clear has no
        /// visible effect on this color.
        /// </summary>
        public virtual Color ActionButtonFill4
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonFill4))
                {
                    // Lt Orange {tint=45%}=255,208,134
                    colors[KnownColors.ActionButtonFill4] = Color.FromArgb(255, 208, 134);
                }
                return (colors[KnownColors.ActionButtonFill4]);
            }
        }

        /// <summary>
        /// The hover fill stops (Top, Middle, Bottom) are separate fixed constants. None derives
        /// from another, so each can be edited alone.
        /// </summary>
        public virtual Color ActionButtonHoverFillBottom
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonHoverFillBottom))
                {
                    colors[KnownColors.ActionButtonHoverFillBottom] = Color.FromArgb(254, 249, 208);
                }

                return colors[KnownColors.ActionButtonHoverFillBottom];
            }
        }

        /// <summary>
        /// Constant in every display mode. The getter stores it on the first read and returns the
        /// stored value afterwards.
        /// </summary>
        public virtual Color ActionButtonHoverFillMiddle
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonHoverFillMiddle))
                {
                    colors[KnownColors.ActionButtonHoverFillMiddle] = Color.FromArgb(250, 224, 132);
                }

                return colors[KnownColors.ActionButtonHoverFillMiddle];
            }
        }

        /// <summary>
        /// Fixed hover top stop. Like its Middle and Bottom neighbours, it has no classic or
        /// high-contrast alternative.
        /// </summary>
        public virtual Color ActionButtonHoverFillTop
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonHoverFillTop))
                {
                    colors[KnownColors.ActionButtonHoverFillTop] = Color.FromArgb(252, 236, 179);
                }

                return colors[KnownColors.ActionButtonHoverFillTop];
            }
        }

        /// <summary>
        /// Fixed hover outer stroke. It is cached under its own key, apart from the pressed outer
        /// stroke below.
        /// </summary>
        public virtual Color ActionButtonHoverOuterStroke
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonHoverOuterStroke))
                {
                    colors[KnownColors.ActionButtonHoverOuterStroke] = Color.FromArgb(241, 181, 67);
                }

                return colors[KnownColors.ActionButtonHoverOuterStroke];
            }
        }

        /// <summary>
        /// Fixed pressed fill. The hex note above gives the same three channels as the decimal
        /// arguments: FF is 255, E4 is 228 and 8A is 138.
        /// </summary>
        public virtual Color ActionButtonPressedFill
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonPressedFill))
                {
                    // FF,E4,8A
                    colors[KnownColors.ActionButtonPressedFill] = Color.FromArgb(255, 228, 138);
                }

                return colors[KnownColors.ActionButtonPressedFill];
            }
        }

        /// <summary>
        /// Fixed pressed outer stroke. Nothing here tests theming or contrast, unlike
        /// ActionTextColor and most of the shared neutral colors.
        /// </summary>
        public virtual Color ActionButtonPressedOuterStroke
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonPressedOuterStroke))
                {
                    colors[KnownColors.ActionButtonPressedOuterStroke] = Color.FromArgb(194, 118, 43);
                }

                return colors[KnownColors.ActionButtonPressedOuterStroke];
            }
        }

        /// <summary>
        /// Fixed stroke. The triple in the note above matches the decimal arguments once leading
        /// zeros are dropped.
        /// </summary>
        public virtual Color ActionButtonStroke1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonStroke1))
                {
                    // Lt Orange {shade=10%}=152,129,043
                    colors[KnownColors.ActionButtonStroke1] = Color.FromArgb(152, 129, 43);
                }

                return colors[KnownColors.ActionButtonStroke1];
            }
        }

        /// <summary>
        /// Fixed stroke color. It is stored on the first read and unaffected by any
        /// DisplayInformation flag.
        /// </summary>
        public virtual Color ActionButtonStroke2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonStroke2))
                {
                    // Lt Orange {shade=70%}=193,168,119
                    colors[KnownColors.ActionButtonStroke2] = Color.FromArgb(193, 168, 119);
                }

                return colors[KnownColors.ActionButtonStroke2];
            }
        }

        /// <summary>
        /// Constant. Its value is independent of ActionButtonStroke1, 2 and 4; no stroke is
        /// computed from another.
        /// </summary>
        public virtual Color ActionButtonStroke3
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonStroke3))
                {
                    // Lt Orange {shade=50%}=139,118,084
                    colors[KnownColors.ActionButtonStroke3] = Color.FromArgb(139, 118, 84);
                }

                return colors[KnownColors.ActionButtonStroke3];
            }
        }

        /// <summary>
        /// Last of the four fixed strokes. Like the others it keeps its value across any number of
        /// Clear calls, since it is recomputed to the same constant.
        /// </summary>
        public virtual Color ActionButtonStroke4
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionButtonStroke4))
                {
                    // Lt Orange {base}=253,171,014
                    colors[KnownColors.ActionButtonStroke4] = Color.FromArgb(253, 171, 14);
                }

                return colors[KnownColors.ActionButtonStroke4];
            }
        }

        /// <summary>
        /// Only VistaThemed decides here. True gives (92, 118, 186); false falls back to
        /// SystemColors.Window. The flag is read on a miss only, so a later change shows only after
        /// the cache is cleared.
        /// </summary>
        public virtual Color ActionFill1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionFill1))
                {
                    colors[KnownColors.ActionFill1] = DisplayInformation.VistaThemed ? Color.FromArgb(92, 118, 186) : SystemColors.Window;
                }
                return (colors[KnownColors.ActionFill1]);
            }
        }

        /// <summary>
        /// Same VistaThemed switch as ActionFill1, with SystemColors.ActiveCaption as the fallback.
        /// Glass, theming and high contrast are not consulted.
        /// </summary>
        public virtual Color ActionFill2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionFill2))
                {
                    colors[KnownColors.ActionFill2] = DisplayInformation.VistaThemed ? Color.FromArgb(128, 162, 220) : SystemColors.ActiveCaption;
                }
                return (colors[KnownColors.ActionFill2]);
            }
        }

        /// <summary>
        /// Unlike ActionFill1 and ActionFill2, this one tests HighContrast. A high-contrast display
        /// gets ActiveCaption whatever its Vista theming; any other display gets the fixed light
        /// value.
        /// </summary>
        public virtual Color ActionFill3
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionFill3))
                {
                    colors[KnownColors.ActionFill3] = DisplayInformation.HighContrast ? SystemColors.ActiveCaption : Color.FromArgb(226, 240, 253);
                }
                return (colors[KnownColors.ActionFill3]);
            }
        }

        /// <summary>
        /// Fixed outer border. It has no mode-dependent branch.
        /// </summary>
        public virtual Color ActionGroupOverflowOuterBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionGroupOverflowOuterBorder))
                {
                    colors[KnownColors.ActionGroupOverflowOuterBorder] = Color.FromArgb(87, 103, 117);
                }

                return colors[KnownColors.ActionGroupOverflowOuterBorder];
            }
        }

        /// <summary>
        /// Fixed gray with all three channels at 153. No display setting changes it.
        /// </summary>
        public virtual Color ActionLowerBorder
        {
            get
            {
                // non-active page lower border 
                if (!colors.ContainsKey(KnownColors.ActionLowerBorder))
                {
                    colors[KnownColors.ActionLowerBorder] = Color.FromArgb(153, 153, 153);
                }

                return colors[KnownColors.ActionLowerBorder];
            }
        }

        /// <summary>
        /// Fixed value, cached on the first read like its neighbours.
        /// </summary>
        public virtual Color ActionLowerHighlight
        {
            get
            {
                // active page lower border (highlight) 
                if (!colors.ContainsKey(KnownColors.ActionLowerHighlight))
                {
                    colors[KnownColors.ActionLowerHighlight] = Color.FromArgb(195, 242, 255);
                }

                return colors[KnownColors.ActionLowerHighlight];
            }
        }

        /// <summary>
        /// The three drop-shadow stops are fixed and independent. Each hex note gives the same
        /// channels as its decimal arguments.
        /// </summary>
        public virtual Color ActionPaneDropShadowBottom
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionPaneDropShadowBottom))
                {
                    // E3 E6 E9
                    colors[KnownColors.ActionPaneDropShadowBottom] = Color.FromArgb(227, 230, 233);
                }

                return colors[KnownColors.ActionPaneDropShadowBottom];
            }
        }

        /// <summary>
        /// Fixed middle shadow stop. It is cached under its own key.
        /// </summary>
        public virtual Color ActionPaneDropShadowMiddle
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionPaneDropShadowMiddle))
                {
                    // DC DF E3
                    colors[KnownColors.ActionPaneDropShadowMiddle] = Color.FromArgb(220, 223, 227);
                }

                return colors[KnownColors.ActionPaneDropShadowMiddle];
            }
        }

        /// <summary>
        /// Fixed top shadow stop. Editing it does not affect the Middle or Bottom entries.
        /// </summary>
        public virtual Color ActionPaneDropShadowTop
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionPaneDropShadowTop))
                {
                    // D3 D4 D9
                    colors[KnownColors.ActionPaneDropShadowTop] = Color.FromArgb(211, 212, 217);
                }

                return colors[KnownColors.ActionPaneDropShadowTop];
            }
        }

        /// <summary>
        /// Fixed bottom fill. ActionPaneFillTop, the other pane fill, is also a constant.
        /// </summary>
        public virtual Color ActionPaneFillBottom
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionPaneFillBottom))
                {
                    colors[KnownColors.ActionPaneFillBottom] = Color.FromArgb(228, 242, 255);
                }

                return colors[KnownColors.ActionPaneFillBottom];
            }
        }

        /// <summary>
        /// Opaque white built from components. Color equality compares the name too, so this value
        /// is not == to the named Color.White even though the channels match.
        /// </summary>
        public virtual Color ActionPaneFillTop
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionPaneFillTop))
                {
                    colors[KnownColors.ActionPaneFillTop] = Color.FromArgb(255, 255, 255);
                }

                return colors[KnownColors.ActionPaneFillTop];
            }
        }

        /// <summary>
        /// Fixed light border color; no branch on display state.
        /// </summary>
        public virtual Color ActionPaneLightBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionPaneLightBorder))
                {
                    colors[KnownColors.ActionPaneLightBorder] = Color.FromArgb(223, 234, 247);
                }

                return colors[KnownColors.ActionPaneLightBorder];
            }
        }

        /// <summary>
        /// Fixed lower border, distinct from ActionPaneUpperBorder and ActionPaneLightBorder.
        /// </summary>
        public virtual Color ActionPaneLowerBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionPaneLowerBorder))
                {
                    colors[KnownColors.ActionPaneLowerBorder] = Color.FromArgb(139, 144, 151);
                }

                return colors[KnownColors.ActionPaneLowerBorder];
            }
        }

        /// <summary>
        /// Fixed fill, cached on first access.
        /// </summary>
        public virtual Color ActionPaneTabOverflowButtonFillBottom
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionPaneTabOverflowButtonFillBottom))
                {
                    colors[KnownColors.ActionPaneTabOverflowButtonFillBottom] = Color.FromArgb(233, 236, 239);
                }

                return colors[KnownColors.ActionPaneTabOverflowButtonFillBottom];
            }
        }

        /// <summary>
        /// Fixed upper border. Like the other pane borders, it ignores high contrast.
        /// </summary>
        public virtual Color ActionPaneUpperBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionPaneUpperBorder))
                {
                    colors[KnownColors.ActionPaneUpperBorder] = Color.FromArgb(182, 186, 191);
                }

                return colors[KnownColors.ActionPaneUpperBorder];
            }
        }

        /// <summary>
        /// A leading zero does not make an octal literal in C#, so 061 is decimal 61. FromArgb
        /// would throw ArgumentException for any component outside 0 to 255.
        /// </summary>
        public virtual Color ActionTabActiveBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionTabActiveBorder))
                {
                    colors[KnownColors.ActionTabActiveBorder] = Color.FromArgb(255, 165, 061);
                }

                return colors[KnownColors.ActionTabActiveBorder];
            }
        }

        /// <summary>
        /// Fixed focused border; it shares no key with ActionTabActiveBorder.
        /// </summary>
        public virtual Color ActionTabFocusedBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionTabFocusedBorder))
                {
                    colors[KnownColors.ActionTabFocusedBorder] = Color.FromArgb(223, 119, 0);
                }

                return colors[KnownColors.ActionTabFocusedBorder];
            }
        }

        /// <summary>
        /// Fixed focused gradient top. No bottom counterpart is computed here.
        /// </summary>
        public virtual Color ActionTabFocusedGradientTop
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionTabFocusedGradientTop))
                {
                    colors[KnownColors.ActionTabFocusedGradientTop] = Color.FromArgb(240, 217, 178);
                }

                return colors[KnownColors.ActionTabFocusedGradientTop];
            }
        }

        /// <summary>
        /// Fixed hover border for the action tab.
        /// </summary>
        public virtual Color ActionTabHoverBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionTabHoverBorder))
                {
                    colors[KnownColors.ActionTabHoverBorder] = Color.FromArgb(177, 181, 186);
                }

                return colors[KnownColors.ActionTabHoverBorder];
            }
        }

        /// <summary>
        /// Glass or theming on gives the fixed (0, 15, 80). Only when both are off does
        /// SystemColors.WindowText apply, so high contrast matters only in that case.
        /// </summary>
        public virtual Color ActionTextColor
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActionTextColor))
                {
                    colors[KnownColors.ActionTextColor] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(0, 15, 80) : SystemColors.WindowText;
                }
                return (colors[KnownColors.ActionTextColor]);
            }
        }

        /// <summary>
        /// TryGetValue form. A hit returns the cached value from one lookup. A miss builds the
        /// color, stores it and returns the local copy without reading the dictionary again.
        /// </summary>
        public virtual Color ActionToggleButtonCheckedFillBottom
        {
            get
            {
                Color color;

                if (!colors.TryGetValue(KnownColors.ActionToggleButtonCheckedFillBottom, out color))
                {
                    color = Color.FromArgb(255, 240, 115);
                    colors[KnownColors.ActionToggleButtonCheckedFillBottom] = color;
                }

                return color;
            }
        }

        /// <summary>
        /// Same TryGetValue form with a fixed value. The returned color and the stored entry are
        /// the same value.
        /// </summary>
        public virtual Color ActionToggleButtonCheckedFillMiddle
        {
            get
            {
                Color color;

                if (!colors.TryGetValue(KnownColors.ActionToggleButtonCheckedFillMiddle, out color))
                {
                    color = Color.FromArgb(255, 216, 108);
                    colors[KnownColors.ActionToggleButtonCheckedFillMiddle] = color;
                }

                return color;
            }
        }

        /// <summary>
        /// Fixed checked top fill. It is one of three checked fill stops that do not depend on each
        /// other.
        /// </summary>
        public virtual Color ActionToggleButtonCheckedFillTop
        {
            get
            {
                Color color;

                if (!colors.TryGetValue(KnownColors.ActionToggleButtonCheckedFillTop, out color))
                {
                    color = Color.FromArgb(255, 230, 123);
                    colors[KnownColors.ActionToggleButtonCheckedFillTop] = color;
                }

                return color;
            }
        }

        /// <summary>
        /// Fixed checked-hover bottom fill, cached through TryGetValue.
        /// </summary>
        public virtual Color ActionToggleButtonCheckedHoverFillBottom
        {
            get
            {
                Color color;

                if (!colors.TryGetValue(KnownColors.ActionToggleButtonCheckedHoverFillBottom, out color))
                {
                    color = Color.FromArgb(255, 249, 196);
                    colors[KnownColors.ActionToggleButtonCheckedHoverFillBottom] = color;
                }

                return color;
            }
        }

        /// <summary>
        /// Here 099 is decimal 99, for the same reason as 061 above. The value is fixed in every
        /// display mode.
        /// </summary>
        public virtual Color ActionToggleButtonCheckedHoverFillMiddle
        {
            get
            {
                Color color;

                if (!colors.TryGetValue(KnownColors.ActionToggleButtonCheckedHoverFillMiddle, out color))
                {
                    color = Color.FromArgb(255, 224, 099);
                    colors[KnownColors.ActionToggleButtonCheckedHoverFillMiddle] = color;
                }

                return color;
            }
        }

        /// <summary>
        /// Fixed checked-hover top fill. Its key differs from the non-hover checked top.
        /// </summary>
        public virtual Color ActionToggleButtonCheckedHoverFillTop
        {
            get
            {
                Color color;

                if (!colors.TryGetValue(KnownColors.ActionToggleButtonCheckedHoverFillTop, out color))
                {
                    color = Color.FromArgb(255, 232, 141);
                    colors[KnownColors.ActionToggleButtonCheckedHoverFillTop] = color;
                }

                return color;
            }
        }

        /// <summary>
        /// Alpha 140 over opaque white. FromArgb(alpha, baseColor) keeps the base's red, green and
        /// blue and replaces only alpha, so the result is (140, 255, 255, 255), about 55 percent
        /// opaque (140 / 255 ≈ 0.55).
        /// </summary>
        public virtual Color ActionToggleButtonCheckedHoverInnerStroke
        {
            get
            {
                Color color;

                if (!colors.TryGetValue(KnownColors.ActionToggleButtonCheckedHoverInnerStroke, out color))
                {

                    color = Color.FromArgb(140, Color.FromArgb(255, 255, 255));
                    // The stored entry is built by a second, identical call rather than from
                    // color. When editing the value, both calls must change together, or the first
                    // read would return something different from later cached reads.
                    colors[KnownColors.ActionToggleButtonCheckedHoverInnerStroke] = Color.FromArgb(140, Color.FromArgb(255, 255, 255));
                }

                return color;

            }
        }

        /// <summary>
        /// Fixed checked outer stroke, cached through TryGetValue.
        /// </summary>
        public virtual Color ActionToggleButtonCheckedOuterStroke
        {
            get
            {
                Color color;

                if (!colors.TryGetValue(KnownColors.ActionToggleButtonCheckedOuterStroke, out color))
                {
                    color = Color.FromArgb(194, 138, 48);
                    colors[KnownColors.ActionToggleButtonCheckedOuterStroke] = color;
                }

                return color;
            }
        }

        /// <summary>
        /// Theming or glass gives the fixed (242, 139, 12); otherwise SystemColors.Highlight.
        /// Active2 uses the same test and fallback, so in classic mode both resolve to the same
        /// system color.
        /// </summary>
        public virtual Color Active1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Active1))
                {
                    colors[KnownColors.Active1] = (DisplayInformation.ThemingEnabled || DisplayInformation.GlassEnabled) ? Color.FromArgb(242, 139, 12) : SystemColors.Highlight;
                }
                return (colors[KnownColors.Active1]);
            }
        }

        /// <summary>
        /// Paired with Active1. When both flags are off, the two are indistinguishable because both
        /// take SystemColors.Highlight.
        /// </summary>
        public virtual Color Active2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Active2))
                {
                    colors[KnownColors.Active2] = (DisplayInformation.ThemingEnabled || DisplayInformation.GlassEnabled) ? Color.FromArgb(254, 225, 122) : SystemColors.Highlight;
                }
                return (colors[KnownColors.Active2]);
            }
        }

        /// <summary>
        /// Themed value has all channels at 164, the same as the themed Control and Gray2. Each has
        /// its own key, so changing one leaves the others alone.
        /// </summary>
        public virtual Color ActiveTabBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ActiveTabBorder))
                {
                    colors[KnownColors.ActiveTabBorder] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(164, 164, 164) : SystemColors.ControlDarkDark;
                }
                return (colors[KnownColors.ActiveTabBorder]);
            }
        }

        /// <summary>
        /// Themed gives a fixed very light value; classic gives SystemColors.Window. High contrast
        /// without theming therefore also gets Window.
        /// </summary>
        public virtual Color Alternating
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Alternating))
                {
                    colors[KnownColors.Alternating] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(242, 247, 255) : SystemColors.Window;
                }
                return (colors[KnownColors.Alternating]);
            }
        }

        /// <summary>
        /// Themed and classic share (246, 145, 0). Only the high-contrast branch of SetColor
        /// differs, taking ControlText, which is read and cached as an argument.
        /// </summary>
        public virtual Color AmbiguousStyleText
        {
            get { if (!HasColor(KnownColors.AmbiguousStyleText)) { SetColor(KnownColors.AmbiguousStyleText, Color.FromArgb(246, 145, 0), Color.FromArgb(246, 145, 0), ControlText); } return GetColor(KnownColors.AmbiguousStyleText); }
        }

        /// <summary>
        /// High contrast with glass and theming off gets SystemColors.ActiveBorder.
        /// UnfavorableStyleText passes exactly the same three values, so the two always resolve
        /// alike.
        /// </summary>
        public virtual Color AttentionStyleText
        {
            get { if (!HasColor(KnownColors.AttentionStyleText)) { SetColor(KnownColors.AttentionStyleText, Color.FromArgb(180, 1, 1), Color.FromArgb(180, 1, 1), SystemColors.ActiveBorder); } return GetColor(KnownColors.AttentionStyleText); }
        }

        /// <summary>
        /// Themed white; otherwise SystemColors.Control, whether or not high contrast is on.
        /// </summary>
        public virtual Color Background1
        {
            get
            {
                // Used by MenuStrip, ToolStrip, StatusStrip, and ContextMenuStrip
                if (!colors.ContainsKey(KnownColors.Background1))
                {
                    colors[KnownColors.Background1] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(255, 255, 255) : SystemColors.Control;
                }
                return (colors[KnownColors.Background1]);
            }
        }

        /// <summary>
        /// Themed gives a fixed gray-blue mix; otherwise SystemColors.Control, the same fallback as
        /// Background1. In classic mode the pair therefore has no contrast between them.
        /// </summary>
        public virtual Color Background2
        {
            get
            {
                // Used by MenuStrip, ToolStrip, StatusStrip, and ContextMenuStrip
                if (!colors.ContainsKey(KnownColors.Background2))
                {
                    colors[KnownColors.Background2] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(218, 219, 227) : SystemColors.Control;
                }
                return (colors[KnownColors.Background2]);
            }
        }

        /// <summary>
        /// Themed gives near-white 250 on every channel; otherwise SystemColors.Window.
        /// </summary>
        public virtual Color BackgroundOffWhite
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.BackgroundOffWhite))
                {
                    colors[KnownColors.BackgroundOffWhite] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(250, 250, 250) : SystemColors.Window;
                }
                return (colors[KnownColors.BackgroundOffWhite]);
            }
        }

        /// <summary>
        /// Same choice as White and ContentArea (themed opaque white, else Window), but stored
        /// under its own key.
        /// </summary>
        public virtual Color BackgroundWhite
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.BackgroundWhite))
                {
                    colors[KnownColors.BackgroundWhite] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(255, 255, 255) : SystemColors.Window;
                }
                return (colors[KnownColors.BackgroundWhite]);
            }
        }

        /// <summary>
        /// Either flag gives black from components, otherwise ControlDarkDark. Overlay copies
        /// whatever this returns, so after a clear the two are recomputed in step.
        /// </summary>
        public virtual Color Black
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Black))
                {
                    colors[KnownColors.Black] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(000, 000, 000) : SystemColors.ControlDarkDark;
                }
                return (colors[KnownColors.Black]);
            }
        }

        /// <summary>
        /// Themed gives a fixed gray (174, 175, 175); otherwise the system ControlDark.
        /// </summary>
        public virtual Color BorderDark
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.BorderDark))
                {
                    colors[KnownColors.BorderDark] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(174, 175, 175) : SystemColors.ControlDark;
                }
                return (colors[KnownColors.BorderDark]);
            }
        }

        /// <summary>
        /// Same choice as Black: components 0 when themed, ControlDarkDark otherwise. The key is
        /// separate.
        /// </summary>
        public virtual Color BorderDark2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.BorderDark2))
                {
                    colors[KnownColors.BorderDark2] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(000, 000, 000) : SystemColors.ControlDarkDark;
                }
                return (colors[KnownColors.BorderDark2]);
            }
        }

        /// <summary>
        /// Themed 209 gray; classic falls back to SystemColors.ControlLight.
        /// </summary>
        public virtual Color BorderLight
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.BorderLight))
                {
                    colors[KnownColors.BorderLight] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(209, 209, 209) : SystemColors.ControlLight;
                }
                return (colors[KnownColors.BorderLight]);
            }
        }

        /// <summary>
        /// Fixed edit border, the same in every display mode.
        /// </summary>
        public virtual Color BreadcrumbBarEditBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.BreadcrumbBarEditBorder))
                {
                    colors[KnownColors.BreadcrumbBarEditBorder] = Color.FromArgb(61, 123, 173);
                }

                return colors[KnownColors.BreadcrumbBarEditBorder];
            }
        }

        /// <summary>
        /// Themed value equals the hex note above. With both flags off the gradient collapses to
        /// SystemColors.Window.
        /// </summary>
        public virtual Color BreadcrumbBarGradient1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.BreadcrumbBarGradient1))
                {
                    // #ededed
                    colors[KnownColors.BreadcrumbBarGradient1] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(237, 237, 237) : SystemColors.Window;
                }

                return colors[KnownColors.BreadcrumbBarGradient1];
            }
        }

        /// <summary>
        /// Its classic fallback is SystemColors.Window too, so in classic mode both breadcrumb
        /// gradient stops are the same color.
        /// </summary>
        public virtual Color BreadcrumbBarGradient2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.BreadcrumbBarGradient2))
                {
                    // #d1d1d1
                    colors[KnownColors.BreadcrumbBarGradient2] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(209, 209, 209) : SystemColors.Window;
                }

                return colors[KnownColors.BreadcrumbBarGradient2];
            }
        }

        /// <summary>
        /// Fixed stroke; the breadcrumb colors that do vary are only the two gradients.
        /// </summary>
        public virtual Color BreadcrumbBarStroke
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.BreadcrumbBarStroke))
                {
                    colors[KnownColors.BreadcrumbBarStroke] = Color.FromArgb(91, 91, 91);
                }

                return colors[KnownColors.BreadcrumbBarStroke];
            }
        }

        /// <summary>
        /// High contrast takes SystemColors.Window, anything else the named Color.White. The
        /// business chart colors do not look at glass or theming.
        /// </summary>
        public virtual Color BusinessChartBackground
        {
            get { Color color; if (!colors.TryGetValue(KnownColors.BusinessChartBackground, out color)) { color = DisplayInformation.HighContrast ? SystemColors.Window : Color.White; colors[KnownColors.BusinessChartBackground] = color; } return color; }
        }

        /// <summary>
        /// High contrast reads ControlText through Instance, not this object, so on any ColorTable
        /// other than the shared one it takes the shared object's value and caches it there too.
        /// Otherwise it uses the named Color.Black.
        /// </summary>
        public virtual Color BusinessChartForeground
        {
            get { Color color; if (!colors.TryGetValue(KnownColors.BusinessChartForeground, out color)) { color = DisplayInformation.HighContrast ? Instance.ControlText : Color.Black; colors[KnownColors.BusinessChartForeground] = color; } return color; }
        }

        /// <summary>
        /// Same Instance-based high-contrast source as the foreground; otherwise named
        /// Color.LightGray.
        /// </summary>
        public virtual Color BusinessChartLines
        {
            get { Color color; if (!colors.TryGetValue(KnownColors.BusinessChartLines, out color)) { color = DisplayInformation.HighContrast ? Instance.ControlText : Color.LightGray; colors[KnownColors.BusinessChartLines] = color; } return color; }
        }

        /// <summary>
        /// Outside high contrast, a fixed light gray at 243 on every channel. In high contrast, the
        /// shade depends on whether the system window color passes IsNearBlack.
        /// </summary>
        public virtual Color BusinessChartStriplines
        {
            get
            {
                Color color;

                if (!colors.TryGetValue(KnownColors.BusinessChartStriplines, out color))
                {
                    if (!DisplayInformation.HighContrast)
                    {
                        color = Color.FromArgb(243, 243, 243);
                    }
                    else
                    {
                        // Example: a window of (255, 0, 0, 0) passes IsNearBlack and gives (255,
                        // 55, 55, 55). A window of (255, 255, 255, 255) fails and gives (255, 198,
                        // 198, 198).
                        color = IsNearBlack(SystemColors.Window) ? Color.FromArgb(255, 55, 55, 55) : Color.FromArgb(255, 198, 198, 198);
                    }

                    colors[KnownColors.BusinessChartStriplines] = color;
                }

                return color;
            }
        }

        /// <summary>
        /// Without high contrast it is always Color.White. With high contrast it is Color.Black
        /// when the system window color is near black, and Color.White otherwise.
        /// </summary>
        public virtual Color BusinessChartStriplinesText
        {
            get
            {
                Color color;

                if (!colors.TryGetValue(KnownColors.BusinessChartStriplinesText, out color))
                {
                    if (!DisplayInformation.HighContrast)
                    {
                        color = Color.White;
                    }
                    else
                    {
                        color = IsNearBlack(SystemColors.Window) ? Color.Black : Color.White;
                    }

                    colors[KnownColors.BusinessChartStriplinesText] = color;
                }

                return color;
            }
        }

        /// <summary>
        /// Themed gives 196 gray; classic gives SystemColors.Control.
        /// </summary>
        public virtual Color ButtonRest
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ButtonRest))
                {
                    colors[KnownColors.ButtonRest] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(196, 196, 196) : SystemColors.Control;
                }
                return (colors[KnownColors.ButtonRest]);
            }
        }

        /// <summary>
        /// Fixed border in all modes.
        /// </summary>
        public virtual Color CollapsedActionGroupIconContainerOuterBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.CollapsedActionGroupIconContainerOuterBorder))
                {
                    colors[KnownColors.CollapsedActionGroupIconContainerOuterBorder] = Color.FromArgb(208, 212, 217);
                }

                return colors[KnownColors.CollapsedActionGroupIconContainerOuterBorder];
            }
        }

        /// <summary>
        /// Not VistaThemed gives a blend of the system caption color and CommandBarNeutral.
        /// VistaThemed gives the fixed (86, 108, 158).
        /// </summary>
        public virtual Color CommandBarCrack
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.CommandBarCrack))
                {
                    // Each channel is 30 percent of SystemColors.ActiveCaption plus 70 percent of
                    // CommandBarNeutral, truncated by the int cast. With caption (153, 181, 209)
                    // and neutral (90, 90, 90): R = 45.9 + 63 → 108, G = 54.3 + 63 → 117, B = 62.7
                    // + 63 → 125. A weighted mean of bytes stays within 0 to 255, so FromArgb
                    // cannot throw. The first of the three reads caches CommandBarNeutral.
                    colors[KnownColors.CommandBarCrack] = (!DisplayInformation.VistaThemed) ? Color.FromArgb((int)(SystemColors.ActiveCaption.R * 0.30 + CommandBarNeutral.R * 0.70), (int)(SystemColors.ActiveCaption.G * 0.30 + CommandBarNeutral.G * 0.70), (int)(SystemColors.ActiveCaption.B * 0.30 + CommandBarNeutral.B * 0.70)) : Color.FromArgb(86, 108, 158);
                }

                return colors[KnownColors.CommandBarCrack];
            }
        }

        /// <summary>
        /// Fixed gray 90. CommandBarCrack's non-Vista branch blends from it, so editing this shifts
        /// that color too after the next clear.
        /// </summary>
        public virtual Color CommandBarNeutral
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.CommandBarNeutral))
                {
                    colors[KnownColors.CommandBarNeutral] = Color.FromArgb(90, 90, 90);
                }

                return colors[KnownColors.CommandBarNeutral];
            }
        }

        /// <summary>
        /// Fixed gray 171, independent of CommandBarNeutral.
        /// </summary>
        public virtual Color CommandBarNeutral2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.CommandBarNeutral2))
                {
                    colors[KnownColors.CommandBarNeutral2] = Color.FromArgb(171, 171, 171);
                }

                return colors[KnownColors.CommandBarNeutral2];
            }
        }

        /// <summary>
        /// Themed opaque white; classic Window. Stored apart from White and BackgroundWhite.
        /// </summary>
        public virtual Color ContentArea
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ContentArea))
                {
                    colors[KnownColors.ContentArea] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(255, 255, 255) : SystemColors.Window;
                }
                return (colors[KnownColors.ContentArea]);
            }
        }

        /// <summary>
        /// Themed mode returns a fixed gray 164, not SystemColors.Control. It follows the system
        /// color only when glass and theming are both off.
        /// </summary>
        public virtual Color Control
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Control))
                {
                    colors[KnownColors.Control] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(164, 164, 164) : SystemColors.Control;
                }
                return (colors[KnownColors.Control]);
            }
        }

        /// <summary>
        /// Themed gray 123 (same as Gray3 and InactiveTabBorder); classic SystemColors.ControlDark.
        /// SystemIndicatorOuterBorder reads this as an argument.
        /// </summary>
        public virtual Color ControlDark
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ControlDark))
                {
                    colors[KnownColors.ControlDark] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(123, 123, 123) : SystemColors.ControlDark;
                }
                return (colors[KnownColors.ControlDark]);
            }
        }

        /// <summary>
        /// Themed gray 69; classic the system ControlDarkDark.
        /// </summary>
        public virtual Color ControlDarkDark
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ControlDarkDark))
                {
                    colors[KnownColors.ControlDarkDark] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(69, 69, 69) : SystemColors.ControlDarkDark;
                }
                return (colors[KnownColors.ControlDarkDark]);
            }
        }

        /// <summary>
        /// Themed gray 228; classic SystemColors.ControlLightLight.
        /// </summary>
        public virtual Color ControlLightLight
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ControlLightLight))
                {
                    colors[KnownColors.ControlLightLight] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(228, 228, 228) : SystemColors.ControlLightLight;
                }
                return (colors[KnownColors.ControlLightLight]);
            }
        }

        /// <summary>
        /// Always SystemColors.ControlText, in every display mode. Several getters pass or return
        /// it (the SetColor style-text colors, LinkText), so reading them caches this entry as
        /// well.
        /// </summary>
        public virtual Color ControlText
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ControlText))
                {
                    colors[KnownColors.ControlText] = SystemColors.ControlText;
                }
                return (colors[KnownColors.ControlText]);
            }
        }

        /// <summary>
        /// Themed gives a fixed 197 gray; classic gives SystemColors.ControlText, a text color used
        /// here as the border.
        /// </summary>
        public virtual Color DropDownMenuBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.DropDownMenuBorder))
                {
                    colors[KnownColors.DropDownMenuBorder] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(197, 197, 197) : SystemColors.ControlText;
                }
                return (colors[KnownColors.DropDownMenuBorder]);
            }
        }

        /// <summary>
        /// Themed 239 gray; classic Window.
        /// </summary>
        public virtual Color DropDownMenuImageMargin
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.DropDownMenuImageMargin))
                {
                    colors[KnownColors.DropDownMenuImageMargin] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(239, 239, 239) : SystemColors.Window;
                }
                return (colors[KnownColors.DropDownMenuImageMargin]);
            }
        }

        /// <summary>
        /// Themed dark gray 51; classic ControlText.
        /// </summary>
        public virtual Color DropDownMenuText
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.DropDownMenuText))
                {
                    colors[KnownColors.DropDownMenuText] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(51, 51, 51) : SystemColors.ControlText;
                }
                return (colors[KnownColors.DropDownMenuText]);
            }
        }

        /// <summary>
        /// High contrast with glass and theming off gets SystemColors.GrayText. The themed and
        /// classic branches share (0, 213, 0).
        /// </summary>
        public virtual Color FavorableStyleText
        {
            get { if (!HasColor(KnownColors.FavorableStyleText)) { SetColor(KnownColors.FavorableStyleText, Color.FromArgb(0, 213, 0), Color.FromArgb(0, 213, 0), SystemColors.GrayText); } return GetColor(KnownColors.FavorableStyleText); }
        }

        /// <summary>
        /// Fixed in all modes, including high contrast.
        /// </summary>
        public virtual Color FilterOperatorText
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.FilterOperatorText))
                {
                    colors[KnownColors.FilterOperatorText] = Color.FromArgb(0, 58, 204);
                }
                return (colors[KnownColors.FilterOperatorText]);
            }
        }

        /// <summary>
        /// Themed gives a fixed green-dominant value; classic gives SystemColors.ControlDarkDark.
        /// </summary>
        public virtual Color FilterTitleGreen
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.FilterTitleGreen))
                {
                    colors[KnownColors.FilterTitleGreen] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(0, 143, 17) : SystemColors.ControlDarkDark;
                }
                return (colors[KnownColors.FilterTitleGreen]);
            }
        }

        /// <summary>
        /// Fixed focus color. The hex note above converts to the same channels: 82 is 130, B3 is
        /// 179, FF is 255.
        /// </summary>
        public virtual Color Focus1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Focus1))
                {
                    // #82 B3 FF
                    colors[KnownColors.Focus1] = Color.FromArgb(130, 179, 255);
                }
                return (colors[KnownColors.Focus1]);
            }
        }

        /// <summary>
        /// Fixed; AC, CB and FA in the note are 172, 203 and 250.
        /// </summary>
        public virtual Color Focus2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Focus2))
                {
                    // #AC CB FA
                    colors[KnownColors.Focus2] = Color.FromArgb(172, 203, 250);
                }
                return (colors[KnownColors.Focus2]);
            }
        }

        /// <summary>
        /// Fixed; the third focus shade, cached under its own key.
        /// </summary>
        public virtual Color Focus3
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Focus3))
                {
                    // #E5 EF FF
                    colors[KnownColors.Focus3] = Color.FromArgb(229, 239, 255);
                }
                return (colors[KnownColors.Focus3]);
            }
        }

        /// <summary>
        /// Themed opaque white; classic SystemColors.HighlightText.
        /// </summary>
        public virtual Color FontLight
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.FontLight))
                {
                    colors[KnownColors.FontLight] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(255, 255, 255) : SystemColors.HighlightText;
                }
                return (colors[KnownColors.FontLight]);
            }
        }

        /// <summary>
        /// Only HighContrast decides. On, it is SystemColors.ControlText; off, the fixed (17, 143,
        /// 0), even with glass and theming off.
        /// </summary>
        public virtual Color FormTitle
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.FormTitle))
                {
                    colors[KnownColors.FormTitle] = DisplayInformation.HighContrast ? SystemColors.ControlText : Color.FromArgb(17, 143, 0);
                }
                return (colors[KnownColors.FormTitle]);
            }
        }

        /// <summary>
        /// Themed 249 gray; classic Control.
        /// </summary>
        public virtual Color Gradient1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Gradient1))
                {
                    colors[KnownColors.Gradient1] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(249, 249, 249) : SystemColors.Control;
                }
                return (colors[KnownColors.Gradient1]);
            }
        }

        /// <summary>
        /// Themed 235 gray; classic Control, so in classic mode Gradient1 and Gradient2 are equal.
        /// </summary>
        public virtual Color Gradient2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Gradient2))
                {
                    colors[KnownColors.Gradient2] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(235, 235, 235) : SystemColors.Control;
                }
                return (colors[KnownColors.Gradient2]);
            }
        }

        /// <summary>
        /// The single-byte hex note gives the value shared by all three channels, ED being 237.
        /// Classic falls back to ControlLightLight.
        /// </summary>
        public virtual Color Gray1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Gray1))
                {
                    // #ED
                    colors[KnownColors.Gray1] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(237, 237, 237) : SystemColors.ControlLightLight;
                }
                return (colors[KnownColors.Gray1]);
            }
        }

        /// <summary>
        /// A4 is 164 on every channel when themed; classic SystemColors.Control.
        /// </summary>
        public virtual Color Gray2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Gray2))
                {
                    // #A4
                    colors[KnownColors.Gray2] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(164, 164, 164) : SystemColors.Control;
                }
                return (colors[KnownColors.Gray2]);
            }
        }

        /// <summary>
        /// 7B is 123 per channel when themed; classic ControlDark.
        /// </summary>
        public virtual Color Gray3
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Gray3))
                {
                    // #7B
                    colors[KnownColors.Gray3] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(123, 123, 123) : SystemColors.ControlDark;
                }
                return (colors[KnownColors.Gray3]);
            }
        }

        /// <summary>
        /// 45 hex is 69 per channel when themed; classic ControlDarkDark.
        /// </summary>
        public virtual Color Gray4
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Gray4))
                {
                    // #45
                    colors[KnownColors.Gray4] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(69, 69, 69) : SystemColors.ControlDarkDark;
                }
                return (colors[KnownColors.Gray4]);
            }
        }

        /// <summary>
        /// BF is 191 when themed; classic ControlLight.
        /// </summary>
        public virtual Color Gray5
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Gray5))
                {
                    // #BF
                    colors[KnownColors.Gray5] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(191, 191, 191) : SystemColors.ControlLight;
                }
                return (colors[KnownColors.Gray5]);
            }
        }

        /// <summary>
        /// E4 is 228 when themed; classic ControlLightLight, the same fallback as Gray1 and Gray7.
        /// </summary>
        public virtual Color Gray6
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Gray6))
                {
                    // #E4
                    colors[KnownColors.Gray6] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(228, 228, 228) : SystemColors.ControlLightLight;
                }
                return (colors[KnownColors.Gray6]);
            }
        }

        /// <summary>
        /// D7 is 215 when themed; classic ControlLightLight.
        /// </summary>
        public virtual Color Gray7
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Gray7))
                {
                    // #D7
                    colors[KnownColors.Gray7] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(215, 215, 215) : SystemColors.ControlLightLight;
                }
                return (colors[KnownColors.Gray7]);
            }
        }

        /// <summary>
        /// Fixed 228 gray, even in high contrast.
        /// </summary>
        public virtual Color GroupFill1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.GroupFill1))
                {
                    colors[KnownColors.GroupFill1] = Color.FromArgb(228, 228, 228);
                }
                return (colors[KnownColors.GroupFill1]);
            }
        }

        /// <summary>
        /// Fixed opaque white from components.
        /// </summary>
        public virtual Color GroupFill2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.GroupFill2))
                {
                    colors[KnownColors.GroupFill2] = Color.FromArgb(255, 255, 255);
                }
                return (colors[KnownColors.GroupFill2]);
            }
        }

        /// <summary>
        /// It never reads SystemColors.Highlight. Themed gives opaque white; classic gives
        /// ControlLightLight.
        /// </summary>
        public virtual Color Highlight
        {
            get
            {
                // Background color
                if (!colors.ContainsKey(KnownColors.Highlight))
                {
                    colors[KnownColors.Highlight] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(255, 255, 255) : SystemColors.ControlLightLight;
                }
                return (colors[KnownColors.Highlight]);
            }
        }

        /// <summary>
        /// Themed gives the named Color.Black; classic gives SystemColors.HighlightText.
        /// </summary>
        public virtual Color HighlightText
        {
            get
            {
                // Foreground color
                if (!colors.ContainsKey(KnownColors.HighlightText))
                {
                    colors[KnownColors.HighlightText] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.Black : SystemColors.HighlightText;
                }
                return (colors[KnownColors.HighlightText]);
            }
        }

        /// <summary>
        /// Same test as Active1 with the operands swapped, which does not change the result. The
        /// fallback is SystemColors.Highlight.
        /// </summary>
        public virtual Color Hover1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Hover1))
                {
                    colors[KnownColors.Hover1] = (DisplayInformation.ThemingEnabled || DisplayInformation.GlassEnabled) ? Color.FromArgb(255, 206, 59) : SystemColors.Highlight;
                }
                return (colors[KnownColors.Hover1]);
            }
        }

        /// <summary>
        /// Shares Hover1's fallback, so in classic mode the two hover colors are identical.
        /// </summary>
        public virtual Color Hover2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Hover2))
                {
                    colors[KnownColors.Hover2] = (DisplayInformation.ThemingEnabled || DisplayInformation.GlassEnabled) ? Color.FromArgb(255, 230, 158) : SystemColors.Highlight;
                }
                return (colors[KnownColors.Hover2]);
            }
        }

        /// <summary>
        /// Themed gray 123; classic ControlDarkDark, the same fallback as ActiveTabBorder.
        /// </summary>
        public virtual Color InactiveTabBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.InactiveTabBorder))
                {
                    colors[KnownColors.InactiveTabBorder] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(123, 123, 123) : SystemColors.ControlDarkDark;
                }
                return (colors[KnownColors.InactiveTabBorder]);
            }
        }

        /// <summary>
        /// Always the system InfoText color; no flag is tested.
        /// </summary>
        public virtual Color InfoText
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.InfoText))
                {
                    colors[KnownColors.InfoText] = SystemColors.InfoText;
                }
                return (colors[KnownColors.InfoText]);
            }
        }

        /// <summary>
        /// Creates a plain ColorTable on the first read while instance is null, stores it, and
        /// returns the stored object on every later read.
        /// </summary>
        public static ColorTable Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ColorTable();
                }

                return instance;
            }
        }

        /// <summary>
        /// Themed: KeyTipNormalBackground faded at opacity 0.4, which passes 2 × (1 − 0.4) = 1.2 to
        /// ControlPaint.Light. Classic: SystemColors.Control. Reading the normal background here
        /// caches it too.
        /// </summary>
        public virtual Color KeyTipInactiveBackground
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.KeyTipInactiveBackground))
                {
                    colors[KnownColors.KeyTipInactiveBackground] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Fade(KeyTipNormalBackground, 0.4f) : SystemColors.Control;
                }

                return colors[KnownColors.KeyTipInactiveBackground];
            }
        }

        /// <summary>
        /// Themed fades KeyTipNormalBorder the same way, caching that border; classic gives
        /// SystemColors.ControlDark.
        /// </summary>
        public virtual Color KeyTipInactiveBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.KeyTipInactiveBorder))
                {
                    colors[KnownColors.KeyTipInactiveBorder] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Fade(KeyTipNormalBorder, 0.4f) : SystemColors.ControlDark;
                }

                return colors[KnownColors.KeyTipInactiveBorder];
            }
        }

        /// <summary>
        /// Themed fades KeyTipNormalForeground at 0.4; classic gives ControlDark, the same fallback
        /// as the inactive border.
        /// </summary>
        public virtual Color KeyTipInactiveForeground
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.KeyTipInactiveForeground))
                {
                    colors[KnownColors.KeyTipInactiveForeground] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Fade(KeyTipNormalForeground, 0.4f) : SystemColors.ControlDark;
                }

                return colors[KnownColors.KeyTipInactiveForeground];
            }
        }

        /// <summary>
        /// Same themed value and classic SystemColors.Info as MessageBarBackground, but under a
        /// separate key, so each is cached on its own.
        /// </summary>
        public virtual Color KeyTipNormalBackground
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.KeyTipNormalBackground))
                {
                    colors[KnownColors.KeyTipNormalBackground] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(254, 250, 164) : SystemColors.Info;
                }

                return colors[KnownColors.KeyTipNormalBackground];
            }
        }

        /// <summary>
        /// Themed gray 154; classic SystemColors.InfoText. KeyTipSelectedBorder copies this value
        /// when themed.
        /// </summary>
        public virtual Color KeyTipNormalBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.KeyTipNormalBorder))
                {
                    colors[KnownColors.KeyTipNormalBorder] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(154, 154, 154) : SystemColors.InfoText;
                }

                return colors[KnownColors.KeyTipNormalBorder];
            }
        }

        /// <summary>
        /// Themed (5, 49, 115), matching MessageBarText; classic SystemColors.InfoText.
        /// </summary>
        public virtual Color KeyTipNormalForeground
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.KeyTipNormalForeground))
                {
                    colors[KnownColors.KeyTipNormalForeground] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(5, 49, 115) : SystemColors.InfoText;
                }

                return colors[KnownColors.KeyTipNormalForeground];
            }
        }

        /// <summary>
        /// Themed gives a fixed value; classic gives SystemColors.Highlight.
        /// </summary>
        public virtual Color KeyTipSelectedBackground
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.KeyTipSelectedBackground))
                {
                    colors[KnownColors.KeyTipSelectedBackground] = (DisplayInformation.ThemingEnabled || DisplayInformation.GlassEnabled) ? Color.FromArgb(254, 221, 164) : SystemColors.Highlight;
                }

                return colors[KnownColors.KeyTipSelectedBackground];
            }
        }

        /// <summary>
        /// Themed copies KeyTipNormalBorder, reading and caching it first; classic gives
        /// SystemColors.Highlight. Both entries are cleared together, so the copy is rebuilt
        /// whenever its source is.
        /// </summary>
        public virtual Color KeyTipSelectedBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.KeyTipSelectedBorder))
                {
                    colors[KnownColors.KeyTipSelectedBorder] = (DisplayInformation.ThemingEnabled || DisplayInformation.GlassEnabled) ? KeyTipNormalBorder : SystemColors.Highlight;
                }

                return colors[KnownColors.KeyTipSelectedBorder];
            }
        }

        /// <summary>
        /// Themed copies KeyTipNormalForeground; classic gives SystemColors.HighlightText.
        /// </summary>
        public virtual Color KeyTipSelectedForeground
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.KeyTipSelectedForeground))
                {
                    colors[KnownColors.KeyTipSelectedForeground] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? KeyTipNormalForeground : SystemColors.HighlightText;
                }

                return colors[KnownColors.KeyTipSelectedForeground];
            }
        }

        /// <summary>
        /// Themed 243 gray, the same as LinkHoverInner; classic SystemColors.HotTrack.
        /// </summary>
        public virtual Color LinkHover
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.LinkHover))
                {
                    colors[KnownColors.LinkHover] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(243, 243, 243) : SystemColors.HotTrack;
                }
                return (colors[KnownColors.LinkHover]);
            }
        }

        /// <summary>
        /// Themed value matches the F3 note (243 per channel); classic HotTrack.
        /// </summary>
        public virtual Color LinkHoverInner
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.LinkHoverInner))
                {
                    // #F3 F3 F3
                    colors[KnownColors.LinkHoverInner] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(243, 243, 243) : SystemColors.HotTrack;
                }
                return (colors[KnownColors.LinkHoverInner]);
            }
        }

        /// <summary>
        /// Themed 162 gray; classic HotTrack, so all three hover link colors are equal in classic
        /// mode.
        /// </summary>
        public virtual Color LinkHoverOuter
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.LinkHoverOuter))
                {
                    // #A2 A2 A2
                    colors[KnownColors.LinkHoverOuter] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(162, 162, 162) : SystemColors.HotTrack;
                }
                return (colors[KnownColors.LinkHoverOuter]);
            }
        }

        /// <summary>
        /// Themed 228 gray; classic SystemColors.Control.
        /// </summary>
        public virtual Color LinkInactive
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.LinkInactive))
                {
                    // #E4 E4 E4
                    colors[KnownColors.LinkInactive] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(228, 228, 228) : SystemColors.Control;
                }
                return (colors[KnownColors.LinkInactive]);
            }
        }

        /// <summary>
        /// Themed 226 gray; classic SystemColors.Highlight.
        /// </summary>
        public virtual Color LinkSelection
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.LinkSelection))
                {
                    // #E2 E2 E2
                    colors[KnownColors.LinkSelection] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(226, 226, 226) : SystemColors.Highlight;
                }
                return (colors[KnownColors.LinkSelection]);
            }
        }

        /// <summary>
        /// Themed 196 gray; classic Highlight.
        /// </summary>
        public virtual Color LinkSelectionInner
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.LinkSelectionInner))
                {
                    // #C4 C4 C4
                    colors[KnownColors.LinkSelectionInner] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(196, 196, 196) : SystemColors.Highlight;
                }
                return (colors[KnownColors.LinkSelectionInner]);
            }
        }

        /// <summary>
        /// Themed 154 gray; classic Highlight, like the other link selection colors.
        /// </summary>
        public virtual Color LinkSelectionOuter
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.LinkSelectionOuter))
                {
                    // #9A 9A 9A
                    colors[KnownColors.LinkSelectionOuter] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(154, 154, 154) : SystemColors.Highlight;
                }
                return (colors[KnownColors.LinkSelectionOuter]);
            }
        }

        /// <summary>
        /// High contrast takes ControlText through this object, unlike the business chart getters,
        /// which go through Instance. Otherwise it is the fixed (0, 102, 204), even with theming
        /// off.
        /// </summary>
        public virtual Color LinkText
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.LinkText))
                {
                    colors[KnownColors.LinkText] = DisplayInformation.HighContrast ? ControlText : Color.FromArgb(0, 102, 204);
                }
                return (colors[KnownColors.LinkText]);
            }
        }

        /// <summary>
        /// Themed gives a fixed light blue-gray; classic gives SystemColors.ButtonFace.
        /// </summary>
        public virtual Color MenuBar1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.MenuBar1))
                {
                    colors[KnownColors.MenuBar1] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(202, 211, 235) : SystemColors.ButtonFace;
                }
                return (colors[KnownColors.MenuBar1]);
            }
        }

        /// <summary>
        /// Themed gives a lighter fixed value; classic ButtonFace, equal to MenuBar1 in that mode.
        /// </summary>
        public virtual Color MenuBar2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.MenuBar2))
                {
                    colors[KnownColors.MenuBar2] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(225, 230, 246) : SystemColors.ButtonFace;
                }
                return (colors[KnownColors.MenuBar2]);
            }
        }

        /// <summary>
        /// Always the system MenuText color.
        /// </summary>
        public virtual Color MenuText
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.MenuText))
                {
                    colors[KnownColors.MenuText] = SystemColors.MenuText;
                }
                return (colors[KnownColors.MenuText]);
            }
        }

        /// <summary>
        /// Cached under the MessageBackground key. Themed (254, 250, 164); classic
        /// SystemColors.Info.
        /// </summary>
        public virtual Color MessageBarBackground
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.MessageBackground))
                {
                    colors[KnownColors.MessageBackground] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(254, 250, 164) : SystemColors.Info;
                }
                return (colors[KnownColors.MessageBackground]);
            }
        }

        /// <summary>
        /// Cached under MessageBorder. The themed value matches the 9A note (154 per channel);
        /// classic ControlDark.
        /// </summary>
        public virtual Color MessageBarBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.MessageBorder))
                {
                    // #9A 9A 9A
                    colors[KnownColors.MessageBorder] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(154, 154, 154) : SystemColors.ControlDark;
                }
                return (colors[KnownColors.MessageBorder]);

            }
        }

        /// <summary>
        /// Stored under MessageHover1. Themed gray 193; classic SystemColors.ButtonShadow.
        /// </summary>
        public virtual Color MessageBarHover1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.MessageHover1))
                {
                    colors[KnownColors.MessageHover1] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(193, 193, 193) : SystemColors.ButtonShadow;
                }
                return (colors[KnownColors.MessageHover1]);
            }
        }

        /// <summary>
        /// Stored under MessageHover2. Its classic fallback is ButtonHighlight, unlike the other
        /// hover and press colors, which fall back to ButtonShadow.
        /// </summary>
        public virtual Color MessageBarHover2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.MessageHover2))
                {
                    colors[KnownColors.MessageHover2] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(79, 79, 79) : SystemColors.ButtonHighlight;
                }
                return (colors[KnownColors.MessageHover2]);
            }
        }

        /// <summary>
        /// Stored under MessagePress1. Themed gray 95; classic ButtonShadow.
        /// </summary>
        public virtual Color MessageBarPress1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.MessagePress1))
                {
                    colors[KnownColors.MessagePress1] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(95, 95, 95) : SystemColors.ButtonShadow;
                }
                return (colors[KnownColors.MessagePress1]);
            }
        }

        /// <summary>
        /// Stored under MessagePress2. Themed gray 176; classic ButtonShadow, equal to
        /// MessagePress1 in that mode.
        /// </summary>
        public virtual Color MessageBarPress2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.MessagePress2))
                {
                    colors[KnownColors.MessagePress2] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(176, 176, 176) : SystemColors.ButtonShadow;
                }
                return (colors[KnownColors.MessagePress2]);
            }
        }

        /// <summary>
        /// Stored under MessageText. Themed (5, 49, 115); classic SystemColors.InfoText.
        /// </summary>
        public virtual Color MessageBarText
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.MessageText))
                {
                    colors[KnownColors.MessageText] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(5, 49, 115) : SystemColors.InfoText;
                }
                return (colors[KnownColors.MessageText]);
            }
        }

        /// <summary>
        /// Only HighContrast decides: on gives SystemColors.Window, off gives a fixed light blue.
        /// </summary>
        public virtual Color NavigationPaneBackground
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.NavigationPaneBackground))
                {
                    colors[KnownColors.NavigationPaneBackground] = DisplayInformation.HighContrast ? SystemColors.Window : Color.FromArgb(230, 239, 247);
                }

                return colors[KnownColors.NavigationPaneBackground];
            }
        }

        /// <summary>
        /// Fixed splitter border; the splitter colors ignore every display flag.
        /// </summary>
        public virtual Color NavigationPaneSplitterBorder
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.NavigationPaneSplitterBorder))
                {
                    colors[KnownColors.NavigationPaneSplitterBorder] = Color.FromArgb(184, 200, 219);
                }

                return colors[KnownColors.NavigationPaneSplitterBorder];
            }
        }

        /// <summary>
        /// Fixed bottom line of the splitter.
        /// </summary>
        public virtual Color NavigationPaneSplitterBottomLine
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.NavigationPaneSplitterBottomLine))
                {
                    colors[KnownColors.NavigationPaneSplitterBottomLine] = Color.FromArgb(221, 227, 233);
                }

                return colors[KnownColors.NavigationPaneSplitterBottomLine];
            }
        }

        /// <summary>
        /// Fixed middle line, cached under its own key.
        /// </summary>
        public virtual Color NavigationPaneSplitterMiddleLine
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.NavigationPaneSplitterMiddleLine))
                {
                    colors[KnownColors.NavigationPaneSplitterMiddleLine] = Color.FromArgb(237, 239, 242);
                }

                return colors[KnownColors.NavigationPaneSplitterMiddleLine];
            }
        }

        /// <summary>
        /// Fixed opaque white top line from components.
        /// </summary>
        public virtual Color NavigationPaneSplitterTopLine
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.NavigationPaneSplitterTopLine))
                {
                    colors[KnownColors.NavigationPaneSplitterTopLine] = Color.FromArgb(255, 255, 255);
                }

                return colors[KnownColors.NavigationPaneSplitterTopLine];
            }
        }

        /// <summary>
        /// Themed gives a fixed blue; classic SystemColors.ControlText.
        /// </summary>
        public virtual Color NotePreview
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.NotePreview))
                {
                    colors[KnownColors.NotePreview] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(0, 77, 217) : SystemColors.ControlText;
                }
                return (colors[KnownColors.NotePreview]);
            }
        }

        /// <summary>
        /// Themed gives the named Color.Black; classic SystemColors.ActiveBorder.
        /// </summary>
        public virtual Color OverflowBorderDark
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.OverflowBorderDark))
                {
                    colors[KnownColors.OverflowBorderDark] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.Black : SystemColors.ActiveBorder;
                }
                return (colors[KnownColors.OverflowBorderDark]);
            }
        }

        /// <summary>
        /// Themed gives the named Color.White; classic ActiveBorder, so in classic mode the dark
        /// and light overflow borders are the same.
        /// </summary>
        public virtual Color OverflowBorderLight
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.OverflowBorderLight))
                {
                    colors[KnownColors.OverflowBorderLight] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.White : SystemColors.ActiveBorder;
                }
                return (colors[KnownColors.OverflowBorderLight]);
            }
        }

        /// <summary>
        /// Copies Black rather than choosing for itself, so it follows Black's themed or classic
        /// choice. Reading it caches Black too.
        /// </summary>
        public virtual Color Overlay
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Overlay))
                {
                    colors[KnownColors.Overlay] = Black;
                }
                return (colors[KnownColors.Overlay]);
            }
        }

        /// <summary>
        /// Themed gives a fixed value; classic gives SystemColors.ButtonShadow. All four Pressed
        /// colors share that fallback.
        /// </summary>
        public virtual Color Pressed1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Pressed1))
                {
                    colors[KnownColors.Pressed1] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(235, 157, 0) : SystemColors.ButtonShadow;
                }
                return (colors[KnownColors.Pressed1]);
            }
        }

        /// <summary>
        /// Second pressed shade. In classic mode it equals Pressed1.
        /// </summary>
        public virtual Color Pressed2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Pressed2))
                {
                    colors[KnownColors.Pressed2] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(254, 186, 102) : SystemColors.ButtonShadow;
                }
                return (colors[KnownColors.Pressed2]);
            }
        }

        /// <summary>
        /// Third pressed shade, fixed when themed.
        /// </summary>
        public virtual Color Pressed3
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Pressed3))
                {
                    colors[KnownColors.Pressed3] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(255, 189, 105) : SystemColors.ButtonShadow;
                }
                return (colors[KnownColors.Pressed3]);
            }
        }

        /// <summary>
        /// Fourth pressed shade. With both flags off, all four collapse to ButtonShadow.
        /// </summary>
        public virtual Color Pressed4
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Pressed4))
                {
                    colors[KnownColors.Pressed4] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(255, 172, 66) : SystemColors.ButtonShadow;
                }
                return (colors[KnownColors.Pressed4]);
            }
        }

        /// <summary>
        /// A three-way choice: VistaThemed first, giving (39, 63, 126); else high contrast, giving
        /// SystemColors.Control; else ActiveCaption. Glass and theming are not consulted.
        /// </summary>
        public virtual Color Primary
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Primary))
                {
                    colors[KnownColors.Primary] =
                        DisplayInformation.VistaThemed
                            ? Color.FromArgb(39, 63, 126)
                            : (DisplayInformation.HighContrast
                                ? SystemColors.Control
                                : SystemColors.ActiveCaption);
                }
                return (colors[KnownColors.Primary]);
            }
        }

        /// <summary>
        /// Traces: VistaThemed gives (115, 140, 204). Not Vista but high contrast gives Control.
        /// Not Vista, normal contrast and not LowResolution gives GradientActiveCaption.
        /// LowResolution gives ActiveCaption, the same as Primary's last fallback.
        /// </summary>
        public virtual Color Secondary
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Secondary))
                {
                    colors[KnownColors.Secondary] =
                        DisplayInformation.VistaThemed
                            ? Color.FromArgb(115, 140, 204)
                            : (DisplayInformation.HighContrast
                                ? SystemColors.Control
                                : (!DisplayInformation.LowResolution
                                    ? SystemColors.GradientActiveCaption
                                    : SystemColors.ActiveCaption));
                }
                return (colors[KnownColors.Secondary]);
            }
        }

        /// <summary>
        /// Themed 245 gray; classic ButtonFace.
        /// </summary>
        public virtual Color SectionHeader1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.SectionHeader1))
                {
                    colors[KnownColors.SectionHeader1] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(245, 245, 245) : SystemColors.ButtonFace;
                }
                return (colors[KnownColors.SectionHeader1]);
            }
        }

        /// <summary>
        /// Themed 226 gray; classic ButtonFace, equal to SectionHeader1 in classic mode.
        /// </summary>
        public virtual Color SectionHeader2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.SectionHeader2))
                {
                    colors[KnownColors.SectionHeader2] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(226, 226, 226) : SystemColors.ButtonFace;
                }
                return (colors[KnownColors.SectionHeader2]);
            }
        }

        /// <summary>
        /// Lightens SelectedRowGradient1 by 0.7 with ControlPaint.Light. The source is read through
        /// the shared Instance rather than this, so on any other ColorTable the result follows the
        /// shared object's cache and value.
        /// </summary>
        public virtual Color SelectedCellGradient1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.SelectedCellGradient1))
                {
                    colors[KnownColors.SelectedCellGradient1] = ControlPaint.Light(Instance.SelectedRowGradient1, 0.7f);
                }
                return (colors[KnownColors.SelectedCellGradient1]);
            }
        }

        /// <summary>
        /// Same 0.7 lightening of SelectedRowGradient2, also read through Instance.
        /// </summary>
        public virtual Color SelectedCellGradient2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.SelectedCellGradient2))
                {
                    colors[KnownColors.SelectedCellGradient2] = ControlPaint.Light(Instance.SelectedRowGradient2, 0.7f);
                }
                return (colors[KnownColors.SelectedCellGradient2]);
            }
        }

        /// <summary>
        /// Lightens SelectedRowInactiveGradient1 by 0.7, sourced from Instance.
        /// </summary>
        public virtual Color SelectedCellInactiveGradient1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.SelectedCellInactiveGradient1))
                {
                    colors[KnownColors.SelectedCellInactiveGradient1] = ControlPaint.Light(Instance.SelectedRowInactiveGradient1, 0.7f);
                }
                return (colors[KnownColors.SelectedCellInactiveGradient1]);
            }
        }

        /// <summary>
        /// Lightens SelectedRowInactiveGradient2 by 0.7, sourced from Instance.
        /// </summary>
        public virtual Color SelectedCellInactiveGradient2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.SelectedCellInactiveGradient2))
                {
                    colors[KnownColors.SelectedCellInactiveGradient2] = ControlPaint.Light(Instance.SelectedRowInactiveGradient2, 0.7f);
                }
                return (colors[KnownColors.SelectedCellInactiveGradient2]);
            }
        }

        /// <summary>
        /// Fixed opaque white; no high-contrast variant.
        /// </summary>
        public virtual Color SelectedHighlight
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.SelectedHighlight))
                {
                    // #FF FF FF
                    colors[KnownColors.SelectedHighlight] = Color.FromArgb(255, 255, 255);
                }
                return (colors[KnownColors.SelectedHighlight]);
            }
        }

        /// <summary>
        /// Fixed. SelectedCellGradient1 derives from this value as read on Instance.
        /// </summary>
        public virtual Color SelectedRowGradient1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.SelectedRowGradient1))
                {
                    colors[KnownColors.SelectedRowGradient1] = Color.FromArgb(224, 243, 253);
                }
                return (colors[KnownColors.SelectedRowGradient1]);
            }
        }

        /// <summary>
        /// Fixed; the source for SelectedCellGradient2.
        /// </summary>
        public virtual Color SelectedRowGradient2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.SelectedRowGradient2))
                {
                    colors[KnownColors.SelectedRowGradient2] = Color.FromArgb(181, 226, 249);
                }
                return (colors[KnownColors.SelectedRowGradient2]);
            }
        }

        /// <summary>
        /// Fixed 241 gray; the source for SelectedCellInactiveGradient1.
        /// </summary>
        public virtual Color SelectedRowInactiveGradient1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.SelectedRowInactiveGradient1))
                {
                    colors[KnownColors.SelectedRowInactiveGradient1] = Color.FromArgb(241, 241, 241);
                }
                return (colors[KnownColors.SelectedRowInactiveGradient1]);
            }
        }

        /// <summary>
        /// Fixed 221 gray; the source for SelectedCellInactiveGradient2.
        /// </summary>
        public virtual Color SelectedRowInactiveGradient2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.SelectedRowInactiveGradient2))
                {
                    colors[KnownColors.SelectedRowInactiveGradient2] = Color.FromArgb(221, 221, 221);
                }
                return (colors[KnownColors.SelectedRowInactiveGradient2]);
            }
        }

        /// <summary>
        /// Fixed 217 gray, the same channels as TreeNodeInactiveOuter, under a different key.
        /// </summary>
        public virtual Color SelectedRowInactiveOuter
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.SelectedRowInactiveOuter))
                {
                    colors[KnownColors.SelectedRowInactiveOuter] = Color.FromArgb(217, 217, 217);
                }
                return (colors[KnownColors.SelectedRowInactiveOuter]);
            }
        }

        /// <summary>
        /// Fixed outer color for the active selected row.
        /// </summary>
        public virtual Color SelectedRowOuter
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.SelectedRowOuter))
                {
                    colors[KnownColors.SelectedRowOuter] = Color.FromArgb(157, 223, 252);
                }
                return (colors[KnownColors.SelectedRowOuter]);
            }
        }

        /// <summary>
        /// Themed black from components; classic ControlDarkDark.
        /// </summary>
        public virtual Color ShadowDark
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.ShadowDark))
                {
                    colors[KnownColors.ShadowDark] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(0, 0, 0) : SystemColors.ControlDarkDark;
                }
                return (colors[KnownColors.ShadowDark]);
            }
        }

        /// <summary>
        /// Themed gives black. With both flags off, LowResolution or HighContrast gives
        /// ControlDarkDark, and only the remaining classic case returns black again.
        /// </summary>
        public virtual Color StrokeDark
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.StrokeDark))
                {
                    colors[KnownColors.StrokeDark] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(0, 0, 0) : (DisplayInformation.LowResolution || DisplayInformation.HighContrast) ? SystemColors.ControlDarkDark : Color.FromArgb(0, 0, 0);
                }
                return (colors[KnownColors.StrokeDark]);
            }
        }

        /// <summary>
        /// Themed opaque white; classic ControlLightLight.
        /// </summary>
        public virtual Color StrokeLight
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.StrokeLight))
                {
                    colors[KnownColors.StrokeLight] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(255, 255, 255) : SystemColors.ControlLightLight;
                }
                return (colors[KnownColors.StrokeLight]);
            }
        }

        /// <summary>
        /// All three SetColor arguments are ControlText, so the display-mode check in SetColor
        /// cannot change the result. After the first read this entry holds the same value as
        /// ControlText.
        /// </summary>
        public virtual Color StrongStyleText
        {
            get { if (!HasColor(KnownColors.StrongStyleText)) { SetColor(KnownColors.StrongStyleText, ControlText, ControlText, ControlText); } return GetColor(KnownColors.StrongStyleText); }
        }

        /// <summary>
        /// Themed and classic share a fixed gray at 120 per channel; high contrast with theming off
        /// takes ControlText.
        /// </summary>
        public virtual Color SubordinateStyleText
        {
            get { if (!HasColor(KnownColors.SubordinateStyleText)) { SetColor(KnownColors.SubordinateStyleText, Color.FromArgb(120, 120, 120), Color.FromArgb(120, 120, 120), ControlText); } return GetColor(KnownColors.SubordinateStyleText); }
        }

        /// <summary>
        /// Tests with HasColor but writes the dictionary directly instead of through SetColor. As a
        /// result, all eight indicator colors are the same in every display mode.
        /// </summary>
        public virtual Color SystemIndicator1
        {
            get
            {
                if (!HasColor(KnownColors.SystemIndicator1))
                {
                    // {sRGB} = 112, 138, 000
                    colors[KnownColors.SystemIndicator1] = Color.FromArgb(112, 138, 000);
                }

                return (GetColor(KnownColors.SystemIndicator1));
            }
        }

        /// <summary>
        /// Fixed indicator value, read back through GetColor once stored.
        /// </summary>
        public virtual Color SystemIndicator2
        {
            get
            {
                if (!HasColor(KnownColors.SystemIndicator2))
                {
                    // {sRGB} = 192, 000, 000
                    colors[KnownColors.SystemIndicator2] = Color.FromArgb(192, 000, 000);
                }

                return (GetColor(KnownColors.SystemIndicator2));
            }
        }

        /// <summary>
        /// Fixed; the note above gives the same channels with padded zeros.
        /// </summary>
        public virtual Color SystemIndicator3
        {
            get
            {
                if (!HasColor(KnownColors.SystemIndicator3))
                {
                    // {sRGB} = 000, 112, 192
                    colors[KnownColors.SystemIndicator3] = Color.FromArgb(000, 112, 192);
                }

                return (GetColor(KnownColors.SystemIndicator3));
            }
        }

        /// <summary>
        /// Fixed; written directly, with no classic or high-contrast branch.
        /// </summary>
        public virtual Color SystemIndicator4
        {
            get
            {
                if (!HasColor(KnownColors.SystemIndicator4))
                {
                    // {sRGB} = 000, 175, 000
                    colors[KnownColors.SystemIndicator4] = Color.FromArgb(000, 175, 000);
                }

                return (GetColor(KnownColors.SystemIndicator4));
            }
        }

        /// <summary>
        /// Here 066 is decimal 66, since C# has no octal literals.
        /// </summary>
        public virtual Color SystemIndicator5
        {
            get
            {
                if (!HasColor(KnownColors.SystemIndicator5))
                {
                    // {sRGB} = 066, 066, 000
                    colors[KnownColors.SystemIndicator5] = Color.FromArgb(066, 066, 000);
                }

                return (GetColor(KnownColors.SystemIndicator5));
            }
        }

        /// <summary>
        /// Here 048 is decimal 48. The value is fixed in all modes.
        /// </summary>
        public virtual Color SystemIndicator6
        {
            get
            {
                if (!HasColor(KnownColors.SystemIndicator6))
                {
                    // {sRGB} = 112, 048, 160
                    colors[KnownColors.SystemIndicator6] = Color.FromArgb(112, 048, 160);
                }

                return (GetColor(KnownColors.SystemIndicator6));
            }
        }

        /// <summary>
        /// Opaque black from components. Because Color equality also compares names, this is not ==
        /// to the named Color.Black.
        /// </summary>
        public virtual Color SystemIndicator7
        {
            get
            {
                if (!HasColor(KnownColors.SystemIndicator7))
                {
                    // {sRGB} = 000, 000, 000
                    colors[KnownColors.SystemIndicator7] = Color.FromArgb(000, 000, 000);
                }

                return (GetColor(KnownColors.SystemIndicator7));
            }
        }

        /// <summary>
        /// Fixed, the last of the eight directly written indicators.
        /// </summary>
        public virtual Color SystemIndicator8
        {
            get
            {
                if (!HasColor(KnownColors.SystemIndicator8))
                {
                    // {sRGB} = 215, 215, 000
                    colors[KnownColors.SystemIndicator8] = Color.FromArgb(215, 215, 000);
                }

                return (GetColor(KnownColors.SystemIndicator8));
            }
        }

        /// <summary>
        /// Alpha 39 over white, about 15 percent opaque (39 / 255 ≈ 0.15). Fixed in all modes and
        /// written directly.
        /// </summary>
        public virtual Color SystemIndicatorInnerBorder
        {
            get
            {
                if (!HasColor(KnownColors.SystemIndicatorInnerBorder))
                {
                    // {sRGB} = 39, 255, 255, 255
                    colors[KnownColors.SystemIndicatorInnerBorder] = Color.FromArgb(39, Color.FromArgb(255, 255, 255));
                }

                return (GetColor(KnownColors.SystemIndicatorInnerBorder));
            }
        }

        /// <summary>
        /// Goes through SetColor: themed gives (67, 67, 67), while classic and high contrast both
        /// give ControlDark. The ControlDark argument is evaluated twice before the call; the first
        /// evaluation caches it and the second hits the cache.
        /// </summary>
        public virtual Color SystemIndicatorOuterBorder
        {
            get
            {
                if (!HasColor(KnownColors.SystemIndicatorOuterBorder))
                {
                    SetColor(KnownColors.SystemIndicatorOuterBorder, Color.FromArgb(67, 67, 67), ControlDark, ControlDark);
                }

                return (GetColor(KnownColors.SystemIndicatorOuterBorder));
            }
        }

        /// <summary>
        /// Fixed opaque white from components; the tab button colors ignore every display flag
        /// except in the two text getters.
        /// </summary>
        public virtual Color TabButtonActiveGradient1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonActiveGradient1))
                {
                    // ARGB(255; 255; 255; 255)
                    colors[KnownColors.TabButtonActiveGradient1] = Color.FromArgb(255, 255, 255);
                }

                return colors[KnownColors.TabButtonActiveGradient1];
            }
        }

        /// <summary>
        /// Fixed; the note's leading 255 is the alpha that the three-argument FromArgb supplies.
        /// </summary>
        public virtual Color TabButtonActiveGradient2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonActiveGradient2))
                {
                    // ARGB(255; 196; 203; 214)
                    colors[KnownColors.TabButtonActiveGradient2] = Color.FromArgb(196, 203, 214);
                }

                return colors[KnownColors.TabButtonActiveGradient2];
            }
        }

        /// <summary>
        /// Fixed third active gradient stop.
        /// </summary>
        public virtual Color TabButtonActiveGradient3
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonActiveGradient3))
                {
                    // ARGB(255; 224; 229; 240)
                    colors[KnownColors.TabButtonActiveGradient3] = Color.FromArgb(224, 229, 240);
                }

                return colors[KnownColors.TabButtonActiveGradient3];
            }
        }

        /// <summary>
        /// Alpha 77 over white keeps white's channels and gives about 30 percent opacity (77 / 255
        /// ≈ 0.30).
        /// </summary>
        public virtual Color TabButtonActiveInner
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonActiveInner))
                {
                    // ARGB(77; 255; 255; 255)
                    colors[KnownColors.TabButtonActiveInner] = Color.FromArgb(77, Color.FromArgb(255, 255, 255));
                }

                return colors[KnownColors.TabButtonActiveInner];
            }
        }

        /// <summary>
        /// Fixed, with the same channels as TabButtonHoverOuter under a separate key.
        /// </summary>
        public virtual Color TabButtonActiveOuter
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonActiveOuter))
                {
                    // ARGB(255; 161; 169; 179)
                    colors[KnownColors.TabButtonActiveOuter] = Color.FromArgb(161, 169, 179);
                }

                return colors[KnownColors.TabButtonActiveOuter];
            }
        }

        /// <summary>
        /// Fixed opaque white, the same as TabButtonHoverGradient3.
        /// </summary>
        public virtual Color TabButtonHoverGradient1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonHoverGradient1))
                {
                    // ARGB(255; 255; 255; 255)
                    colors[KnownColors.TabButtonHoverGradient1] = Color.FromArgb(255, 255, 255);
                }

                return colors[KnownColors.TabButtonHoverGradient1];
            }
        }

        /// <summary>
        /// Fixed middle hover stop.
        /// </summary>
        public virtual Color TabButtonHoverGradient2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonHoverGradient2))
                {
                    // ARGB(255; 221; 229; 237)
                    colors[KnownColors.TabButtonHoverGradient2] = Color.FromArgb(221, 229, 237);
                }

                return colors[KnownColors.TabButtonHoverGradient2];
            }
        }

        /// <summary>
        /// Fixed; equal to the first hover stop.
        /// </summary>
        public virtual Color TabButtonHoverGradient3
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonHoverGradient3))
                {
                    // ARGB(255; 255; 255; 255)
                    colors[KnownColors.TabButtonHoverGradient3] = Color.FromArgb(255, 255, 255);
                }

                return colors[KnownColors.TabButtonHoverGradient3];
            }
        }

        /// <summary>
        /// Same 77-alpha white as TabButtonActiveInner, cached separately.
        /// </summary>
        public virtual Color TabButtonHoverInner
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonHoverInner))
                {
                    // ARGB(77; 255; 255; 255)
                    colors[KnownColors.TabButtonHoverInner] = Color.FromArgb(77, Color.FromArgb(255, 255, 255));
                }

                return colors[KnownColors.TabButtonHoverInner];
            }
        }

        /// <summary>
        /// Fixed hover outer color.
        /// </summary>
        public virtual Color TabButtonHoverOuter
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonHoverOuter))
                {
                    // ARGB(255; 161; 169; 179)
                    colors[KnownColors.TabButtonHoverOuter] = Color.FromArgb(161, 169, 179);
                }

                return colors[KnownColors.TabButtonHoverOuter];
            }
        }

        /// <summary>
        /// Fixed pressed fill.
        /// </summary>
        public virtual Color TabButtonPressedFill
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonPressedFill))
                {
                    // ARGB(255; 192; 199; 207)
                    colors[KnownColors.TabButtonPressedFill] = Color.FromArgb(192, 199, 207);
                }

                return colors[KnownColors.TabButtonPressedFill];
            }
        }

        /// <summary>
        /// Alpha 77 applied over (158, 167, 178), not over white, giving about 30 percent opacity
        /// of that gray.
        /// </summary>
        public virtual Color TabButtonPressedInner
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonPressedInner))
                {
                    // ARGB(77; 158; 167; 178)
                    colors[KnownColors.TabButtonPressedInner] = Color.FromArgb(77, Color.FromArgb(158, 167, 178));
                }

                return colors[KnownColors.TabButtonPressedInner];
            }
        }

        /// <summary>
        /// Fixed pressed outer color.
        /// </summary>
        public virtual Color TabButtonPressedOuter
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonPressedOuter))
                {
                    // ARGB(255; 142; 152; 163)
                    colors[KnownColors.TabButtonPressedOuter] = Color.FromArgb(142, 152, 163);
                }

                return colors[KnownColors.TabButtonPressedOuter];
            }
        }

        /// <summary>
        /// Outside high contrast it is opaque black, with alpha set explicitly by the four-argument
        /// FromArgb. High contrast gives SystemColors.ActiveCaptionText. Glass and theming are
        /// ignored.
        /// </summary>
        public virtual Color TabButtonTextActive
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonTextActive))
                {
                    colors[KnownColors.TabButtonTextActive] = !DisplayInformation.HighContrast ? Color.FromArgb(255, 0, 0, 0) : SystemColors.ActiveCaptionText;
                }

                return colors[KnownColors.TabButtonTextActive];
            }
        }

        /// <summary>
        /// Outside high contrast a fixed dark gray at 55; in high contrast
        /// SystemColors.ControlText.
        /// </summary>
        public virtual Color TabButtonTextInactive
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TabButtonTextInactive))
                {
                    colors[KnownColors.TabButtonTextInactive] = !DisplayInformation.HighContrast ? Color.FromArgb(255, 55, 55, 55) : SystemColors.ControlText;
                }

                return colors[KnownColors.TabButtonTextInactive];
            }
        }

        /// <summary>
        /// Outside high contrast it is opaque black. High contrast switches it to
        /// SystemColors.Window.
        /// </summary>
        public virtual Color TextColorBlack
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TextColorBlack))
                {
                    colors[KnownColors.TextColorBlack] = !DisplayInformation.HighContrast ? Color.FromArgb(255, 0, 0, 0) : SystemColors.Window;
                }

                return colors[KnownColors.TextColorBlack];
            }
        }

        /// <summary>
        /// The note lists alpha 255 first; the three-argument FromArgb supplies that alpha
        /// implicitly.
        /// </summary>
        public virtual Color Toggle1
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Toggle1))
                {
                    // ARGB(255; 235; 194, 112)
                    colors[KnownColors.Toggle1] = Color.FromArgb(235, 194, 112);
                }

                return colors[KnownColors.Toggle1];
            }
        }

        /// <summary>
        /// Here 000 is decimal 0. The value is fixed in all modes.
        /// </summary>
        public virtual Color Toggle2
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.Toggle2))
                {
                    // ARGB(255; 235; 157; 000)
                    colors[KnownColors.Toggle2] = Color.FromArgb(235, 157, 000);
                }

                return colors[KnownColors.Toggle2];
            }
        }

        /// <summary>
        /// Fixed bottom stop of the active node gradient.
        /// </summary>
        public virtual Color TreeNodeActiveGradientBottom
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeActiveGradientBottom))
                {
                    // ARGB( 255,   207, 228, 254)
                    colors[KnownColors.TreeNodeActiveGradientBottom] = Color.FromArgb(207, 228, 254);
                }

                return (colors[KnownColors.TreeNodeActiveGradientBottom]);
            }
        }

        /// <summary>
        /// Fixed top stop; paired with TreeNodeActiveGradientBottom, neither derived from the
        /// other.
        /// </summary>
        public virtual Color TreeNodeActiveGradientTop
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeActiveGradientTop))
                {
                    // ARGB( 255,   235, 244, 254)
                    colors[KnownColors.TreeNodeActiveGradientTop] = Color.FromArgb(235, 244, 254);
                }

                return colors[KnownColors.TreeNodeActiveGradientTop];
            }
        }

        /// <summary>
        /// White with alpha 77. FromArgb(alpha, baseColor) replaces the base's alpha and keeps its
        /// channels.
        /// </summary>
        public virtual Color TreeNodeActiveInner
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeActiveInner))
                {
                    // 30%
                    // ARGB( 77; 255; 255; 255)
                    colors[KnownColors.TreeNodeActiveInner] = Color.FromArgb(77, Color.FromArgb(255, 255, 255));
                }

                return colors[KnownColors.TreeNodeActiveInner];
            }
        }

        /// <summary>
        /// Fixed active outer color; the note omits the alpha that FromArgb sets to 255.
        /// </summary>
        public virtual Color TreeNodeActiveOuter
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeActiveOuter))
                {
                    // ARGB( 132, 172,221)
                    colors[KnownColors.TreeNodeActiveOuter] = Color.FromArgb(132, 172, 221);
                }

                return colors[KnownColors.TreeNodeActiveOuter];
            }
        }

        /// <summary>
        /// Fixed line color, the same in high contrast.
        /// </summary>
        public virtual Color TreeNodeHiddenNodesLine
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeHiddenNodesLine))
                {
                    // ARGB(189, 204, 224)
                    colors[KnownColors.TreeNodeHiddenNodesLine] = Color.FromArgb(189, 204, 224);
                }

                return colors[KnownColors.TreeNodeHiddenNodesLine];
            }
        }

        /// <summary>
        /// Fixed hover bottom stop.
        /// </summary>
        public virtual Color TreeNodeHoverGradientBottom
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeHoverGradientBottom))
                {
                    // ARGB(255; 235, 243, 253)
                    colors[KnownColors.TreeNodeHoverGradientBottom] = Color.FromArgb(235, 243, 253);
                }

                return (colors[KnownColors.TreeNodeHoverGradientBottom]);
            }
        }

        /// <summary>
        /// Fixed opaque white hover top stop.
        /// </summary>
        public virtual Color TreeNodeHoverGradientTop
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeHoverGradientTop))
                {
                    // ARGB(255; 255, 255, 255)
                    colors[KnownColors.TreeNodeHoverGradientTop] = Color.FromArgb(255, 255, 255);
                }

                return colors[KnownColors.TreeNodeHoverGradientTop];
            }
        }

        /// <summary>
        /// Same translucent white as the active and inactive inner colors, under its own key.
        /// </summary>
        public virtual Color TreeNodeHoverInner
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeHoverInner))
                {
                    // ARGB( 77; 255; 255; 255)
                    colors[KnownColors.TreeNodeHoverInner] = Color.FromArgb(77, Color.FromArgb(255, 255, 255));
                }

                return colors[KnownColors.TreeNodeHoverInner];
            }
        }

        /// <summary>
        /// Fixed hover outer color.
        /// </summary>
        public virtual Color TreeNodeHoverOuter
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeHoverOuter))
                {
                    // ARGB(255; 184, 214, 251)
                    colors[KnownColors.TreeNodeHoverOuter] = Color.FromArgb(184, 214, 251);
                }

                return colors[KnownColors.TreeNodeHoverOuter];
            }
        }

        /// <summary>
        /// Fixed inactive bottom stop at 229 per channel.
        /// </summary>
        public virtual Color TreeNodeInactiveGradientBottom
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeInactiveGradientBottom))
                {
                    // ARGB(255; 229, 229, 229)
                    colors[KnownColors.TreeNodeInactiveGradientBottom] = Color.FromArgb(229, 229, 229);
                }

                return (colors[KnownColors.TreeNodeInactiveGradientBottom]);
            }
        }

        /// <summary>
        /// Fixed inactive top stop at 248 per channel.
        /// </summary>
        public virtual Color TreeNodeInactiveGradientTop
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeInactiveGradientTop))
                {
                    // ARGB(255; 248, 248, 248)
                    colors[KnownColors.TreeNodeInactiveGradientTop] = Color.FromArgb(248, 248, 248);
                }

                return colors[KnownColors.TreeNodeInactiveGradientTop];
            }
        }

        /// <summary>
        /// Translucent white at alpha 77, as for the other inner tree node colors.
        /// </summary>
        public virtual Color TreeNodeInactiveInner
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeInactiveInner))
                {
                    // ARGB( 77; 255; 255; 255)
                    colors[KnownColors.TreeNodeInactiveInner] = Color.FromArgb(77, Color.FromArgb(255, 255, 255));
                }

                return colors[KnownColors.TreeNodeInactiveInner];
            }
        }

        /// <summary>
        /// Fixed 217 gray, the same channels as SelectedRowInactiveOuter.
        /// </summary>
        public virtual Color TreeNodeInactiveOuter
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeInactiveOuter))
                {
                    colors[KnownColors.TreeNodeInactiveOuter] = Color.FromArgb(217, 217, 217);
                }

                return colors[KnownColors.TreeNodeInactiveOuter];
            }
        }

        /// <summary>
        /// Outside high contrast, a fixed dark gray at 59; in high contrast
        /// SystemColors.ControlText.
        /// </summary>
        public virtual Color TreeNodeText
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.TreeNodeText))
                {
                    colors[KnownColors.TreeNodeText] = !DisplayInformation.HighContrast ? Color.FromArgb(255, 59, 59, 59) : SystemColors.ControlText;
                }

                return colors[KnownColors.TreeNodeText];
            }
        }

        /// <summary>
        /// Same three SetColor arguments as AttentionStyleText, so the two always hold equal
        /// values.
        /// </summary>
        public virtual Color UnfavorableStyleText
        {
            get { if (!HasColor(KnownColors.UnfavorableStyleText)) { SetColor(KnownColors.UnfavorableStyleText, Color.FromArgb(180, 1, 1), Color.FromArgb(180, 1, 1), SystemColors.ActiveBorder); } return GetColor(KnownColors.UnfavorableStyleText); }
        }

        /// <summary>
        /// Themed opaque white; classic SystemColors.Window. BackgroundWhite and ContentArea make
        /// the same choice under their own keys.
        /// </summary>
        public virtual Color White
        {
            get
            {
                if (!colors.ContainsKey(KnownColors.White))
                {
                    colors[KnownColors.White] = (DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) ? Color.FromArgb(255, 255, 255) : SystemColors.Window;
                }
                return (colors[KnownColors.White]);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Empties the cache so each property recomputes from the current DisplayInformation and
        /// SystemColors on its next read. Every entry goes at once, so derived colors such as
        /// CommandBarCrack or the KeyTip inactive set are rebuilt along with their sources.
        /// </summary>
        public void Clear()
        {
            colors.Clear();
        }

        #endregion

        #region Auxiliary Functions

        /// <summary>
        /// Handler removed from SystemEvents.UserPreferenceChanged in Dispose. It ignores the event
        /// category and drops every cached color, so the next reads reflect the current theme and
        /// contrast state.
        /// </summary>
        [SecuritySafeCritical]
        private void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            colors.Clear();
        }

        /// <summary>
        /// Handler removed from SystemEvents.DisplaySettingsChanged in Dispose. It does the same
        /// full reset, so colors chosen by flags such as LowResolution are re-evaluated on their
        /// next read.
        /// </summary>
        [SecuritySafeCritical]
        private void OnDisplaySettingsChanged(object sender, EventArgs e)
        {
            colors.Clear();
        }

        /// <summary>
        /// Turns an opacity into a ControlPaint.Light factor of 2 × (1 − opacity): 1 gives 0, 0.4
        /// gives 1.2, 0 gives 2. A lower opacity therefore passes a larger lightening factor.
        /// </summary>
        private static Color Fade(Color color, float opacity)
        {
            return (ControlPaint.Light(color, 2f * (1f - opacity)));
        }

        /// <summary>
        /// Wraps ContainsKey. It behaves the same as the direct ContainsKey checks in the other
        /// getters.
        /// </summary>
        private bool HasColor(KnownColors key)
        {
            return colors.ContainsKey(key);
        }

        /// <summary>
        /// Reads the dictionary by indexer, which throws KeyNotFoundException for an absent key.
        /// Callers first check HasColor and fill the entry on a miss.
        /// </summary>
        private Color GetColor(KnownColors key)
        {
            return colors[key];
        }

        /// <summary>
        /// True only for fully opaque colors whose red, green and blue are each below 10. Examples:
        /// (255, 9, 9, 9) is true; (255, 10, 0, 0) is false because 10 is not below 10; (254, 0, 0,
        /// 0) is false because alpha is not 255.
        /// </summary>
        private static bool IsNearBlack(Color color)
        {
            if (color.A == 255 && 10 > color.R && 10 > color.G && 10 > color.B)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Stores one of three candidates under key with fixed precedence: glass or theming first,
        /// then high contrast, then classic. A display that is both themed and high contrast
        /// therefore gets the themed value. The caller evaluates all three arguments before this
        /// runs, so any property passed in is read and cached even when not chosen.
        /// </summary>
        private void SetColor(KnownColors key, Color themed, Color classic, Color highContrast)
        {
            // Checked before HighContrast, so the high-contrast candidate is used only when glass
            // and theming are both off.
            if ((DisplayInformation.GlassEnabled || DisplayInformation.ThemingEnabled) == true)
            {
                colors[key] = themed;
                // Returning here keeps the later branches from overwriting the themed choice.
                return;
            }

            // Reached only with glass and theming both off.
            if (DisplayInformation.HighContrast == true)
            {
                colors[key] = highContrast;
                return;
            }

            // Reached only when glass, theming and high contrast are all off.
            colors[key] = classic;
        }

        #endregion
    }
}

#region Using

using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Microsoft.Win32;
using EvtaNex.Descriptor;

#endregion

namespace EvtaNex.DataModel
{
    /// <summary>
    /// Exposes system-level visual and accessibility information.
    /// </summary>
    
    public static class DisplayInformation
    {

        #region Constructors and Destructors

        /// <summary>
        /// Initializes the <see cref="DisplayInformation"/> class.
        /// </summary>
        static DisplayInformation()
        {            
            // Each cached value has its own lock, so filling one value never waits on another.
            // LowResolution reads BitsPerPixel while holding its own lock, and the two locks are
            // always taken in that order.
            _bitsPerPixelLock = new object();
            _glassEnabledLock = new object();
            _highContrastLock = new object();
            _themingEnabledLock = new object();
            _themeNameLock = new object();
            _lowResolutionLock = new object();
            _terminalServerLock = new object();
            _menuAccessKeysUnderlinedLock = new object();

           // These are static event subscriptions made once for the process. Either event clears
           // every cached value, so the next read queries the system again.
           SystemEvents.DisplaySettingsChanged += OnSystemEventsDisplaySettingsChanged;
           SystemEvents.UserPreferenceChanged += OnSystemEventsUserPreferenceChanged;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the bits per pixel.
        /// </summary>
        public static short BitsPerPixel
        {
            get
            {
                // Zero means not yet computed, so no separate flag is needed. If no screens are
                // found, the result stays 0 and the loop runs again on every read.
                if (_bitsPerPixel == 0)
                {
                    lock (_bitsPerPixelLock)
                    {
                        // The value is checked a second time inside the lock so that two threads
                        // racing past the first check compute it only once.
                        if (_bitsPerPixel == 0)
                        {
                            short tempBitsPerPixel = 0;

                            foreach (var screen in Screen.AllScreens)
                            {
                                // The result is the lowest depth across all monitors, so one 8-bit
                                // screen makes the whole desktop count as low depth. Example:
                                // screens at 32 and 16 give 16.
                                tempBitsPerPixel = tempBitsPerPixel != 0 ? (short)(Math.Min(screen.BitsPerPixel, tempBitsPerPixel)) : (short)screen.BitsPerPixel;
                            }

                            // The value is set only after the loop ends, so other threads never
                            // see a partial minimum.
                            _bitsPerPixel = tempBitsPerPixel;
                        }
                    }
                }

                return _bitsPerPixel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether glass is enabled.
        /// </summary>
        public static bool GlassEnabled
        {
            get
            {
                if (!_glassEnabledCached)
                {
                    lock (_glassEnabledLock)
                    {
                        if (!_glassEnabledCached)
                        {
                            var tempThemingEnabled = false;
                            try
                            {
                                // Where the composition entry point is missing, the exception is
                                // swallowed and glass is reported as off.
                                tempThemingEnabled = NativeMethods.IsCompositionActive();
                            }
                            catch (System.EntryPointNotFoundException)
                            { }

                            _glassEnabled = tempThemingEnabled;
                            // The flag is set after the value, so a reader that sees the flag also
                            // sees the value.
                            _glassEnabledCached = true;
                        }
                    }
                }

                return _glassEnabled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether high contrast is enabled.
        /// </summary>
        public static bool HighContrast
        {
            get
            {
                if (!_highContrastCached)
                {
                    lock (_highContrastLock)
                    {
                        if (!_highContrastCached)
                        {
                            _highContrast = SystemInformation.HighContrast;
                            _highContrastCached = true;
                        }
                    }
                }

                return _highContrast;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [low resolution].
        /// </summary>
        public static bool LowResolution
        {
            get
            {
                if (!_lowResolutionCached)
                {
                    lock (_lowResolutionLock)
                    {
                        if (!_lowResolutionCached)
                        {
                            // This reuses the cached BitsPerPixel, and a depth of 8 bits or less
                            // counts as low. A depth of 0, with no screens, also counts as low.
                            _lowResolution = BitsPerPixel <= 8;
                            _lowResolutionCached = true;
                        }
                    }
                }

                return _lowResolution;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the display line is drawn underneath access keys for menu commands.
        /// </summary>
        public static bool MenuAccessKeysUnderlined
        {
            get
            {
                if (!_menuAccessKeysUnderlinedCached)
                {
                    lock (_menuAccessKeysUnderlinedLock)
                    {
                        if (!_menuAccessKeysUnderlinedCached)
                        {
                            _menuAccessKeysUnderlined = SystemInformation.MenuAccessKeysUnderlined;
                            _menuAccessKeysUnderlinedCached = true;
                        }
                    }
                }

                return _menuAccessKeysUnderlined;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current session is a Terminal Server client session.
        /// </summary>
        /// <value><c>true</c> if [terminal server]; otherwise, <c>false</c>.</value>
        public static bool TerminalServer
        {
            get
            {
                if (!_terminalServerCached)
                {
                    lock (_terminalServerLock)
                    {
                        if (!_terminalServerCached)
                        {
                            _terminalServer = SystemInformation.TerminalServerSession;
                            _terminalServerCached = true;
                        }
                    }
                }

                return _terminalServer;
            }
        }

        /// <summary>
        /// Gets the name of the active theme.
        /// </summary>
        public static string ThemeName
        {
            get
            {
                if (!_themeNameCached)
                {
                    lock (_themeNameLock)
                    {
                        if (!_themeNameCached)
                        {
                            // A null theme name is also cached here, because only the flag marks
                            // the cache as filled.
                            _themeName = GetThemeName();
                            _themeNameCached = true;
                        }
                    }
                }

                return _themeName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether theming is enabled.
        /// </summary>
        public static bool ThemingEnabled
        {
            get
            {
                if (!_themingEnabledCached)
                {
                    lock (_themingEnabledLock)
                    {
                        if (!_themingEnabledCached)
                        {
                            // All three conditions must hold. Visual styles can be supported and
                            // turned on by the user while the application still renders without
                            // them.
                            var tempThemingEnabled = VisualStyleInformation.IsSupportedByOS && VisualStyleInformation.IsEnabledByUser && Application.RenderWithVisualStyles;
                            _themingEnabled = tempThemingEnabled;
                            _themingEnabledCached = true;
                        }
                    }
                }

                return _themingEnabled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether OS is vista or higher and Application is styled with Vista theme.
        /// </summary>
        public static bool VistaThemed
        {
            get
            {
                // Glass alone is enough. Otherwise theming must be on and the OS major version
                // must be 6 or above. This value is never cached, so it always reflects the
                // current cached inputs.
                if (GlassEnabled) return true;

                if (!ThemingEnabled) return false;

                return Environment.OSVersion.Version.Major >= 6;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clears the cache.
        /// </summary>
        private static void ClearCache()
        {
            // No locks are taken here, so a getter running at the same moment may cache a value
            // read before the change. For BitsPerPixel the value 0 itself acts as the flag.
            _bitsPerPixel = 0;
            _lowResolutionCached = false;
            _glassEnabledCached = false;
            _themingEnabledCached = false;
            _themeNameCached = false;
            _highContrastCached = false;
            _terminalServerCached = false;
            _menuAccessKeysUnderlinedCached = false;
        }

        /// <summary>
        /// Gets the name of the theme.
        /// </summary>
        /// <returns></returns>
        private static string GetThemeName()
        {
            // This returns null when theming is off, so callers of ThemeName must handle null.
            if (!ThemingEnabled) return null;

            // The same capacity is passed to the native call as each buffer's size, so the two
            // must stay in step.
            const int BufferSize = 255;

            var stringBuilderFileName = new System.Text.StringBuilder(BufferSize);
            var stringBuilderThemeName = new System.Text.StringBuilder(BufferSize);

            // A zero return from GetCurrentThemeName is treated as failure and passed to Evaluate
            // with a message.
            NativeMethodsHelper.Evaluate(
                NativeMethods.GetCurrentThemeName(stringBuilderFileName, BufferSize, stringBuilderThemeName, BufferSize, null, 0) != 0, EvtaNex.Descriptor.StringLiterals.NativeMethodGetCurrentThemeNameFailed);

            return stringBuilderThemeName.ToString();
        }

        /// <summary>
        /// Called when [system events display settings changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void OnSystemEventsDisplaySettingsChanged(object sender, EventArgs e)
        {
            ClearCache();
        }

        /// <summary>
        /// Called when [system events user preference changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Microsoft.Win32.UserPreferenceChangedEventArgs"/> instance containing the event data.</param>
        private static void OnSystemEventsUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            ClearCache();
        }

        #endregion

        #region Fields

        private static object _bitsPerPixelLock;
        private static object _themeNameLock;
        private static object _glassEnabledLock;
        private static object _themingEnabledLock;
        private static object _highContrastLock;
        private static object _lowResolutionLock;
        private static object _terminalServerLock;
        private static object _menuAccessKeysUnderlinedLock;

        /// <summary>
        /// Bits per pixel.
        /// </summary>
        private static short _bitsPerPixel;

        /// <summary>
        /// Caching the value of the glass enabled.
        /// </summary>
        private static bool _glassEnabledCached;

        /// <summary>
        /// Glass value.
        /// </summary>
        private static bool _glassEnabled;

        /// <summary>
        /// Caching high contrast value.
        /// </summary>
        private static bool _highContrastCached;

        /// <summary>
        /// High contrast value.
        /// </summary>
        private static bool _highContrast;

        /// <summary>
        /// Caching  the theming value.
        /// </summary>
        private static bool _themingEnabledCached;
        
        /// <summary>
        /// Caching the low resolution value.
        /// </summary>
        private static bool _lowResolutionCached;
        
        /// <summary>
        /// Low resolution value.
        /// </summary>
        private static bool _lowResolution;
        
        /// <summary>
        /// The theming value.
        /// </summary>
        private static bool _themingEnabled;

        /// <summary>
        /// Caching the theme name value.
        /// </summary>
        private static bool _themeNameCached;

        /// <summary>
        /// The theme name value.
        /// </summary>
        private static string _themeName;

        /// <summary>
        /// Caching the Terminal server session value.
        /// </summary>
        private static bool _terminalServerCached;

        /// <summary>
        /// The Terminal server session value.
        /// </summary>
        private static bool _terminalServer;

        /// <summary>
        /// Caching the menu access keys underlined value.
        /// </summary>
        private static bool _menuAccessKeysUnderlinedCached;

        /// <summary>
        /// The menu access keys underlined value.
        /// </summary>
        private static bool _menuAccessKeysUnderlined;

        #endregion

    }
}

/*
 * Exposes localized message strings as read-only static properties, and each one looks up a
 * resource whose key is the same text as the property name through Res.ResourceManager with
 * Res.Culture. Nothing is cached here: every read performs a fresh lookup, so a change to
 * Res.Culture takes effect on the next access. The keys are plain string literals that the
 * compiler does not check against the resource file, so a misspelt or missing key only shows up at
 * run time, as a null result from GetString. The class is internal, so only code in the same
 * assembly can read these strings.
 */
using System;
using System.Resources;
using System.Text;

namespace EvtaNex.Descriptor
{
    /// <summary>
    /// Resource string access.
    /// All string literals are organized and accessed within a strongly typed Resource object,
    /// following the initial design of Visual Studio. This class provides the interface to get
    /// runtime access to the strings (depending on Locale).
    /// 
    /// This class is used when an internal string is needed and cannot rely on string path names 
    /// to dynamically locate resources. This is faster.
    /// </summary>        
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    internal static class StringLiterals
    {
        /// <summary>
        /// When Res.Culture is null, ResourceManager.GetString uses the current UI culture, and
        /// when the key exists only in the neutral resources, that text is returned for any
        /// culture.
        /// </summary>
        internal static string ArgumentNullException
        {
            get { 
                return Res.ResourceManager.GetString("ArgumentNullException", Res.Culture);
            }
        }
        /// <summary>
        /// Renaming this property leaves the lookup intact because the key is the quoted literal,
        /// not the property name; changing the literal instead requires the same key to exist in
        /// the resource files.
        /// </summary>
        internal static string ArgumentOutOfRangeException
        {
            get { 
                return Res.ResourceManager.GetString("ArgumentOutOfRangeException", Res.Culture);
            }
        }
        internal static string BusinessFormObjectDisposedException
        {
            get
            {
                return Res.ResourceManager.GetString("BusinessFormObjectDisposedException", Res.Culture);
            }
        }
        /// <summary>
        /// This key and the row variant below are separate entries, so column and row range errors
        /// can carry different localized text.
        /// </summary>
        internal static string BusinessGridViewColumnIndexArgumentOutOfRangeException
        {
            get
            {
                return Res.ResourceManager.GetString("BusinessGridViewColumnIndexArgumentOutOfRangeException", Res.Culture);
            }
        }
        internal static string BusinessGridViewRowIndexArgumentOutOfRangeException
        {
            get
            {
                return Res.ResourceManager.GetString("BusinessGridViewRowIndexArgumentOutOfRangeException", Res.Culture);
            }
        }
        internal static string Exception_Already_Added
        {
            get { 
                return Res.ResourceManager.GetString("Exception_Already_Added", Res.Culture);
            }
        }
        internal static string Exception_Cannot_Be_Modified
        {
            get
            {
                return Res.ResourceManager.GetString("Exception_Cannot_Be_Modified", Res.Culture);
            }
        }
        internal static string Exception_Cannot_Color_Indexed_PixelFormat
        {
            get
            {
                return Res.ResourceManager.GetString("Exception_Cannot_Color_Indexed_PixelFormat", Res.Culture);
            }
        }
        internal static string Exception_CompositeGroupControlElement_NullNativeControl
        {
            get
            {
                return Res.ResourceManager.GetString("Exception_CompositeGroupControlElement_NullNativeControl", Res.Culture);
            }
        }
        /// <summary>
        /// No arguments are formatted in here, so if the resource text contains placeholders, the
        /// caller has to fill them, for example with string.Format.
        /// </summary>
        internal static string Exception_FocusGuard_Invalid
        {
            get
            {
                return Res.ResourceManager.GetString("Exception_FocusGuard_Invalid", Res.Culture);
            }
        }
        internal static string Exception_Index_Out_Of_Range
        {
            get
            {
                return Res.ResourceManager.GetString("Exception_Index_Out_Of_Range", Res.Culture);
            }
        }
        internal static string Exception_Readonly_Control_Collection
        {
            get
            {
                return Res.ResourceManager.GetString("Exception_Readonly_Control_Collection", Res.Culture);
            }
        }
        internal static string Exception_RowElement_Empty
        {
            get { 
                return Res.ResourceManager.GetString("Exception_RowElement_Empty", Res.Culture);
            }
        }
        /// <summary>
        /// This key and the next are looked up independently, so one can be present while the other
        /// returns null.
        /// </summary>
        internal static string Exception_RowElement_Spanning_Element1_Null
        {
            get
            {
                return Res.ResourceManager.GetString("Exception_RowElement_Spanning_Element1_Null", Res.Culture);
            }
        }
        internal static string Exception_RowElement_Spanning_Element2_Not_Null
        {
            get
            {
                return Res.ResourceManager.GetString("Exception_RowElement_Spanning_Element2_Not_Null", Res.Culture);
            }
        }
        internal static string Exception_Style_Readonly
        {
            get
            {
                return Res.ResourceManager.GetString("Exception_Style_Readonly", Res.Culture);
            }
        }
        /// <summary>
        /// The literal must match the resource entry exactly, underscores and case included under
        /// the default case-sensitive lookup; editing it here alone makes GetString return null.
        /// </summary>
        internal static string Font_Size_To_Big
        {
            get
            {
                return Res.ResourceManager.GetString("Font_Size_To_Big", Res.Culture);
            }
        }
        internal static string LayeredWindow_Error_BitmapFormat
        {
            get
            {
                return Res.ResourceManager.GetString("LayeredWindow_Error_BitmapFormat", Res.Culture);
            }
        }
        internal static string LookforFilterCurrentScopeArgumentException
        {
            get
            {
                return Res.ResourceManager.GetString("LookforFilterCurrentScopeArgumentException", Res.Culture);
            }
        }
        internal static string LookforFilterCurrentScopeArgumentNullException
        {
            get
            {
                return Res.ResourceManager.GetString("LookforFilterCurrentScopeArgumentNullException", Res.Culture);
            }
        }
        /// <summary>
        /// If a native-method message comes back null and is passed to
        /// NativeMethodsHelper.ProcessMessage, that method takes its null-or-empty branch: it
        /// writes nothing to debug listeners or the console and throws only when the exception flag
        /// for the current mode is set.
        /// </summary>
        internal static string NativeMethodEnumWindowsProcFailed
        {
            get
            {
                return Res.ResourceManager.GetString("NativeMethodEnumWindowsProcFailed", Res.Culture);
            }
        }
        internal static string NativeMethodFlashWindowExFailed
        {
            get
            {
                return Res.ResourceManager.GetString("NativeMethodFlashWindowExFailed", Res.Culture);
            }
        }
        internal static string NativeMethodGetCurrentThemeNameFailed
        {
            get
            {
                return Res.ResourceManager.GetString("NativeMethodGetCurrentThemeNameFailed", Res.Culture);
            }
        }
        internal static string NativeMethodMapWindowPointsFailed
        {
            get
            {
                return Res.ResourceManager.GetString("NativeMethodMapWindowPointsFailed", Res.Culture);
            }
        }
        internal static string NativeMethodReleaseDCFailed
        {
            get
            {
                return Res.ResourceManager.GetString("NativeMethodReleaseDCFailed", Res.Culture);
            }
        }
        internal static string NativeMethodUpdateLayeredWindowFailed
        {
            get
            {
                return Res.ResourceManager.GetString("NativeMethodUpdateLayeredWindowFailed", Res.Culture);
            }
        }
        /// <summary>
        /// Like every property here, this getter has no setter, so callers can change the text only
        /// through the resources or Res.Culture.
        /// </summary>
        internal static string NavigationElementRendererInvalidEnumArgumentException
        {
            get
            {
                return Res.ResourceManager.GetString("NavigationElementRendererInvalidEnumArgumentException", Res.Culture);
             }
        }
    }
}

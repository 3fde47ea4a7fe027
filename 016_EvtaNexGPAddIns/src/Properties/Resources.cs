/*
 * Exposes images and icons embedded in this assembly's resources as typed static properties. A
 * single ResourceManager is built on first access to the ResourceManager property, cached in a
 * static field and used for every lookup. Each property asks it for an object by a fixed resource
 * name, passing the Culture override, and casts the result to Bitmap or Icon. Setting Culture
 * before reading a property changes which localized entry is returned.
 */
namespace EvtaNex.GPAddIns.Properties
{
    using System.CodeDom.Compiler;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// These attributes mark the class as produced by the strongly typed resource builder and make
    /// the debugger step over its members.
    /// </summary>
    [
        global::System.Diagnostics.DebuggerNonUserCodeAttribute(),
        global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"),
        global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()
    ]
    internal class Resources
    {

        /// <summary>
        /// Null until the ResourceManager getter first runs; after that, every property reuses this
        /// instance.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null unless Culture is set; a null culture passed to GetObject makes the ResourceManager
        /// use the current thread's UI culture.
        /// </summary>
        private static System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// All members are static, so no instance is needed; the attribute silences the analysis
        /// warning about a constructor that nothing calls.
        /// </summary>
        [
            global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")
        ]
        internal Resources()
        {
        }
        [
            global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)
        ]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The check is not locked, so concurrent first reads may each build a manager;
                // whichever is stored last is kept, and later reads all see that one instance.
                if ((resourceMan == null))
                {
                    // The base name must match the embedded resources name inside
                    // typeof(Resources).Assembly; if no matching set is found, lookups throw
                    // MissingManifestResourceException rather than returning null.
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("EvtaNex.GPAddIns.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [
            global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)
        ]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            // Affects only later property reads; objects already returned keep the culture they
            // were loaded with.
            set
            {
                resourceCulture = value;
            }
        }
        internal static System.Drawing.Bitmap Field_Lookup
        {
            get
            {
                // A name missing from a found resource set makes GetObject return null, and the
                // cast then yields null rather than throwing; an entry of another type throws
                // InvalidCastException.
                object obj = ResourceManager.GetObject("Field_Lookup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ok_icon_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("ok_icon_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// refresh and search are stored as Icon, so callers that need a Bitmap must convert them,
        /// for example with ToBitmap.
        /// </summary>
        internal static System.Drawing.Icon refresh
        {
            get
            {
                object obj = ResourceManager.GetObject("refresh", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        internal static System.Drawing.Icon search
        {
            get
            {
                object obj = ResourceManager.GetObject("search", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        /// <summary>
        /// search1 is a separate Bitmap entry, independent of the search Icon above.
        /// </summary>
        internal static System.Drawing.Bitmap search1
        {
            get
            {
                object obj = ResourceManager.GetObject("search1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap selectedRecord
        {
            get
            {
                object obj = ResourceManager.GetObject("selectedRecord", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// The 128 and 64 pixel versions are distinct entries; the size is chosen by which property
        /// is read, since nothing here scales an image.
        /// </summary>
        internal static System.Drawing.Bitmap Settings_Backup_Sync_icon128x128
        {
            get
            {
                object obj = ResourceManager.GetObject("Settings_Backup_Sync_icon128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Settings_Backup_Sync_icon64x64
        {
            get
            {
                object obj = ResourceManager.GetObject("Settings_Backup_Sync_icon64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Toolbar_Cancel
        {
            get
            {
                object obj = ResourceManager.GetObject("Toolbar_Cancel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Toolbar_Clear
        {
            get
            {
                object obj = ResourceManager.GetObject("Toolbar_Clear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Toolbar_Delete
        {
            get
            {
                object obj = ResourceManager.GetObject("Toolbar_Delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Toolbar_New
        {
            get
            {
                object obj = ResourceManager.GetObject("Toolbar_New", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Toolbar_Post
        {
            get
            {
                object obj = ResourceManager.GetObject("Toolbar_Post", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Toolbar_Redisplay
        {
            get
            {
                object obj = ResourceManager.GetObject("Toolbar_Redisplay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// Another Icon entry, so it can be assigned directly where a form or window icon is
        /// expected.
        /// </summary>
        internal static System.Drawing.Icon DRAVONIX
        {
            get
            {
                object obj = ResourceManager.GetObject("DRAVONIX", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        /// <summary>
        /// The four VCR images are looked up independently; a missing one leaves only that property
        /// null.
        /// </summary>
        internal static System.Drawing.Bitmap VCR_First
        {
            get
            {
                object obj = ResourceManager.GetObject("VCR_First", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap VCR_Last
        {
            get
            {
                object obj = ResourceManager.GetObject("VCR_Last", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap VCR_Next
        {
            get
            {
                object obj = ResourceManager.GetObject("VCR_Next", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        /// <summary>
        /// Like every getter here, this one goes through the cached manager and the Culture value
        /// current at the time of the read.
        /// </summary>
        internal static System.Drawing.Bitmap VCR_Previous
        {
            get
            {
                object obj = ResourceManager.GetObject("VCR_Previous", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

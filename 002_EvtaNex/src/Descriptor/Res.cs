using System.Globalization;
using System.Resources;

namespace EvtaNex.Descriptor
{
    /// <summary>
    /// Strings of the embedded Res.resx that StringLiterals reads.
    /// </summary>
    internal static class Res
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null) resourceManager = new ResourceManager("EvtaNex.Descriptor.Res", typeof(Res).Assembly);
                return resourceManager;
            }
        }

        /// <summary>
        /// Culture for the look-ups; null means the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }
    }
}

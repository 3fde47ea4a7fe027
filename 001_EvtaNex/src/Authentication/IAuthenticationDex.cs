/*
 * COM-visible, string-only counterpart that offers the site name and key as plain strings and can
 * create a registration key.
 */
using System.Runtime.InteropServices;

namespace EvtaNex.Authentication
{
    [ComVisible(true)]
    [Guid("7D6CEE1D-E387-4FB2-9FC2-48CBB9657225")]
    public interface IAuthenticationDex
    {
        [DispId(1)]
        string SiteNameString { get; set; }
        [DispId(2)]
        string DravonixKeyString { get; set; }

        [DispId(3)]
        string CreateRegKey();
    }
}

/*
 * COM-visible connection settings: server, databases, user, password and connection string, plus
 * the last error number and message.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace EvtaNex
{
    [ComVisible(true)]
    [Guid("CEDAC054-D556-472D-9F99-C5FCCCA21D03")]
    public interface IConnClass
    {
        [DispId(1)]
        string Server { get; set; }
        [DispId(2)]
        string ErrMessage { get; set; }
        [DispId(3)]
        int ErrNumber { get; set; }
        [DispId(4)]
        string ConnStr { get; set; }
        /// <summary>
        /// The only member without a DispId, so its dispatch identifier is assigned automatically
        /// rather than fixed; a number given to it must avoid 1 to 8.
        /// </summary>
        SecureString SecuredConnectionString { get; set; }
        [DispId(5)]
        string Database { get; set; }
        [DispId(6)]
        string SysDatabase { get; set; }
        [DispId(7)]
        SecureString Password { get; set; }
        [DispId(8)]
        string User { get; set; }
    }
}

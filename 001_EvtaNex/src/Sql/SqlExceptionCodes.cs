using System.Security;
using EvtaNex.Attributes;
using EvtaNex.Common;
using EvtaNex.InterFaces;

namespace EvtaNex.Sql
{
    /// <summary>
    ///     SQL exception codes.
    /// </summary>
    public enum SqlExceptionCodes
    {
        /// <summary>
        /// The value itself is the error number, so do not renumber it.
        /// </summary>
        UserLoginNotExist = 15198
    }
}

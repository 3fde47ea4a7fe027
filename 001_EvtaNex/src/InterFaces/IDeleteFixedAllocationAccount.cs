/*
 * Carries two string keys, ACTNUMST and DISTACTNUMST, and UpdateIfExists as an int rather than a
 * bool.
 */
using EvtaNex.Common;

namespace EvtaNex.InterFaces
{
    public interface IDeleteFixedAllocationAccount
    {
        string ACTNUMST { get; set; }
        string DISTACTNUMST { get; set; }
        int UpdateIfExists { get; set; }

    }
}

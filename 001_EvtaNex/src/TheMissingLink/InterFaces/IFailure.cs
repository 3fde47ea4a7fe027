/*
 * Records a failed item with its KeyField, its VendCustNumber and the exception raised.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using Common = EvtaNex.Common;

    public interface IFailure
    {
        string KeyField { get; set; }

        string VendCustNumber { get; set; }

        Exception Ex { get; set; }
    }
}

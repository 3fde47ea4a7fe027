/*
 * Declares one method that takes a sequence number and the two maxima, maxGPSeqNumber and
 * maxEbrSeqnumber, all as decimals.
 */
using EvtaNex.Common.Descriptor;

namespace EzBankRec.Common.Interfaces
{
    public interface IApplication
    {
        decimal DetermineNextAdjustmentCMRecnum(decimal seqnumber, decimal maxGPSeqNumber, decimal maxEbrSeqnumber);
    }
}

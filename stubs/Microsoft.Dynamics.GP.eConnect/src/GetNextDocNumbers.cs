// Stand-in for Microsoft.Dynamics.GP.eConnect.GetNextDocNumbers and the enums its methods take.
// Each document kind has its own counter file in the stand-in folder (see StandInStore); a number is
// the counter value, with a short kind prefix except for journal entries.
using System;
using System.Globalization;

namespace Microsoft.Dynamics.GP.eConnect
{
    /// <summary>
    /// Hands out document numbers from one counter file per kind through StandInStore, not from the
    /// company database that eConnect reads. The connection string is only checked for being blank.
    /// Every number except a journal entry gets a fixed prefix and eight digits, for example
    /// PO00000001.
    /// </summary>
    public enum IncrementDecrement
    {
        Increment,
        Decrement
    }

    public enum IVDocType
    {
        Adjustment = 1,
        Variance = 2,
        Transfer = 3
    }

    public enum RMPaymentType
    {
        SalesInvoice = 1,
        DebitMemo = 3,
        FinanceCharge = 4,
        ServiceRepair = 5,
        Warranty = 6,
        CreditMemo = 7,
        Return = 8,
        Payment = 9
    }

    public enum SopType
    {
        Quote = 1,
        Order = 2,
        Invoice = 3,
        Return = 4,
        BackOrder = 5,
        FulfillmentOrder = 6
    }

    public class GetNextDocNumbers : IDisposable
    {
        public string GetNextGLJournalEntryNumber(IncrementDecrement incrementDecrement, string connectionString)
            => Next(connectionString, "GL", incrementDecrement).ToString(CultureInfo.InvariantCulture);

        public string GetNextIVNumber(IncrementDecrement incrementDecrement, IVDocType docType, string connectionString)
            => Format("IV", Next(connectionString, "IV_" + (int)docType, incrementDecrement));

        public string GetPMNextVoucherNumber(IncrementDecrement incrementDecrement, string connectionString)
            => Format("PM", Next(connectionString, "PM", incrementDecrement));

        public string GetNextPONumber(IncrementDecrement incrementDecrement, string connectionString)
            => Format("PO", Next(connectionString, "PO", incrementDecrement));

        public string GetNextPOPReceiptNumber(IncrementDecrement incrementDecrement, string connectionString)
            => Format("RCT", Next(connectionString, "RCT", incrementDecrement));

        public string GetNextRMNumber(IncrementDecrement incrementDecrement, RMPaymentType paymentType, string connectionString)
            => Format("RM", Next(connectionString, "RM_" + (int)paymentType, incrementDecrement));

        public string GetNextSOPNumber(IncrementDecrement incrementDecrement, string docTypeId, SopType sopType, string connectionString)
        {
            if (string.IsNullOrWhiteSpace(docTypeId))
                throw new eConnectException("No SOP document ID was given.");
            return Format("SOP", Next(connectionString, "SOP_" + (int)sopType + "_" + docTypeId.Trim(), incrementDecrement));
        }

        public void Dispose()
        {
        }

        private static long Next(string connectionString, string kind, IncrementDecrement incrementDecrement)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
                throw new eConnectException("No connection string was given.");
            return StandInStore.MoveCounter(kind, incrementDecrement == IncrementDecrement.Increment);
        }

        private static string Format(string prefix, long number) => prefix + number.ToString("D8", CultureInfo.InvariantCulture);
    }
}

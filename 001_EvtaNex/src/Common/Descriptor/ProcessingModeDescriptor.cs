/*
 * Defines batch sources with Description codes, processing modes and cash receipt kinds. Batch is
 * an alias of BatchMode (1) and Eft an alias of Cash (1), so each pair compares equal.
 */
using System.ComponentModel;

namespace EvtaNex.Common.Descriptor
{
    public enum BatchSourceTypes
    {
        [Description("RM_Cash")]
        RMCash,
        [Description("XRM_Cash")]
        RMCashRealTime,
        [Description("RM_Sales")]
        RMSales,
        [Description("XRM_Sales")]
        RMSalesRealTime,
    }

    public enum ProcessingModeTypes
    {
        None = 0,
        BatchMode,
        NonBatchMode,
        Batch = BatchMode
    }

    public enum CashReceiptTypes
    {
        Check = 0,
        Cash = 1,
        CreditCard = 2,
        Eft = 1
    }
}

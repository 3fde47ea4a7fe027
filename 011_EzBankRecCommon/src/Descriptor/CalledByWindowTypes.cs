using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// The window that started a bank file import.
    /// </summary>
    public enum CalledByWindowTypes
    {
        BankTransactionDepositsImport = 0,
        BankTransImport,
        CommanderWindow,
        ICalledByForm,
        MatchingWindow
    }
}

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Column names of the account number grid.
    /// </summary>
    public enum AccountLookupSqlFieldNamesTypes
    {
        AccountNumber = 0,
        DebitCredit,
        AccountItemNumber
    }
}

namespace EzBankRec.PAL
{
    /// <summary>
    /// Identifies the windows the main EzBankRec form can open.
    /// </summary>
    public enum EzBankRecWindowHandleTypes
    {
        DataEditor,
        PasswordVerificationForm, 
        PasswordManagementForm
    }
}

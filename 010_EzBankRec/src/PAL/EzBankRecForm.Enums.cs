namespace EzBankRec.PAL
{
    /// <summary>
    /// Identifies the windows the main EzBankRec form can open.
    /// </summary>
    public enum EzBankRecWindowHandleTypes
    {
        DataEditor,
        PasswordVerificationForm, 
        PasswordManagementForm,
        /// <summary>The master password check PasswordManagement opens (the slot PasswordVerificationForm frees).</summary>
        MasterPasswordVerification = PasswordVerificationForm,
        /// <summary>PasswordManagement in its parent, DataEditorForm (the slot ChildHandles.ChildPassword).</summary>
        PasswordManagement = 6
    }
}

namespace EvtaNex.Descriptor
{
    /// <summary>
    /// The Dex Window Type
    /// </summary>
    public enum DexWindowType
    {
        /// <summary>
        /// This is a primary window.
        /// </summary>
        Primary,
        /// <summary>
        /// This is a modal dialog.
        /// </summary>
        ModalDialog,
        /// <summary>
        /// This is a toolbar.
        /// </summary>
        Toolbar,
        /// <summary>
        /// This is a lookup window.
        /// </summary>
        Lookup,
        /// <summary>
        /// This is a modeless dialog window.
        /// </summary>
        ModelessDialog,
        /// <summary>
        /// This is a floating tool window.
        /// </summary>
        Palette,
        /// <summary>
        /// This is a wizard window.
        /// </summary>
        Wizard
    }
}

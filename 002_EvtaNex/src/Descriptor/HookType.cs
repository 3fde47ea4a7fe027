namespace EvtaNex.Descriptor
{
    /// <summary>
    ///  The global hook type.
    /// </summary>
    public enum HookType
    {
        JournalRecordHook,
        /// <summary>
        /// Explicit value; the members are not numbered in sequence.
        /// </summary>
        MouseHook = 7
    }
}

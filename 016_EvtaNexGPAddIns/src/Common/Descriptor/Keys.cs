namespace EvtaNex.Common.Descriptor
{
    /// <summary>
    /// Keys handed to the accounting client's licence check (GPConn.Init). They stay placeholders:
    /// no working key is kept here.
    /// </summary>
    internal static class Keys
    {
        internal const string GPKey1 = "<GP_KEY1>";
        internal const string GPKey2 = "<GP_KEY2>";
    }
}

// Plain stand-in for the outside assembly MessageBoxManager (relabels the buttons of the message
// boxes a program shows while it is registered): not a rebuild. It keeps the labels and whether
// they are registered; the message boxes themselves keep their normal button texts.
namespace System.Windows.Forms
{
    public static class MessageBoxManager
    {
        /// <summary>Label for the Yes button while registered.</summary>
        public static string Yes { get; set; } = "&Yes";

        /// <summary>Label for the No button while registered.</summary>
        public static string No { get; set; } = "&No";

        /// <summary>True between Register and Unregister.</summary>
        public static bool Registered { get; private set; }

        public static void Register() => Registered = true;

        public static void Unregister() => Registered = false;
    }
}

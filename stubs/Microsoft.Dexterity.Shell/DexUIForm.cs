// Plain stand-in for the accounting system desktop client's window base (Microsoft.Dexterity.Shell):
// not a rebuild. DexUIForm is an ordinary Windows Forms window; its button and label providers only
// take the calls the designer code makes and change nothing on screen.
using System.Windows.Forms;

namespace Microsoft.Dexterity.Shell
{
    /// <summary>Look a button is given by <see cref="DexButtonProvider.SetButtonType"/>.</summary>
    public enum DexButtonType
    {
        Toolbar,
        ToolbarWithSeparator,
        Field
    }

    /// <summary>Takes the button look the designer code sets; nothing visible changes.</summary>
    public class DexButtonProvider
    {
        public void SetButtonType(Button button, DexButtonType type)
        {
        }
    }

    /// <summary>Takes the label-to-field link the designer code sets; nothing visible changes.</summary>
    public class DexLabelProvider
    {
        public void SetLinkField(Label label, string fieldName)
        {
        }
    }

    /// <summary>Plain window the add-in windows derive from.</summary>
    public class DexUIForm : Form
    {
        protected DexButtonProvider dexButtonProvider = new DexButtonProvider();
        protected DexLabelProvider dexLabelProvider = new DexLabelProvider();
    }
}

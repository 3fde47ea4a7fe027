/*
 * Exposes the owning form, the text boxes for control field, control type, description and row id,
 * and the display-existing flag.
 */
using System.Windows.Forms;

namespace EvtaNex.InterFaces.Forms
{
    public interface IDexTypeFormControls
    {
        Form ParentControl { get; set; }

        TextBox txtContolField { get; set; }

        TextBox txtControlType { get; set; }

        TextBox txtDescription { get; set; }

        TextBox txtDexRowID { get; set; }

        bool _displayExistingRecord { get; set; }
    }
}

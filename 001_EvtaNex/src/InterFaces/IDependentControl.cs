/*
 * Links a WinForms control to object arrays of data listed as required and as invalid for it.
 */
using System.Windows.Forms;

namespace EvtaNex.InterFaces
{
    public interface IDependentControl
    {

        Control Control { get; set; }
        object[] InvalidData { get; set; }
        object[] RequiredData { get; set; }
    }
}

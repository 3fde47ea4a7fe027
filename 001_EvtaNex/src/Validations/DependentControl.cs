/*
 * Abstract base that stores a Control and two object arrays used when checking a co-dependent
 * control. It has no logic of its own.
 */
using System.ComponentModel;
using System.Windows.Forms;

using EvtaNex.InterFaces;

namespace EvtaNex.Validations
{
    public abstract class DependentControl :
        IDependentControl
    {
        public Control Control { get; set; }

        [Description("Data Required by the dependent control for error checking on the co-dependent control")]
        public object[] RequiredData { get; set; }

        [Description("If dependent control value is in the list, then fail the co-dependent control")]
        public object[] InvalidData { get; set; }
    }
}

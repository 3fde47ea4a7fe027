/*
 * Abstract base that holds the settings for checking one field. These are whether it is required,
 * its dependent controls, the control for error display, the message, the valid and invalid value
 * lists, and extra properties.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using EvtaNex.InterFaces;

namespace EvtaNex.Validations
{
    public abstract class RequiredProperties :
        IRequiredProperties
    {
        /// <summary>
        /// Default logic is on for every new instance unless a caller turns it off.
        /// </summary>
        public RequiredProperties() => ApplyDefualtLogic = true;

        [Description("On Validate will apply standard validation logic for the Type being validated.  Ex. IsNullOrEmpty() for strings.")]
        public bool ApplyDefualtLogic { get; set; }

        public bool Required { get; set; }

        public IDependentControl[] DependentControls { get; set; }

        public Control ErrorProviderControl { get; set; }

        public string ErrorMessage { get; set; }

        public object[] ValidData { get; set; }

        public object[] InValidData { get; set; }

        public Dictionary<object, object> ValidateProperties { get; set; }

        public override string ToString() => Shared.Common.PropertiesToString(this);
    }

}

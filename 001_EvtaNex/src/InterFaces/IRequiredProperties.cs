using System.Windows.Forms;
using EvtaNex.ConfigProcessing.InterFaces;

namespace EvtaNex.InterFaces
{
    /// <summary>
    ///     I/F for object class IRequiredControl which is designed to add functionality for a
    ///     control that requires input.
    /// </summary>
    public interface IRequiredProperties
    {
        #region Methods

        bool ApplyDefualtLogic
        {
            get;
            set;
        }
        /// <summary>
        /// Each dependent control carries its own required and invalid values.
        /// </summary>
        IDependentControl[] DependentControls
        {
            get; set;
        }
        string ErrorMessage
        {
            get; set;
        }
        Control ErrorProviderControl
        {
            get;
            set;
        }
        object[] InValidData
        {
            get;
            set;
        }
        bool Required
        {
            get;
            set;
        }

        object[] ValidData
        {
            get;
            set;
        }

        /// <summary>
        /// Keys compare with object Equals, and adding a duplicate key through Add throws.
        /// </summary>
        System.Collections.Generic.Dictionary<object, object> ValidateProperties { get; set; }

        #endregion
    }
}

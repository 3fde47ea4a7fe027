/*
 * Concrete selected-record result carrying a control code and control type as overrides of the
 * abstract base.
 */
namespace EvtaNex.Common.Models
{
    public class SelectedRecordResults : Abstracts.SelectedRecordResults
    {
        [Attributes.Ignore(false)]
        public override string ControlCode
        {
            get;
            set;
        }

        /// <summary>
        /// Both overrides carry Ignore(false) rather than inheriting whatever the base declares.
        /// </summary>
        [Attributes.Ignore(false)]
        public override int ControlType
        {
            get; set;
        }
        /// <summary>
        /// Chaining to this() runs the base constructor before both values are assigned.
        /// </summary>
        public SelectedRecordResults(string controlCode, int controlType) : this()
        {
            this.ControlCode = controlCode;
            this.ControlType = controlType;
        }
        public SelectedRecordResults() : base()
        {

        }
    }
}

/*
 * A lookup result row holding the chosen record's control code, an int record type when one
 * applies, its description and an object array for extra data. The code and type have the same
 * string and int types as the key of IDexTypeForm2.DisplayExistingRecord.
 */
using System.Xml.Serialization;

namespace EvtaNex.InterFaces
{
    public interface ILookupResultSet
    {
        [System.ComponentModel.Description("The record control field.")]
        string ControlCode { get; set; }

        [System.ComponentModel.Description("If the record is of the nature that requires a record type, populate this with the record type, (RMDTYPAL for example)")]
        int ControlType { get; set; }

        [System.ComponentModel.Description("A Description of the Control type data.")]
        string Description { get; set; }

        [System.ComponentModel.Description("Put any other data into this container to pass along.")]
        object[] Data { get; set; }
    }
}

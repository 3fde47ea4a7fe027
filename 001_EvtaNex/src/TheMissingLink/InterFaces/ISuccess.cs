/*
 * Contract pairing a key field value with a control number, both strings.
 */
namespace EvtaNex.TheMissingLink.InterFaces {

    public interface ISuccess {
        string KeyField { get; set; }
        string ControlNumber { get; set; }
    }

}

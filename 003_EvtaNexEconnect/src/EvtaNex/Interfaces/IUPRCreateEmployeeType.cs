/*
 * Contract pairing an eConnect employee-creation payload with an untyped Data object.
 */
using Microsoft.Dynamics.GP.eConnect.Serialization;

namespace EvtaNex.Interfaces
{
    public interface IUPRCreateEmployeeType
    {
        UPRCreateEmployeeType UPRCreateEmployeeType { get; set; }
        object Data { get; set; }
    }
}

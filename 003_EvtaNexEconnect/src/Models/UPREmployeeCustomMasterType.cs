/*
 * Pairs an eConnect employee-creation record with an untyped object carrying extra data.
 */
using Microsoft.Dynamics.GP.eConnect.Serialization;
using EvtaNex.Interfaces;

namespace EvtaNex.Econnect.Models
{
    public class UPREmployeeCustomMasterType : IUPRCreateEmployeeType
    {
        public UPRCreateEmployeeType UPRCreateEmployeeType { get; set; }
        public object Data { get; set; }
    }
}

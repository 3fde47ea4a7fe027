/*
 * Pairs an eConnect vendor master record with its applied items. The constructor starts the list
 * empty, so callers can add items without a null check unless the list is later replaced.
 */
using System.Collections.Generic;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using EvtaNex.Shared;

namespace EvtaNex.Econnect.Models
{
    [System.Serializable]
    public class PMVendorsWithApplieds
    {
        public PMVendorMasterType PMVendorMasterType { get; set; }
        public List<PMAppliedItem> AppliedItems { get; set; } 

        public PMVendorsWithApplieds()
        {
            AppliedItems = new List<PMAppliedItem>();
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}

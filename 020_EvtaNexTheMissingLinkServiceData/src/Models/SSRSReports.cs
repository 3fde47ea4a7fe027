/*
 * Plain settings types: a report server URL with a list of reports, each pairing a ReportTypes
 * value with a name. The list starts empty, and ToString lists the property values.
 */
using System.Collections.Generic;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.Service.Descriptor;

namespace EvtaNex.TheMissingLink.Service.DataModel.Models
{
    public class SSRSReports
    {
        public string ServerURL { get; set; }

        public List<Reports> Reports { get; set; }

        public SSRSReports()
        {
            Reports = new List<Reports>();
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }

    public class Reports
    {
        public ReportTypes ReportType { get; set; }
        public string ReportName { get; set; }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}

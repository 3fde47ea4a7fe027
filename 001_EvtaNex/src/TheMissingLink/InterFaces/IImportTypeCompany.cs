/*
 * Names a company, by CompanyID, that an import type may run for, with an Active flag.
 * IImportType.Companies holds these entries.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IImportTypeCompany : ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        [Attributez.XDravonixSerialize( "Active" )]
        bool Active { get; set; }

        [Attributez.XDravonixSerialize( "CompanyID" )]
        string CompanyID { get; set; }
    }
}

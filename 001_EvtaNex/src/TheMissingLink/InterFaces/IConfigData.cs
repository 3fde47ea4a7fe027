/*
 * Extends the configuration-processing IConfigData contract with this program's processor timing,
 * import instructions, SMTP settings and an email switch. It also adds debug-mode, cloning and
 * both serialization contracts.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;

    using System.Xml.Serialization;

    using EvtaNex.ConfigProcessing;
    using EvtaNex.ConfigProcessing.InterFaces;
    using EvtaNex.InterFaces;

    using Attributez = EvtaNex.Attributes;
    using Common = EvtaNex.Common;

    public interface IConfigData : EvtaNex.ConfigProcessing.IConfigData, EvtaNex.ConfigProcessing.InterFaces.IDebugMode, ICloneable, IXDravonixSerializable, IXmlSerializable
    {
        IProcessor Processor { get; set; }

        [System.ComponentModel.Description("Contains the Import instructions")]
        IProcessing Processing { get; set; }

        EvtaNex.InterFaces.ISmtp Smtp { get; set; }

        bool SendEmails { get; set; }

        /// <summary>
        /// ICloneable also declares this member, so one public Clone method in an implementing
        /// class satisfies both.
        /// </summary>
        object Clone();
    }
}

/*
 * Event payload from a reader: a ControlField string, an XElement of data and a status value, none
 * of which the constructor sets.
 */
using System;
using System.Xml.Linq;

using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.TheMissingLink.EventArgz
{
    public class ReaderEventArgs : EventArgs
    {
        #region ** Constructors  **
        public ReaderEventArgs()
        {
        }
        #endregion
        #region ** Properties **
        public string ControlField { get; set; }

        public XElement Data { get; set; }

        public Common.Descriptor.StatusTypes Status { get; set; }
        #endregion
    }
}

/*
 * Event payload pairing an XML document with an untyped argument array; both stay null until a
 * caller sets them.
 */
using System;
using System.Xml;

namespace EvtaNex.TheMissingLink.EventArgz
{
    public class EconnectDocumentArgs : EventArgs
    {
        #region ** Constructor **
        public EconnectDocumentArgs()
        {

        }
        #endregion
        #region ** Properties **
        public XmlDocument Document { get; set; }

        public object[] Args { get; set; }
        #endregion
    }
}

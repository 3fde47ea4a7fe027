/*
 * Event payload for document errors: the XML document, a message, an untyped data object and an
 * argument array, each null until set.
 */
using System;
using System.Xml;

namespace EvtaNex.TheMissingLink.EventArgz
{
    public class EconnectDocumentErrorArgs : EventArgs
    {
        #region ** Constructor **
        public EconnectDocumentErrorArgs()
        {

        }
        #endregion
        #region ** Properties **
        public XmlDocument Document { get; set; }

        public string Message { get; set; }

        public object Data { get; set; }

        public object[] Args { get; set; }
        #endregion
    }
}

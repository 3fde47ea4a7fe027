/*
 * Sources a conversion can start from: a file or an XElement.
 */
namespace EvtaNex.Xml.Abstracts {
    public enum XConversiontType {
        FromFile,
        FromXElement,
    }
}

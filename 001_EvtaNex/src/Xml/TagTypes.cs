/*
 * Kinds of XML tag: element, attribute or node.
 */
using System;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.Xml {
    public enum TagTypes {
        Element,
        Attribute,
        Node,
    }
}

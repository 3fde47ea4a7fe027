/*
 * The kinds of chunk an HTML text is split into: text, opening tag, closing tag, comment and
 * script.
 */
namespace EvtaNex.HTML
{
    public enum HTMLchunkType
    {
        Text,
        OpenTag,
        CloseTag,
        Comment,
        Script
    }
}

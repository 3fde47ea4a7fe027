/*
 * Exposes one RequiredProperties object that implementers can get and replace.
 */
using EvtaNex.Common;

namespace EvtaNex.Abstracts
{
    public interface ITags
    {
        RequiredProperties RequiredObj { get; set; }
    }
}

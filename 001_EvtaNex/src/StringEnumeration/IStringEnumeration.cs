/*
 * Requires only ToString, which every class inherits publicly, so any class satisfies it.
 */
namespace EvtaNex.StringEnumeration
{
    public interface IStringEnumeration
    {
        string ToString();
    }

}

/*
 * Internal enum of four mouse interaction states, numbered 0 to 3 by default.
 */
namespace EvtaNex.Descriptor
{
    internal enum MouseStatus
    {
        Normal,
        Enter,
        Click,
        ClickEnter
    }
}

using System.Runtime.InteropServices;

namespace EvtaNex.Descriptor
{
    /// <summary>
    /// COM source (events) interface of ErrHandler; it raises no events yet.
    /// </summary>
    [Guid("0C8B5E2A-6F1D-4C3B-9A7E-2D4F8B1C6E35")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ErrHandlerEvents
    {
    }
}

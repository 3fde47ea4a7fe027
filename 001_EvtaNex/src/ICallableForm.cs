/*
 * Form contract that holds its ICallingForm parent and a close handler.
 */
namespace EvtaNex
{
    public interface ICallableForm
    {
        ICallingForm ParentFormObject { get; set; }

        void HandleClose();
    }
}

/*
 * Form contract that keeps its child forms' window handles and a method that sets them up.
 */
using System;

namespace EvtaNex
{
    public interface ICallingForm
    {
        IntPtr[] ChildFormWindowHandle { get; set; }

        void SetupChildrenWindowHandles();
    }
}

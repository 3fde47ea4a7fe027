/*
 * Declares a P/Invoke binding to the Win32 GetCaretPos function, which returns the caret position
 * in client coordinates.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvtaNex.CustomControls
{
    public class WinApi
    {
        [DllImport("user32.dll", EntryPoint = "GetCaretPos")]
        public extern static bool GetCaretPos(out Point lpPoint);
    }
}

/*
 * Declares the Windows message, theme and composition calls through platform invoke, together with
 * the MSG structure and PeekMessage flag values they use.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace EvtaNex.DataModel
{
    /// <summary>
    /// Windows API calls of the layout strategies and DisplayInformation.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Message taken from the thread's queue by PeekMessage.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct MSG
        {
            /// <summary>
            /// Field order follows the Win32 MSG layout, which sequential marshaling depends on. X
            /// and Y stand for its POINT member.
            /// </summary>
            public IntPtr HWnd;
            public int Msg;
            public IntPtr WParam;
            public IntPtr LParam;
            public int Time;
            public int X;
            public int Y;
        }

        /// <summary>
        /// Whether PeekMessage leaves the message in the queue.
        /// </summary>
        internal enum PeekMessageOption
        {
            PM_NOREMOVE = 0,
            PM_REMOVE = 1
        }

        /// <summary>
        /// With both filter bounds set to 0, every message is examined. SetLastError lets
        /// Marshal.GetLastWin32Error report why a call failed.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        internal static extern bool PeekMessage(ref MSG msg, IntPtr hWnd, int messageFilterMin, int messageFilterMax, PeekMessageOption flags);

        /// <summary>
        /// HandleRef keeps the object that owns the handle alive until the call returns.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        internal static extern bool PostMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        internal static extern bool PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("uxtheme.dll", ExactSpelling = true)]
        internal static extern bool IsCompositionActive();

        /// <summary>
        /// Each buffer's capacity is passed in characters. The int returned is an HRESULT, which is
        /// 0 on success.
        /// </summary>
        [DllImport("uxtheme.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern int GetCurrentThemeName(StringBuilder pszThemeFileName, int dwMaxNameChars, StringBuilder pszColorBuff, int cchMaxColorChars, StringBuilder pszSizeBuff, int cchMaxSizeChars);
    }
}

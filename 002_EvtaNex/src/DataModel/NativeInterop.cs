/*
 * Collects Win32 declarations for window message handling and theme-aware drawing: message,
 * activation and hit-test constants, P/Invoke entry points into user32, gdi32 and uxtheme, and
 * structs laid out like their native counterparts. Callers pass window handles and read results
 * through return values, out parameters or a LASTINPUTINFO object whose size field they fill in
 * first. Themes groups the visual-style calls with a helper that reads color depth from a Graphics
 * device context, and DexColors holds a table of integer color indices. Nothing is stored apart
 * from the LASTINPUTINFO size, which is computed once.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EvtaNex.DataModel
{
    internal class NativeInterop
    {
        /// <summary>
        /// Flag for GetAncestor that asks for the parent window, as opposed to the root or the root
        /// owner.
        /// </summary>
        internal const uint GA_PARENT = 1;
        /// <summary>
        /// Sent when the user clicks a window that is not active; the handler's return value, one
        /// of the MA_ codes below, decides whether activation happens.
        /// </summary>
        internal const int WM_MOUSEACTIVATE = 0x21;
        internal const int WM_NCACTIVATE = 0x86;
        /// <summary>
        /// The command arrives in wParam, such as SC_CLOSE below; the system uses the low four bits
        /// of wParam itself, so comparisons mask it with 0xFFF0.
        /// </summary>
        internal const int WM_SYSCOMMAND = 0x112;
        /// <summary>
        /// Written in decimal (16 is 0x10). Unlike DestroyWindow, this message goes through the
        /// window's close handling, which can still cancel it.
        /// </summary>
        internal const int WM_CLOSE = 16;
        internal const int WM_CHAR = 0x102;
        internal const int WM_DESTROY = 0x2;
        internal const int WM_PARENTNOTIFY = 0x210;
        internal const int WM_CREATE = 0x1;
        internal const int WM_ACTIVATE = 0x6;
        internal const int WM_ACTIVATEAPP = 28;
        /// <summary>
        /// Decimal forms: 513 is 0x201 and 516 is 0x204; lParam carries the client-area cursor
        /// position.
        /// </summary>
        internal const int WM_LBUTTONDOWN = 513;            // [C#]
        internal const int WM_RBUTTONDOWN = 516;             // [C#]
        /// <summary>
        /// lParam points to a MINMAXINFO block, declared below, which the handler may edit to limit
        /// the maximized and tracking sizes.
        /// </summary>
        internal const int WM_GETMINMAXINFO = 0x0024;
        internal const int WM_NCLBUTTONDOWN = 0x00A1;
        internal const int WM_WINDOWPOSCHANGING = 0x46;
        /// <summary>
        /// The handler answers with one of the HT codes below to say which part of the window lies
        /// under the cursor.
        /// </summary>
        internal const int WM_NCHITTEST = 0x0084;
        /// <summary>
        /// Message numbers below WM_USER (0x400, 1024) belong to the system; the private messages
        /// that follow sit above it.
        /// </summary>
        internal const int WM_USER = 0x400;
        internal const int MY_ACTIVATE_EVT = 1281;          // [ WM_USER + 257. no problem, it's user defined]
        /// <summary>
        /// 1296, 1297 and 1298 are WM_USER plus 272, 273 and 274; because they are private, they
        /// mean something only to windows whose handlers test for them, and each must stay distinct
        /// from the others.
        /// </summary>
        internal const int MY_PULLFOCUS = 1296;
        internal const int MY_CONTROL_SELECT = 1297;
        internal const int MY_ACTIVATE_EVT_WC1 = 1298;
        /// <summary>
        /// Passed to PeekMessage so the message it returns is also taken off the queue; with 0
        /// instead, the message would stay there.
        /// </summary>
        internal const int PM_REMOVE = 1;
        /// <summary>
        /// Value of the low word of wParam in WM_ACTIVATE when the window is activated by some
        /// means other than a mouse click.
        /// </summary>
        internal const int WA_ACTIVE = 1;
        /// <summary>
        /// Return values for WM_MOUSEACTIVATE: both keep the window inactive; the first still
        /// delivers the click, and the second also discards the mouse message.
        /// </summary>
        internal const int MA_NOACTIVATE = 3;
        internal const int MA_NOACTIVATEANDEAT = 4;
        /// <summary>
        /// HTERROR (-2) makes the default handling beep, and HTNOWHERE (0) means the point hits
        /// nothing.
        /// </summary>
        internal const int HTERROR = -2;
        internal const int HTNOWHERE = 0;
        /// <summary>
        /// Returned from WM_NCHITTEST, the values 10 to 17 make the system treat the point as a
        /// sizing border and start a resize drag from that edge or corner.
        /// </summary>
        internal const int HTLEFT = 10;
        internal const int HTRIGHT = 11;
        internal const int HTTOP = 12;
        internal const int HTTOPLEFT = 13;
        internal const int HTTOPRIGHT = 14;
        internal const int HTBOTTOM = 15;
        internal const int HTBOTTOMLEFT = 16;
        internal const int HTBOTTOMRIGHT = 17;
        internal const int SC_CLOSE = 0xF060;

        /// <summary>
        /// Despite its name, the Win32 CloseWindow minimizes the window; it neither sends WM_CLOSE
        /// nor destroys it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CloseWindow")]
        internal static extern bool CloseWindow(IntPtr hWnd);

        /// <summary>
        /// Destroys the window at once, without WM_CLOSE handling; Win32 allows this only from the
        /// thread that created the window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DestroyWindow")]
        internal static extern bool DestroyWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetAncestor")]
        internal static extern IntPtr GetAncestor(IntPtr hwnd, uint gaFlags);

        /// <summary>
        /// Private, so within this class it is reached only through Themes.GetColorDepth.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        private static extern int GetDeviceCaps(IntPtr hdc, int x);

        /// <summary>
        /// The caller must set cbSize to LASTINPUTINFO.SizeOf before the call, or it fails; on
        /// success dwTime holds the tick count of the last keyboard or mouse input.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetLastInputInfo")]
        internal static extern bool GetLastInputInfo(LASTINPUTINFO plii);

        /// <summary>
        /// Tells whether the handle still names an existing window; a handle value can be reused
        /// after its window is destroyed.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "IsWindow")]
        internal static extern bool IsWindow(IntPtr hWnd);

        /// <summary>
        /// SetLastError = true, as on PeekMessage and PostMessage, makes Marshal.GetLastWin32Error
        /// meaningful after a false result; the other imports here do not set it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MoveWindow", SetLastError = true)]
        internal static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

        /// <summary>
        /// Returns at once rather than waiting, and true means msg was filled. Filter bounds of 0
        /// and 0 accept every message, and flags such as PM_REMOVE decide whether it leaves the
        /// queue.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PeekMessage", SetLastError = true)]
        internal static extern bool PeekMessage(out PeekMsg msg, IntPtr hWnd, uint messageFilterMin, uint messageFilterMax, uint flags);

        /// <summary>
        /// Queues the message and returns without waiting for the target to handle it; false means
        /// it could not be queued.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage", SetLastError = true)]
        internal static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Blocks until the target window procedure has processed the message, then returns that
        /// procedure's result.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        internal static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Returns the handle that had focus before, or IntPtr.Zero; Win32 accepts only windows
        /// attached to the calling thread's message queue.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetFocus")]
        internal static extern IntPtr SetFocus(IntPtr hWnd);

        /// <summary>
        /// hWndInsertAfter sets the Z-order position, and uFlags select which of position, size and
        /// Z order are applied.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// A class rather than a struct, so GetLastInputInfo receives it by reference without ref
        /// and writes dwTime back into the same object.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class LASTINPUTINFO
        {
            /// <summary>
            /// Computed once in the static constructor from the instance fields only, two ints, so
            /// it is 8; static fields take no space in the native layout.
            /// </summary>
            public static readonly int SizeOf;
            public int cbSize;
            public int dwTime;

            static LASTINPUTINFO()
            {
                SizeOf = Marshal.SizeOf(typeof(LASTINPUTINFO));
            }
        }

        /// <summary>
        /// Visual-style calls from uxtheme: a handle from OpenThemeData is used with GetThemeColor
        /// and released with CloseThemeData.
        /// </summary>
        internal class Themes
        {
            /// <summary>
            /// Closes the theme.
            /// </summary>
            /// <param name="hTheme">The theme handle.</param>
            [DllImport("uxtheme.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
            public extern static int CloseThemeData(IntPtr hTheme);

            /// <summary>
            /// Gets the current theme name
            /// </summary>
            /// <param name="stringThemeName">Name of the theme file.</param>
            /// <param name="lengthThemeName">Length of the theme file name.</param>
            /// <param name="stringColorName">Name of the color scheme in use / empty-string if <c>LengthColorName</c> is zero.</param>
            /// <param name="lengthColorName">Length of the color scheme name / zero means client does not want color scheme name.</param>
            /// <param name="stringSizeName">Name of the size name / empty-string if <c>LengthSizeName</c> is zero.</param>
            /// <param name="lengthSizeName">Length of the size name.</param>
            [DllImport("uxtheme", ExactSpelling = true, CharSet = CharSet.Unicode)]
            public extern static int GetCurrentThemeName(StringBuilder stringThemeName, int lengthThemeName, StringBuilder stringColorName, int lengthColorName, StringBuilder stringSizeName, int lengthSizeName);

            /// <summary>
            /// Gets the color value for the Visual Style (theme).
            /// </summary>
            /// <param name="hTheme">The theme handle.</param>
            /// <param name="iPartId">The part id.</param>
            /// <param name="iStateId">The state id.</param>
            /// <param name="iPropId">The property id.</param>
            /// <param name="pColor">Color of the out.</param>
            [DllImport("uxtheme", ExactSpelling = true)]
            public extern static int GetThemeColor(IntPtr hTheme, int iPartId, int iStateId, int iPropId, out uint pColor);

            /// <summary>
            /// Returns nonzero when visual styles are on and 0 otherwise, so the int must be
            /// compared with 0 rather than used as a bool.
            /// </summary>
            [DllImport("uxtheme", ExactSpelling = true)]
            public extern static int IsThemeActive();

            /// <summary>
            /// Returns IntPtr.Zero when no theme is active or no class in classList matches; a
            /// nonzero handle needs a matching CloseThemeData.
            /// </summary>
            [DllImport("uxtheme.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
            public extern static IntPtr OpenThemeData(IntPtr hWnd, string classList);

            /// <summary>
            /// Reads the bits per pixel of the device behind g, such as 32 on a true-color display.
            /// </summary>
            internal static long GetColorDepth(Graphics g)
            {
                // While the HDC is held, g must not be used for drawing; the ReleaseHdc below ends
                // that.
                IntPtr hdc = g.GetHdc();
                // HTTOP is 12, which as a GetDeviceCaps index is BITSPIXEL; the int result widens
                // to long.
                long colorDepth = NativeInterop.GetDeviceCaps(hdc, HTTOP);
                g.ReleaseHdc(hdc);
                return colorDepth;
            }
        }

        /// <summary>
        /// Integer color indices in one shared space, written in a mix of hex and decimal; the
        /// values run from 0x40 to 0xff, and MAX_SYSCOLORS (0x100) is one past the highest.
        /// </summary>
        public class DexColors
        {
            internal const int DT_SYSCOLOR_ACTIVE_BORDER = 0x4d;
            internal const int DT_SYSCOLOR_ACTIVE_TITLE_BAR = 0x4e;
            internal const int DT_SYSCOLOR_ACTIVE_TITLE_BAR_TEXT = 0x4f;
            /// <summary>
            /// The decimal entries in this table convert as 70 = 0x46, 80 = 0x50, 90 = 0x5a, 100 =
            /// 0x64, 110 = 0x6e, 120 = 0x78, 130 = 0x82 and 250 = 0xfa, which helps when checking
            /// for gaps or clashes.
            /// </summary>
            internal const int DT_SYSCOLOR_APPLICATION_WORKSPACE = 80;
            internal const int DT_SYSCOLOR_BUTTON_BORDER = 0x66;
            internal const int DT_SYSCOLOR_BUTTON_TEXT = 0x51;
            internal const int DT_SYSCOLOR_CONTROL_AREA = 0x41;
            internal const int DT_SYSCOLOR_CONTROL_AREA_GRADIENT_BEGIN = 0x70;
            internal const int DT_SYSCOLOR_CONTROL_AREA_GRADIENT_END = 0x72;
            internal const int DT_SYSCOLOR_CONTROL_AREA_GRADIENT_MIDDLE = 0x71;
            internal const int DT_SYSCOLOR_CONTROL_AREA_GRADIENT_MOUSEDOWN_BEGIN = 0x76;
            internal const int DT_SYSCOLOR_CONTROL_AREA_GRADIENT_MOUSEDOWN_END = 120;
            internal const int DT_SYSCOLOR_CONTROL_AREA_GRADIENT_MOUSEDOWN_MIDDLE = 0x77;
            internal const int DT_SYSCOLOR_CONTROL_AREA_GRADIENT_MOUSEOVER_BEGIN = 0x73;
            internal const int DT_SYSCOLOR_CONTROL_AREA_GRADIENT_MOUSEOVER_END = 0x75;
            internal const int DT_SYSCOLOR_CONTROL_AREA_GRADIENT_MOUSEOVER_MIDDLE = 0x74;
            internal const int DT_SYSCOLOR_CONTROL_AREA_GRADIENT_SELECTED_BEGIN = 0x79;
            internal const int DT_SYSCOLOR_CONTROL_AREA_GRADIENT_SELECTED_END = 0x7b;
            internal const int DT_SYSCOLOR_CONTROL_AREA_GRADIENT_SELECTED_MIDDLE = 0x7a;
            internal const int DT_SYSCOLOR_DESKTOP = 0x52;
            internal const int DT_SYSCOLOR_DISABLED_TEXT = 0x53;
            internal const int DT_SYSCOLOR_FIELD_BACKGROUND = 0x42;
            internal const int DT_SYSCOLOR_FIELD_BORDER = 0x4c;
            internal const int DT_SYSCOLOR_FIELD_TEXT = 0x43;
            /// <summary>
            /// Shares 0xf7 with RPT_LAYOUT_REPORT_HEADER; the nine RPT_LAYOUT values fill 0xf7 to
            /// 0xff, ending just below MAX_SYSCOLORS.
            /// </summary>
            internal const int DT_SYSCOLOR_FIRST_PERSISTANT_SYSCOLOR = 0xf7;
            internal const int DT_SYSCOLOR_HIGHLIGHT = 0x4a;
            internal const int DT_SYSCOLOR_HIGHLIGHT_TEXT = 0x4b;
            internal const int DT_SYSCOLOR_INACTIVE_BORDER = 0x54;
            internal const int DT_SYSCOLOR_INACTIVE_TITLE_BAR = 0x55;
            internal const int DT_SYSCOLOR_INACTIVE_TITLE_BAR_TEXT = 0x56;
            internal const int DT_SYSCOLOR_LIST_HEADER1 = 0x5e;
            internal const int DT_SYSCOLOR_LIST_HEADER1_TEXT = 0x5f;
            internal const int DT_SYSCOLOR_LIST_HEADER2 = 0x60;
            internal const int DT_SYSCOLOR_LIST_HEADER2_TEXT = 0x61;
            internal const int DT_SYSCOLOR_LIST_LINE1 = 0x62;
            internal const int DT_SYSCOLOR_LIST_LINE1_TEXT = 0x63;
            internal const int DT_SYSCOLOR_LIST_LINE2 = 100;
            internal const int DT_SYSCOLOR_LIST_LINE2_TEXT = 0x65;
            internal const int DT_SYSCOLOR_MAX_SYSCOLORS = 0x100;
            internal const int DT_SYSCOLOR_MENU_BAR = 0x57;
            internal const int DT_SYSCOLOR_MENU_TEXT = 0x58;
            internal const int DT_SYSCOLOR_MENUBAR_GRADIENT_BEGIN = 0x7c;
            internal const int DT_SYSCOLOR_MENUBAR_GRADIENT_END = 0x7d;
            internal const int DT_SYSCOLOR_PROMPT = 0x48;
            internal const int DT_SYSCOLOR_RPT_LAYOUT_BODY = 0xfb;
            internal const int DT_SYSCOLOR_RPT_LAYOUT_FOOTER1 = 0xfd;
            internal const int DT_SYSCOLOR_RPT_LAYOUT_FOOTER2 = 0xfc;
            internal const int DT_SYSCOLOR_RPT_LAYOUT_HEADER1 = 0xf9;
            internal const int DT_SYSCOLOR_RPT_LAYOUT_HEADER2 = 250;
            internal const int DT_SYSCOLOR_RPT_LAYOUT_PAGE_FOOTER = 0xfe;
            internal const int DT_SYSCOLOR_RPT_LAYOUT_PAGE_HEADER = 0xf8;
            internal const int DT_SYSCOLOR_RPT_LAYOUT_REPORT_FOOTER = 0xff;
            internal const int DT_SYSCOLOR_RPT_LAYOUT_REPORT_HEADER = 0xf7;
            internal const int DT_SYSCOLOR_SCB_CAPTION = 0x6c;
            internal const int DT_SYSCOLOR_SCB_CAPTION_TEXT = 0x6d;
            internal const int DT_SYSCOLOR_SCB_INSERT_BAR = 0x6b;
            internal const int DT_SYSCOLOR_SCB_NAV_BACKGROUND = 0x8a;
            internal const int DT_SYSCOLOR_SCB_NAV_BUTTON_DARK_OUTLINE = 0x86;
            internal const int DT_SYSCOLOR_SCB_NAV_BUTTON_GRADIENT_BEGIN = 0x7e;
            internal const int DT_SYSCOLOR_SCB_NAV_BUTTON_GRADIENT_END = 0x7f;
            internal const int DT_SYSCOLOR_SCB_NAV_BUTTON_GRADIENT_MOUSEDOWN_BEGIN = 0x84;
            internal const int DT_SYSCOLOR_SCB_NAV_BUTTON_GRADIENT_MOUSEDOWN_END = 0x85;
            internal const int DT_SYSCOLOR_SCB_NAV_BUTTON_GRADIENT_MOUSEOVER_BEGIN = 130;
            internal const int DT_SYSCOLOR_SCB_NAV_BUTTON_GRADIENT_MOUSEOVER_END = 0x83;
            internal const int DT_SYSCOLOR_SCB_NAV_BUTTON_GRADIENT_SELECTED_BEGIN = 0x80;
            internal const int DT_SYSCOLOR_SCB_NAV_BUTTON_GRADIENT_SELECTED_END = 0x81;
            internal const int DT_SYSCOLOR_SCB_NAV_BUTTON_TEXT = 0x8d;
            internal const int DT_SYSCOLOR_SCB_NAV_HEADER_TEXT = 0x8e;
            internal const int DT_SYSCOLOR_SCB_NAV_SPLITTER_GRADIENT_BEGIN = 0x87;
            internal const int DT_SYSCOLOR_SCB_NAV_SPLITTER_GRADIENT_END = 0x88;
            internal const int DT_SYSCOLOR_SCB_NAV_TEXT = 0x89;
            internal const int DT_SYSCOLOR_SCB_NORMAL_BACKGROUND = 0x67;
            internal const int DT_SYSCOLOR_SCB_NORMAL_TEXT = 0x69;
            internal const int DT_SYSCOLOR_SCB_SELECTED_BACKGROUND = 0x68;
            internal const int DT_SYSCOLOR_SCB_SELECTED_TEXT = 0x6a;
            internal const int DT_SYSCOLOR_SCB_TOOLBAR = 110;
            internal const int DT_SYSCOLOR_SCB_TOOLBAR_GRADIENT_BEGIN = 0x8b;
            internal const int DT_SYSCOLOR_SCB_TOOLBAR_GRADIENT_END = 0x8c;
            internal const int DT_SYSCOLOR_SCB_TOOLBAR_TEXT = 0x6f;
            internal const int DT_SYSCOLOR_SCROLLBAR = 0x49;
            internal const int DT_SYSCOLOR_STATUS_AREA = 0x5d;
            internal const int DT_SYSCOLOR_TOOLBAR = 0x5c;
            internal const int DT_SYSCOLOR_TOOLTIP = 0x59;
            internal const int DT_SYSCOLOR_TOOLTIP_TEXT = 90;
            internal const int DT_SYSCOLOR_WINDOW_BACKGROUND = 0x40;
            internal const int DT_SYSCOLOR_WINDOW_FRAME = 0x5b;
            internal const int DT_SYSCOLOR_3D_DARK_SHADOW = 0x44;
            internal const int DT_SYSCOLOR_3D_HILIGHT = 0x47;
            internal const int DT_SYSCOLOR_3D_LIGHT = 70;
            internal const int DT_SYSCOLOR_3D_SHADOW = 0x45;
        }

        /// <summary>
        /// Same field order as the native block of five POINTs (40 bytes), so it can be read from
        /// and written to the WM_GETMINMAXINFO lParam with Marshal.PtrToStructure and
        /// StructureToPtr; reordering the fields breaks that.
        /// </summary>
        public struct MINMAXINFO
        {
            public POINTAPI ptReserved;
            public POINTAPI ptMaxSize;
            public POINTAPI ptMaxPosition;
            public POINTAPI ptMinTrackSize;
            public POINTAPI ptMaxTrackSize;
        }

        /// <summary>
        /// Two 32-bit ints, matching the native POINT layout.
        /// </summary>
        public struct POINTAPI
        {
            public int x;
            public int y;
        }

        /// <summary>
        /// Receives a native MSG from PeekMessage through an out parameter; C# structs default to
        /// sequential layout, and System.Drawing.Point is two ints like POINT.
        /// </summary>
        public struct PeekMsg
        {
            public IntPtr hWnd;
            public IntPtr msg;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public Point p;
        }
    }
}

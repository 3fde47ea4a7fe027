/*
 * Power-of-two flags that can be combined with OR; the values match the Win32 MoveFileEx flags.
 */
using System.Net.Mail;

namespace EvtaNex.SMTP
{
    internal enum MoveFileFlags
    {
        MovefileReplace_existing = 0x00000001,
        Movefile_copy_allowed = 0x00000002,
        Movefile_delay_until_reboot = 0x00000004,
        Movefile_write_through = 0x00000008

    }
    }

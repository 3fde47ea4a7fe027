/*
 * Postpones layout by posting a private window message to the owner instead of laying out at once,
 * so several layout requests collapse into one pass. OnLayout keeps only the latest
 * LayoutEventArgs in _pendingLayoutEventArgs and queues one message. WndProc runs DoLayout with
 * those arguments when that message arrives. _inDelayedLayout makes layout requests raised during
 * that pass be ignored. Nothing is queued until the owner's handle exists.
 */
#region Using

using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvtaNex.Descriptor;
using EvtaNex.Descriptor.Interfaces;

#endregion


namespace EvtaNex.DataModel
{
    /// <summary>
    /// The delayed layout strategy.
    /// </summary>
    public class DelayedLayoutStrategy : LayoutStrategyBase
    {
        /// <summary>
        /// Delayed layout message.
        /// </summary>
        public const int DelayedLayoutMessage = 1280;

        /// <summary>
        /// In delayed layout.
        /// </summary>
        private bool _inDelayedLayout;

        public DelayedLayoutStrategy(Control owner, System.Action<LayoutEventArgs> doLayout) : base(owner, doLayout)
        {
        }

        /// <summary>
        /// Contains the <see cref="LayoutEventArgs"/> to be forwarded after DelayedLayout().
        /// </summary>
        private LayoutEventArgs _pendingLayoutEventArgs;

        /// <summary>
        /// Intercepts the layout request and posts a delayed layout message instead.
        /// </summary>
        /// <param name="eventArgs">
        /// Layout Event Args.
        /// </param>
        public override void OnLayout(LayoutEventArgs eventArgs)
        {
            // Without a handle no message can be posted, and requests arriving while DoLayout runs
            // are dropped rather than queued again.
            if (this.Owner.IsHandleCreated && !_inDelayedLayout)
            {
                List<NativeMethods.MSG> messages = new List<NativeMethods.MSG>();

                // drop duplicate delayed layout messages from queue
                NativeMethods.MSG msg = default(NativeMethods.MSG);
                // Removes queued delayed-layout messages so that at most one stays pending for the
                // owner.
                while (!this.Owner.IsDisposed && NativeMethods.PeekMessage(ref msg, this.Owner.Handle, DelayedLayoutStrategy.DelayedLayoutMessage, DelayedLayoutStrategy.DelayedLayoutMessage, NativeMethods.PeekMessageOption.PM_REMOVE))
                {
                    // Removed messages addressed to the owner are discarded; those with another
                    // HWnd are kept to be reposted.
                    if (msg.HWnd != this.Owner.Handle)
                    {
                        messages.Add(msg);
                        msg = default(NativeMethods.MSG);
                    }
                }

                foreach (NativeMethods.MSG message in messages)
                {
                    // Puts back the messages that belonged to other windows.
                    NativeMethods.PostMessage(new HandleRef(message, message.HWnd), message.Msg, message.WParam, message.LParam);
                }

                if (!this.Owner.IsDisposed)
                {
                    // A newer request replaces any stored one, so only the last arguments are laid
                    // out.
                    _pendingLayoutEventArgs = eventArgs;

                    NativeMethods.PostMessage(this.Owner.Handle, DelayedLayoutStrategy.DelayedLayoutMessage, 0, 0);
                }
            }
        }

        /// <summary>
        /// Overrides Control::WndProc().
        /// </summary>
        /// <param name="m">
        /// Window Message.
        /// </param>
        /// <returns>Returns a value indicating whether the message was processed.</returns>
        public override bool WndProc(ref Message m)
        {
            if (m.Msg == DelayedLayoutStrategy.DelayedLayoutMessage)
            {
                if (!_inDelayedLayout)
                {
                    if (_pendingLayoutEventArgs != null)
                    {
                        NativeMethods.MSG msg = default(NativeMethods.MSG);
                        // If another delayed-layout message is still queued, this one is skipped
                        // and the later one does the layout.
                        if (!NativeMethods.PeekMessage(ref msg, this.Owner.Handle, DelayedLayoutStrategy.DelayedLayoutMessage, DelayedLayoutStrategy.DelayedLayoutMessage, NativeMethods.PeekMessageOption.PM_NOREMOVE))
                        {
                            try
                            {
                                _inDelayedLayout = true;

                                var layoutEventArgs = _pendingLayoutEventArgs;

                                // Cleared before the call, so later delayed-layout messages with
                                // no new OnLayout request do nothing.
                                _pendingLayoutEventArgs = null;

                                this.DoLayout(layoutEventArgs);
                            }
                            finally
                            {
                                // Reset in finally so an exception from DoLayout does not leave
                                // later requests ignored.
                                _inDelayedLayout = false;
                            }
                        }
                    }
                }

                // Every delayed-layout message is reported as handled, even when it was skipped.
                return true;
            }

            // Any other message is left for the caller to process.
            return false;
        }
    }
}

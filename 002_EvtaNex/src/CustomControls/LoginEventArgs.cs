/*
 * Event data reporting whether a login connected and which Connection was used. Unless they are
 * set, Connected is false and Connection is null.
 */
namespace EvtaNex.CustomControls
{
    using System;

    public class LoginEventArgs : EventArgs
    {
        bool Connected_;
        Connection Connection_;

        public bool Connected
        {
            get
            {
                return Connected_;
            }
            set
            {
                Connected_ = value;
            }
        }

        public Connection Connection
        {
            get
            {
                return Connection_;
            }
            set
            {
                Connection_ = value;
            }
        }
    }
}

using System;

namespace EzBankRec.DataModel.EventArgz
{
    /// <summary>
    /// Provides the eventargs for the return of a message  
    /// that we wnat to send to the user.
    /// </summary>
    public class MessageAlertEventArg : EventArgs
    {
        /// <summary>
        /// Provides access to the single messasge.
        /// </summary>
        public String Message { get; set; }
    }
} 

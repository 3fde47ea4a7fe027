/*
 * Gives a type SMTP settings and a switch for sending emails, both marked for XDravonix
 * serialization.
 */
using EvtaNex.Attributes;

namespace EvtaNex.InterFaces
{
    public interface ISmtpCapable
    {
        #region Members

        [XDravonixSerialize]
        ISmtp Smtp { get; set; }

        [XDravonixSerialize]
        bool SendEmails { get; set; }

        #endregion

    }
}

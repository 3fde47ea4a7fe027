/*
 * Holds the settings for sending mail: three address lists, subject, body, export format, disk
 * destination, client type and send or save flags. The address lists are stored as ArrayLists but
 * read and written as semicolon-separated strings, converted on every get and set by two static
 * helpers. The getters iterate the lists without null checks, so they rely on the constructor
 * having created them.
 */
using System;
using System.Collections;
using System.IO;
using CrystalDecisions.Shared;
using EvtaNex.Shared;

namespace ECRViewer2018.BAL
{
    public class SendMailOptions : IDisposable
    {
        public string RecipientList
        {
            get { return (AddressListGet(_addressList)); }
            set { _addressList = AddressListSet(value); }
        }

        public string CarbonCopyList
        {
            get { return (AddressListGet(_ccList)); }
            set { _ccList = AddressListSet(value); }
        }

        public string BlindCarbonCopyList
        {
            get { return (AddressListGet(_blindCCList)); }
            set { _blindCCList = AddressListSet(value); }
        }

        public short ExportFormat { get; set; }

        public DiskFileDestinationOptions DiskOptions { get; set; }

        public string Subject { get; set; }

        public string MailBodyMessage { get; set; }

        public bool AutoSendEmail { get; set; }

        public ECR.Common.Descriptor.EmailClientTypes EmailClient { get; set; }

        public string EmailSendLogLocation { get; set; }

        public string ControlID { get; set; }

        public bool SaveToFile { get; set; }

        public string DocumentID { get; set; }

        public bool DebugFakeSend { get; set; }

        public bool SaveEmailAsDraft { get; set; }

        /// <summary>
        /// Creates the lists up front for the getters; the send log defaults to a fixed file name
        /// in the temp folder.
        /// </summary>
        public SendMailOptions()
        {
            _addressList = new ArrayList();
            _blindCCList = new ArrayList();
            _ccList = new ArrayList();
            EmailSendLogLocation = Path.Combine(Path.GetTempPath(), "CmdLineCrystalSendMail.Log");
        }

        private ArrayList _addressList;
        private ArrayList _ccList;
        private ArrayList _blindCCList;

        private static string AddressListGet(ArrayList arrayList)
        {
            string _ret = string.Empty;
            foreach (object _i in arrayList)
            {
                if (_i != null)
                {
                    _ret += _i.ToString().Trim() + ";";
                }
            }
            if (!string.IsNullOrEmpty(_ret))
            {
                // The built string always ends in ';', which Trim keeps, so dropping the last
                // character removes exactly that separator.
                return (_ret.Trim().Substring(0, _ret.Trim().Length - 1));
            }
            else
            {
                return (string.Empty);
            }
        }

        /// <summary>
        /// Splits on ';' without trimming or dropping blanks, so "a;;b" keeps an empty middle
        /// entry; null or empty input yields an empty list instead of one blank entry.
        /// </summary>
        private static ArrayList AddressListSet(string value)
        {
            ArrayList _ret = new ArrayList();
            if (!string.IsNullOrEmpty(value))
            {
                foreach (string _i in value.Split(';'))
                {
                    _ret.Add(_i);
                }
            }
            return (_ret);
        }

        public override string ToString()
        {
            return (Common.PropertiesToString(this));
        }

        #region IDisposable Members

        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nothing is released here; the flag only makes repeated calls return early.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }
            disposed = true;
        }

        #endregion IDisposable Members

        ~SendMailOptions()
        {
            Dispose(false);
        }
    }
}

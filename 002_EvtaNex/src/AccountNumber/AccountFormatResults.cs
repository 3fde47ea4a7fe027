/*
 * Holds one result row of the account-format query: AccountHelper.GetAccountFramework reads
 * SqlHelper.SqlExecuteQuery results as this type and turns each row's segment length and separator
 * into part of the mask.
 */
using EvtaNex.Shared;

namespace EvtaNex.AccountNumber
{
    public sealed class AccountFormatResults
    {
        private short _companyId;
        private string _acSegSep;
        private short _sgmtNumb;
        private string _sgmtName;
        private short _lofsgMnt;

		public short CMPANYID
		{
			get { return this._companyId; }
			set { this._companyId = value; }
		}
		public string ACSEGSEP
		{
			get { return this._acSegSep; }
			set { this._acSegSep = value; }
		}
		public short SGMTNUMB
		{
			get { return this._sgmtNumb; }
			set { this._sgmtNumb = value; }
		}
		public string SGMTNAME
		{
			get { return this._sgmtName; }
			set { this._sgmtName = value; }
		}
		/// <summary>
		/// Segment length: GetAccountFramework writes this many '#' characters for the segment,
		/// then the trimmed ACSEGSEP.
		/// </summary>
		public short LOFSGMNT
		{
			get { return this._lofsgMnt; }
			set { this._lofsgMnt = value; }
		}

        /// <summary>
        /// Text comes from Shared.Common.PropertiesToString.
        /// </summary>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}

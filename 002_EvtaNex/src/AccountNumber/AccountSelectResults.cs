/*
 * Holds three values, an int and two strings, each behind a plain get/set property with no checks,
 * so nulls and any number are stored as given; ToString hands the whole instance to
 * Shared.Common.PropertiesToString for its text.
 */
using EvtaNex.Shared;

namespace EvtaNex.AccountNumber
{
    public sealed class AccountSelectResults
    {
        #region Fields (3)

        private int _ACTINDX;
        private string _ACTDESCR;
        private string _ACTNUMST;

        #endregion Fields

        #region Properties (3)

        public int ACTINDX
        {
            get { return _ACTINDX; }
            set { _ACTINDX = value; }
        }

        public string ACTDESCR
        {
            get { return _ACTDESCR; }
            set { _ACTDESCR = value; }
        }

        public string ACTNUMST
        {
            get { return _ACTNUMST; }
            set { _ACTNUMST = value; }
        }

        #endregion Properties

        #region Methods (1)

        // Public Methods (1) 

            public override string ToString()
            {
                return Shared.Common.PropertiesToString(this);
            }

        #endregion Methods
    }
}

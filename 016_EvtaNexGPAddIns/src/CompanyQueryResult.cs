/*
 * Holds one company row as three settable values, INTERID and CMPNYNAM as strings and CMPANYID as
 * an int, each property reading and writing its own private backing field.
 */
namespace EvtaNex.GPAddIns
{
    public class CompanyQueryResult
    {
        #region Members

        private string _INTERID;
        private int _CMPANYID;
        private string _CMPNYNAM;

        #endregion

        #region Properties

        public string INTERID
        {
            get { return _INTERID; }
            set { _INTERID = value; }
        }
        public int CMPANYID
        {
            get { return _CMPANYID; }
            set { _CMPANYID = value; }
        }
        public string CMPNYNAM
        {
            get { return _CMPNYNAM; }
            set { _CMPNYNAM = value; }
        }

        #endregion 
    }
}

using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.Logging;

namespace EvtaNex.ConfigProcessing.Models
{
    /// <summary>
    /// One company to process, identified by DbID, with its active flag.
    /// </summary>
    public class ProcessingCompany : IProcessingCompany, System.ICloneable
    {
        #region Constructors
        /// <summary>
        /// constructor
        /// </summary>
        public ProcessingCompany()
        {
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// indicates if the company is active
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// econnect divisional database the data belongs to
        /// </summary>
        public string DbID { get; set; }
        #endregion Properties

        #region Methods
        #region Interface implementations
        /// <summary>
        /// returns a clone of this object
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            try
            {
                // Only Active and DbID are copied onto the new instance, and members added by a
                // subclass are not.
                IProcessingCompany data = (IProcessingCompany)Shared.Common.GetInstance(GetType());

                data.Active = this.Active;
                data.DbID = this.DbID;

                return data;
            }
            catch (System.Exception ex)
            {
                // Logged and rethrown with the original stack trace kept.
                Logger.WriteLineException(ex);
                throw;
            }
        }

        #endregion Interface implementations

        #region Overrides
        public override string ToString() => Shared.Common.PropertiesToString(this);
        #endregion Overrides
        #endregion Methods
    }
}

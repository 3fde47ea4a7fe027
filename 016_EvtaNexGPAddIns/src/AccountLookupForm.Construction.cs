using System;
using System.Reflection;
using EvtaNex.Logging;

namespace EvtaNex.GPAddIns
{
    public abstract partial class AccountLookupForm
    {
        #region Construction

        /// <summary>
        /// Opens the lookup on the company database of the connection; the window handle type is
        /// this window's slot in the calling form's ChildFormWindowHandle array.
        /// </summary>
        public AccountLookupForm(IConnection connClass, ICallingForm parentFormObject, string accountNumberFormat, Enum windowHandleType)
        {
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                sqlConnection = connClass;
                ParentFormObject = parentFormObject;
                accountNumberMask = accountNumberFormat;
                windowArrayIndex = Convert.ToInt16(windowHandleType);

                InitializeComponent();
                InitGridViewCells();
                InitComponent();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "AccountLookupForm");
                throw;
            }
        }

        /// <summary>
        /// Same as above, then searches for the given text: by description when the search is by
        /// description, otherwise by account number.
        /// </summary>
        public AccountLookupForm(IConnection connClass, ICallingForm parentFormObject, string accountNumberFormat, Enum windowHandleType, SearchMechanics searchMechanics)
            : this(connClass, parentFormObject, accountNumberFormat, windowHandleType)
        {
            if (searchMechanics == null || string.IsNullOrEmpty(searchMechanics.SearchString))
                return;
            if (searchMechanics.SearchByType == SearchFieldNameTypes.Description)
            {
                txtDescription.Text = searchMechanics.SearchString;
                SetSearchCriteria(AccountLookupFindByTypes.Description);
                pbSearch_Click(this, EventArgs.Empty);
            }
            else
                AccountNumberString = searchMechanics.SearchString;
        }

        #endregion
    }
}

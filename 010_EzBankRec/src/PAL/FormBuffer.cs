/*
 * Holds values for a form to bind to. Every setter stores its value and then raises
 * PropertyChanged with that property's name, so bound controls refresh. The event fires even when
 * the new value equals the old one.
 */
using EzBankRec.DataModel.Models;

namespace EzBankRec.PAL
{
    public class FormBuffer : System.ComponentModel.INotifyPropertyChanged
    {
        private object _ddlTransactionTypes;
        public object DDLTransactionTypes
        {
            get { return _ddlTransactionTypes; }
            set
            {
                _ddlTransactionTypes = value;
                NotifyPropertyChanged("DDLTransactionTypes");
            }
        }

        private object _ddlUpdateTypes;
        public object DDLUpdateTypes
        {
            get { return _ddlUpdateTypes; }
            set
            {
                _ddlUpdateTypes = value;
                NotifyPropertyChanged("DDLUpdateTypes");
            }
        }

        private string _controlField;
        public string ControlField
        {
            get { return _controlField; }
            set
            {
                _controlField = value;
                NotifyPropertyChanged("ControlField");
            }
        }

        private bool _swapValues;
        public bool SwapValues
        {
            get { return _swapValues; }
            set
            {
                _swapValues = value;
                NotifyPropertyChanged("SwapValues");
            }
        }

        private int _dexRowID;
        public int DEX_ROW_ID
        {
            get { return _dexRowID; }
            set
            {
                _dexRowID = value;
                // The string passed must match the property name exactly, here DEX_ROW_ID; if a
                // property is renamed without updating its string, bindings stop refreshing.
                NotifyPropertyChanged("DEX_ROW_ID");
            }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                NotifyPropertyChanged("Description");
            }
        }

        private AccountNumber _gpAccountNumber;
        public AccountNumber AccountNumber
        {
            get { return _gpAccountNumber; }
            set
            {
                _gpAccountNumber = value;
                NotifyPropertyChanged("AccountNumber");
            }
        }

        /// <summary>
        /// Assigns through the setters, so events fire, but no handler can be attached yet;
        /// AccountNumber starts as a new object instead of null.
        /// </summary>
        public FormBuffer()
        {
            DDLUpdateTypes = new object();
            DDLUpdateTypes = new object();
            AccountNumber = new AccountNumber();
        }

        /// <summary>
        /// Does nothing while no handler is attached; the name passed in becomes
        /// PropertyChangedEventArgs.PropertyName for subscribers.
        /// </summary>
        private void NotifyPropertyChanged(string p)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(p));
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

}

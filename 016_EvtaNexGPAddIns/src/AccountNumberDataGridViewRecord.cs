/*
 * Represents one account row for grid binding: a formatted account number string, an integer
 * account index and a description, each held in a plain backing field with no checks on
 * assignment.
 */
using System.ComponentModel;


namespace EvtaNex.GPAddIns
{
    public class AccountNumberDataGridViewRecord : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private string _actnumst;
        private int _actindx;
        private string _actdescr;


        public string ACTNUMST
        {
            get
            {
                return _actnumst;
            }
            set
            {
                _actnumst = value;
            }
        }
        public int ACTINDX
        {
            get
            {
                return _actindx;
            }
            set
            {
                _actindx = value;
            }
        }
        public string ACTDESCR
        {
            get
            {
                return _actdescr;
            }
            set
            {
                _actdescr = value;
            }
        }


        /// <summary>
        /// Raises PropertyChanged with the given property name; when nothing has subscribed the
        /// event is null and the call does nothing.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// The text form comes from the shared PropertiesToString helper applied to this record.
        /// </summary>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}

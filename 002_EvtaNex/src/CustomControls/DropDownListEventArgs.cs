/*
 * Carries a ComboBox together with a selected item and index for an event. Whoever raises the
 * event sets all three values, and nothing in the class keeps them consistent with one another or
 * with the ComboBox.
 */
namespace EvtaNex.CustomControls
{
    using System;
    using System.Windows.Forms;

    public class DropDownListEventArgs : EventArgs
    {
        ComboBox DropDownList_;
        object SelectedItem_;
        int SelectedIndex_;

        public ComboBox DropDownList
        {
            get { return DropDownList_; }
            set { DropDownList_ = value; }
        }

        public object SelectedItem
        {
            get
            {
                return SelectedItem_;
            }
            set
            {
                SelectedItem_ = value;
            }
        }

        public int SelectedIndex
        {
            get
            {
                return SelectedIndex_;
            }
            set
            {
                SelectedIndex_ = value;
            }
        }
    }
}

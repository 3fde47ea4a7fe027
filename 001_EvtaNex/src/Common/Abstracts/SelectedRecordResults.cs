/*
 * Declares an abstract ControlCode string and ControlType int that every derived result class must
 * implement.
 */
namespace EvtaNex.Common.Abstracts
{
    public abstract class SelectedRecordResults
    {
        public abstract string ControlCode
        {
            get;
            set;
        }

        public abstract int ControlType
        {
            get;
            set;
        }
    }
}

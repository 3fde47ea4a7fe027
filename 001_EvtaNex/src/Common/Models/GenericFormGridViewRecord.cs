/*
 * Each row of a form grid holds a control code, description and other text, and raises
 * PropertyChanged after every setter stores its value so bound views can refresh, even when the
 * value is unchanged. TemplateID is an auto-property, so it never notifies. ToString hands the
 * whole record to Shared.Common.PropertiesToString.
 */
namespace EvtaNex.Common.Models
{
  public class GenericFormGridViewRecord
     : System.ComponentModel.INotifyPropertyChanged
  {
    private string _controlCode;
    private string _description;
    private string _other;

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    public virtual string ControlCode
    {
      get
      {
        return _controlCode;
      }
      set
      {
        _controlCode = value;
        // The string passed must match the property name exactly, or listeners watching that
        // property miss the change.
        NotifyPropertyChanged("ControlCode");
      }
    }

    public virtual string Description
    {
      get
      {
        return _description;
      }
      set
      {
        _description = value;
        NotifyPropertyChanged("Description");
      }
    }

    public virtual string Other
    {
      get
      {
        return _other;
      }
      set
      {
        _other = value;
        NotifyPropertyChanged("Other");
      }
    }
    protected void NotifyPropertyChanged(string p)
    {
      // With no subscribers the event is null, so the check prevents a NullReferenceException on
      // every set.
      if (PropertyChanged != null)
        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(p));
    }
    public override string ToString()
    {
      return Shared.Common.PropertiesToString(this);
    }
    public string TemplateID
    {
      get;
      set;
    }
  }
}

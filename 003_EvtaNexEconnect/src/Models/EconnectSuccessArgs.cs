/*
 * Event data that carries a sequence of XML elements in Entries, which stays null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace EvtaNex.Econnect.Models
{
  public class EconnectSuccessArgs : System.EventArgs
  {
    private IEnumerable<XElement> entries;
    public IEnumerable<XElement> Entries
    {
      get { return entries; }
      set { entries = value; }
    }
  }
}

/*
 * XObject implements IXObject as a name, a terminator flag and an untyped Data payload.
 */
using System;

namespace EvtaNex.Common.Models
{
  using EvtaNex.InterFaces;
  public class XObject : IXObject
  {
    public string Name { get; set; }
    public bool Terminator { get; set; }
    public Object Data { get; set; }
    public XObject()
    { }
    public XObject(string name, bool terminator)
    {
      // An empty name is rejected too, although the exception type names only null; the
      // parameterless constructor leaves Name null instead.
      if (String.IsNullOrEmpty(name))
        throw new System.ArgumentNullException("name");

      this.Name = name;
      this.Terminator = terminator;
    }
    public override string ToString() { return Shared.Common.PropertiesToString(this); }
  }
}

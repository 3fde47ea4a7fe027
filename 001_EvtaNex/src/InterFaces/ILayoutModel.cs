/*
 * Names a layout, gives its type as a string and holds the field layouts it consists of.
 */
using System.Collections.Generic;
using EvtaNex.Models;
using EvtaNex.Common;
namespace EvtaNex.InterFaces
{
    public interface ILayoutModel
    {
        string LayoutName { get; set; }
        System.Collections.Generic.IList<ILayout> Layouts { get; set; }
        string LayoutType { get; set; }
        
        string ToString();
    }

}

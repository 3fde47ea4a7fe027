/*
 * Names a record layout and its type, and holds the ordered field layouts that make it up.
 */
using System;
using System.Collections.Generic;

using EvtaNex.InterFaces;
using EvtaNex.Shared;

namespace EvtaNex.Abstracts
{
   public abstract class LayoutModel : ILayoutModel
   {
      #region Public Properties

      public string LayoutName { get; set; }

      public string LayoutType { get; set; }

      public IList<ILayout> Layouts { get; set; }

      #endregion Public Properties

      #region Constructors

      public LayoutModel()
      {
         // Starts with an empty list, so callers can add fields without a null check.
         Layouts = new List<ILayout>();
      }

      public LayoutModel(string layoutName, string layoutType, IList<ILayout> layouts)
         : this()
      {
         // A null name or type becomes an empty string, but a null layouts list throws, so Layouts
         // is never null after any constructor.
         LayoutName = layoutName ?? string.Empty;
         LayoutType = layoutType ?? string.Empty;
         Layouts = layouts ?? throw new ArgumentNullException(nameof(layouts));
      }

      #endregion Constructors

      #region Public Methods

      public override string ToString()
      {
         return Shared.Common.PropertiesToString(this);
      }

      #endregion Public Methods
   }
}

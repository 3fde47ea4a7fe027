/*
 * Groups sort items whose KeyField values sit next to each other into batches of layout rows.
 * SortRecords orders a list in place through the BubbleSort extension. Reader then walks the
 * ordered list and collects each item's rows under the current key. It yields a batch whenever the
 * key changes, and once more after the last item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EvtaNex.InterFaces;
using EvtaNex.Shared;

namespace EvtaNex.Abstracts
{
   public abstract class LayoutSorter : IComparable<ILayoutSortItem>
   {
      #region Public Properties

      public ILayoutSortItem SortItem { get; set; }

      #endregion Public Properties

      private class LayoutSortItem : ILayoutSortItem
      {
         public string KeyField { get; set; }

         public object Value { get; set; }
      }

      #region Constructors

      public LayoutSorter()
      {

      }

      public LayoutSorter(string keyfield, object value) : this()
      {
         // Both arguments must be present; the private LayoutSortItem is created only here, so
         // after the parameterless constructor SortItem stays null.
         if (string.IsNullOrEmpty(keyfield)) throw new ArgumentNullException(nameof(keyfield));

         if (value == null) throw new ArgumentNullException(nameof(value));

         this.SortItem = new LayoutSortItem();
         this.SortItem.KeyField = keyfield;
         this.SortItem.Value = value;

      }

      #endregion Constructors

      #region Public Methods

      #region IComparable

      int IComparable<ILayoutSortItem>.CompareTo(ILayoutSortItem other)
      {
         // Compares key fields only, using string.CompareTo, which is culture-sensitive.
         return this.SortItem.KeyField.CompareTo(other.KeyField);
      }

      #endregion IComparable

      /// <summary>
      /// Each item's Value must be an IList&lt;IList&lt;ILayout&gt;&gt; or the cast throws.
      /// Example: keys A, A, B add the rows of both A items; at B, the last item, the A batch is
      /// yielded, the buffer is cleared, and B's rows are added and yielded, giving two batches. An
      /// empty list yields none.
      /// </summary>
      public virtual IEnumerable<IList<IList<ILayout>>> Reader(List<ILayoutSortItem> layouts)
      {
         List<IList<ILayout>> data = new();

         string record = string.Empty;
         string keyFields = string.Empty;
         int counter = 0;

         foreach (var item in layouts)
         {
            counter++;

            if (string.IsNullOrEmpty(record))
            {
               record = item.KeyField;
            }

            keyFields = item.KeyField;

            if (counter == layouts.Count())
            {
               if (record != keyFields)
               {
                  // The buffer is passed to CloneLayout before Clear because the same list is
                  // reused for the next key.
                  yield return Shared.Common.CloneLayout(data);

                  data.Clear();
               }

               foreach (var item2 in (IList<IList<ILayout>>)item.Value)
               {
                  data.Add(item2);
               }

               yield return Shared.Common.CloneLayout(data);
            }

            else
            {
               if (record == keyFields)
               {
                  foreach (var item2 in (IList<IList<ILayout>>)item.Value)
                  {
                     data.Add(item2);
                  }
               }
               else
               {
                  yield return Shared.Common.CloneLayout(data);

                  data.Clear();

                  foreach (var item2 in (IList<IList<ILayout>>)item.Value)
                  {
                     data.Add(item2);
                  }
               }
            }

            record = item.KeyField;
         }
      }
      public virtual IList<ILayoutSortItem> SortRecords(IList<ILayoutSortItem> layouts)
      {
         layouts.BubbleSort();

         return layouts;
      }

      public override string ToString()
      {
         return Shared.Common.PropertiesToString(this);
      }

      #endregion Public Methods
   }
}

/*
 * Describes one kind of input file: an ID for containers, a folder search mask, a file reference,
 * a delimiter value, and flags for header presence, record uniqueness and grouping by key fields.
 */
using System;
using System.ComponentModel;

using EvtaNex.InterFaces;
using EvtaNex.Shared;

namespace EvtaNex.Abstracts
{
   /// <summary>
   /// Keeps Mask, FileName, Type, and, if Mid-type record sizes, delimiter
   /// </summary>
   public class SourceFile : ISourceFile
   {
      #region Public Properties

      [Description("ID to store in containers.")]
      public string ID { get; set; }
      [Description("File search mask for folder consumption")]
      public string Mask { get; set; }
      public IFolder FileName { get; set; }
      public int Delimiter { get; set; }
      [Description("Indicates if there will be any duplicate records based on keyFields combination")]
      public bool RecordsAreUnique { get; set; }
      [Description("If you have One to Many Layouts and the data is not grouped together by the keyfields, set this to true to group by KeyFields.")]
      public bool SortRecordsByKeyFields { get; set; }
      public bool HeaderIncluded { get; set; }
      #endregion Public Properties

      #region Constructors

      public SourceFile()
      {
      }

      #endregion Constructors

      #region Public Methods
      public override string ToString()
      {
         // Delegates to the shared property formatter; the parameterless constructor sets nothing,
         // so unset properties keep null, zero or false.
         return Shared.Common.PropertiesToString(this);
      }

      #endregion Public Methods
   }
}

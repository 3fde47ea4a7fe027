/*
 * Holds the settings for one import run: an ID that selects the processing path, an active flag,
 * the folders for source, processed, failed and output files, default address codes, the source
 * file set and the layout models used to read it. Every property is a plain settable value with no
 * checks, and the parameterless constructor leaves all of them null or false.
 */
using System.Collections.Generic;
using System.ComponentModel;

using EvtaNex.InterFaces;
using EvtaNex.Shared;

namespace EvtaNex.Abstracts
{
   public abstract class ImportInstructions
   {
      #region Public Properties

      [Description("The ID of the import instructions.  Used to indicate the processing directives of the application.  E.g.  If GL-ADP-001, then run code for GL ADP.  Maps to the Enums for the application ImportTypeDefinitionTypes.")]
      public string ID { get; set; }
      public bool Active { get; set; }
      public string OutputResultsFolder { get; set; }
      public string SourceFileLocation { get; set; }
      public string ProcessedFilesLocation { get; set; }
      public string FailedFilesLocation { get; set; }
      public string PrimaryAddressCode { get; set; }
      public string PrimaryShipToCode { get; set; }
      public string PrimaryRemitAddCode { get; set; }
      public string PrimaryBillToAddCode { get; set; }
      public ISourceFiles SourceFiles { get; set; }
      [Description("Use the LayoutModel.LayoutName to link to the SourceFiles.LayoutName")]
      public IList<ILayoutModel> LayoutModels { get; set; }
      #endregion Public Properties

      #region Constructors

      public ImportInstructions()
      {

      }
      #endregion Constructors

      #region Public Methods

      public override string ToString()
      {
         // Delegates to the shared property formatter, so the text reflects whatever values are
         // set when it is called.
         return Shared.Common.PropertiesToString(this);
      }
      #endregion Public Methods
   }
}

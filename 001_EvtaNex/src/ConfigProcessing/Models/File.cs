/*
 * Describes one input file for processing: its name, delimiter, header flag, layout name,
 * uniqueness and sort options, and related files. The constructor sets the strings and the related
 * list to empty values, so none starts null. Dispose follows the standard pattern but releases
 * nothing. It only sets a flag, so repeated calls are harmless.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.Shared;

namespace EvtaNex.ConfigProcessing.Models
{
    public class File : IDisposable, IProcessingFile
    {
		[Description("Flag: Has Dispose already been called?")]
		private bool disposed = false;

		#region Construction

		public File()
		{
			FileName = string.Empty;
			LayoutName = string.Empty;
			RelatedFiles = new List<IProcessingFile>();
		}

		#endregion Construction

		#region Implemented Members

		public DelimiterTypes Delimiter { get; set; }

        public string FileName { get; set; }

        public bool HasHeader { get; set; }

        public string LayoutName { get; set; }

        [XDravonixSerialize("AllowDuplicates", true, "MakeRecordsUnique")]
        [Description("Should the records be IEnumerable<IList<IList<IField>>> data.ToUniqueData()")]
        public bool MakeRecordsUnique { get; set; }

        public IList<IProcessingFile> RelatedFiles { get; set; }

		[Description("If True, the processor will preprocess the file by sorting by key fields before consuming the data into the layout used for Econnect Processing.")]
		public bool SortRecordsByKeyFieldsFirst { get; set; }

		/// <summary>
		/// The copy shares the same RelatedFiles list with the original, so adding a related file
		/// to one shows up in both.
		/// </summary>
		public IProcessingFile ShallowCopy()
		{
			return (IProcessingFile)MemberwiseClone();
		}


		#endregion Implemented Members

		public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposed)
				return;

			disposed = true;
		}

		/// <summary>
		/// The finalizer runs only if Dispose was never called, since Dispose suppresses
		/// finalization.
		/// </summary>
		~File()
		{
			Dispose(false);
		}

		#endregion IDisposable
	}
}

/*
 * Contract for reading records of a layout from a source file, one data set at a time. Each data
 * set is a list of records, and each record is a list of fields. ReadLines returns these sets as a
 * sequence. Add, Clear and Remove manage extra records. TranslateMappings and UpdateSummaryFields
 * work on a record or on a whole data set.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;
    
    using EvtaNex.InterFaces;

    public interface ILayoutReader
    {
        event EventHandler<EvtaNex.TheMissingLink.EventArgz.ReaderEventArgs> RecordRead;
        
        [System.ComponentModel.Description("Public exposure of data added to the _data yielded out in the readlines.  Use Add(item) to add to AdditinonalData.  Could be used for override to supliment data like itercompany entries.")]
        IList<IList<IList<IField>>> AdditionalData { get; set; }

        string[] CurrentRow { get; }
        
        char Delimiter { get; set; }

        bool EndOfStream { get; set; }

        IList<IField> LastRecordImage { get; }

        byte Peek { get; }

        string SourceFileName { get; set; }

        void Init();

        void Add( IList<IField> item);
        void Clear();
        void Close();

        IEnumerable<IList<IList<IField>>> ReadLines( ILayoutSchema layoutSchema, bool excludeHeaderRow = true );

        /// <summary>
        /// This overload adds only yieldAdditionalData, which decides whether records put into
        /// AdditionalData through Add are included in what is yielded.
        /// </summary>
        IEnumerable<IList<IList<IField>>> ReadLines( ILayoutSchema layoutSchema, bool yieldAdditionalData = true, bool excludeHeaderRow = true  );

        void Remove( IList<IList<IList<IField>>> data, IList<IList<IList<IField>>> items );

        void TranslateMappings( IList<IList<IField>> dataRecord );
        void UpdateSummaryFields( IList<IList<IField>> dataSet );
    }
}

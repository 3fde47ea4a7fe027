/*
 * Contract for a reader that holds each source row as a string array, fills ILayoutSchema models
 * from those rows and returns records as nested ILayout lists, with a RecordRead event for
 * listeners. Mapping translation, SQL-backed calculations and summary totals are separate calls
 * that take record sets of the shape ReadLines yields.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using EvtaNex.EventArgz;
using EvtaNex.InterFaces;

namespace EvtaNex.Abstracts
{
    public interface ILayoutReader
    {
        IList<List<IList<ILayout>>> AdditionalData { get; set; }
        string[] CurrentRow { get; }
        char Delimiter { get; set; }
        bool EndOfStream { get; set; }
        IList<ILayout> LastRecordImage { get; }
        byte Peek { get; }
        string SourceFileName { get; set; }

        event EventHandler<ReaderEventArgs> RecordRead;

        void Add(IList<ILayout> item);
        void Clear();
        void Close();
        void Dispose();
        void Open();
        ILayoutSchema PopulateDataModel(string[] currentRow, ILayoutSchema layout);
        IEnumerable<IList<IList<ILayout>>> ReadLines(ILayoutSchema layoutSchema, bool excludeHeaderRow = true);
        /// <summary>
        /// With two positional arguments the first overload is chosen, so ReadLines(schema, false)
        /// sets excludeHeaderRow; to reach this overload, pass three arguments or name
        /// yieldAdditionalData.
        /// </summary>
        IEnumerable<IList<IList<ILayout>>> ReadLines(ILayoutSchema layoutSchema, bool yieldAdditionalData = true, bool excludeHeaderRow = true);
        void Remove(IList<IList<IList<ILayout>>> data, IList<IList<IList<ILayout>>> items);
        string ToString();
        void TranslateMappings(IList<IList<ILayout>> dataRecord, Dictionary<string, string> mappings, int fieldNumber);
        void UpdateCalculations(IList<IList<ILayout>> dataSet, SqlConnection sqlconn, bool useMultiResultSets = false, bool useSecurConnectionString = false);
        void UpdateSummaryFields(List<List<ILayout>> dataSet);
    }
}

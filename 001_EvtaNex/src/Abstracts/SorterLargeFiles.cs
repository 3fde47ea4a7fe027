/*
 * Sorts a text file too large for memory by an external merge sort. Split copies the source line
 * by line into chunk files named split00001.dat, split00002.dat and so on in the temp folder.
 * SortTheChunks reads each chunk whole, sorts its lines ordinally and writes them out as
 * sorted00001.dat and so on. MergeTheChunks streams all sorted chunks through small queues and
 * repeatedly writes the smallest head line to the output. Both Sort overloads run these three
 * steps in that order, and the merge requires the chunk count returned by Split to match the
 * sorted files it finds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.Abstracts
{
   public abstract class SorterLargeFiles : IDisposable
   {
      #region Private Members

      [Description("In Megabytes")]
      private readonly long _maxChunkFileSize;
      [Description("In Megabytes")]
      private readonly long _maxMemoryUsage;
      private readonly string _tempDir;

      /// <summary>
      /// These names build the chunk paths: Split and SortTheChunks depend on the split prefix and
      /// the merge depends on the sorted prefix, so renaming one breaks the file search of the next
      /// step.
      /// </summary>
      private string _baseFileExtension = "dat";
      private string _baseFileName = "split";
      private string _destfile;
      private bool _headerIsEnqueued;
      private bool _headerIsWritten;
      private string _sortedBaseFilename = "sorted";
      private string _sourcefile;
      private bool disposed;

      #endregion Private Members

      #region Public Properties

      public bool DeleteChunks { get; set; }

      public string Header { get; set; }

      public string OutPutFile { get { return _destfile; } set { _destfile = value; } }

      public bool SkipHeader { get; set; }

      public string SourceFile { get { return _sourcefile; } set { _sourcefile = value; } }

      #endregion Public Properties

      #region Constructors

      public SorterLargeFiles()
      {
         _maxMemoryUsage = 500;
         _maxChunkFileSize = 500;
         DeleteChunks = true;
      }

      public SorterLargeFiles(string tempDir)
         : this()
      {
         if (string.IsNullOrEmpty(tempDir))
            throw new ArgumentNullException(nameof(tempDir));

         _tempDir = tempDir;
      }

      public SorterLargeFiles(string sourceFile, string outputFile, string tempDir)
          : this(tempDir)
      {
         if (string.IsNullOrEmpty(sourceFile)) throw new ArgumentNullException(nameof(sourceFile));

         if (string.IsNullOrEmpty(outputFile)) throw new ArgumentNullException(nameof(outputFile));

         SourceFile = sourceFile;

         OutPutFile = outputFile;
      }

      public SorterLargeFiles(string sourceFile, string outputFile, string tempDir, long maxMemoryUsage = 500, long maxChunkFileSize = 500)
          : this(sourceFile, outputFile, tempDir)
      {
         // Values below 500 are rejected with IndexOutOfRangeException; both optional defaults are
         // 500, so omitting them passes the check.
         if (maxMemoryUsage < 500) throw new IndexOutOfRangeException("maxMemeoryUsage must be greater than or equal to 500MB.");

         if (maxChunkFileSize < 500) throw new IndexOutOfRangeException("maxChunkFileSize must be greater than or equal to 500MB.");

         _maxMemoryUsage = maxMemoryUsage;
         _maxChunkFileSize = maxChunkFileSize;
      }

      #endregion Constructors

      #region Public Methods

      /// <summary>
      /// Performs a k-way merge. Each sorted chunk gets a reader and a queue that is refilled in
      /// batches, and the loop writes the ordinally smallest head across all queues until every
      /// queue is exhausted. Readers are closed, and sorted chunks deleted when DeleteChunks is
      /// set, only after the output writer is closed.
      /// </summary>
      public virtual void MergeTheChunks(string tempDir, string outputFile, long numberOfChunks, long maxMemoryUsage = 500, long estimatedRecords = 10000000)
      {
         string[] ar = Directory.GetFiles(tempDir, _sortedBaseFilename + "*." + _baseFileExtension);

         //merge them
         int fileCnt = ar.Length;

         // merge memory consumption  is recordNoPerChildFile * oneChildRecordSize(100) * fileCnt
         int remainder = 100;
         // Works out how many lines each queue loads per batch. With 500 MB and 4 chunk files, r =
         // 500000 / 4 = 125000, and 125000 / 100 / 7.5 = 166.67, which truncates to 166 lines.
         long r = (maxMemoryUsage * 1000) / fileCnt;
         double avg = 7.5;
         int recordNoPerChildFile = (int)(r / remainder / avg);

         // The count from Split must equal the number of sorted files in tempDir, so sorted*.dat
         // files left over from an earlier run make this throw.
         if (numberOfChunks != fileCnt)
            throw new ApplicationException(string.Format("The number of chunk files expected, ({0}), does not equal the number of chunks available, ({1}).", numberOfChunks, fileCnt));

         StreamReader[] sr = new StreamReader[fileCnt];
         for (int i = 0; i < fileCnt; i++)
            sr[i] = new StreamReader(ar[i]);

         Queue<string>[] queue = new Queue<string>[fileCnt];
         for (int i = 0; i < fileCnt; i++)
            queue[i] = new Queue<string>(recordNoPerChildFile);

         for (int i = 0; i < fileCnt; i++)
            LoadQueue(queue[i], sr[i], recordNoPerChildFile);

         StreamWriter sw = new StreamWriter(outputFile);

         bool done = false;
         int lowest_index;
         int counter = 0;

         //Example queue
         //       [0]     [1]     [2]        [0]       [1]      [2]     
         //       |       |       |          |         |        |        
         //       1       10      10    ->    6        10       10
         //       5       11      11          7        11       11
         //       20      15      15          10       15       15
         //       21              22          20                22
         //       25              33          21                33
         //       26              44          24                44

         //of strings, winner is
         //       1       10      10    ->    6        10       10

         if (SkipHeader && _headerIsWritten == false && queue[0].Count() > 0)
         {
            // With SkipHeader set, the first line of the first sorted chunk is written before
            // merging, so the header stays first instead of being placed by comparison; this
            // relies on SortTheChunks leaving that line unsorted at the top.
            var item = queue[0].Peek();

            sw.WriteLine(item);

            queue[0].Dequeue();
         }

         while (!done)
         {
            counter++;

            lowest_index = -1;

            string lowest_value = "";

            for (int i = 0; i < fileCnt; i++)
            {
               //done with this chunk - all records read
               if (queue[i] == null || queue[i].Count == 0)
                  continue;

               // Strict less-than means ties go to the lowest chunk index; the first non-empty
               // queue seeds lowest_value.
               if (lowest_index < 0 || string.CompareOrdinal(queue[i].Peek(), lowest_value) < 0)
               {
                  lowest_index = i;
                  lowest_value = queue[i].Peek();
               }
            }

            // Every queue is null or empty, so every chunk is exhausted.
            if (lowest_index == -1)
            {
               done = true;
               break;
            }

            sw.WriteLine(lowest_value);
            queue[lowest_index].Dequeue();

            // An emptied queue is refilled from its reader; if the reader has no lines left, the
            // queue becomes null, which the scan above skips.
            if (queue[lowest_index].Count == 0)
            {
               LoadQueue(queue[lowest_index], sr[lowest_index], recordNoPerChildFile);
               if (queue[lowest_index].Count == 0) queue[lowest_index] = null;
            }
         }

         sw.Close();

         for (int i = 0; i < fileCnt; i++)
         {
            sr[i].Close();

            if (DeleteChunks == true)
            {
               File.Delete(ar[i]);
            }
         }
      }

      public virtual void Sort(string tempDir, string fileName, string outputFileName)
      {
         SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

         try
         {
            if (string.IsNullOrEmpty(tempDir)) throw new ArgumentNullException(nameof(tempDir));
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException(nameof(fileName));
            if (string.IsNullOrEmpty(outputFileName)) throw new ArgumentNullException(nameof(outputFileName));

            SourceFile = fileName;
            OutPutFile = outputFileName;

            // Converts megabytes to bytes with decimal factors, so 500 gives 500,000,000 bytes.
            var numberOfChunks = Split(_sourcefile, tempDir, _maxChunkFileSize * 1000 * 1000);

            SortTheChunks(tempDir);

            MergeTheChunks(tempDir, OutPutFile, numberOfChunks, _maxMemoryUsage);
         }
         catch (Exception exc)
         {
            SeriLogLogging.WriteLineException(exc, nameof(Sort));
            throw;
         }
      }

      public virtual void Sort()
      {
         SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

         try
         {
            // Uses the values set by the constructors: SourceFile and OutPutFile must have been
            // supplied, and the temp directory can only come from a constructor.
            var numberOfChunks = Split(_sourcefile, _tempDir, _maxChunkFileSize * 1000 * 1000);

            SortTheChunks(_tempDir);

            MergeTheChunks(_tempDir, OutPutFile, numberOfChunks, _maxMemoryUsage);
         }
         catch (Exception exc)
         {
            SeriLogLogging.WriteLineException(exc, nameof(Sort));
            throw;
         }
      }

      public virtual void SortTheChunks(string tempDir)
      {
         var elapsedTime = new Stopwatch();

         elapsedTime.Start();

         // Only the first file returned by the search has its first line kept out of the sort;
         // every later chunk is sorted in full.
         bool header = SkipHeader;
         string[] ar = Directory.GetFiles(tempDir, _baseFileName + "*." + _baseFileExtension);

         foreach (string filePath in ar)
         {
            string[] records = File.ReadAllLines(filePath);

            if (header == true)
            {
               Array.Sort(records, 1, records.Length - 1, StringComparer.Ordinal);
               header = false;
            }
            else Array.Sort(records, StringComparer.Ordinal);

            // Writes the sorted copy under the sorted prefix and removes the unsorted chunk when
            // DeleteChunks is set; each chunk is read fully into memory, so a chunk must fit in
            // memory.
            File.WriteAllLines(filePath.Replace(_baseFileName, _sortedBaseFilename), records);

            if (DeleteChunks == true)
            {
               File.Delete(filePath);
            }

            records = null;
         }

         elapsedTime.Stop();
      }

      public void Dispose()
      {
         // Dispose of unmanaged resources.
         Dispose(true);
         // Suppress finalization.
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Returns the number of chunk files written. A new chunk is opened only when the current one
      /// has passed chunkFileSize and input remains, so no empty trailing chunk is created. An
      /// empty source still produces one empty chunk and a count of 1.
      /// </summary>
      public virtual int Split(string file, string tempDir, long chunkFileSize = 5000000)
      {
         int sfNo = 1;
         long counter = 0;

         StreamWriter sw = new StreamWriter(Path.Combine(tempDir, _baseFileName + sfNo.ToString("d5") + "." + _baseFileExtension), false);

         using (StreamReader sr = new StreamReader(file))
         {
            while (sr.Peek() >= 0)
            {
               counter++;

               sw.WriteLine(sr.ReadLine());

               // BaseStream.Length grows only as the writer flushes its buffer, so a chunk can run
               // somewhat past chunkFileSize before the switch happens.
               if (sw.BaseStream.Length > chunkFileSize && sr.Peek() >= 0)
               {
                  sw.Close();
                  sfNo++;

                  sw = new StreamWriter(System.IO.Path.Combine(tempDir, _baseFileName + sfNo.ToString("d5") + "." + _baseFileExtension));
               }
            }
         }

         sw.Close();

         return sfNo;
      }

      #endregion Public Methods

      #region Private Methods

      /// <summary>
      /// Adds up to records lines and stops early at end of file; a records value of zero or less
      /// adds nothing.
      /// </summary>
      private static void LoadQueue(Queue<string> queue, StreamReader file, int records)
      {
         for (int i = 0; i < records; i++)
         {
            if (file.Peek() < 0) break;
            queue.Enqueue(file.ReadLine());
         }
      }

      #endregion Private Methods

      #region Protected Methods

      /// <summary>
      /// Only records that disposal ran; repeated calls return early.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (disposed) return;

         // Indicate that the instance has been disposed.
         disposed = true;
      }

      ~SorterLargeFiles()
      {
         Dispose(false);
      }

      #endregion Protected Methods
   }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using EzBankRec.Common;
using EzBankRec.Common.Interfaces;
using EzBankRec.DataModel.Models;
using EzBankRec.Extensions;
using EzBankRec.FileReader.BAL;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Xml;

using DataModel_OfxTypes = EzBankRec.DataModel.Models.OfxTypes;

namespace EzBankRec.Abstracts;
/// <summary>
/// This  is the abstract class used to create the parsers for the OFX format files.
/// </summary>
public abstract class OfxReader : IDisposable
{
    /// <summary>
    /// This is the event handle for the progress of the reader
    /// </summary>
    public static event EventHandler<ProgressEventArgs> ProgressEvent;

    /// <summary>
    /// This is the size of biffer used to read the files.  
    /// Setting the buffer will allow you to tweak the speed of the file reader.
    /// </summary>
    public int BlockSize { get; set; }

    /// <summary>
    /// Summary:
    ///     This allows you to set the patterns to look for when getting ready to read the files.
    ///     This will also allow you to determine and set the key words used to make the data readable
    ///     by setting them in the constructor.
    /// </summary>
    public List<string> OfxSearchPatterns { get; set; }

    private StreamReader _streamReader;
    private StreamWriter _streamWriter;
    private MemoryStream _sloppyOfxDataStream;

    /// <summary>
    /// This is the default constructor for this class.
    /// </summary>
    public OfxReader()
    {
        // Read passes this to RemoveHeaderSection, so it also sets the block size of the header
        // search.
        BlockSize = 4096;
        // RemoveHeaderSection searches each block for these patterns.
        OfxSearchPatterns = new List<string>
        {
            "<OFX>",
            "<OFC>"
        };
    }

    /// <summary>
    /// This reads the import file and returns an XElement to the caller.
    /// </summary>
    /// <param name="fileFormat">(Type: EzBankRec.DataModel.Models.FileFormat)</param>
    /// <param name="filename">This is the complete path of the import file.</param>
    /// <returns>(Type: System.Xml.Linq.XElement)</returns>
    public virtual XElement Read(FileFormat fileFormat, string filename)
    {
        Logger.WriteLine(EzBankRec.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

        try
        {
            // Passing the bool selects the overload that strips the header and rewrites the file
            // first. A two-argument call resolves to the other Read, which reads the file as it
            // stands.
            return Read(fileFormat.ImportMappings.OfxSettings.OfxTypeMappings, filename, true);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(Read));
            throw;
        }
    }

    /// <summary>
    /// This reads the import file and returns an XElement to the caller.
    /// </summary>
    /// <param name="ofxTypeMappings">This is an instance of a Dictionary of type: Dictionary<string, OfxMappingType>.</param>
    /// <param name="filename">This is the complete path of the import file.</param>
    /// <returns>(Type: System.Xml.Linq.XElement)</returns>
    public virtual XElement Read(Dictionary<string, OfxMappingType> ofxTypeMappings, string filename, bool streamReader = true)
    {
        Logger.WriteLine(EzBankRec.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

        try
        {
            if (ofxTypeMappings == null)
            {
                throw new ArgumentNullException(nameof(ofxTypeMappings));
            }

            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException(nameof(filename));
            }

            if (!File.Exists(filename))
            {
                throw new FileNotFoundException(filename);
            }

            var searches = OfxSearchPatterns;

            // this to remove the header section of junk data.
            RemoveHeaderSection(filename, searches, BlockSize);

            using OfxMemoryStreamReader sloppyOfxDataReader = new(filename);

            return ReadFromStream((IOfxStreamReader)sloppyOfxDataReader, ofxTypeMappings);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(Read));
            throw;
        }
        finally
        {
            // ReadFromStream sets Logger.NoLogOverride and leaves it set, and this restores it
            // whatever the outcome.
            Logger.NoLogOverride = false;
        }
    }

    /// <summary>
    /// This reads the import file and returns an XElement to the caller.
    /// </summary>
    /// <param name="ofxTypeMappings">This is an instance of a Dictionary of type: Dictionary<string, OfxMappingType>.</param>
    /// <param name="filename">This is the complete path of the import file.</param>
    /// <returns>(Type: System.Xml.Linq.XElement)</returns>
    public virtual XElement Read(Dictionary<string, OfxMappingType> ofxTypeMappings, string filename)
    {
        Logger.WriteLine(EzBankRec.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

        try
        {
            if (ofxTypeMappings == null)
            {
                throw new ArgumentNullException(nameof(ofxTypeMappings));
            }

            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException(nameof(filename));
            }

            if (!File.Exists(filename))
            {
                throw new FileNotFoundException(filename);
            }

            // The StreamReader takes ownership of fs and closes it when disposed.
            FileStream fs = new(filename, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, true);
            using var sr = new StreamReader(fs);
            var sb = new StringBuilder();

            // This changes the shared DataModel_OfxTypes.Types before any line is read, with the
            // same lasting effect as in ReadFromStream.
            SwapOutOfxMappings(ofxTypeMappings);

            var line = string.Empty;
            var endTag = string.Empty;
            var lineNumber = 0;

            // gets us past the SGML header information...
            while (line.Trim().ToUpper() != "<OFX>" && sr.EndOfStream == false)
            {
                line = sr.ReadLine();
                ProgressEvent?.Invoke(MethodBase.GetCurrentMethod().Name, new()
                {
                    Message = $"Reading - {line.Trim()}",
                    PercentComplete = 1,
                    Cancel = false
                });

                lineNumber++;
            }

            // The <OFX> line opens the root element of the text built below.
            sb.Append(line);
            sb.Append(Environment.NewLine);

            try
            {
                while (!sr.EndOfStream)
                {
                    line = sr.ReadLine();
                    lineNumber++;

                    Logger.WriteLine($"Current Line # {lineNumber}: {line}");
                    Logger.Indent();

                    ProgressEvent?.Invoke(MethodBase.GetCurrentMethod().Name, new()
                    {
                        Message = $"Reading - {line.Trim()}",
                        PercentComplete = 1,
                        Cancel = false
                    });
                    // Blank lines are dropped and never reach the output.
                    if (!string.IsNullOrEmpty(line))
                    {
                        endTag = line.GetTag();

                        try
                        {
                            // Parse only tests whether the line stands alone as XML. The result is
                            // discarded, and a line that parses is kept unchanged.
                            XElement.Parse(line);
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteLine(ex.Message);
                            // Only a line that failed to parse and ends with neither its tag nor
                            // that tag's end form gets the end form appended once.
                            if (!line.EndsWith(endTag) &&
                                !line.EndsWith(endTag.MakeEndTag()))
                            {
                                line += endTag.MakeEndTag();
                            }
                        }
                        // Invalid characters are removed after any end tag has been added.
                        line = XmlHelper.RemoveInvalidXmlChars(line);
                        sb.Append(line);
                        sb.Append(Environment.NewLine);

                        Logger.UnIndent();
                    }
                }
                Logger.WriteLine("Finished reading the data.  Getting ready to work the data...");
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(Read));
                throw;
            }

            var goodXml = XmlHelper.RemoveInvalidXmlChars(sb.ToString());
            Logger.WriteLine(goodXml);
            // The collected text must form a single root element. Any parse failure is logged by
            // the outer catch and rethrown.
            XElement xe = XElement.Parse(goodXml);

            sr.Close();

            return xe;
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(Read));
            throw;
        }
    }

    /// <summary>
    /// This processes the OFX data stream and returns an XElement.
    /// </summary>
    /// <param name="ofxTypeMappings">This is an instance of a Dictionary of type: Dictionary<string, OfxMappingType>.</param>
    /// <param name="streamReader">This is an instance of the sloppy reader that is used to capture the sloppy data just inside the reader before it is fully read.</param>
    /// <returns>(Type: System.Xml.Linq.XElement)</returns>
    [Obsolete("Use the  new format with the signature reversed.  This copy kept for legacy purposes only.")]
    public virtual XElement ReadFromStream(Dictionary<string, OfxMappingType> ofxTypeMappings, IOfxStreamReader streamReader)
    {
        Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            var sb = new StringBuilder();

            SwapOutOfxMappings(ofxTypeMappings);

            var line = string.Empty;
            var endTag = string.Empty;
            var lineNumber = 0;

            // gets us past the SGML header information...
            while (line.Trim().ToUpper() != "<OFX>" && streamReader.EndOfStream == false)
            {
                line = streamReader.ReadLine();
                ProgressEvent?.Invoke(MethodBase.GetCurrentMethod().Name, new()
                {
                    Message = $"Reading - {line.Trim()}",
                    PercentComplete = 1,
                    Cancel = false
                });
                lineNumber++;
            }
            sb.Append(line);
            sb.Append(Environment.NewLine);

            try
            {
                Logger.NoLogOverride = true;
                while (!streamReader.EndOfStream)
                {
                    line = streamReader.ReadLine();
                    lineNumber++;

                    Logger.WriteLine($"Current Line # {lineNumber}: {line}");
                    Logger.Indent();

                    ProgressEvent?.Invoke(MethodBase.GetCurrentMethod().Name, new()
                    {
                        Message = $"Reading - {line.Trim()}",
                        PercentComplete = 1,
                        Cancel = false
                    });
                    if (!string.IsNullOrEmpty(line))
                    {
                        endTag = line.GetTag();

                        try
                        {
                            XElement.Parse(line);
                        }
                        catch (Exception ex)
                        {
                            // Unlike the overload with reversed arguments, this one logs each
                            // line's parse error.
                            Logger.WriteLine(ex.Message);
                            if (!line.EndsWith(endTag) &&
                                !line.EndsWith(endTag.MakeEndTag()))
                            {
                                line += endTag.MakeEndTag();
                            }
                        }
                        line = XmlHelper.RemoveInvalidXmlChars(line);
                        sb.Append(line);
                        sb.Append(Environment.NewLine);

                        Logger.UnIndent();
                    }
                }
                Logger.WriteLine("Finished reading the data.  Getting ready to work the data...");
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(ReadFromStream));
                throw;
            }

            var goodXml = XmlHelper.RemoveInvalidXmlChars(sb.ToString());
            Logger.WriteLine(goodXml);

            return XElement.Parse(goodXml);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(ReadFromStream));
            throw;
        }
    }

    /// <summary>
    /// This processes the OFX data stream and returns an XElement.
    /// </summary>
    /// <param name="streamReader">This is an instance of the sloppy reader that is used to capture the sloppy data just inside the reader before it is fully read.</param>
    /// <param name="ofxTypeMappings">This is an instance of a Dictionary of type: Dictionary<string, OfxMappingType>.</param>
    /// <returns>(Type: System.Xml.Linq.XElement)</returns>
    public virtual XElement ReadFromStream(IOfxStreamReader streamReader, Dictionary<string, OfxMappingType> ofxTypeMappings)
    {
        Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            var sb = new StringBuilder();

            // Mappings are written into the shared static DataModel_OfxTypes.Types. They stay in
            // force for every later reader until a mapping with the same key replaces them.
            SwapOutOfxMappings(ofxTypeMappings);

            var line = string.Empty;
            var endTag = string.Empty;
            var lineNumber = 0;

            // gets us past the SGML header information...
            while (line.Trim().ToUpper() != "<OFX>" && streamReader.EndOfStream == false)
            {
                line = streamReader.ReadLine();
                ProgressEvent?.Invoke(MethodBase.GetCurrentMethod().Name, new()
                {
                    Message = $"Reading - {line.Trim()}",
                    PercentComplete = 1,
                    Cancel = false
                });
                lineNumber++;
            }
            // The <OFX> line opens the root element of the text built below.
            sb.Append(line);
            sb.Append(Environment.NewLine);

            try
            {
                // This is still set when the method returns. Read resets it in its finally block.
                Logger.NoLogOverride = true;
                while (!streamReader.EndOfStream)
                {
                    line = streamReader.ReadLine();
                    lineNumber++;

                    Logger.WriteLine($"Current Line # {lineNumber}: {line}");
                    Logger.Indent();

                    ProgressEvent?.Invoke(MethodBase.GetCurrentMethod().Name, new()
                    {
                        Message = $"Reading - {line.Trim()}",
                        PercentComplete = 1,
                        Cancel = false
                    });
                    if (!string.IsNullOrEmpty(line))
                    {
                        endTag = line.GetTag();

                        try
                        {
                            XElement.Parse(line);
                        }
                        catch (Exception)
                        {
                            if (!line.EndsWith(endTag) &&
                                !line.EndsWith(endTag.MakeEndTag()))
                            {
                                line += endTag.MakeEndTag();
                            }
                        }
                        line = XmlHelper.RemoveInvalidXmlChars(line);
                        sb.Append(line);
                        sb.Append(Environment.NewLine);

                        Logger.UnIndent();
                    }
                }
                Logger.WriteLine("Finished reading the data.  Getting ready to work the data...");
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(ReadFromStream));
                throw;
            }

            var goodXml = XmlHelper.RemoveInvalidXmlChars(sb.ToString());
            Logger.WriteLine(goodXml);

            return XElement.Parse(goodXml);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(ReadFromStream));
            throw;
        }
    }

    /// <summary>
    /// This removes the header section from the import file.
    /// </summary>
    /// <param name="filename">This is the complete path of the import file.</param>
    /// <param name="searchPatterns">This is a ToString() of the text searched for before parsing.</param>
    /// <param name="blockSize">This is the size of the block to process as it goes along.</param>
    public void RemoveHeaderSection(string filename, List<string> searchPatterns, int blockSize = 4096)
    {
        static bool localPatternsContains(List<string> patterns, string toSearch)
        {
            var test = new List<int[]>();
            patterns.ForEach(r =>
            {
                test.Add(toSearch.SearchString(r));
            });

            if (test == null)
            {
                return false;
            }
            else
            {
                // An empty result for any single pattern makes the whole check false.
                foreach (var item in test) { if (item.Length == 0) return false; }
                if (test != null) { return true; }
                return false;
            }
        }

        Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {  MethodBase.GetCurrentMethod().Name  }, {  MethodBase.GetCurrentMethod().DeclaringType  }");

        try
        {
            // get the reader and writer setup

            var readCount = 0;
            var originalPosition = -1;
            // GetTempFileName creates an empty file, which the writer below opens through
            // OpenOrCreate.
            var tempFile = Path.GetTempFileName();

            using (FileStream bReader = File.OpenRead(filename))
            {
                var buffer = new byte[blockSize];
                while ((readCount = bReader.Read(buffer, 0, blockSize)) > 0)
                {
                    var positions = new List<int[]>();
                    var bContents = buffer.ToStringExt();

                    // This is true only when every pattern occurs in the same block, so with the
                    // default list a block must hold both "<OFX>" and "<OFC>" before a position is
                    // taken. An empty pattern list adds no positions and leaves the file
                    // untouched.
                    if (localPatternsContains(searchPatterns, bContents))
                    {
                        searchPatterns.ForEach(r =>
                        {
                            positions.Add(bContents.SearchString(r));
                        });
                    }

                    if (positions.Count() != 0)
                    {
                        // The index inside the block plus the offset where the block began gives
                        // the file offset. Example: with 4096-byte blocks and a match at index 10
                        // of the second block, 8192 - 4096 + 10 = 4106. The result comes from the
                        // first pattern in list order that was found, not the earliest match in
                        // the file.
                        originalPosition = positions.Where(r => r.Length != 0).FirstOrDefault()[0] + ((int)bReader.Position - readCount);
                        break;
                    }
                }

                // With no match the file is left as it was.
                if (originalPosition != -1)
                {
                    // we're going to write the rest of the file to the temp file

                    bReader.Seek(originalPosition, SeekOrigin.Begin);

                    using var bWriter = new FileStream(tempFile, FileMode.OpenOrCreate);
                    while (bReader.Position <= bReader.Length)
                    {
                        readCount = bReader.Read(buffer, 0, blockSize);
                        var bContents = buffer.ToStringExt();
                        // Only readCount bytes are written, so a short final read does not copy
                        // the buffer's stale tail.
                        bWriter.Write(buffer, 0, readCount);
                        // Read returns 0 once Position equals Length, so the <= condition alone
                        // would never end the loop.
                        if (bReader.Position == bReader.Length) break;
                    }
                }
            }

            if (originalPosition != -1)
            {
                // The code copies with overwrite and then deletes, because on .NET Framework
                // File.Move throws when the destination already exists.
                File.Copy(tempFile, filename, true);
                File.Delete(tempFile);
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(RemoveHeaderSection));
            throw;
        }
    }

    /// <summary>
    /// This method converts an OFC file to an OFX file if need be.
    /// </summary>
    /// <param name="filename">This is the complete path of the import file.</param>
    /// <param name="searchPatterns">This is a ToString() of the text searched for before parsing.</param>
    /// <param name="blockSize">This is the size of the block to process as it goes along.</param>
    public void ConvertOfcToOfx(string filename, List<Tuple<string, string>> searchPatterns, int blockSize = 4096)
    {
        // Unlike the header search, one found pattern is enough here, and an empty list never
        // matches.
        static bool localPatternsContains(List<Tuple<string, string>> patterns, string toSearch)
        {
            var test = new List<int[]>();
            patterns.ForEach(r =>
            {
                test.Add(toSearch.SearchString(r.Item1));
            });

            if (test == null)
            {
                return false;
            }
            else
            {
                foreach (var item in test) { if (item.Length != 0) { return true; } }
                return false;
            }
        }
        Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {  MethodBase.GetCurrentMethod().Name  }, {  MethodBase.GetCurrentMethod().DeclaringType  }");

        try
        {
            // get the reader and writer setup
            var readCount = 0;
            int originalPosition = -1;
            var tempFile = Path.GetTempFileName();

            using (FileStream bReader = File.OpenRead(filename))
            {
                var buffer = new byte[blockSize];
                while ((readCount = bReader.Read(buffer, 0, blockSize)) > 0)
                {
                    var positions = new List<int[]>();
                    var bContents = buffer.ToStringExt();

                    if (localPatternsContains(searchPatterns, bContents))
                    {
                        searchPatterns.ForEach(r =>
                        {
                            positions.Add(bContents.SearchString(r.Item1));
                        });
                    }

                    if (positions.Count() != 0)
                    {
                        // The first pattern in list order that was found wins. The value only
                        // marks that a match exists, since copying restarts at the beginning.
                        originalPosition = positions.Where(r => r.Length != 0).FirstOrDefault()[0] + ((int)bReader.Position - readCount);
                        break;
                    }
                }

                if (originalPosition != -1)
                {
                    // we're going to write the rest of the file to the temp file
                    bReader.Seek(0, SeekOrigin.Begin);

                    using var bWriter = new FileStream(tempFile, FileMode.OpenOrCreate);
                    while (bReader.Position <= bReader.Length)
                    {
                        readCount = bReader.Read(buffer, 0, blockSize);
                        var bContents = buffer.Take(readCount).ToArray().ToStringExt();
                        // Replacements run in list order on each block, so a later pair sees the
                        // output of earlier ones.
                        searchPatterns.ForEach(r =>
                        {
                            bContents = bContents.Replace(r.Item1, r.Item2);
                        });
                        var converted = bContents.ToBinary();
                        bWriter.Write(converted, 0, converted.Length);
                        if (bReader.Position == bReader.Length) break;
                    }
                }
            }

            if (originalPosition != -1)
            {
                File.Copy(tempFile, filename, true);
                File.Delete(tempFile);
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(ConvertOfcToOfx));
            throw;
        }
    }

    /// <summary>
    /// This switches out the types as defined in the import file with ones that we already have defined.  This
    /// way we're able to keep the OFX reader abstract while allowing each bank to define it's own settings
    /// without having to make individual readers for each bank.
    /// </summary>
    /// <param name="fileFormat">(Type: EzBankRec.DataModel.Models.FileFormat)</param>
    public virtual void SwapOutOfxMappings(FileFormat fileFormat)
    {
        Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            // A null FileFormat, ImportMappings or OfxSettings throws here before any mapping is
            // applied.
            SwapOutOfxMappings(fileFormat.ImportMappings.OfxSettings.OfxTypeMappings);
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(SwapOutOfxMappings));
            throw;
        }
    }

    /// <summary>
    /// This switches out the types as defined in the import file with ones that we already have defined.  This
    /// way we're able to keep the OFX reader abstract while allowing each bank to define it's own settings
    /// without having to make individual readers for each bank.
    /// </summary>
    /// <param name="ofxTypeMappings">This is an instance of a Dictionary of type: Dictionary<string, OfxMappingType>.</param>
    public virtual void SwapOutOfxMappings(Dictionary<string, OfxMappingType> ofxTypeMappings)
    {
        Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

        try
        {
            // ofxTypeMappings must not be null. Enumerating null throws, and the exception is
            // logged and rethrown.
            foreach (var item in ofxTypeMappings)
            {
                // Remove then Add overwrites an existing key instead of throwing on a duplicate.
                // Keys absent from the mapping keep their existing entries.
                if (DataModel_OfxTypes.Types.Keys.Where(r => r == item.Key).Count() != 0)
                {
                    DataModel_OfxTypes.Types.Remove(item.Key);
                }
                DataModel_OfxTypes.Types.Add(item.Key, item.Value);
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLineException(ex, nameof(SwapOutOfxMappings));
            throw;
        }
    }

    /// <summary>
    /// This dumps the data from this object...
    /// </summary>
    /// <returns>(Type: System.String)</returns>
    public override string ToString() => this.PropertiesToString();

    #region IDisposable Support
    private bool disposed;

    /// <summary>
    /// This disposes of the object.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        // Cleanup is already done, so the finalizer need not run.
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// This disposes of the object.
    /// </summary>
    /// <param name="disposing">(Type: System.Boolean)</param>
    protected virtual void Dispose(bool disposing)
    {
        // Repeated calls return at once.
        if (disposed) return;

        // The managed fields are not touched when called from the finalizer, because they may
        // already have been finalized.
        if (disposing)
        {
            // Free any other managed objects here.
            _streamReader?.Dispose();
            _streamWriter?.Dispose();
            _sloppyOfxDataStream?.Dispose();
        }

        disposed = true;
    }

    /// <summary>
    /// This disposes of the object.
    /// </summary>
    ~OfxReader()
    {
        // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
        Dispose(false);
    }
    #endregion
}

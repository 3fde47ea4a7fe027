/*
 * Builds an XML error log in memory and appends it to a file in pieces. The constructor writes the
 * XML declaration and opens the root element with its client, version and schema attributes. Each
 * Write call copies whatever has been written since the last call to the file, then empties the
 * buffer. Dispose closes the root element and writes that final tail. The writer and the memory
 * stream are shared by all of these steps, so the file is only well-formed XML after Dispose has
 * run.
 */
#region

using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using CommonMessages = EvtaNex.Common.Descriptor.Messages;
using EvtaNex.Logging.SeriLog;
using static EvtaNex.TheMissingLink.Service.Descriptor.Messages;

#endregion

namespace EvtaNex.TheMissingLink.Service.Core.BAL;

public class ErrorLogWriter : IDisposable
{
    [Description("Flag: Has Dispose already been called?")] private bool _disposed;

    /// <summary>
    /// Buffer size, in bytes, of the FileStream that each Write opens.
    /// </summary>
    private int _bufferSize = 1024;

    /// <summary>
    /// Holds XML from _writer that has not yet reached the file; it is emptied after each
    /// successful Write.
    /// </summary>
    private MemoryStream _memoryStream;

    [Description("Fullpath and Filename of the error log with extension.")]
    private string _filename = string.Empty;

    private XmlTextWriter _writer;

    private string Filename
    {
        get => _filename;
        // The setter sends the value through ValidateFileName, so the stored name can differ from
        // the assigned one; the constructor sets _filename directly and skips this step.
        set => _filename = ValidateFileName(value);
    }

    public ErrorLogWriter(string fileName)
    {
        SeriLogLogging.WriteLine(
            $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{CommonMessages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
        try
        {
            // An empty name is rejected with the same ArgumentNullException as null.
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException(nameof(fileName));

            _filename = fileName;
            _memoryStream = new MemoryStream();
            _writer = new XmlTextWriter(_memoryStream, Encoding.UTF8);
            _writer.WriteStartDocument();
            // The root element stays open until Dispose calls WriteEndDocument, so later Write
            // calls add children inside it.
            _writer.WriteStartElement(TagsErrorLog);
            _writer.WriteStartAttribute(TagsClient);
            _writer.WriteValue(ErrorLogClient);
            _writer.WriteEndAttribute();
            _writer.WriteStartAttribute(TagsVersion);
            _writer.WriteValue(ErrorLogVersion);
            _writer.WriteEndAttribute();
            _writer.WriteAttributeString("xmlns", "xsi", null, xmlnsXsi);
            _writer.WriteAttributeString("xsi", "schemaLocation", null, xmlSchema);
        }
        catch (Exception ex)
        {
            SeriLogLogging.WriteLineException(ex, ".ctor");
            throw;
        }
    }

    public override string ToString()
    {
        return EvtaNex.Shared.Common.PropertiesToString(this);
    }

    public void Write(FileMode fileMode = FileMode.Append)
    {
        SeriLogLogging.WriteLine(
            $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{CommonMessages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
        try
        {
            // Flush moves the writer's pending output into the memory stream. WriteTo then copies
            // the stream's whole content, whatever its position.
            _writer.Flush();
            _memoryStream.Seek(0, SeekOrigin.Begin);
            // The file is opened with FileShare.None, so any other open handle makes this throw.
            // With the default Append, each chunk follows the earlier ones; passing Create would
            // truncate the file and leave only this chunk.
            using (FileStream file = new(Filename, fileMode, FileAccess.Write, FileShare.None, _bufferSize))
            {
                _memoryStream.WriteTo(file);
            }

            // Emptying the buffer stops the next Write from copying the same bytes again. For
            // example, the first call writes the header and the second writes only what came after
            // it.
            _memoryStream.SetLength(0);
        }
        catch (Exception ex)
        {
            SeriLogLogging.WriteLineException(ex, nameof(Write));
            throw;
        }
    }

    public void Write(XElement data, FileMode fileMode = FileMode.Append)
    {
        SeriLogLogging.WriteLine(
            $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{CommonMessages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
        try
        {
            // WriteRaw inserts the element's text without escaping. A null data argument throws
            // NullReferenceException from ToString, which is logged and rethrown.
            _writer.WriteRaw(data.ToString());
            _writer.Flush();
            _memoryStream.Seek(0, SeekOrigin.Begin);
            using (FileStream file = new(Filename, fileMode, FileAccess.Write, FileShare.None, _bufferSize))
            {
                _memoryStream.WriteTo(file);
            }

            _memoryStream.SetLength(0);
        }
        catch (Exception ex)
        {
            SeriLogLogging.WriteLineException(ex, nameof(Write));
            throw;
        }
    }

    private static string ValidateFileName(string filename)
    {
        SeriLogLogging.WriteLine(
            $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{CommonMessages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
        try
        {
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException(nameof(filename));
            }

            // A missing directory is created before the next file name is worked out.
            if (!Directory.Exists(Path.GetDirectoryName(filename)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filename));
            }

            return EvtaNex.Shared.Common.GetNextFileName(filename);
        }
        catch (Exception ex)
        {
            SeriLogLogging.WriteLineException(ex, nameof(ValidateFileName));
            throw;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Stops a second Dispose from writing the end of the document and the tail a second time.
        if (_disposed) return;

        if (disposing)
        {
            // The root is closed first and then written out, so the closing tag reaches the file
            // before the stream and writer are closed.
            _writer.WriteEndDocument();
            Write();
            _memoryStream?.Close();
            _memoryStream?.Dispose();
            _writer?.Close();
            _writer?.Dispose();
        }

        _disposed = true;
    }

    ~ErrorLogWriter()
    {
        // Passing false leaves the managed writer and stream alone, so nothing is written to the
        // file during finalization.
        Dispose(false);
    }
}

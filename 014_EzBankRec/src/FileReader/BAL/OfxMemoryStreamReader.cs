using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

using EvtaNex.Abstracts;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.Logging;

using EzBankRec.Common.Interfaces;


namespace EzBankRec.FileReader.BAL
{
    /// <summary>
    /// Turns loosely tagged OFX text into one line per element, such as
    /// "&lt;NAME&gt;data&lt;/NAME&gt;", whether or not the source closes its elements.
    /// </summary>
    public class OfxMemoryStreamReader : MemoryStreamReader, IOfxStreamReader
    {
        #region Constants

        public const char _xElementStartIndicator = '<';
        public const char _xElementEndIndicator = '>';
        public const char _xElementSlash = '/';

        #endregion

        #region Fields

        private string _filename;
        private StreamReader _fileStreamReader;
        private FileStream _fileStream;
        /// <summary>
        /// CR, LF and Tab are dropped from values; Space is absent so spaces inside a value are
        /// kept.
        /// </summary>
        private List<int> _formattingChars = new List<int>() { 13, 10, 9 }; // 13:CR, 10: LF, 9 Tab
        /// <summary>
        /// CR and LF mark the point where a value may continue on the next line, so they trigger a
        /// look-ahead instead of a plain skip.
        /// </summary>
        private List<int> _lineTerminators = new List<int>() { 13, 10 };
        private List<int> _formattingSpacers = new List<int>() { 9, 32 }; // 9 Tab, 32 Space
        #endregion

        #region Properties

        /// <summary>
        /// Narrows the base peek to a byte, so end of stream (-1) reaches interface callers as 255.
        /// </summary>
        byte IOfxStreamReader.Peek => (byte)Peek;

        bool IOfxStreamReader.EndOfStream
        {
            get { return EndOfStream; }
            // Any value assigned jumps to the end of the stream; assigning false does not rewind.
            set { Seek(0, SeekOrigin.End); }
        }

        #endregion

        #region Constructors

        public OfxMemoryStreamReader() { }
        public OfxMemoryStreamReader(byte[] bytes)
            : base(bytes) { }

        /// <summary>
        /// The whole file is read into memory up front, so the file handle is held only while the
        /// constructor runs.
        /// </summary>
        public OfxMemoryStreamReader(string filename)
        {
            if (string.IsNullOrEmpty(filename)) throw new ArgumentNullException("filename");
            if (!File.Exists(filename)) throw new FileNotFoundException("filename");
            _filename = filename;
            // FileShare.ReadWrite lets a statement still open in another program be imported.
            using (_fileStream = new FileStream(_filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                _fileStreamReader = new StreamReader(_fileStream);
                // The using block closes the file stream once this returns, so later reads come
                // only from the text passed to Reset.
                Reset(_fileStreamReader.ReadToEnd());
            }
        }

        #endregion

        [ExtendedDebug(true, false)]
        public StringBuilder CleanOutput(StringBuilder output)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Remove formatting chaff before we exit
                if (output.Length != output.ToString().TrimStart().Length)
                    output.Replace(output.ToString(), output.ToString().TrimStart());

                return output;
            }
            catch (Exception e) { Logger.WriteLineException(e, nameof(CleanOutput)); throw; }
        }

        /// <summary>
        /// Returns at most one element line, or a run of loose text up to the next CR or LF.
        /// </summary>
        public override string ReadLine()
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                StringBuilder sb = new StringBuilder();
                string value = string.Empty;
                IXObject node = new EvtaNex.Common.Models.XObject();

                // Before we start peek into the next block to see what we should do.
                // Since if we're dealing with XML we need to take this maybe line seenly.
                while (!EndOfStream)
                {
                    // An opening tag starts an element: read its name, then any text before the
                    // next '<', then decide whether the line is complete.
                    if (Peek == _xElementStartIndicator) // a node to set inside a node
                    {
                        node = ReadNodeName();
                        value = ReadValue();
                        if (value.Length != 0)
                            node.Data = value;

                        // No update of the sb is made we are just checking to see if we have a node status
                        // that means we should stop taking in text as a value.
                        if (CheckNodeStatus(node, sb))
                            return CleanOutput(sb).ToString();
                    }
                    else
                    {

                        // Make sure we're not at the end of the file or a formatting element
                        // Some banks will pack files with CR and LF so we need to keep reading until
                        // we hit something valid.
                        // Keep clearing the buffer until we find a line that has something inside
                        bool processed = false;
                        // Blank lines from CR or LF padding are consumed here; loose text ends at
                        // the first line break.
                        while (Peek == 13 || Peek == 10)
                        {
                            Read();
                            processed = true;
                        }

                        if (Peek == -1 || processed)
                            break;

                        // Text outside any tag is copied one character at a time.
                        sb.Append((char)Read());
                    }
                }

                return CleanOutput(sb).ToString();
            }
            catch (Exception e) { Logger.WriteLineException(e, nameof(ReadLine)); throw; }
        }

        /// <summary>
        /// Lazily yields the lines in order; the stream position moves only as the caller
        /// enumerates.
        /// </summary>
        public override IEnumerable<string> ReadLines()
        {
            StringBuilder sb = new StringBuilder();
            string value = string.Empty;
            IXObject node = new EvtaNex.Common.Models.XObject();

            // Before we start peek into the next block to see what we should do.
            // Since if we're dealing with XML we need to take this maybe line seenly.
            while (!EndOfStream)
            {
                if (Peek == _xElementStartIndicator) // a node to set inside a node
                {
                    node = ReadNodeName();
                    value = ReadValue();
                    if (value.Length != 0)
                        node.Data = value;

                    // No update of the sb is made we are just checking to see if we have a node status
                    // that means we should stop taking in text as a value.
                    // if it is true we can pass sb.
                    if (CheckNodeStatus(node, sb))
                    {
                        // The buffer must be cleared after each yield or the next line would carry
                        // the previous one's text.
                        yield return CleanOutput(sb).ToString();
                        sb.Clear();
                    }
                }
                else
                {

                    // Make sure we're not at the end of the file or a formatting element
                    // Some banks will pack files with CR and LF so we need to keep reading until
                    // we hit something valid.
                    // Keep clearing the buffer until we find a line that has something inside
                    bool processed = false;
                    while (Peek == 13 || Peek == 10)
                    {
                        Read();
                        processed = true;
                    }

                    // Loose text is gathered until a line break or the end of the stream.
                    if (Peek != -1 && !processed)
                    {
                        sb.Append((char)Read());
                        continue;
                    }
                }

                // Runs after every element, so an empty string can be yielded between lines.
                yield return sb.ToString();
                sb.Clear();
            }
        }

        [ExtendedDebug(true, false)]
        private bool CheckNodeStatus(IXObject nodeObject, StringBuilder sb)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                bool stopReading = false;
                bool makeNewNodeInformation = false;
                bool move = false;

                // Save the position in case we need to rewind...
                long position = CurrentPosition;

                // Get what we can expect...
                IXObject nextNode = ReadNodeName();

                // A value with no closing tag of the same name, as in "<DTPOSTED>20190907<NEXT>",
                // is still emitted as a closed element.
                if (nodeObject.Data != null && !nodeObject.Terminator)
                {
                    // Here the closing tag has been consumed and is not read again.
                    if (nextNode.Name == nodeObject.Name && nextNode.Terminator)
                    {
                        // using <NAME>anything entered</NAME> is allowable
                        move = false;
                        stopReading = true;
                        sb.Append(MakeLine(nodeObject, true));
                    }
                    else if (nextNode.Name != nodeObject.Name)
                    {
                        // The next element is a different one.
                        // <NAME>something
                        // <NEXT>
                        stopReading = true;
                        move = true;
                        sb.Append(MakeLine(nodeObject, true));
                    }
                    else if (nextNode.Name == nodeObject.Name)
                    {
                        // The same name opened twice around data, with no closing tag between, is
                        // treated as invalid markup.
                        throw new XmlException(EzBankRec.Common.Descriptor.Messages.ExceptionInvalidXmlUnClosedElement ?? "", new Exception($"The node {nodeObject.Name} had data {nodeObject.Data} and the next element had the same node name but was not a terminator: {nextNode.Name}"));
                    }
                }
                else if (nodeObject.Terminator || nextNode.Terminator)
                {
                    stopReading = true;
                    if (nextNode.Name == nodeObject.Name)
                    {
                        // An end tag followed by the same name opened again: the following tag
                        // belongs to the next element, so the reader rewinds.
                        if (nodeObject.Terminator && !nextNode.Terminator)
                        {
                            move = true;
                            sb.Append(MakeLine(nodeObject, true));
                        }
                        else if (!nodeObject.Terminator && nextNode.Terminator)
                        {
                            move = false;
                            sb.Append(MakeLine(nodeObject, true));
                        }
                        else
                        {
                            move = false;
                            throw new XmlException(EzBankRec.Common.Descriptor.Messages.ExceptionInvalidXmlUnClosedElement ?? "", new Exception($"The node {nodeObject.Name} had data {nodeObject.Data} and the next element had the same node name but was not a terminator: {nextNode.Name}"));
                        }
                    }
                    else
                    {
                        // For an empty element followed by a different tag, the element is still
                        // emitted and the next tag is left to be read again.
                        move = true;
                        sb.Append(MakeLine(nodeObject, true));
                    }
                }
                else
                {
                    move = true;
                    // makeNewNodeInformation is always false here, so the line gets no closing tag
                    // unless the node is itself a terminator.
                    sb.Append(MakeLine(nodeObject, makeNewNodeInformation));
                    stopReading = true;
                }

                // position - CurrentPosition is zero or negative, so this seeks back to just
                // before the look-ahead tag, e.g. from 120 back to 112.
                if (move)
                    Seek(position - CurrentPosition, SeekOrigin.Current);

                return stopReading;
            }
            catch (Exception e) { Logger.WriteLineException(e, nameof(CheckNodeStatus)); throw; }
        }

        /// <summary>
        /// Returns the position of the first character that is not a space, tab, CR or LF, while
        /// leaving the stream where it started.
        /// </summary>
        private long FindNextNodeOrData()
        {
            Logger.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss")}\t{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                long startPosition = CurrentPosition;
                try
                {
                    // Start by reading chars until we detect we may have found the line terminator or start of a node...
                    while (!EndOfStream)
                    {
                        // Make sure we're not at the end of the file or a formatting element.
                        // Some banks will pack files with CR and LF so we need to keep reading until
                        // we hit something valid.
                        // Keep clearing the buffer until we find a line that has something inside
                        if (!_formattingSpacers.Contains(Peek) && !_lineTerminators.Contains(Peek))
                            break;
                        Read();
                    }
                    return CurrentPosition;
                }
                catch (Exception) { throw; }
                finally
                {
                    // The finally restores the start position, so calling this does not move the
                    // reader even though the loop reads.
                    MoveTo(startPosition);
                }
            }
            catch (Exception e) { Logger.WriteLineException(e, nameof(FindNextNodeOrData)); throw; }
        }

        [ExtendedDebug(true, false)]
        private string MakeLine(IXObject nodeObject, bool terminate = false)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // With an empty name no brackets or slash are written and only the data is
                // returned.
                string openBracket = string.IsNullOrEmpty(nodeObject.Name) ? string.Empty : "<";
                string slash = string.IsNullOrEmpty(nodeObject.Name) ? string.Empty : "/";
                string closeBracket = string.IsNullOrEmpty(nodeObject.Name) ? string.Empty : ">";

                StringBuilder sb = new StringBuilder();
                if (!nodeObject.Terminator)
                {
                    sb.Append(openBracket);
                    sb.Append(nodeObject.Name.Trim());
                    sb.Append(closeBracket);
                }

                sb.Append(nodeObject.Data == null ? string.Empty : nodeObject.Data.ToString());

                if (nodeObject.Terminator || terminate)
                {
                    sb.Append(openBracket);
                    sb.Append(slash);
                    sb.Append(nodeObject.Name.Trim());
                    sb.Append(closeBracket);
                }

                return sb.ToString();
            }
            catch (Exception e) { Logger.WriteLineException(e, nameof(MakeLine)); throw; }
        }

        [ExtendedDebug(true, false)]
        private IXObject ReadNodeName()
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                IXObject nodeData = new EvtaNex.Common.Models.XObject();
                StringBuilder sb = new StringBuilder();

                while (!EndOfStream && Peek != _xElementEndIndicator)
                {
                    // The start indicator and slash are consumed together so the slash never lands
                    // in the name.
                    if (Peek == _xElementStartIndicator &&
                        PeekAt(1, SeekOrigin.Current) == _xElementSlash)
                    {
                        Read();
                        Read();
                        nodeData.Terminator = true;
                    }
                    else if (Peek == _xElementStartIndicator)
                    {
                        Read();
                    }
                    else
                    {
                        sb.Append((char)Read());
                    }
                }

                // Checking the end of stream first stops a truncated tag with no '>' from causing
                // an extra read.
                if (!EndOfStream && Peek == _xElementEndIndicator) Read();

                nodeData.Name = sb.ToString();

                return nodeData;
            }
            catch (Exception e) { Logger.WriteLineException(e, nameof(ReadNodeName)); throw; }
        }

        [ExtendedDebug(true, false)]
        private string ReadValue()
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                StringBuilder sb = new StringBuilder();
                while (!EndOfStream && Peek != _xElementStartIndicator)
                {
                    int current = Peek;

                    // Check to see if the char is a formatting char.
                    // Some statements have the value of some nodes inline. Like this:
                    //  <DTPOSTED>20190907
                    //  <DTSTART> 20190119000000.000 [0:GMT]
                    if (_formattingChars.Contains(Peek))
                    {
                        // We have to handle the CRLFs
                        if (_lineTerminators.Contains(current))
                        {
                            // The look-ahead returns a position past the run of spaces and line
                            // breaks; the loop resumes from there, so a value split across lines
                            // joins without a separator.
                            long position = FindNextNodeOrData();
                            if (position != -1)
                                MoveTo(position);
                        }
                        else
                        {
                            // Tab is skipped alone; it does not trigger the look-ahead.
                            Read();
                        }
                    }
                    else
                    {
                        sb.Append((char)Read());
                    }
                }
                return sb.ToString();
            }
            catch (Exception e) { Logger.WriteLineException(e, nameof(ReadValue)); throw; }
        }


        #region IDisposable Region  *******************************************************

        protected virtual void Dispose(bool disposing)
        {
            // The file stream and reader are released only on explicit disposal, not from the
            // finalizer.
            if (disposing)
            {
                // Close and get rid of the File Stream Reader
                _fileStream?.Close();
                _fileStream?.Dispose();
                _fileStreamReader?.Close();
                _fileStreamReader?.Dispose();
            }

            base.Dispose(disposing);
        }

        ~OfxMemoryStreamReader()
        {
            // Simply call Dispose(false).
            Dispose(false);
        }

        #endregion
    }
}

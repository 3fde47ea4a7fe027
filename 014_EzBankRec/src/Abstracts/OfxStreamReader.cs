/*
 * Turns an OFX file that may lack proper line breaks into lines that each hold one element.
 * ReadLine takes the next raw line from the file and passes it to ReadSloppyOfxLines. That method
 * rebuilds the line into the in-memory buffer _sloppyOfxDataStream, writing CR LF before each
 * later tag fragment, and returns the buffer length. ReadLine then hands the buffer out one line
 * at a time until the bytes it has counted match that length, and only then reads the next file
 * line. Peek, BeginRead, the TempReadSloppyMemoryStream overloads and the offset check all move
 * the shared buffer's Position and put it back. A byte value of 4 marks the end of buffered data.
 */
using EzBankRec.Common.Interfaces;
using EzBankRec.FileReader.BAL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using EvtaNex.Shared;

// https://www.codeproject.com/Articles/19265/Handling-non-standard-line-breaks-in-Streamreader
namespace EzBankRec.Abstracts
{
    /// <summary>
    /// OfxStreamReader allows us to handle inadequate variations in end of line characters
    /// And read a non compliant OFX file, one without new lines
    /// </summary>
    public abstract class OfxStreamReader : IDisposable, IOfxStreamReader
    {

        #region Member Definitions

        //https://docs.microsoft.com/en-us/dotnet/standard/design-guidelines/dispose-pattern

        //https://stackoverflow.com/questions/64479/what-is-the-proper-way-to-dispose-of-a-streamreader
        private const char _xElementEndIndicator = '>'; // This signals the end of a node name and the beginning of the value
        private const char _xElementSlash = '/';        // This on a close element
        /// <summary>
        /// Start-of-tag character. ReadLines(int) and both WriteBytesUntilNextNode overloads
        /// compare characters against it.
        /// </summary>
        private const char _xElementStartIndicator = '<';

        /// <summary>
        /// Set only in the constructor, and used there only to open _fileStreamReader.
        /// </summary>
        [Description("The ofx file to parse.")]
        private readonly string _fileName;

        /// <summary>
        /// Reset to 0 whenever a new file line is buffered. It grows by one for each byte that
        /// ReadLine appends and for each CR or LF byte that ConsumeNewLine skips. When it equals
        /// _fileBytesRead, the current buffer is fully handed out.
        /// </summary>
        [Description("The Number of bytes returned via the _sloppyOfxDataStream since the last _fileStreamReader.ReadLine().")]
        private int _bytesReported;

        /// <summary>
        /// Holds the length of the rebuilt buffer for the current file line only, not a running
        /// total for the file.
        /// </summary>
        [Description("The number of bytes read from the file stream reader.")]
        private int _fileBytesRead;

        [Description("The stream reader used to read from _fileName.")]
        private StreamReader _fileStreamReader;

        /// <summary>
        /// Loaded with each raw file line by the single-argument ReadSloppyOfxLines, which then
        /// enumerates its ReadLines for fragments.
        /// </summary>
        [Description("A custom stream reader we can control via the memory stream to handle lines with no carriage returns.  Gives us the ability to back up the position of the Memory Stream")]
        private OfxMemoryStreamReader _lineMemoryStreamReader;

        /// <summary>
        /// Replaced by a new MemoryStream on every ReadSloppyOfxLines call, so it only ever holds
        /// the rebuilt form of the latest file line.
        /// </summary>
        [Description("The main memory stream used to handle the ofx data manipulations.")]
        private MemoryStream _sloppyOfxDataStream;

        /// <summary>
        /// Besides the two-argument ReadSloppyOfxLines, ReadLines(int), ReadNodeName, ReadValue,
        /// WriteByteCurrentByte and the parameterless WriteBytesUntilNextNode all read from this
        /// shared reader, so they must run while it points at the temporary stream.
        /// </summary>
        [Description("StreamReader used to read from the temporary memory stream in the ReadSloppyOfxLines()")]
        private StreamReader _streamReader;

        /// <summary>
        /// Assigned in the two-argument ReadSloppyOfxLines and disposed in its finally block, but
        /// the field keeps the reference until Dispose.
        /// </summary>
        [Description("StreamWriter used to write into the temporary memory stream in the ReadSloppyOfxLines()")]
        private StreamWriter _streamWriter;

        #endregion

        #region Properties

        /// <summary>
        /// Set once the file and the buffered line have been fully read
        /// </summary>
        public bool EndOfStream { get; set; }

        /// <summary>
        /// The next byte in the memory stream without moving the position, 4 at the end of the data
        /// </summary>
        public byte Peek => PeekNext();

        #endregion

        #region Constructors |  Destructors | Finalizers | Virtual Public Methods |  Sealed Overrides

        /// <summary>
        /// Creates a new class used to handle loading of a simple OFX file, including ones without CR or LF
        /// </summary>
        /// <param name="filename"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public OfxStreamReader(string filename)
        {
            // An empty name is rejected here with ArgumentNullException too, not only null.
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");
            _fileName = filename;
            // The existence check runs before the FileStream is opened, so a missing path fails
            // here with FileNotFoundException.
            if (!File.Exists(filename))
                throw new FileNotFoundException("filename");
            // FileShare.Read lets other readers open the file while this reader holds it open.
            _fileStreamReader = new StreamReader(new FileStream(_fileName, FileMode.Open, FileAccess.Read, FileShare.Read));
            // Starts empty, so Peek returns 4 until the first file line has been buffered.
            _sloppyOfxDataStream = new MemoryStream();
            _lineMemoryStreamReader = new OfxMemoryStreamReader();
        }

        /// <summary>
        /// Hook for derived classes. ReadLine passes every line it builds through this method
        /// before returning it, and the base version returns the builder unchanged.
        /// </summary>
        [ExtendedDebug(true, false)]
        public virtual StringBuilder CleanOutput(StringBuilder output)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                return output;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "CleanOutput");
                throw;
            }
        }

        /// <summary>
        /// Read a line from the OFX file.
        /// </summary>
        public virtual string ReadLine()
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                int x = 0;

                // The buffer is refilled only on the first call or once every buffered byte has
                // been reported. For example, a file line rebuilt to 30 bytes sets _fileBytesRead
                // to 30, and the next file line is read only after ReadLine and ConsumeNewLine
                // together have counted 30 bytes.
                if (_fileBytesRead == 0 || _bytesReported == _fileBytesRead)
                {
                    // With the file exhausted and the buffer drained, the reader reports end of
                    // stream with an empty string rather than the code-4 string.
                    if (_fileStreamReader.EndOfStream)
                    {
                        EndOfStream = true;
                        return string.Empty;
                    }

                    // x keeps the new buffer length. It stays 0 on calls that only drain an
                    // already filled buffer. An empty file line gives a zero-length buffer, so
                    // that call falls through to the code-4 return and the next call reads on.
                    x = ReadSloppyOfxLines(_fileStreamReader.ReadLine());

                    _fileBytesRead = x;
                    _bytesReported = 0;
                    EndOfStream = false;
                }

                if (Peek != '\u0004')
                {
                    StringBuilder sb = new StringBuilder();

                    // This read starts at offset 0 but restores Position afterwards. The character
                    // loop below therefore still starts where the previous line ended.
                    TempReadSloppyMemoryStream(x, StreamReaderPositionTypes.BeginOfStream);

                    for (char chr = (char)Peek; chr != '\u0004'; chr = (char)Peek)
                    {
                        // A line ends at the first CR or LF. ConsumeNewLine then skips the whole
                        // run of CR and LF bytes, so "\r\n\r\n" counts as one break and adds 4 to
                        // _bytesReported.
                        if (chr == '\n' || chr == '\r')
                        {
                            ConsumeNewLine();
                            break;
                        }

                        // Each byte becomes one char directly, so this path does not decode UTF-8
                        // the way TempReadSloppyMemoryStream does.
                        sb.Append((char)_sloppyOfxDataStream.ReadByte());
                        _bytesReported++;
                    }

                    // EndOfStream turns true only when the file has no more lines and the last
                    // buffer has been fully reported. Callers can therefore stop right after
                    // receiving the final line.
                    if (_fileStreamReader.EndOfStream && _fileBytesRead == _bytesReported)
                    {
                        EndOfStream = _fileStreamReader.EndOfStream;
                    }

                    sb = CleanOutput(sb);

                    return sb.ToString();
                }

                // Peek returned 4, meaning the buffer is exhausted or empty. Clearing it makes its
                // Length 0 before the code-4 string is returned.
                Flush();
                return Convert.ToString('\u0004');
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ReadLine");
                throw;
            }
        }
        #endregion

        #region Private Final Non Public Methods
        /// https://www.codeproject.com/Articles/19265/Handling-non-standard-line-breaks-in-Streamreader
        public virtual int ReadSloppyOfxLines(string line, bool y)
        {
            // This overload scans the line character by character through _streamReader and the
            // node-aware ReadLines(int) iterator, instead of using _lineMemoryStreamReader.
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                int bytesRead = 0;
                byte[] buffer = new byte[4096];
                this._sloppyOfxDataStream = new MemoryStream();
                byte[] bufferMemoryStream = new byte[line.Length];
                using (MemoryStream tempMemoryStream = new MemoryStream())
                {
                    // WriteLine appends a line break after the text, so the reader sees the line
                    // ending with CR, LF or both.
                    _streamWriter = new StreamWriter(tempMemoryStream);

                    try
                    {
                        long nodePosition = -1;

                        // We are ready to parse the line for Sloppy OFX Characteristics
                        _streamWriter.WriteLine(line);
                        // The writer must be flushed and the temporary stream rewound before
                        // reading. Otherwise _streamReader would start at the end and find no
                        // data.
                        _streamWriter.Flush();
                        tempMemoryStream.Position = 0;
                        bool firstLineStart = true;
                        // Stored in the field because ReadLines(int), ReadNodeName and ReadValue
                        // all read from _streamReader rather than from a parameter.
                        _streamReader = new StreamReader(tempMemoryStream);
                        try
                        {
                            while (!_streamReader.EndOfStream)
                            {
                                _streamReader.Peek();

                                foreach (string frag in ReadLines(bytesRead))
                                {
                                    string leftBracket = frag.Substring(0, 1);
                                    if (leftBracket == '<'.ToString())
                                    {
                                        // A tag fragment gets CR LF written before it only if an
                                        // earlier tag fragment exists in this buffer. For example,
                                        // fragments "<OFX>" and "<SIGNONMSGSRSV1>" become
                                        // "<OFX>\r\n<SIGNONMSGSRSV1>". bytesRead is not the value
                                        // returned; the stream Length is.
                                        if (!firstLineStart && nodePosition != (int)-1)
                                        {
                                            bytesRead = WriteByte(13);
                                            bytesRead = WriteByte(10);
                                        }

                                        nodePosition = bytesRead;
                                        bytesRead += WriteBytesUntilNextNode(frag);
                                    }
                                    else
                                    {
                                        // Fragments that do not start with '<' are copied as they
                                        // are, with no separator added.
                                        bytesRead += WriteByteCurrentBytes(frag);
                                    }
                                    firstLineStart = false;
                                }
                            }
                        }
                        finally
                        {
                            // Disposing the StreamReader also closes tempMemoryStream, which is
                            // why reading must be complete before this finally block runs.
                            if (_streamReader != null) ((IDisposable)_streamReader).Dispose();
                        }
                    }
                    finally
                    {
                        if (_streamWriter != null) ((IDisposable)_streamWriter).Dispose();
                    }
                }

                // Writing left Position at Length, and this negative offset moves it back to 0 so
                // ReadLine starts on the first byte. For an empty buffer the offset is 0, and
                // BeginRead returns before its bounds check.
                BeginRead((int)_sloppyOfxDataStream.Length * -1);

                return (int)_sloppyOfxDataStream.Length;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ReadSloppyOfxLines");
                throw;
            }
        }

        /// <summary>
        /// ReadLine uses this overload. It splits the line with _lineMemoryStreamReader, then
        /// writes the fragments into a new buffer using the same CR LF rule as the two-argument
        /// overload.
        /// </summary>
        public virtual int ReadSloppyOfxLines(string line)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                int bytesRead = 0;
                byte[] buffer = new byte[4096];
                _sloppyOfxDataStream = new MemoryStream();
                long nodePosition = -1;

                // We are ready to parse the line for Sloppy OFX Characteristics
                bool firstLineStart = true;
                // Loads the raw file line into the helper reader, whose ReadLines below supplies
                // the fragments.
                _lineMemoryStreamReader.Reset(line);

                foreach (string frag in _lineMemoryStreamReader.ReadLines())
                {
                    // Empty fragments skip the tag branch and go to WriteByteCurrentBytes, which
                    // writes nothing for them.
                    if (!string.IsNullOrEmpty(frag)
                        && frag.Substring(0, 1) == '<'.ToString())
                    {
                        // No break goes before the first tag fragment. Every later tag fragment
                        // gets CR LF first, so "<A><B>" becomes "<A>\r\n<B>" and each tag starts
                        // its own line for ReadLine.
                        if (!firstLineStart && nodePosition != (int)-1)
                        {
                            bytesRead = WriteByte(13);
                            bytesRead = WriteByte(10);
                        }

                        // Remembers where a tag fragment began. After the first tag it is no
                        // longer -1, which enables the CR LF above for later tags.
                        nodePosition = bytesRead;
                        bytesRead += WriteBytesUntilNextNode(frag);
                    }
                    else
                    {
                        bytesRead += WriteByteCurrentBytes(frag);
                    }
                    firstLineStart = false;
                }

                // Rewinds to byte 0 so the next Peek and read start at the top of the rebuilt
                // line. An empty buffer passes offset 0 and stays where it is.
                BeginRead((int)_sloppyOfxDataStream.Length * -1);

                return (int)_sloppyOfxDataStream.Length;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ReadSloppyOfxLines");
                throw;
            }
        }
        #endregion

        #region Abstract Finalise Virtual Protected Methods : THESE methods can be overloaded 

        /// <summary>
        /// Returns the whole buffer decoded as UTF-8 without moving Position, through the
        /// validating parameterless overload.
        /// </summary>
        public override string ToString()
        {
            return TempReadSloppyMemoryStream();
        }
        #endregion

        #region Internal/Protected Level Overloadable Methods
        /// <summary>
        /// Are we sitting on a New Line Character often at the end of the file
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsNewLine()
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (_sloppyOfxDataStream == null)
                    throw new ArgumentNullException("_sloppyOfxDataStream");

                // An empty buffer counts as not being on a line break. Peek would return 4 there
                // anyway.
                if (_sloppyOfxDataStream.Length > 0)
                {
                    byte nextPeek = Peek;
                    // 10 is LF and 13 is CR. Any other byte, including the end marker 4, returns
                    // false.
                    if (nextPeek == 10 || nextPeek == 13)
                    {
                        return true;
                    }
                    return false;
                }

                return false;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "IsNewLine");
                throw;
            }
        }

        /// <summary>
        /// Read the file stream reader, and handle and possible new line or carriage return issue
        /// </summary>
        /// <remarks>Mainly for handling potential invalid OFX data, sometimes when downloaded have text instead of new line or carriage returns</remarks>
        /// <returns>Should return 1 data line</returns>
        protected IEnumerable<string> ReadLines()
        {
            // Rewinds to 0, yields at most the first line of the buffer, and then restores the
            // saved position. Nothing moves until the sequence is enumerated. Disposing sr leaves
            // _sloppyOfxDataStream open.
            if (_sloppyOfxDataStream == null)
                throw new ArgumentNullException("_sloppyOfxDataStream");
            long postion = BeginRead(_sloppyOfxDataStream.Position * -1);
            using (var sr = new StreamReader(_sloppyOfxDataStream, Encoding.UTF8, true, 1024, true))
            {
                // The reader may read up to 1024 bytes ahead of the line it returns. Restoring the
                // saved Position afterwards also undoes that read-ahead.
                yield return sr.ReadLine();
            }
            _sloppyOfxDataStream.Position = postion;
        }

        /// <summary>
        /// Used to display the current data in the memory stream, read only
        /// </summary>
        /// <returns></returns>
        protected string TempReadSloppyMemoryStream()
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Targets offset 0 from the current position. On an empty buffer this check throws
                // ArgumentOutOfRangeException, because Length - 1 is -1.
                SloppyMemoryOffsetValidation(_sloppyOfxDataStream.Position * -1);
                // Asks for Length bytes from the start, so the result covers the full buffer.
                return TempReadSloppyMemoryStream((int)_sloppyOfxDataStream.Length, StreamReaderPositionTypes.BeginOfStream);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "TempReadSloppyMemoryStream");
                throw;
            }
        }

        /// <summary>
        /// Read the current data in the memory stream, read only
        /// </summary>
        /// <param name="bytesToRead"></param>
        /// <param name="offset">A negative number will move the memory stream backwards, -1 is the simplest to use </param>
        /// <returns></returns>
        protected string TempReadSloppyMemoryStream(int bytesToRead, long offset)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // The target, which is the current Position plus offset, must lie between 0 and
                // Length - 1.
                SloppyMemoryOffsetValidation(offset);

                // Peek checks the current Position, not the target. For example, once ReadLine has
                // consumed all 20 bytes of a buffer, Position is 20, Peek gives 4, and this
                // returns an empty string even though the buffer still holds data.
                if (Peek != '\u0004')
                {
                    // BeginRead moves to the target and returns the old Position, which is
                    // restored after the read.
                    long position = BeginRead(offset);
                    byte[] buffer = new byte[bytesToRead];
                    // If fewer than bytesToRead bytes remain after the target, the rest of the
                    // buffer stays 0 and decodes as U+0000 characters.
                    _sloppyOfxDataStream.Read(buffer, 0, bytesToRead);
                    _sloppyOfxDataStream.Position = position;
                    return Encoding.UTF8.GetString(buffer);
                }
                else
                    return string.Empty;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "TempReadSloppyMemoryStream");
                throw;
            }
        }

        protected string TempReadSloppyMemoryStream(int bytesToRead, StreamReaderPositionTypes streamReaderPosition)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Offset 0 means CurrentPosition reads from where the stream already is.
                long offset = 0;
                switch (streamReaderPosition)
                {
                    case StreamReaderPositionTypes.BeginOfStream:
                        // Minus the current Position lands on byte 0. For example, Position 7
                        // gives offset -7.
                        offset = _sloppyOfxDataStream.Position * -1;
                        SloppyMemoryOffsetValidation(offset);
                        return TempReadSloppyMemoryStream(bytesToRead, offset);
                    case StreamReaderPositionTypes.CurrentPosition:
                        SloppyMemoryOffsetValidation(offset);
                        return TempReadSloppyMemoryStream(bytesToRead, offset);
                    case StreamReaderPositionTypes.EndOfStream:
                        // Only one byte may be requested when reading relative to the end.
                        if (bytesToRead > 1)
                            throw new ArgumentOutOfRangeException(nameof(bytesToRead), bytesToRead, "You have requested to read from the end of the stream and specified a number of bytesToRead >1 which would exceed the buffer extent");
                        offset = _sloppyOfxDataStream.Length - _sloppyOfxDataStream.Position;
                        SloppyMemoryOffsetValidation(offset);
                        return TempReadSloppyMemoryStream(bytesToRead, offset);
                    // Any other enum value behaves like BeginOfStream.
                    default: // StreamReaderPositionTypes.BeginOfStream
                        offset = _sloppyOfxDataStream.Position * -1;
                        SloppyMemoryOffsetValidation(offset);
                        return TempReadSloppyMemoryStream(bytesToRead, offset);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "TempReadSloppyMemoryStream");
                throw;
            }
        }
        #endregion

        #region Class Level Private-non-shared

        /// <summary>
        /// Moves Position by a relative offset and returns the Position before the move, so callers
        /// can restore it afterwards.
        /// </summary>
        private long BeginRead(long offset)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                long position = _sloppyOfxDataStream.Position;
                // A zero offset returns without validation. This is the only way to call BeginRead
                // on an empty buffer, since the bounds check rejects every target there.
                if (offset == 0)
                {
                    return position;
                }
                SloppyMemoryOffsetValidation(offset);

                // The check above has confirmed the target lies within 0 to Length - 1.
                _sloppyOfxDataStream.Position = _sloppyOfxDataStream.Position + offset;
                return position;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "BeginRead");
                throw;
            }
        }

        // First pass at the OFX Deserialization needs to handle those files that did not save clean CR or LF
        private int ConsumeNewLine()
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (_sloppyOfxDataStream == null)
                    throw new ArgumentNullException("_sloppyOfxDataStream");

                int value = 0;

                // Skips only when already on a CR or LF byte. Otherwise it returns 0 without
                // reading anything.
                if (IsNewLine())
                {
                    // Peek returns 4 at the end of the buffer, so the loop stops there even when
                    // the data ends in a line break.
                    while (Peek == 13 || Peek == 10)
                    {
                        value = _sloppyOfxDataStream.ReadByte();
                        if (value != -1)
                            _bytesReported++;
                    }
                }
                // Returns the last byte read, which is 10 or 13, or 0 when no byte was consumed.
                return value;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ConsumeNewLine");
                throw;
            }
        }

        private void Flush()
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (_sloppyOfxDataStream == null)
                    throw new ArgumentNullException("_sloppyOfxDataStream");
                // Clearing the length empties the buffer so Peek returns 4. _fileBytesRead and
                // _bytesReported are left unchanged.
                _sloppyOfxDataStream.Position = 0;
                _sloppyOfxDataStream.SetLength(0);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "Flush");
                throw;
            }
        }

        [ExtendedDebug(true, false)]
        private string MakeLine(string nodeName, string value, bool completeNode = true)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // With an empty node name all three markers are empty, so no angle brackets are
                // added.
                string nodeIndicatorFirst = string.IsNullOrEmpty(nodeName) ? string.Empty : Convert.ToString('<');
                string nodeIndicatorMid = string.IsNullOrEmpty(nodeName) ? string.Empty : Convert.ToString('/');
                string nodeIndicatorLast = string.IsNullOrEmpty(nodeName) ? string.Empty : Convert.ToString('>');
                if (completeNode)
                {
                    return nodeIndicatorFirst + nodeName.Trim()
                    + nodeIndicatorLast
                    + value.Trim()
                    + nodeIndicatorMid
                    + nodeIndicatorFirst
                    + nodeName.Trim()
                    + nodeIndicatorLast;
                }
                // For example, MakeLine(" STMTRS ", "", false) returns "<STMTRS>". ReadLines(int)
                // uses only this form.
                return nodeIndicatorFirst + nodeName.Trim() + nodeIndicatorLast;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "MakeLine");
                throw;
            }
        }

        private byte PeekNext()
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (_sloppyOfxDataStream == null)
                    throw new ArgumentNullException("_sloppyOfxDataStream");

                // An empty buffer and a Position at Length both return 4 as the end marker, and
                // neither moves Position.
                if (_sloppyOfxDataStream.Length > 0)
                {
                    long position = _sloppyOfxDataStream.Position;
                    if (position == _sloppyOfxDataStream.Length)
                        return 4;

                    // Reads one byte and puts Position back, so peeking never counts toward
                    // _bytesReported.
                    int x = _sloppyOfxDataStream.ReadByte();
                    _sloppyOfxDataStream.Position = position;
                    return (byte)x;
                }
                return 4;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "PeekNext");
                throw;
            }
        }

        /// <summary>
        /// An iterator over the shared _streamReader. It yields a fragment either when a tag is
        /// followed directly by a different tag, or when a line break is reached. Nothing is read
        /// until the caller enumerates it.
        /// </summary>
        private IEnumerable<string> ReadLines(int currentPositon)
        {
            StringBuilder sb = new StringBuilder();
            string value = string.Empty;
            string endNodeName = string.Empty;

            while (!_streamReader.EndOfStream)
            {
                // Peek returns -1 at the end. The cast to ushort turns that into 65535, which
                // never equals '<'.
                if ((ushort)_streamReader.Peek() == _xElementStartIndicator)
                {
                    // We have hit a node starter '<'
                    endNodeName = ReadNodeName();
                    _streamReader.Peek();
                    // ReadValue stops before the next '<'. A non-empty result means text sat
                    // between the tag and the next tag.
                    value = ReadValue(endNodeName);
                    // For "<CODE>0</CODE>" the value is non-empty. The following ReadNodeName
                    // consumes "</CODE>", and its name "/CODE" is discarded.
                    if (value.Length > 0)
                    {
                        // Skip the node name that follows a one line value node with no close, such as
                        // a date formatted node like <DTSERVER>20210911310001.999[-5:EST]
                        ReadNodeName();
                    }
                    else
                    {
                        // We are probably hitting a line with at least 1 node going forward </ with a close node now
                        // We found an element so lets add it to the line and complete this line information
                        // Ensure we find a close node
                        string closeNodeName = ReadNodeName();

                        // An empty value means one tag follows another directly. For
                        // "<OFX><SIGNONMSGSRSV1>" the names differ, so "<OFX>" is yielded and the
                        // second name becomes the current node.
                        if (closeNodeName != endNodeName)
                        {
                            sb.Append(MakeLine(endNodeName, value, false));
                            // We have parsed a fragment, send it back to the reader as fragmented so it can count the fragments
                            // https://docs.microsoft.com/en-us/dotnet/csharp/programming-guide/concepts/iterators
                            yield return sb.ToString();
                            sb.Clear();
                            endNodeName = closeNodeName;
                        }
                    }
                }

                // After any tag handling, one more character is moved into the fragment. Text
                // outside tags builds up here until a line break.
                char chr = (char)_streamReader.Read();
                sb.Append(chr);
                if (chr == '\r' || chr == '\n')
                {
                    // For a CR followed by LF, ReadLine consumes the LF and returns an empty
                    // string, so the fragment ends with the CR.
                    string bal = _streamReader.ReadLine();
                    sb.Append(bal);
                    // We have parsed a fragment, send it back to the reader as fragmented so it can count the fragments
                    // https://docs.microsoft.com/en-us/dotnet/csharp/programming-guide/concepts/iterators
                    yield return sb.ToString();

                    sb.Clear();
                }
            }
        }

        /// <summary>
        /// For detecting otherwise sloppy OFX like <DTSERVER>20210911310001.999[-5:EST]
        /// </summary>
        /// <returns></returns>
        [ExtendedDebug(true, false)]
        private string ReadNodeName()
        {
            // Collects characters up to '>' while skipping any '<'. For example, "</BANKID>"
            // returns "/BANKID".
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                StringBuilder builder = new StringBuilder();

                // Consume the '<'
                while (!_streamReader.EndOfStream
                    && _streamReader.Peek() != '>')
                {
                    if (_streamReader.Peek() == '<')
                    {
                        _streamReader.Read();
                    }
                    else
                    {
                        builder.Append((Char)_streamReader.Read());
                    }
                }

                // Consumes the closing '>' so the next read starts on the value.
                if (!_streamReader.EndOfStream
                    && _streamReader.Peek() == '>')
                    _streamReader.Read();

                return builder.ToString();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ReadNodeName");
                throw;
            }
        }

        [ExtendedDebug(true, false)]
        private string ReadValue(string nodeName)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                StringBuilder builder = new StringBuilder();

                while (!_streamReader.EndOfStream
                    && _streamReader.Peek() != '<')
                {

                    builder.Append(_streamReader.Read());
                }

                return builder.ToString();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "ReadValue");
                throw;
            }
        }

        /// <summary>
        /// Used to validated we cannot go beyond the some boundaries
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        private void SloppyMemoryOffsetValidation(long offset)
        {
            // Checks that Position plus offset lies within 0 to Length - 1. For example, with
            // Length 10 and Position 4, an offset of -4 (target 0) and of 5 (target 9) pass, but 6
            // (target 10) throws. On an empty buffer every offset fails.
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (_sloppyOfxDataStream == null)
                    throw new ArgumentNullException("_sloppyOfxDataStream");

                long position = _sloppyOfxDataStream.Position;

                if (position + offset < 0)
                    throw new ArgumentOutOfRangeException("offset", "Cannot offset less than 0 or above Stream Length");

                if (position + offset > _sloppyOfxDataStream.Length - 1)
                    throw new ArgumentOutOfRangeException("offset", "Cannot offset less than 0 or above Stream Length");
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SloppyMemoryOffsetValidation");
                throw;
            }
        }

        /// <summary>
        /// Returns 1 so callers can add the result to a byte count.
        /// </summary>
        private int WriteByte(byte chr)
        {
            if (_sloppyOfxDataStream == null)
                throw new ArgumentNullException("_sloppyOfxDataStream");
            _sloppyOfxDataStream.WriteByte(chr);
            return 1;
        }

        /// <summary>
        /// Moves one character from _streamReader into the buffer as a single byte.
        /// </summary>
        private int WriteByteCurrentByte()
        {
            if (_sloppyOfxDataStream == null)
                throw new ArgumentNullException("_sloppyOfxDataStream");
            _sloppyOfxDataStream.WriteByte((byte)_streamReader.Read());
            return 1;
        }

        /// <summary>
        /// Each char is cast to a byte, which keeps only its low 8 bits in the default unchecked
        /// context. For example, U+20AC is written as 0xAC. The return value is the number of chars
        /// written.
        /// </summary>
        private int WriteByteCurrentBytes(string bytes)
        {
            if (_sloppyOfxDataStream == null)
                throw new ArgumentNullException("_sloppyOfxDataStream");
            int x = 0;
            foreach (char c in bytes)
            {
                _sloppyOfxDataStream.WriteByte((byte)c);
                x++;
            }
            return x;
        }

        /// <summary>
        /// Detect most if not all types of new lines including <DTSERVER>20210911310001.999[-5:EST]
        /// </summary>
        private int WriteBytesUntilNextNode()
        {
            if (_sloppyOfxDataStream == null)
                throw new ArgumentNullException("_sloppyOfxDataStream");
            int x = 0;
            _streamReader.Peek();
            // We should basically already be at the position of the less than node starter element '<'
            for (char chr = (char)'\u0000'; chr != _xElementStartIndicator && !_streamReader.EndOfStream; chr = (char)(ushort)_streamReader.Peek())
            {
                _sloppyOfxDataStream.WriteByte((byte)_streamReader.Read());
                x++;
            }
            return x;
        }

        /// <summary>
        /// Detect most if not all types of new lines including <DTSERVER>20210911310001.999[-5:EST]
        /// </summary>
        /// <param name="bytes">The fragment to write to the memory stream</param>
        private int WriteBytesUntilNextNode(string bytes)
        {
            // Copies the fragment's first character and then every following character up to, but
            // not including, the next '<'. It returns the number of bytes written.
            if (_sloppyOfxDataStream == null)
                throw new ArgumentNullException("_sloppyOfxDataStream");

            // Null or empty fragments write nothing and return 0.
            if (string.IsNullOrEmpty(bytes))
                return 0;

            int x = 0;
            int position = 0;
            char nextChr = bytes.Substring(position, 1)[0];

            // We should basically already be at the position of the less than node starter element '<'
            for (char prevChr = (char)'\u0000'; prevChr != _xElementStartIndicator && position < bytes.Length; prevChr = nextChr)
            {
                _sloppyOfxDataStream.WriteByte((byte)bytes.Substring(position, 1)[0]);
                x++;
                position++;

                // Past the end of the fragment the next character becomes U+0004. The position
                // test stops the loop there.
                nextChr = position >= bytes.Length ? '\u0004' : bytes.Substring(position, 1)[0];
            }
            return x;
        }
        #endregion

        #region Dispose Methods
        // Flag: Has Dispose already been called?
        private bool disposed = false;

        /// <summary>
        /// Public implementation Dispose pattern callable by consumers.
        /// </summary>
        public void Dispose()
        {
            // Releases the owned readers and streams, and tells the garbage collector not to run
            // the finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only managed objects are held, so the finalizer path with disposing set to false
        /// releases nothing itself.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // A second call returns at once, so repeated Dispose calls are ignored.
            if (disposed)
                return;

            if (disposing)
            {
                // Free any other managed objects here.
                _lineMemoryStreamReader?.Close();
                _lineMemoryStreamReader?.Dispose();
                _fileStreamReader?.Close();
                _fileStreamReader?.Dispose();
                _streamReader?.Close();
                _streamReader?.Dispose();
                _streamWriter?.Close();
                _streamWriter?.Dispose();
                _sloppyOfxDataStream?.Close();
                _sloppyOfxDataStream?.Dispose();
            }

            // Set even when disposing is false, so any later call does nothing.
            disposed = true;
        }

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method
        // does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide destructors in types derived from this class.
        ~OfxStreamReader()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }
        #endregion
    }
}

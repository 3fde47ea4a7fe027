namespace EvtaNex.Abstracts
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using EvtaNex.Shared;
    using EvtaNex.InterFaces;
    using System.Text;

    //https://msdn.microsoft.com/en-us/library/system.io.streamreader(v=vs.110).aspx
    /// <summary>
    /// This Class supports forward and backwards Seek.  
    /// It also allows seeking to the next line without otherwise getting the line
    /// This is particularlly important when data in a csv is not formatted in canonical manners, or
    /// when there are multi-line csv elements.
    /// It can't be garunteed that every use of this class can assume the encoding style
    /// </summary>
    public class StreamReaderPlus : StreamReader, IStreamReaderPlus, IDisposable
    {
        /// <summary>
        /// Each value read through Read is stored as one byte, so a char above 255 keeps only its
        /// low byte. The mirror only ever holds what has already been read.
        /// </summary>
        [Description("Used to handle movement in the StreamReader without having to mess with the actual streamreader.  Functionally, this is a mirror of the streamreader to the extent of the current line")]
        private MemoryStream _msMirror = new MemoryStream(); // Not Readonly because we dispose and create a new one
        [Description("Holds the number of bytes read from the mirror to keep a relative position to the actual stream reader")]
        private long _msBytesRead = 0;
        [Description("Holds the bytes read from the sr.  Maintains the true postion of the SR vs the BaseStream or the Mirror")]
        private long _srBytesRead = 0;
        /// <summary>
        /// This is the mirror's position, not the base stream's, and Seek moves it.
        /// </summary>
        public long Position { get { return _msMirror.Position; } }

        public StreamReaderPlus(Stream stream) : base(stream) { }
        public StreamReaderPlus(string path) : base(path) { }
        public StreamReaderPlus(Stream stream, bool detectEncodingFromByteOrderMarks) : base(stream, detectEncodingFromByteOrderMarks)
        { }
        public StreamReaderPlus(Stream stream, Encoding encoding) : base(stream, encoding)
        { }
        public StreamReaderPlus(string path, bool detectEncodingFromByteOrderMarks) : base(path, detectEncodingFromByteOrderMarks)
        { }
        public StreamReaderPlus(string path, Encoding encoding) : base(path, encoding)
        { }
        // useful
        public StreamReaderPlus(Stream stream, Encoding encoding, bool detectEncodingFromByteOrderMarks) : base(stream, encoding, detectEncodingFromByteOrderMarks)
        { }
        public StreamReaderPlus(string path, Encoding encoding, bool detectEncodingFromByteOrderMarks) : base(path, encoding, detectEncodingFromByteOrderMarks)
        { }
        // A little deeper
        public StreamReaderPlus(Stream stream, Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize) : base(stream, encoding, detectEncodingFromByteOrderMarks, bufferSize)
        { }
        public StreamReaderPlus(string path, Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize) : base(path, encoding, detectEncodingFromByteOrderMarks, bufferSize)
        { }
        public StreamReaderPlus(Stream stream, Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize, bool leaveOpen) : base(stream, encoding, detectEncodingFromByteOrderMarks, bufferSize, leaveOpen)
        { }

        public override int Peek()
        {
            if (_msMirror == null) { _msMirror = new MemoryStream(); }
            // While the mirror's position differs from the count read from the base reader, the
            // next value comes from the mirror.
            if (_msMirror.Position != _srBytesRead)
            {
                int b = _msMirror.ReadByte();
                // Stepping back one byte leaves Position unchanged. At the end there is nothing to
                // undo.
                if (b != -1) { _msMirror.Seek(-1, SeekOrigin.Current); }
                return b;
            }
            return base.Peek();
        }
        public override int Read()
        {
            if (_msMirror == null) { _msMirror = new MemoryStream(); }
            // As in Peek, while the mirror's position differs from the count read from the base
            // reader (after a Seek back), reads are served from the mirror. Otherwise the base
            // reader advances.
            if (_msMirror.Position != _srBytesRead)
            {
                int bb = _msMirror.ReadByte();
                if (bb != -1) { _msBytesRead += 1; }
                return bb;
            }
            int i = base.Read();
            _srBytesRead += 1;
            byte b = (byte)i;
            // End of input (-1) is returned but not stored, so the mirror grows only by real
            // values.
            if (i != -1) { _msMirror.WriteByte(b); }
            return i;
        }

        /// <summary>
        /// Basic Seek Method - same as base
        /// </summary>
        /// <param name="offset">offset from the origin - +/- depends on origen relative to file Length</param>
        /// <param name="origin">Original location before offset is applied</param>
        /// <returns>Sets the position of the file pointer, and returns the new position</returns>
        public long Seek(long offset, SeekOrigin origin)
        {
            // Only the mirror moves and the base reader is untouched. SeekOrigin.End is measured
            // from what has been read so far. A target before zero makes MemoryStream throw.
            _msMirror.Seek(offset, origin);
            return _msMirror.Position;
        }

        public override string ToString()
        {
            return Common.PropertiesToString(this);
        }


        #region In class implementation of IDisposable interface
        private bool disposed = false;
        /// <summary>
        /// Because the class lists IDisposable again, using blocks and IDisposable calls land here.
        /// A call through a StreamReader reference runs the base Dispose instead.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual new void Dispose(bool disposing)
        {
            // Repeat calls do nothing.
            if (disposed) { return; }
            // The finalizer passes false, so the managed mirror is released only on an explicit
            // Dispose.
            if (disposing)
            {
                _msMirror?.Close();
                _msMirror?.Dispose();
            }
            // The base reader closes the underlying stream, unless it was opened with leaveOpen.
            base.Dispose(disposing);
            disposed = true;
        }
        ~StreamReaderPlus()
        {
            Dispose(false);
        }
        #endregion In class implementation of IDisposable interface
    }
}

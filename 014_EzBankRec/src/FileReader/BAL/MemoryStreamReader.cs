using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EzBankRec.FileReader.BAL
{
    /// <summary>
    /// Reads a block of bytes held in memory one byte at a time, with look-ahead and repositioning.
    /// Each byte is one character (Latin-1), so text set through Reset reads back unchanged.
    /// </summary>
    public class MemoryStreamReader : IDisposable
    {
        #region Fields

        private static readonly Encoding _encoding = Encoding.GetEncoding(28591);
        private MemoryStream _stream;
        private bool _disposed;

        #endregion

        #region Constructors

        public MemoryStreamReader() : this(new byte[0]) { }

        public MemoryStreamReader(byte[] bytes)
        {
            if (bytes == null) throw new ArgumentNullException(nameof(bytes));
            _stream = new MemoryStream(bytes, 0, bytes.Length, false, true);
        }

        #endregion

        #region Properties

        /// <summary>The current position in the buffer.</summary>
        public long CurrentPosition => _stream.Position;

        /// <summary>True once every byte has been read.</summary>
        public bool EndOfStream => _stream.Position >= _stream.Length;

        /// <summary>The next byte without consuming it, or -1 at the end.</summary>
        public int Peek => PeekAt(0, SeekOrigin.Current);

        #endregion

        #region Methods

        /// <summary>Replaces the buffer with the given text and rewinds to its start.</summary>
        public void Reset(string text)
        {
            byte[] bytes = _encoding.GetBytes(text ?? string.Empty);
            _stream?.Dispose();
            _stream = new MemoryStream(bytes, 0, bytes.Length, false, true);
        }

        /// <summary>Reads one byte, or -1 at the end.</summary>
        public int Read() => _stream.ReadByte();

        /// <summary>Moves the position and returns the new one.</summary>
        public long Seek(long offset, SeekOrigin origin) => _stream.Seek(offset, origin);

        /// <summary>Moves to an absolute position.</summary>
        public void MoveTo(long position) => _stream.Position = position;

        /// <summary>The byte at offset from origin without moving, or -1 outside the buffer.</summary>
        public int PeekAt(int offset, SeekOrigin origin)
        {
            long start = origin == SeekOrigin.Begin ? 0 : origin == SeekOrigin.End ? _stream.Length : _stream.Position;
            long at = start + offset;
            if (at < 0 || at >= _stream.Length)
                return -1;
            return _stream.GetBuffer()[at];
        }

        /// <summary>Reads up to the next CR or LF (a CR LF pair counts as one), or null at the end.</summary>
        public virtual string ReadLine()
        {
            if (EndOfStream)
                return null;
            var sb = new StringBuilder();
            int c;
            while ((c = Read()) != -1 && c != 13 && c != 10)
                sb.Append((char)c);
            if (c == 13 && Peek == 10)
                Read();
            return sb.ToString();
        }

        /// <summary>Yields the lines until the end.</summary>
        public virtual IEnumerable<string> ReadLines()
        {
            while (!EndOfStream)
                yield return ReadLine();
        }

        public void Close() => Dispose();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            if (disposing)
                _stream?.Dispose();
            _disposed = true;
        }

        #endregion
    }
}

/*
 * Defines the program's exception types and a small serializable holder, ExceptionData. Most types
 * only pass a message and an inner exception through to Exception's constructors. A few carry
 * extra payload: the names of fields that differed, file byte counts with the indexes of differing
 * bytes, an error number, a key/value bag, or a list of objects with missing permissions. Three of
 * them override Data, so that each read copies their payload into the base exception's Data
 * dictionary. TablePermissionsException replaces ToString so that the missing permissions follow
 * the message.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Linq;

using EvtaNex.Common.Descriptor;
using EvtaNex.Shared;

namespace EvtaNex.Exceptions
{
    /// <summary>
    /// Carries a public Critical flag that is true by default; only the bool constructor can set it
    /// to false.
    /// </summary>
    [Serializable]
    public class SerializationExceptoin : Exception
    {
        public bool Critical = true;

        //*** Keep the default constructor so that the type CAN still be created natively. ***//
        public SerializationExceptoin()
        {
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor, not this one, because
        /// C# prefers the overload that needs no omitted optional argument. This one runs only when
        /// a bool is passed, and it chains to the parameterless constructor first.
        /// </summary>
        public SerializationExceptoin(bool criticalError = true) : this()
        {
            Critical = criticalError;
        }

        public SerializationExceptoin(string message) : base(message)
        {
        }

        public SerializationExceptoin(string message, Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Serializable holder for an error number, an inner message and any payload object, which
    /// start as 0, null and null.
    /// </summary>
    [Serializable]
    public class ExceptionData
    {
        public int ErrorNumber { get; set; }
        public string InnerErrorMessage { get; set; }
        public object InnerData { get; set; }

        public ExceptionData() { }
    }

    [Serializable]
    public class AuthenticationException : Exception
    {
        public AuthenticationException() { }

        public AuthenticationException(string message) : base(message) { }

        public AuthenticationException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    [Serializable]
    public class CloneException : Exception
    {
        /// <summary>
        /// The parameterless form supplies a fixed cloning message in place of the base default
        /// text.
        /// </summary>
        public CloneException() : base("Error when cloning object")
        {
        }

        public CloneException(string message) : base(message)
        {
        }

        public CloneException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    [Serializable]
    public class CollectionDuplicateException : Exception
    {
        public CollectionDuplicateException() { }

        public CollectionDuplicateException(string message) : base(message) { }

        public CollectionDuplicateException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    [Serializable]
    public class ConfigDuplicateEntryException : Exception
    {
        //*** Keep the default constructor so that the type CAN still be created natively. ***//

        public ConfigDuplicateEntryException() : base()
        {
        }

        /// <summary>
        /// Builds the message from the Messages.ExceptionConfigDupEntry format, with the node name
        /// as argument {0} and the entry name as {1}.
        /// </summary>
        public ConfigDuplicateEntryException(string nodeName, string entryName) : base(string.Format(Messages.ExceptionConfigDupEntry, nodeName, entryName))
        {

        }

        public ConfigDuplicateEntryException(string message) : base(message)
        {
        }

        public ConfigDuplicateEntryException(string message, System.Exception inner) : base (message, inner)
        {
        }
    }

    /// <summary>
    /// Stores the names of fields that differed in a comparison, both in Objections and, through
    /// Data, under the 'Offending Items' key.
    /// </summary>
    [Serializable]
    public class DataCompareException : Exception
    {
        public IEnumerable<string> Objections { get; set; }

        public DataCompareException() : base() { }

        public DataCompareException(string message) : base(message) { }

        public DataCompareException(string message, System.Exception inner) : base(message, inner) { }

        /// <summary>
        /// Count() enumerates objections for the test and String.Join enumerates it again, so a
        /// lazily built sequence is evaluated twice. A null sequence makes Count() throw
        /// ArgumentNullException. With no items the message is empty. With 'Name' and 'Age' it ends
        /// in 'fields:Name', then a CRLF and a tab, then 'Age'.
        /// </summary>
        public DataCompareException(IEnumerable<string> objections) : base ((objections.Count() != 0 ? $"Data compare of the two object had the following offending fields:{String.Join("\r\n\t", objections.Select(r => r))}" : string.Empty))
        {
            Objections = objections;
        }

        public override IDictionary Data
        {
            get
            {
                // Every read rewrites this key in the persistent base dictionary, so the entry
                // matches the current Objections value. That value is null when a message-only
                // constructor was used.
                base.Data["Offending Items"] = Objections;
                return base.Data;
            }
        }
    }

    [Serializable]
    public class DataPreperationEmptyException : Exception
    {
        /// <summary>
        /// Every constructor rejects a null handler object after the base constructor has run, so
        /// the caller receives an ArgumentNullException instead of this exception.
        /// </summary>
        public object ErrorHandlerClass { get; set; }

        public DataPreperationEmptyException(object twoErrHandlerClass) : base()
        {
            if (twoErrHandlerClass == null) { throw new ArgumentNullException(nameof(twoErrHandlerClass)); }
            ErrorHandlerClass = twoErrHandlerClass;
        }

        /// <summary>
        /// The information text follows a fixed prefix; interpolation renders a null value as empty
        /// text.
        /// </summary>
        public DataPreperationEmptyException(object twoErrHandlerClass, string information) : base($"There was an error in data preparation.  Additional Info: {information}")
        {
            if (twoErrHandlerClass == null) { throw new ArgumentNullException(nameof(twoErrHandlerClass)); }
            ErrorHandlerClass = twoErrHandlerClass;
        }

        public DataPreperationEmptyException(object twoErrHandlerClass, string message, System.Exception inner) : base(message, inner)
        {
            if (twoErrHandlerClass == null) { throw new ArgumentNullException(nameof(twoErrHandlerClass)); }
            ErrorHandlerClass = twoErrHandlerClass;
        }
    }

    [Serializable]
    [Description("Used to indicate an issue with unacceptable delimiter")]
    public class DelimiterException : Exception
    {
        public DelimiterException() : base() { }

        public DelimiterException(string message) : base(message) { }

        public DelimiterException(string message, System.Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Pairs a numeric error code with its text. Each constructor leaves ErrMessage non-null, even
    /// when the message argument is null.
    /// </summary>
    [Serializable]
    public class ErrorHandler : Exception
    {
        public int ErrNumber { get; set; }

        public string ErrMessage { get; set; }

        //*** Keep the default constructor so that the type CAN still be created natively. ***//

        public ErrorHandler() : base()
        {
            // With these defaults the Data override below stores an empty text under the key -1.
            ErrNumber = -1;
            ErrMessage = string.Empty;
        }

        public ErrorHandler(int errNumber, string message) : base(message)
        {
            ErrNumber = errNumber;
            ErrMessage = message ?? string.Empty;
        }

        public ErrorHandler(int errNumber, string message, Exception inner) : base(message, inner)
        {
            ErrNumber = errNumber;
            ErrMessage = message ?? string.Empty;
        }

        public override IDictionary Data
        {
            get
            {
                // ErrNumber itself, an int, is the dictionary key. If ErrNumber changes between
                // reads, the entry under the earlier number stays beside the new one.
                base.Data[ErrNumber] = ErrMessage;
                return base.Data;
            }
        }
    }

    [Serializable]
    public class FileCompareException : Exception
    {
        public string File1 { get; set; }
        public string File2 { get; set; }
        public int File1Bytes { get; set; }
        public int File2Bytes { get; set; }
        public IEnumerable<int> ByteIndexDiffernces { get; set; }

        //*** Keep the default constructor so that the type CAN still be created natively. ***//

        public FileCompareException() : base()
        {
        }

        public FileCompareException(string message) : base(message)
        {
        }

        public FileCompareException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Picks between two messages depending on whether the differences list has items. Example:
        /// 10 and 12 bytes with differences {3, 7} give 'File1 ByteCount = 10, File2 ByteCount =
        /// 12', a CRLF, 'ByteIndexDifferences:3', a CRLF and a tab, then '7'. With no differences
        /// the message is 'File compare error: File1 ByteCount = 10, File2 ByteCount = 12'. The
        /// list passes through IsNull with a new empty list as its argument, both here and for the
        /// stored property.
        /// </summary>
        public FileCompareException(int file1Bytes, int file2Bytes, IEnumerable<int> byteIndexDiffernces) : base(byteIndexDiffernces.IsNull(new List<int>()).Count() != 0 ? $"File1 ByteCount = {file1Bytes}, File2 ByteCount = {file2Bytes}\r\nByteIndexDifferences:{string.Join("\r\n\t", byteIndexDiffernces.IsNull(new List<int>()).Select(r => r))}" : $"File compare error: File1 ByteCount = {file1Bytes}, File2 ByteCount = {file2Bytes}")
        {
            File1Bytes = file1Bytes;
            File2Bytes = file2Bytes;
            ByteIndexDiffernces = byteIndexDiffernces.IsNull(new List<int>());
        }

        public FileCompareException(string file1, string file2, int file1Bytes, int file2Bytes, IEnumerable<int> byteIndexDiffernces) : base(byteIndexDiffernces.IsNull(new List<int>()).Count() != 0 ? $"File1 {file1} ByteCount = {file1Bytes}, File2 {file2} ByteCount = {file2Bytes}\r\nByteIndexDifferences:{string.Join("\r\n\t", byteIndexDiffernces.IsNull(new List<int>()).Select(r => r))}" : $"File compare error: File1 ByteCount = {file1Bytes}, File2 ByteCount = {file2Bytes}")
        {
            // The names are checked only after the base message has been built from them. A null
            // or empty name throws ArgumentNullException. The stored names are trimmed, while the
            // message keeps them as given and shows them only when differences exist.
            if (string.IsNullOrEmpty(file1)) { throw new ArgumentNullException(nameof(file1)); }
            if (string.IsNullOrEmpty(file2)) { throw new ArgumentNullException(nameof(file2)); }

            File1 = file1.Trim();
            File2 = file2.Trim();
            File1Bytes = file1Bytes;
            File2Bytes = file2Bytes;
            ByteIndexDiffernces = byteIndexDiffernces.IsNull(new List<int>());
        }

        /// <summary>
        /// Same message layout as the constructor above, with the caller's message and a colon
        /// placed first.
        /// </summary>
        public FileCompareException(string message, string file1, string file2, int file1Bytes, int file2Bytes, IEnumerable<int> byteIndexDiffernces) : base(byteIndexDiffernces.IsNull(new List<int>()).Count() != 0 ? $"{message}: File1 {file1} ByteCount = {file1Bytes}, File2 {file2} ByteCount = {file2Bytes}\r\nByteIndexDifferences:{string.Join("\r\n\t", byteIndexDiffernces.IsNull(new List<int>()).Select(r => r))}" : $"{message}: File compare error: File1 ByteCount = {file1Bytes}, File2 ByteCount = {file2Bytes}")
        {
            if (string.IsNullOrEmpty(file1)) { throw new ArgumentNullException(nameof(file1)); }
            if (string.IsNullOrEmpty(file2)) { throw new ArgumentNullException(nameof(file2)); }

            File1 = file1.Trim();
            File2 = file2.Trim();
            File1Bytes = file1Bytes;
            File2Bytes = file2Bytes;
            ByteIndexDiffernces = byteIndexDiffernces.IsNull(new List<int>());
        }

        /// <summary>
        /// Each read copies the two byte counts into Data; the file names and the difference
        /// indexes are not copied.
        /// </summary>
        public override IDictionary Data
        {
            get
            {
                base.Data["File1Length"] = File1Bytes;
                base.Data["File2Length"] = File2Bytes;
                return base.Data;
            }
        }
    }

    /// <summary>
    /// AggregateException subclass that exposes three of its base constructors unchanged.
    /// </summary>
    [Serializable]
    public class PublicAggregateExeception : AggregateException
    {
        public PublicAggregateExeception() : base() { }

        public PublicAggregateExeception(string message) : base(message) { }

        public PublicAggregateExeception(IEnumerable<Exception> innerExceptions) : base(innerExceptions) { }
    }

    [Serializable]
    public class PublicException : Exception
    {
        /// <summary>
        /// Created empty with each instance; the public setter can replace it with another
        /// dictionary.
        /// </summary>
        private Dictionary<string, object> _publicData = new Dictionary<string, object>();
        public Dictionary<string, object> PublicData { get { return _publicData; } set { _publicData = value; } }

        public PublicException() : base()
        {
        }

        public PublicException(string message) : base(message)
        {
        }

        public PublicException(string message, Exception inner) : base (message, inner)
        {
        }

        public PublicException(string message, string key, object value) : base(message)
        {
            PublicData.Add(key, value);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException for a key that is already present and
        /// ArgumentNullException for a null key, so each key can be added only once.
        /// </summary>
        public void Add(string key, object value)
        {
            PublicData.Add(key, value);
        }
    }

    [Serializable]
    public class RegistrationException : Exception
    {
        public RegistrationException() : base()
        {
        }

        public RegistrationException(string companyID) : base (string.Format("Company not registered", companyID))
        {
        }

        public RegistrationException(string companyID, Exception inner) : base (companyID, inner)
        {
        }
    }

    [Serializable]
    public class SqlExecutionException : Exception
    {
        //*** Keep the default constructor so that the type CAN still be created natively. ***//

        public SqlExecutionException() : base()
        {
        }

        public SqlExecutionException(string message) : base(message)
        {
        }

        public SqlExecutionException(string message, Exception inner) : base (message, inner)
        {
        }
    }

    [Serializable]
    public class TablePermissionsException : Exception
    {
        /// <summary>
        /// Each pair holds the offending object and the name of the permission it lacked. Every
        /// constructor creates the list, and adds one pair when an object and a permission are
        /// given.
        /// </summary>
        public List<Tuple<object, string>> OffendingItems { get; set; }

        public TablePermissionsException() : base()
        {
            OffendingItems = new List<Tuple<object, string>>();
        }

        /// <summary>
        /// Uses the base default message, so ToString starts with that text.
        /// </summary>
        public TablePermissionsException(object obj, string missingPerm) : base()
        {
            OffendingItems = new List<Tuple<object, string>>();

            OffendingItems.Add(new Tuple<object, string>(obj, missingPerm));
        }

        public TablePermissionsException(string message) : base(message)
        {
            OffendingItems = new List<Tuple<object, string>>();
        }

        public TablePermissionsException(string message, object obj, string missingPerm) : base(message)
        {
            OffendingItems = new List<Tuple<object, string>>();

            OffendingItems.Add(new Tuple<object, string>(obj, missingPerm));
        }

        public TablePermissionsException(string message, System.Exception innerException) : base(message, innerException)
        {
            OffendingItems = new List<Tuple<object, string>>();
        }

        public TablePermissionsException(string message, object obj, string missingPerm, Exception innerException) : base(message, innerException)
        {
            OffendingItems = new List<Tuple<object, string>>();

            OffendingItems.Add(new Tuple<object, string>(obj, missingPerm));
        }

        public override string ToString()
        {
            // Replaces the default exception text, so no type name, inner exception or stack trace
            // appears. Example: message 'Denied' with the permissions 'Select' and 'Insert' gives
            // 'Denied:Select, Insert'. With no items the text ends in a bare colon.
            return Message + ":" + string.Join(", ", OffendingItems.Select(r => r.Item2).ToList());
        }
    }
}

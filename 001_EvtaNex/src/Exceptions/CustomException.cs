/*
 * Defines exception types that all derive directly from Exception and are marked serializable.
 * Several of them build their message from their arguments instead of taking it as given. Every
 * parameterless constructor except CancelledByUserException's keeps the base default message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvtaNex.Common.Descriptor;
using EvtaNex.Xml;

namespace EvtaNex.Exceptions {
    [Serializable()]
    public class AccountFormatException : Exception {
        public AccountFormatException() {
        }

        /// <summary>
        /// The string is an account number, not a message: "12-X" yields "Invalid Account number:
        /// 12-X".
        /// </summary>
        public AccountFormatException(string accountNumber) : base(string.Format("Invalid Account number: {0}", accountNumber)) {

        }
        public AccountFormatException(string message,
           Exception inner) : base(message, inner) {
        }
    }

    [Serializable()]
    public class CancelledByUserException : Exception {
        public CancelledByUserException() : base("Operation Cancelled By User.") {
        }

        public CancelledByUserException(string message) : base(message) {

        }
        public CancelledByUserException(string message,
           Exception inner) : base(message, inner) {
        }
    }

    [Serializable()]
    public class ConfigTagMissingException : Exception {
        public ConfigTagMissingException() {

        }
        /// <summary>
        /// Joins the resource text, ". ", the enum name of tagType, ": " and the element name into
        /// one message.
        /// </summary>
        public ConfigTagMissingException(string elementName, TagTypes tagType) : base(Messages.ExceptionConfigFileMissingTag + ". " + tagType.ToString() + ": " + elementName) {
        }

        public ConfigTagMissingException(string message) : base(message) {
        }

        public ConfigTagMissingException(string message,
           Exception inner) : base(message, inner) {
        }
    }

    [Serializable()]
    public class CopyToObjectException : Exception {
        public CopyToObjectException() {

        }

        /// <summary>
        /// Builds a header that names both types and gives the objection count, then puts each
        /// objection on its own CRLF-separated line, so A, B and objections must all be non-null.
        /// </summary>
        public CopyToObjectException(Type A, Type B, List<string> objections) : base(
            $"Copy from {A.Name.Trim()} to {B.Name.Trim()} failed with {objections.Count()} objections =\r\n" + string.Join("\r\n", objections)) {

        }

        public CopyToObjectException(string message) : base(message) {
        }

        public CopyToObjectException(string message,
           Exception inner) : base(message, inner) {
        }
    }

    [Serializable()]
    public class DataSetEmptyException : Exception {
        public DataSetEmptyException() {

        }

        /// <summary>
        /// With one string, that string is taken as a table name, because this class has no
        /// message-only constructor.
        /// </summary>
        public DataSetEmptyException(string table) : base($"This would result in an unexpected empty data set for table {table}") {

        }
        /// <summary>
        /// A second string selects this overload and reports an enumeration key instead of a table:
        /// ("Status", "7") gives "Enumeration Status Key = 7".
        /// </summary>
        public DataSetEmptyException(string table,  string value) : base($"This would result in an unexpected empty data set for Enumeration {table} Key = {value}") {

        }


        public DataSetEmptyException(string message,
           Exception inner) : base(message, inner) {
        }
    }

    [Serializable()]
    public class EconnectException : Exception {
        public EconnectException() {
        }

        public EconnectException(string message) : base(message) {

        }
        public EconnectException(string message,
           Exception inner) : base(message, inner) {
        }
    }
}

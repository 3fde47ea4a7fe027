/*
 * Validates an XML file or an in-memory XDocument against an XSD schema and records the outcome in
 * Valid and Exceptions. Each constructor stores the document source and a schema object, either
 * passed in directly or read from a schema file, and then runs Validate at once. A constructed
 * instance therefore already holds its result. Validate streams the whole document through a
 * schema-validating XmlReader, and every error or warning goes to ValidationCallBack, which clears
 * Valid, keeps that exception and raises OnErrorFound. Malformed XML or a missing file raises an
 * exception instead, which is logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

using Serilog;

using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;

namespace EvtaNex.Abstracts
{
   public abstract class XmlValidator : IDisposable
   {
      #region Private Members

      [Description("Flag: Has Dispose already been called?")]
      private bool _disposed;

      [Description("Used to read Xdocument into memory for the schema reader")]
      private MemoryStream _memoryStream;

      [Description("The filename for the xml to validate")]
      private string _xmlDocumentFilename;

      [Description("The schema from the schema file.")]
      private XmlSchema _xmlSchemaObject;

      /// <summary>
      /// Copied from Valid right after a schema file is read, so that Validate starts each run
      /// already failed when the schema itself reported errors.
      /// </summary>
      [Description("Did reading the schema file report errors?")]
      private bool _schemaReadFailed;

      #endregion Private Members

      #region Public Properties

      [Description("Errors thrown by the validator")]
      public IEnumerable<Exception> Exceptions { get; set; }

      [Description("Is the file valid per the XSD?")]
      public bool Valid { get; set; }

      #endregion Public Properties

      #region Constructors

      public XmlValidator()
      {
      }

      public XmlValidator(string xmlFilename, XmlSchema schema)
      {
         SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

         try
         {
            if (string.IsNullOrEmpty(xmlFilename)) throw new ArgumentNullException(nameof(xmlFilename));

            // Valid starts true and only the callback sets it false; when a schema object is
            // passed in, _schemaReadFailed stays false.
            Valid = true;

            _xmlDocumentFilename = xmlFilename;
            _xmlSchemaObject = schema ?? throw new ArgumentNullException(nameof(schema));

            Validate();
         }
         catch (Exception exc)
         {
            SeriLogLogging.WriteLineException(exc, ".ctor");
            throw;
         }
      }

      public XmlValidator(string xmlFilename, string schemaFilename)
      {
         SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

         try
         {
            if (string.IsNullOrEmpty(xmlFilename)) throw new ArgumentNullException(nameof(xmlFilename));
            if (string.IsNullOrEmpty(schemaFilename)) throw new ArgumentNullException(nameof(schemaFilename));

            Valid = true;

            _xmlDocumentFilename = xmlFilename;

            using XmlTextReader reader2 = new(schemaFilename);

            // Errors while reading the schema go to ValidationCallBack, which clears Valid; that
            // is why Valid is set true first and copied into _schemaReadFailed right after.
            _xmlSchemaObject = XmlSchema.Read(reader2, ValidationCallBack);
            _schemaReadFailed = !Valid;

            Validate();
         }
         catch (Exception exc)
         {
            SeriLogLogging.WriteLineException(exc, ".ctor");
            throw;
         }
      }

      public XmlValidator(XDocument xDocument, string schemaFilename)
      {
         SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

         try
         {
            if (string.IsNullOrEmpty(schemaFilename)) throw new ArgumentNullException(nameof(schemaFilename));
            if (xDocument == null) throw new ArgumentNullException(nameof(xDocument));

            Valid = true;

            // The stream is kept for later Validate calls and released in Dispose.
            _memoryStream = new MemoryStream();
            {
               // The document is serialized into the stream and rewound; _xmlDocumentFilename
               // stays null in this constructor, so OnErrorFound handlers receive a null sender.
               xDocument.Save(_memoryStream);
               _memoryStream.Flush();
               _memoryStream.Position = 0;

               using XmlTextReader reader2 = new(schemaFilename);

               _xmlSchemaObject = XmlSchema.Read(reader2, ValidationCallBack);
               _schemaReadFailed = !Valid;

               Validate();
            }
         }
         catch (Exception exc)
         {
            SeriLogLogging.WriteLineException(exc, ".ctor");
            throw;
         }
      }

      #endregion Constructors

      #region Public Events

      public event EventHandler<ValidationEventArgs> OnErrorFound;

      #endregion Public Events

      #region Public Methods

      public override string ToString()
      {
         return Shared.Common.PropertiesToString(this);
      }

      #endregion Public Methods

      #region Validate

      public virtual void Validate()
      {
         SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

         try
         {
            // Needs either a file name or a stream, plus a schema object; Dispose clears the
            // schema, so Validate called afterward throws here.
            if (string.IsNullOrEmpty(_xmlDocumentFilename) && _memoryStream == null) throw new ArgumentNullException(nameof(_xmlDocumentFilename));

            if (_xmlSchemaObject == null) throw new ArgumentNullException(nameof(_xmlSchemaObject));

            // Resets the result for this run, keeping it false when the schema file had errors.
            Valid = !_schemaReadFailed;

            XmlReaderSettings readerSettings = new();
            readerSettings.ValidationType = ValidationType.Schema;
            readerSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
            // Warnings go through the same callback, so a document that has only warnings is still
            // marked not valid.
            readerSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            readerSettings.Schemas.Add(_xmlSchemaObject);

            readerSettings.ValidationEventHandler += ValidationCallBack;

            if (_memoryStream != null && _memoryStream.Length > 0)
            {
               // Rewinding lets Validate run again on the same stream after an earlier pass has
               // read it to the end.
               _memoryStream.Position = 0;
               using XmlReader reader = XmlReader.Create(_memoryStream, readerSettings);
               while (reader.Read()) { };
            }
            else
            {
               using XmlReader reader = XmlReader.Create(_xmlDocumentFilename, readerSettings);
               while (reader.Read()) { };
            }
         }
         catch (Exception exc)
         {
            SeriLogLogging.WriteLineException(exc, nameof(Validate));
            throw;
         }
      }

      #endregion Validate

      #region Private Methods

      private void ValidationCallBack(object sender, ValidationEventArgs args)
      {
         Valid = false;

         // The list is replaced on each call, so after several errors only the most recent
         // exception remains.
         Exceptions = new List<Exception>() { args.Exception };

         // Handlers receive the document file name as the sender, not this validator.
         OnErrorFound?.Invoke(_xmlDocumentFilename, args);
      }

      #endregion Private Methods

      #region Dispose
      public void Dispose()
      {
         // Dispose of unmanaged resources.
         Dispose(true);
         // Suppress finalization.
         GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(bool disposing)
      {
         if (_disposed) return;

         // If disposing equals true, dispose all managed
         // and unmanaged resources.
         if (disposing)
         {
            // Dispose managed resources.
            _xmlSchemaObject = null;
            _xmlDocumentFilename = null;
            // Clearing the schema makes later Validate calls fail their precondition check; the
            // memory stream is the only disposable resource this type holds.
            _memoryStream?.Dispose();
         }

         // Indicate that the instance has been disposed.
         _disposed = true;
      }

      ~XmlValidator()
      {
         Dispose(false);
      }
      #endregion Dispose
   }
}

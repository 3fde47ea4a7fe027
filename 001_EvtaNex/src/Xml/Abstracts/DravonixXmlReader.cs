using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace EvtaNex.Xml.Abstracts
{
    using Logging.SeriLog;
    using EvtaNex.Common.Descriptor;
    using System.Text;
    using System.Collections.Generic;
    using static Shared.Common;

    /// <summary>
    /// Xml to DataSet reader
    /// </summary>
    /// <remarks>
    /// Can handle either an XElement, or an Xml File.
    /// </remarks>
    public class DravonixXmlReader : XmlTextReader
    {
        #region <Instance Variables>
        /// <summary>
        /// This is the name given to the DataSet that holds every loaded table.
        /// </summary>
        private const string xDataSet = @"xDataSet";
        /// <summary>
        /// Flag to indicate dispose called
        /// </summary>
        [System.ComponentModel.Description(@"Flag: Has Dispose already been called?")]
        bool _disposed = false;
        /// <summary>
        /// Conversion Type, from XElement or from Xml File.
        /// </summary>
        private XConversiontType _xConversionType;
        /// <summary>
        /// Conversion Type, from XElement or from Xml File.
        /// </summary>
        public XConversiontType XConversionType { get => _xConversionType; }

        /// <summary>
        /// The (optional) Xml Filename.
        /// </summary>
        public string XFilename { get; set; }

        /// <summary>
        /// Holds the Incoming XElement to be read
        /// </summary>
        [System.ComponentModel.Description(@"Holds the Incoming XElement to be read")]
        XElement _xElement;

        /// <summary>
        /// Holds XData
        /// </summary>
        DataSet _xDataSet = new DataSet(xDataSet);
        #endregion
        #region <Ctor(s)>

        /// <summary>
        /// Generic Ctor
        /// </summary>
        /// <param name="args"></param>
        public DravonixXmlReader(object[] args)
        {

        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="xElement"></param>
        public DravonixXmlReader(XElement xElement)
        {
            // Logs entry with the method and declaring type before any checks run.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

            // Any failure is logged with ".ctor" and then rethrown.
            try
            {
                // eliminate edge cases
                if (xElement == null)
                {
                    // This is thrown inside the try, so it is logged before being rethrown.
                    throw new ArgumentNullException(nameof(xElement));
                }

                // define how we are to convert
                _xConversionType = XConversiontType.FromXElement;

                // ReadXElement reads the element kept here, and Read picks that path because of
                // the conversion type set just above.
                _xElement = xElement;

                var s = xElement.ToString();
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, $".ctor");
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

                /// <summary>
        /// DravonixXmlReader constructor
        /// </summary>
        /// <param name="input">input is a stream rather than a string</param>
        public DravonixXmlReader(Stream input) : base(input)
        {
        }

        /// <summary>
        /// DravonixXmlReader constructor
        /// </summary>
        /// <param name="url">Url of the file to be loaded</param>
        /// <param name="input">stream</param>
        public DravonixXmlReader(string url, Stream input) : base(url, input)
        {
        }

        /// <summary>
        /// DravonixXmlReader constructor
        /// </summary>
        /// <param name="input">stream</param>
        /// <param name="nt">A Name table</param>
        public DravonixXmlReader(Stream input, XmlNameTable nt) : base(input, nt)
        {
        }

        /// <summary>
        /// DravonixXmlReader constructor
        /// </summary>
        /// <param name="url">filename</param>
        /// <param name="input">stream</param>
        /// <param name="nt">Name table</param>
        public DravonixXmlReader(string url, Stream input, XmlNameTable nt) : base(url, input, nt)
        {
        }

        /// <summary>
        /// DravonixXmlReader constructor
        /// </summary>
        /// <param name="input">TextReader</param>
        public DravonixXmlReader(TextReader input) : base(input)
        {
        }

        /// <summary>
        /// DravonixXmlReader constructor
        /// </summary>
        /// <param name="url">a URL</param>
        /// <param name="input">a textreader</param>
        public DravonixXmlReader(string url, TextReader input) : base(url, input)
        {
        }

        /// <summary>
        /// DravonixXmlReader constructor
        /// </summary>
        /// <param name="input">textreader</param>
        /// <param name="nt">nametable</param>
        public DravonixXmlReader(TextReader input, XmlNameTable nt) : base(input, nt)
        {
        }

        /// <summary>
        /// DravonixXmlReader constructor
        /// </summary>
        /// <param name="url">url</param>
        /// <param name="input">textreader</param>
        /// <param name="nt">Nametable</param>
        public DravonixXmlReader(string url, TextReader input, XmlNameTable nt) : base(url, input, nt)
        {
        }

        /// <summary>
        /// DravonixXmlReader constructor
        /// </summary>
        /// <param name="xmlFragment">First Parameter</param>
        /// <param name="fragType"></param>
        /// <param name="context"></param>
        public DravonixXmlReader(Stream xmlFragment, XmlNodeType fragType, XmlParserContext context) : base(xmlFragment, fragType, context)
        {
        }

        /// <summary>
        /// DravonixXmlReader constructor
        /// </summary>
        /// <param name="xmlFragment"></param>
        /// <param name="fragType"></param>
        /// <param name="context"></param>
        public DravonixXmlReader(string xmlFragment, XmlNodeType fragType, XmlParserContext context) : base(xmlFragment, fragType, context)
        {
        }
        #endregion
        // Summary:
        //     Initializes a new instance of the System.Xml.XmlTextReader class with the
        //     specified file.
        //
        // Parameters:
        //   xFileName:
        //     The URL for the file containing the XML data. The reader assumes that the
        //     URL has been properly escaped.
        //
        // Exceptions:
        //   T:System.Xml.XmlException:
        //     An System.Xml.XmlException is thrown with one of the following errors: The
        //     file is not found. The system cannot open the file which the URL resolves
        //     to.
        public DravonixXmlReader(string xFileName) : base(xFileName)
        {
            // The base constructor has already run with xFileName before this check, so the check
            // only sees names the base accepted.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

            // Failures here are logged and rethrown, the same as in the XElement constructor.
            try
            {
                // eliminate edge cases
                if (string.IsNullOrEmpty(xFileName))
                {
                    // An empty name is reported as ArgumentNullException too, the same as null.
                    throw new ArgumentNullException(nameof(xFileName));
                }

                // Read loads from XFilename when it runs. Because the property has a public
                // setter, a later assignment changes which file is read.
                XFilename = xFileName;

                // define how we are to convert
                _xConversionType = XConversiontType.FromFile;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, $".ctor");
                // A bare throw keeps the original exception and its stack trace.
                throw;
            }
        }

        /// <summary>
        /// DravonixXmlReader constructor
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="nt">Nametable</param>
        public DravonixXmlReader(string url, XmlNameTable nt) : base(url, nt)
        {
        }
        #region <Ctor(s)>
        /// <summary>
        /// Generic Ctor
        /// </summary>
        protected DravonixXmlReader()
        {
        }
        /// <summary>
        /// Neither protected constructor sets a conversion type, so _xConversionType keeps its
        /// default value.
        /// </summary>
        protected DravonixXmlReader(XmlNameTable nt) : base(nt)
        {
        }
        #endregion
        #region <ReadXElement>()

        /// <summary>
        /// Loads the held XElement into the DataSet.
        /// </summary>
        public virtual void ReadXElement()
        {
            // Only the XElement constructor sets _xElement, so this needs an instance built that
            // way.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");
            // Each call reads into the same DataSet, which is never cleared, so calling this again
            // adds to the tables already loaded.
            try
            {
                // capture string
                string s = _xElement.ToString();

                // translate to data tables
                using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(s)))
                {
                    // move to front
                    ms.Seek(0, SeekOrigin.Begin);

                    // translate
                    using (var sr = new StreamReader(ms))
                    {
                        // load 
                        _xDataSet.ReadXml(sr);
                    }
                }
            }
            catch (Exception ex)
            {
                // Load errors such as malformed XML are logged here and then passed on unchanged.
                SeriLogLogging.WriteLineException(ex, $"{MethodInfo.GetCurrentMethod().Name}");
                // A bare throw keeps the original stack trace.
                throw;
            }
        }
        #endregion
        #region <WriteDataToFile>()

        /// <summary>
        /// Output from the DataSet.
        /// </summary>
        /// <param name="outFileName">the file to write to</param>
        /// <param name="tableName">the table to fetch from the dataset</param>
        /// <param name="delimiter">the character used to separate the fields</param>
        /// <param name="includeHeaders">flag to whether or not to include headers</param>
        /// <remarks>
        /// All additional processing must be done outside of this routine!
        /// </remarks>
        public virtual string[] WriteDataToFile(string outFileName, string tableName=null, char delimiter = '\t', bool includeHeaders = true)
        {
            // Logs entry before the arguments are checked.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

            // With no table name, each table gets its own file, named by inserting "_" and the
            // table name before the extension. For example, "C:\out\data.txt" with table "Row"
            // becomes "C:\out\data_Row.txt". If nothing has been loaded, no files are written and
            // an empty array is returned.
            try
            {
                // parameter checking
                if (string.IsNullOrEmpty(outFileName))
                {
                    // An empty name is rejected the same way as null, because Path calls on ""
                    // cannot build an output name.
                    throw new ArgumentNullException(nameof(outFileName));
                }

                // out list: collects the names of all files written
                List<string> outFiles = new List<string>();

                // save the output here
                StringBuilder sb = new StringBuilder();

                // allow multiple outputs for multiple tables?
                if (string.IsNullOrEmpty(tableName))
                {
                    // one output file for each table
                    foreach (DataTable dataTable in _xDataSet.Tables)
                    {
                        // create a new filename to output via concatenation of an extension for the table name
                        string outFile = Path.Combine(Path.GetDirectoryName(outFileName), Path.GetFileNameWithoutExtension(outFileName) + "_" + dataTable.TableName + Path.GetExtension(outFileName));

                        // add this file to the list!
                        outFiles.Add(outFile);

                        // write the file
                        WriteFile(outFile, dataTable.TableName, sb, delimiter, includeHeaders);
                    }
                }
                else
                {
                    // Output as passed
                    WriteFile(outFileName, tableName, sb, delimiter, includeHeaders);

                    // add this file to the list!
                    outFiles.Add(outFileName);
                }

                // return to caller
                return outFiles.ToArray();
            }
            catch (Exception ex)
            {
                // When a single table is named, a failure while writing it happens before the name
                // is added to the list, and the caller receives the exception instead of the list.
                SeriLogLogging.WriteLineException(ex, $"{MethodInfo.GetCurrentMethod().Name}");
                // A bare throw keeps the original exception type and stack trace.
                throw;
            }
        }

        /// <summary>
        /// Writes one table of the DataSet to a delimited file.
        /// </summary>
        /// <param name="outFileName">the file to write to</param>
        /// <param name="tableName">the table to write</param>
        /// <param name="sb">buffer used to build each line</param>
        /// <param name="delimiter">the character used to separate the fields</param>
        /// <param name="includeHeaders">flag to whether or not to include headers</param>
        private void WriteFile(string outFileName, string tableName, StringBuilder sb, char delimiter = '\t', bool includeHeaders = true )
        {
            // create the file
            using (FileStream fs = new FileStream(outFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read ))
            {
                // writing the results
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    // discard output left over from a previous table
                    sb.Clear();

                    // see if we are to include the header row
                    if (includeHeaders)

                    {
                        // create header strings
                        foreach (DataColumn dataColumn in _xDataSet.Tables[tableName].Columns)
                        {
                            // Header names follow the Columns order, which is the same order
                            // ItemArray uses for each row, so headers line up with values.
                            sb.Append(dataColumn.ColumnName);
                            // The trailing delimiter after the last name is replaced with a
                            // newline, so columns "Id" and "Name" give "Id\tName" plus a line
                            // break rather than "Id\tName\t". The same step ends each data row.
                            sb.Append(delimiter);
                        }

                        // adjust the delimiter...
                        sb.Replace(delimiter.ToString(), Environment.NewLine, sb.Length - 1, 1);

                    }

                    // output to file
                    sw.Write(sb.ToString());

                    // create lines, to eventually output
                    foreach (DataRow dataRow in _xDataSet.Tables[tableName].Rows)
                    {
                        // clear any previous output
                        sb.Clear();

                        // stitch together the row items
                        foreach (var item in dataRow.ItemArray)
                        {
                            // stitch
                            sb.Append(item.ToString());
                            // Values are written with ToString() and are neither quoted nor
                            // escaped. A DBNull value becomes an empty field.
                            sb.Append(delimiter);
                        }

                        // adjust the delimiter...
                        sb.Replace(delimiter.ToString(), Environment.NewLine, sb.Length - 1, 1);

                        // output to file
                        sw.Write(sb.ToString());
                    }
                }
            }
        }

        #endregion
        #region <Read>()

        /// <summary>
        /// Reads in the input data and translates into a DataSet
        /// </summary>
        public virtual void Read()
        {
            // Logs entry before the load is chosen from the conversion type.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");

            // Failures from either load path are logged under this method's name and then
            // rethrown.
            try
            {
                // depending on the conversion type...
                switch (_xConversionType)
                {
                    // The file is read directly into the DataSet and does not go through this
                    // reader's own stream.
                    case XConversiontType.FromFile:

                        // load from file
                        _xDataSet.ReadXml(XFilename);

                        break;
                    case XConversiontType.FromXElement:

                        // read internal XElement
                        ReadXElement();

                        // Any other conversion type matches neither case, so nothing is loaded and
                        // no error is raised.
                        break;
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, $"{MethodInfo.GetCurrentMethod().Name}");
                // A bare throw keeps the original stack trace.
                throw;
            }
        }
        #endregion
        #region <ToString> Override

        /// <summary>
        /// Overridden Property ToString method.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // expose properties to string handler
            return PropertiesToString(this);
        }
        #endregion

        #region <IDisposable Members>

        /// <summary>
        /// Implement IDisposable.
        /// </summary>
        /// <remarks>
        ///   Do not make this method Virtual.
        ///   A derived class should not be able to override this method.
        /// </remarks>
        public void Dispose()
        {
            // Once this flag is set, later calls to Dispose(bool) do nothing.
            Dispose(true);

            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Dispose(bool disposing) executes in two distinct scenarios.
        ///     If disposing equals true, the method has been called directly
        ///     or indirectly by a user's code. Managed and unmanaged resources
        ///     can be disposed.
        ///     If disposing equals false, the method has been called by the
        ///     runtime from inside the finalizer and you should not reference
        ///     other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this._disposed)
            {
                // Note disposing has been done.
                _disposed = true;

            }
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~DravonixXmlReader()
        {
            // False marks the call as coming from the finalizer, where other objects must not be
            // touched.
            Dispose(false);
        }
        #endregion
    }
}

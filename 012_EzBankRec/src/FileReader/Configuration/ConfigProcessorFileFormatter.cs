/*
 * Turns the loaded file-formatter XML configuration into a FileFormatterConfigData object. Read
 * first checks that the base processor has loaded and validated the file. It then fills bank
 * format criteria from the bank formats section and file format definitions from the file formats
 * section, searching for both anywhere under the root element. OFX formats get type mappings,
 * column mappings and typical balance rules. Other formats get column mappings for type, date,
 * document, description, payee and amounts, plus optional single-column amount models,
 * translations, default type overrides and exclusions. The static helpers share no state; several
 * push and pop element names on a path list to walk nested tags.
 */
namespace EzBankRec.FileReader.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using EzBankRec.Common.Descriptor;
    using EzBankRec.Common.Interfaces;
    using EzBankRec.DataModel.Models;
    using EzBankRec.Extensions;
    using EvtaNex.Exceptions;
    using EvtaNex.Logging;
    using EvtaNex.Shared;
    using EvtaNex.Xml;
    using Common = EvtaNex.Xml.Common;
    using Shared = EvtaNex.Shared;

    /// <summary>
    ///   A configuration processor for the file formatter configuration.
    /// </summary>
    /// <seealso cref="EvtaNex.ConfigProcessing.ConfigProcessor" />
    public class ConfigProcessorFileFormatter : EvtaNex.ConfigProcessing.ConfigProcessor
    {
        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="ConfigProcessorFileFormatter" /> class.
        /// </summary>
        /// <param name="configFileNameBase">The configuration file base name.</param>
        /// <param name="client">The client.</param>
        /// <param name="version">The product version</param>
        /// <param name="gpAddIn"> <c>True</c> if the caller is an Add-In for Great Plains; otherwise <c>False</c>.</param>
        public ConfigProcessorFileFormatter(string configFileNameBase, string client, string version, bool gpAddIn = false)
            : base(configFileNameBase, client, version, gpAddIn)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        ///   Processes and returns the <see cref="ConfigData" />. In any system/subsystem there should only be one implementation
        ///   of this method
        ///   that is used by all implementations of <see cref="Read" /> and <see cref="Write" />.
        /// </summary>
        /// <param name="args">Arguements to use (if any).</param>
        /// <returns>
        ///   The <see cref="FileFormatterConfigData" /> populated and if applicable, formatted for read/write operations.
        /// </returns>
        /// <exception cref="Exception">If no configuration file was loaded before calling.</exception>
        public override object Read(object[] args = null)
        {
            // Logs entry with the method name and declaring type obtained through reflection; most
            // readers below open with the same pattern.
            Logger.WriteLine(
                Messages.LogStartMethod,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            #region Validate

            // Both flags come from the base processor, so the file must be loaded and validated
            // before Read is called; otherwise this throws before any parsing, outside the try
            // block, so the exception is not logged here.
            if (!IsConfigValidate || !IsLoded)
            {
                throw new Exception(Messages.ExceptionConfigInvalid);
            }

            #endregion

            try
            {
                // The result is seeded with the loaded file's info from the base class, and the
                // two readers then fill it: bank formats first, file formats second.
                var configData = new FileFormatterConfigData(ConfigFileInfo);

                // ReadBankFormatsData stores its list on configData itself, while
                // ReadFileFormatsData returns its list, which is copied into a List here.
                ReadBankFormatsData(configData, Xml);
                configData.FileFormats = ReadFileFormatsData(configData, Xml).ToList();

                return configData;
            }
            catch (Exception ex)
            {
                // Any exception from either reader, including missing tag and out of range errors,
                // is logged here and rethrown with throw; so the caller keeps the original stack
                // trace.
                Logger.WriteLineException(ex);
                throw;
            }
        }

        #endregion

        #region Tag Readers

        #region Read Bank Formats

        /// <summary>
        /// Builds one FormatterCriteria per usable child of any bank formats element found at any
        /// depth under the root, then assigns the list to configData.
        /// </summary>
        private static void ReadBankFormatsData(FileFormatterConfigData configData, System.Xml.Linq.XElement xml)
        {
            Logger.WriteLine(
                Messages.LogStartMethod,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            var bankFormatTypes = new List<FormatterCriteria>();

            // Descendants searches the whole tree, so the children of every matching bank formats
            // element are merged into one list in document order.
            if (!Common.IsNull(xml, Messages.TagsBankFormats, TagTypes.Element) && xml.Descendants(Messages.TagsBankFormats).Count() != 0)
            {
                foreach (var bankFmt in xml.Descendants(Messages.TagsBankFormats).Elements())
                {
                    // A child lacking either the name or the file format attribute is skipped
                    // silently rather than reported; only children with both attributes reach the
                    // checks below.
                    if (!Common.IsNull(bankFmt, Messages.TagsName, TagTypes.Attribute) && !Common.IsNull(bankFmt, Messages.TagsFileFormat, TagTypes.Attribute))
                    {
                        #region Get Name

                        if (Common.IsNull(bankFmt, Messages.TagsName))
                        {
                            throw new Exception($"{Messages.ExceptionConfigFileMissingTag}: {Messages.TagsName} in {Messages.TagsBankFormats}");
                        }

                        // The name and file format values are trimmed, so surrounding spaces in
                        // the attributes are not stored.
                        var name = Common.GetXAttribute(bankFmt, Messages.TagsName).Value.Trim();

                        #endregion

                        #region Get FileFormat

                        if (Common.IsNull(bankFmt, Messages.TagsFileFormat))
                        {
                            throw new Exception($"{Messages.ExceptionConfigFileMissingTag}: {Messages.TagsFileFormat} in {Messages.TagsBankFormats}");
                        }

                        var fileFmt = Common.GetXAttribute(bankFmt, Messages.TagsFileFormat).Value.Trim();

                        #endregion

                        #region Get FormatType

                        // The file format type is not part of the skip test above, so a child with
                        // a name and a file format but no format type throws and stops the whole
                        // read.
                        if (Common.IsNull(bankFmt, Messages.TagsFileFormatType))
                        {
                            throw new Exception($"{Messages.ExceptionConfigFileMissingTag}: {Messages.TagsFileFormatType} in {Messages.TagsBankFormats}");
                        }

                        // The trimmed text is converted by name to an ImportFileTypes member
                        // through the ToEnumValue extension.
                        var fileFmtType = Common.GetXAttribute(bankFmt, Messages.TagsFileFormatType).Value.Trim().ToEnumValue<ImportFileTypes, string>();

                        #endregion

                        // Name, file format and type are fixed through the constructor; every
                        // setting below is optional and keeps the criteria's own default when its
                        // element is absent.
                        var bankFmtType = new FormatterCriteria(name, fileFmt, fileFmtType);

                        #region IgnoreHeaderRow

                        if (!Common.IsNull(bankFmt, Messages.TagsIgnoreHeaderRow, TagTypes.Element))
                        {
                            // The header flag text is parsed with the ToBool extension.
                            bankFmtType.IgnoreHeaderRow = bankFmt.Element(Messages.TagsIgnoreHeaderRow).Value.ToBool();
                        }

                        #endregion

                        #region Lines To Read

                        if (!Common.IsNull(bankFmt, Messages.TagsLinesToRead, TagTypes.Element))
                        {
                            // LinesToRead here and ExactLine below are both parsed as short values
                            // with ToShort.
                            bankFmtType.LinesToRead = bankFmt.Element(Messages.TagsLinesToRead).Value.ToShort();
                        }

                        #endregion

                        #region Exact Line Number

                        if (!Common.IsNull(bankFmt, Messages.TagsExactLine, TagTypes.Element))
                        {
                            bankFmtType.ExactLine = bankFmt.Element(Messages.TagsExactLine).Value.ToShort();
                        }

                        #endregion

                        #region Pattern Type

                        if (!Common.IsNull(bankFmt, Messages.TagsPatternType, TagTypes.Element))
                        {
                            // The pattern type text is not trimmed before the enum conversion,
                            // unlike the file format type above.
                            bankFmtType.PatternType = bankFmt.Element(Messages.TagsPatternType).Value.ToEnumValue<ImportPatternTypes, string>();
                        }

                        #endregion

                        #region Search Pattern

                        if (!Common.IsNull(bankFmt, Messages.TagsStringToSearchFor, TagTypes.Element))
                        {
                            // The search string is stored exactly as written, without trimming, so
                            // any leading or trailing spaces in the element become part of it.
                            bankFmtType.StringToSearchFor = bankFmt.Element(Messages.TagsStringToSearchFor).Value;
                        }

                        #endregion

                        #region Populate Column Names For Grid

                        // Each child of the column names element that has a column number
                        // attribute adds one entry, keyed by that number, holding the trimmed
                        // element text; children without the attribute are ignored. For example,
                        // number 2 with text " Amount " adds 2 -> "Amount".
                        if (!Common.IsNull(bankFmt, Messages.TagsColumnNames, TagTypes.Element) && bankFmt.Elements(Messages.TagsColumnNames).Count() != 0)
                        {
                            foreach (var colName in bankFmt.Elements(Messages.TagsColumnNames).Elements())
                            {
                                if (!Common.IsNull(colName, Messages.TagsColumnNumber, TagTypes.Attribute))
                                {
                                    bankFmtType.ColumnNames.Add(colName.Attribute(Messages.TagsColumnNumber).Value.ToShort(), colName.Value.Trim());
                                }
                            }
                        }

                        #endregion

                        #region Populate Column Types For Grid

                        if (!Common.IsNull(bankFmt, Messages.TagsColumnTypes, TagTypes.Element) && bankFmt.Elements(Messages.TagsColumnTypes).Count() != 0)
                        {
                            foreach (var colType in bankFmt.Elements(Messages.TagsColumnTypes).Elements())
                            {
                                if (!Common.IsNull(colType, Messages.TagsColumnNumber, TagTypes.Attribute))
                                {
                                    // The type name is prefixed with "System." and resolved with
                                    // Type.GetType, so a value such as "Decimal" maps to
                                    // System.Decimal; Type.GetType returns null for a name it
                                    // cannot resolve, and that null is what gets stored.
                                    bankFmtType.ColumnTypes.Add(colType.Attribute(Messages.TagsColumnNumber).Value.ToShort(), Type.GetType($"System.{colType.Value.Trim()}"));
                                }
                            }
                        }

                        #endregion

                        bankFormatTypes.Add(bankFmtType);
                    }
                }
            }

            // Assigned even when nothing was read, so BankFormatTypes becomes an empty list rather
            // than staying untouched.
            configData.BankFormatTypes = bankFormatTypes;
        }

        #endregion

        #region Read FileFormats

        /// <summary>
        ///   Reads the file formats data.
        /// </summary>
        /// <param name="configData">
        ///   The configuration data to be populated.
        /// </param>
        /// <param name="xml">
        ///   The xml.
        /// </param>
        private static IEnumerable<FileFormat> ReadFileFormatsData(FileFormatterConfigData configData, System.Xml.Linq.XElement xml)
        {
            // Returns one FileFormat per child of any file formats element at any depth, in
            // document order, or an empty list when the section is missing.
            Logger.WriteLine(
                Messages.LogStartMethod,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            var fileFormats = new List<FileFormat>();

            try
            {
                // As with bank formats, Descendants merges the children of every matching file
                // formats element found anywhere under the root.
                if (!Common.IsNull(xml, Messages.TagsFileFormats, TagTypes.Element) && xml.Descendants(Messages.TagsFileFormats).Count() != 0)
                {
                    #region File Formats

                    foreach (var xmlFileFmt in xml.Descendants(Messages.TagsFileFormats).Elements())
                    {
                        var fileFmt = new FileFormat();

                        // The name attribute gates the header reads and the mappings below.
                        if (!Common.IsNull(xmlFileFmt, Messages.TagsName, TagTypes.Attribute))
                        {
                            #region Ensure all immediate children exist

                            if (!Common.IsNull(xmlFileFmt, Messages.TagsName, TagTypes.Attribute))
                            {
                                fileFmt.Name = xmlFileFmt.Attribute(Messages.TagsName).Value;
                            }

                            if (!Common.IsNull(xmlFileFmt, Messages.TagsFileType, TagTypes.Attribute))
                            {
                                // FileType decides the branch that follows: OFX formats take the
                                // block below and skip the rest of the loop body.
                                fileFmt.FileType = xmlFileFmt.Attribute(Messages.TagsFileType).Value.ToEnumValue<ImportFileTypes, string>();
                            }

                            if (!Common.IsNull(xmlFileFmt, Messages.TagsHasHeaders, TagTypes.Attribute))
                            {
                                // The has-headers attribute text is parsed with ToBool into
                                // HeaderIncluded.
                                fileFmt.HeaderIncluded = xmlFileFmt.Attribute(Messages.TagsHasHeaders).Value.ToBool();
                            }

                            #endregion
                            
                            #region File Type OFX

                            // OFX formats take a separate path. They are configured through
                            // ImportSettings and typical balance rules only. The continue at the
                            // end of this block skips the single-column amount, translation and
                            // exclusion sections that other file types read.
                            if (fileFmt.FileType == ImportFileTypes.OFX)
                            {
                                #region Populate OfxSettings

                                // Type mappings are keyed by the source type attribute.
                                // Dictionary.Add throws ArgumentException when two Type elements
                                // share the same source value, and that exception aborts the read.
                                var ofxTypeMappings = new Dictionary<string, OfxMappingType>();
                                IList<OfxColumnMapping> ofxColumnMappings = new List<OfxColumnMapping>();
                                if (!Common.IsNull(xmlFileFmt.Element(Messages.TagsImportSettings), Messages.TagsTypeMappings, TagTypes.Element) &&
                                    xmlFileFmt.Element(Messages.TagsImportSettings).Element(Messages.TagsTypeMappings).Elements(Messages.TagsType).Count() != 0)
                                {
                                    foreach (var xmlMapping in xmlFileFmt.Element(Messages.TagsImportSettings).Element(Messages.TagsTypeMappings).Elements(Messages.TagsType))
                                    {
                                        // Negatives feed the payment side and Positives the
                                        // deposit side; a missing child keeps its side's own type.
                                        // Without Absolutes the type stays Undefined, so the
                                        // amount's sign decides.
                                        var depositValue = CMTrxTypes.Deposit.ToString();
                                        var paymentValue = CMTrxTypes.Payment.ToString();
                                        var absoluteValue = CMTrxTypes.Undefined.ToString();
                                        // The source attribute's Value is read directly, so it
                                        // must be present on each Type element. It is used as
                                        // written, while the three target values are trimmed and
                                        // upper-cased.
                                        var sourceValue = xmlMapping.Attribute(Messages.TagsSourceType).Value;

                                        if (xmlMapping.Elements(Messages.TagsNegatives).Count() != 0)
                                        {
                                            // An empty element keeps the default name before
                                            // trimming and upper-casing, so stored values are
                                            // always upper case. For example, " chk " becomes
                                            // "CHK".
                                            paymentValue = xmlMapping.Element(Messages.TagsNegatives).Value.IsNullOEmpty(paymentValue).Trim().ToUpper();
                                        }

                                        if (xmlMapping.Elements(Messages.TagsPositives).Count() != 0)
                                        {
                                            depositValue = xmlMapping.Element(Messages.TagsPositives).Value.IsNullOEmpty(depositValue).Trim().ToUpper();
                                        }

                                        if (xmlMapping.Elements(Messages.TagsAbsolutes).Count() != 0)
                                        {
                                            absoluteValue = xmlMapping.Element(Messages.TagsAbsolutes).Value.IsNullOEmpty(absoluteValue).Trim().ToUpper();
                                        }

                                        // Each entry keeps the source value both as its dictionary
                                        // key and inside the OfxMappingType, alongside the
                                        // payment, deposit and absolute target names.
                                        ofxTypeMappings.Add(sourceValue, new OfxMappingType(sourceValue, paymentValue, depositValue, absoluteValue));
                                    }
                                }

                                // Path of nested element names, import settings then column
                                // mappings, used to reach the column mappings element under this
                                // format.
                                var xElements = new List<System.Xml.Linq.XElement>
                                {
                                    new System.Xml.Linq.XElement(Messages.TagsImportSettings),
                                    new System.Xml.Linq.XElement(Messages.TagsColumnMappings)
                                };

                                if (!Common.IsNull(xmlFileFmt, xElements))
                                {
                                    // Each child of the column mappings element is handed whole to
                                    // the OfxColumnMapping constructor, which reads its own fields
                                    // from it.
                                    foreach (var mapping in Common.GetXElements(xmlFileFmt, xElements).Elements())
                                    {
                                        ofxColumnMappings.Add(new OfxColumnMapping(mapping));
                                    }
                                }

                                // ImportMappings is created fresh here, so OFX formats carry only
                                // the OFX settings and the typical balance rules set just below.
                                fileFmt.ImportMappings = new ImportMappings();
                                // Both collections are set even when empty, so an OFX format
                                // always ends up with a non-null OfxSettings.
                                fileFmt.ImportMappings.OfxSettings = new OfxSettings { OfxTypeMappings = ofxTypeMappings, OfxColumnMappings = ofxColumnMappings };

                                #endregion

                                // Deposit and payment typical balance rules are read separately
                                // from the same format element by the flag passed to
                                // ReadTypicalBalanceData.
                                fileFmt.ImportMappings.TypicalBalanceDepositsModel = ReadTypicalBalanceData(xmlFileFmt, true);
                                fileFmt.ImportMappings.TypicalBalancePaymentsModel = ReadTypicalBalanceData(xmlFileFmt, false);

                                // The OFX format is added here because the continue skips the
                                // shared add at the end of the loop.
                                fileFormats.Add(fileFmt);
                                continue;
                            }

                            #endregion

                            #region Mappings

                            // For non-OFX formats the transaction type, date and both amount
                            // columns are read without null checks, so these elements must be
                            // present. A blank column number becomes 0 through BlankToZero instead
                            // of failing the integer parse.
                            fileFmt.ImportMappings = new ImportMappings
                            {
                                TrxType =
                                    new Mapping
                                    {
                                        DestColumn = FieldTypes.CMTrxType,
                                        SourceColumn =
                                            xmlFileFmt.Element(Messages.TagsTrxType).Element(Messages.TagsSourceColumnNumber).Value.BlankToZero().ToInt()
                                    },
                                TrxDate =
                                    new Mapping
                                    {
                                        DestColumn = FieldTypes.CMTrxDate,
                                        SourceColumn =
                                            xmlFileFmt.Element(Messages.TagsTrxDate).Element(Messages.TagsSourceColumnNumber).Value.BlankToZero().ToInt()
                                    },
                                Docnumber = GetFieldProperties(xmlFileFmt, Messages.TagsTrxDocument),
                                Description = GetFieldProperties(xmlFileFmt, Messages.TagsTrxDescription),
                                PaidToRcvdFrom = GetFieldProperties(xmlFileFmt, Messages.TagsPaidToRcvdFrom, false),
                                DepositAmount =
                                    new Mapping
                                    {
                                        DestColumn = FieldTypes.CMTrxAmount,
                                        SourceColumn =
                                            xmlFileFmt.Element(Messages.TagsTrxDepositAmt).Element(Messages.TagsSourceColumnNumber).Value.BlankToZero().ToInt()
                                    },
                                CheckAmount =
                                    new Mapping
                                    {
                                        DestColumn = FieldTypes.CMCheckAmount,
                                        SourceColumn =
                                            xmlFileFmt.Element(Messages.TagsTrxPaymentAmt).Element(Messages.TagsSourceColumnNumber)
                                                .Value.BlankToZero().ToInt()
                                    },
                                DateIncommingFormat = xmlFileFmt.Element(Messages.TagsTrxDate).Element(Messages.TagsFormat).Value,
                                TypicalBalanceDepositsModel = ReadTypicalBalanceData(xmlFileFmt, true),
                                TypicalBalancePaymentsModel = ReadTypicalBalanceData(xmlFileFmt, false)
                            };

                            #endregion
                        }

                        #region Populate Amount from Single Source Columns - SimpleType/ComplexType

                        // Single-column amounts apply only when the amount column element exists
                        // and IsSingleColumnAmountEnabled reports it enabled; the determination
                        // model attribute then picks the complex or the simple model.
                        if (!Common.IsNull(xmlFileFmt, Messages.TagsTrxAmountColumn, TagTypes.Element) && xmlFileFmt.Element(Messages.TagsTrxAmountColumn).IsSingleColumnAmountEnabled())
                        {
                            var singleSourceAmountElement = xmlFileFmt.Element(Messages.TagsTrxAmountColumn);

                            // Once the single column is enabled, the determination model element
                            // and its model attribute must exist, since their Value is read
                            // directly.
                            var modelType = singleSourceAmountElement.Element(Messages.TagsDeterminationModel).Attribute(Messages.TagsModel).Value;

                            // The model attribute is compared exactly with the enum member names,
                            // so the match is case sensitive: "Complex" matches, while "complex"
                            // falls through to the exception below.
                            if (modelType == ImportModelTypes.Complex.ToString())
                            {
                                // The field indicator element under the complex model must hold a
                                // deposits and a payments child, each with its own source column
                                // number and a values list.
                                var xmlComplexFlds = singleSourceAmountElement.Element(Messages.TagsComplexModel).Element(Messages.TagsFieldIndicator);

                                // The single column source text is parsed with ToInt directly,
                                // without BlankToZero, unlike the deposit and payment indicator
                                // columns.
                                var complexModel = new ComplexModel
                                {
                                    SourceColumn = singleSourceAmountElement.Element(Messages.TagsSingleColumnSource).Value.ToInt(),

                                    Deposits = new ComplexType
                                    {
                                        SourceColumn = xmlComplexFlds.Element(Messages.TagsDeposits).Element(Messages.TagsSourceColumnNumber).Value.BlankToZero().ToInt(),
                                        Values = xmlComplexFlds.Element(Messages.TagsDeposits).Elements(Messages.TagsValues).ToList(Messages.TagsValue)
                                    },

                                    Payments = new ComplexType
                                    {
                                        SourceColumn = xmlComplexFlds.Element(Messages.TagsPayments).Element(Messages.TagsSourceColumnNumber).Value.BlankToZero().ToInt(),
                                        Values = xmlComplexFlds.Element(Messages.TagsPayments).Elements(Messages.TagsValues).ToList(Messages.TagsValue)
                                    }
                                };

                                // The flag and its model are set together, and only one of
                                // ComplexTypeUsed and SimpleTypeUsed is set by this method for a
                                // given format.
                                fileFmt.ImportMappings.ComplexTypeUsed = true;
                                fileFmt.ImportMappings.ComplexModel = complexModel;
                            }
                            else if (modelType == ImportModelTypes.Simple.ToString())
                            {
                                // The simple model stores the negatives text as written,
                                // untrimmed, together with the column number, where a blank column
                                // number reads as 0.
                                var simpleModel = new SimpleModel
                                {
                                    SimpleType = new SimpleType
                                    {
                                        Negatives = singleSourceAmountElement.Element(Messages.TagsSimpleModel).Element(Messages.TagsNegatives).Value,
                                        SourceColumn = singleSourceAmountElement.Element(Messages.TagsSimpleModel)
                                            .Element(Messages.TagsSourceColumnNumber).Value.BlankToZero().ToInt()
                                    }
                                };

                                fileFmt.ImportMappings.SimpleTypeUsed = true;
                                fileFmt.ImportMappings.SimpleModel = simpleModel;
                            }
                            else
                            {
                                // Any other model name throws with the value and this method's
                                // name, for example "Mixed-ReadFileFormatsData".
                                throw new OutOfRangeException($"{modelType}-{System.Reflection.MethodBase.GetCurrentMethod().Name.Trim()}");
                            }
                        }

                        #endregion

                        #region Translations

                        // Translations are read only when the translations element under the
                        // transaction type has an enabled attribute that parses as true; this step
                        // and those below read the transaction type element without a null check.
                        if (!Common.IsNull(xmlFileFmt.Element(Messages.TagsTrxType).Element(Messages.TagsTranslations), Messages.TagsEnabled, TagTypes.Attribute) &&
                            xmlFileFmt.Element(Messages.TagsTrxType).Element(Messages.TagsTranslations).Attribute(Messages.TagsEnabled).Value.ToBool())
                        {
                            fileFmt.ImportMappings.Translations =
                                PopulateTranslations(xmlFileFmt.Element(Messages.TagsTrxType).Elements(Messages.TagsTranslations));
                        }

                        // Defaults are read after the translations, so whenever they yield any
                        // source value they replace the translation table built just above.
                        var trxTypeDefaults = GetTrxTypeDefaults(xmlFileFmt);
                        // SelectMany flattens the Source lists of every translation type in the
                        // result; an empty Translations gives a count of 0 and leaves the earlier
                        // table in place.
                        var translationsDefaults = trxTypeDefaults.SelectMany(r => r.Source).ToList();

                        if (translationsDefaults.Count > 0)
                        {
                            fileFmt.ImportMappings.Translations = trxTypeDefaults;
                        }

                        #endregion

                        #region Transactions To Exclude

                        // Excluded types follow the same enabled-attribute rule as translations
                        // and become a list of strings.
                        if (!Common.IsNull(xmlFileFmt.Element(Messages.TagsTrxType).Element(Messages.TagsExcludedTypes), Messages.TagsEnabled, TagTypes.Attribute) &&
                            xmlFileFmt.Element(Messages.TagsTrxType).Element(Messages.TagsExcludedTypes).Attribute(Messages.TagsEnabled).Value.ToBool())
                        {
                            fileFmt.ImportMappings.ExcludedTypes =
                                PopulateExcludes(xmlFileFmt.Element(Messages.TagsTrxType).Elements(Messages.TagsExcludedTypes));
                        }

                        #endregion

                        // Non-OFX formats reach this shared add; OFX formats were already added
                        // before their continue.
                        fileFormats.Add(fileFmt);
                    }

                    #endregion
                }
            }
            catch (Exception)
            {
                throw;
            }

            return fileFormats;
        }

        /// <summary>
        /// Gets the trx type defaults.
        /// </summary>
        /// <param name="xml">The XML.</param>
        private static Translations GetTrxTypeDefaults(System.Xml.Linq.XElement xml)
        {
            Logger.WriteLine(
                $"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Starts empty, and stays empty unless the transaction type element has a disabled
                // attribute that parses as true; in that case the defaults element becomes
                // mandatory.
                var defaults = new Translations();
                // The path starts at the transaction type element and grows to defaults, then to
                // deposits or payments; the same list is pushed and popped rather than rebuilt.
                var xPath = new List<System.Xml.Linq.XElement> { new System.Xml.Linq.XElement(Messages.TagsTrxType) };

                if (!Common.IsNull(xml, xPath, Messages.TagsDisabled) && Common.GetXAttribute(xml, xPath, Messages.TagsDisabled).Value.ToBool())
                {
                    xPath.Add(new System.Xml.Linq.XElement(Messages.TagsDefaults));

                    if (!Common.IsNull(xml, xPath))
                    {
                        #region Config Defaults

                        xPath.Add(new System.Xml.Linq.XElement(Messages.TagsDeposits));

                        // The deposits default element's text names a BankRecTypes member, and
                        // GetDefaults stores it in the slot for that member. For example, the text
                        // "Receipt" fills translations.Receipt with Source ["Receipt"].
                        var recType = Common.GetXElement(xml, xPath).Value.ToEnumValue<BankRecTypes, string>();
                        defaults = GetDefaults(xml, xPath, defaults, recType);

                        // Popping deposits leaves the path at defaults, so payments is read as its
                        // sibling; if both name the same type, the payments value overwrites the
                        // deposits one.
                        Shared.Common.RemoveLastElement(xPath);
                        xPath.Add(new System.Xml.Linq.XElement(Messages.TagsPayments));

                        var recType2 = Common.GetXElement(xml, xPath).Value.ToEnumValue<BankRecTypes, string>();
                        defaults = GetDefaults(xml, xPath, defaults, recType2);

                        Shared.Common.RemoveLastElement(xPath);

                        // UseDefaultOverride is set only on this branch; PopulateTranslations does
                        // not set it.
                        defaults.UseDefaultOverride = true;

                        #endregion
                    }
                    else
                    {
                        // A disabled transaction type without a defaults element is a
                        // configuration error, and it stops the read.
                        throw new ConfigTagMissingException(Messages.ExceptionDefaultTrxTypesMissing);
                    }
                }

                return defaults;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        private static Translations GetDefaults(System.Xml.Linq.XElement xml, List<System.Xml.Linq.XElement> xPath, Translations translations, BankRecTypes recType)
        {
            Logger.WriteLine(
                $"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Source and BankRecType both come from the element at the end of the path: the
                // raw text becomes the single source value, and its enum form becomes the target
                // type.
                var value = new TranslationType
                {
                    Source = new List<string> { Common.GetXElement(xml, xPath).Value },
                    BankRecType = Common.GetXElement(xml, xPath).Value.ToEnumValue<BankRecTypes, string>()
                };

                // Deposit, Receipt, Increase, Check, Decrease and Withdrawl each fill their own
                // slot; any other member, such as Transfer, falls to the default case and fills
                // Increase.
                switch (recType)
                {
                    case BankRecTypes.Deposit:
                        translations.Deposit = value;
                        break;
                    case BankRecTypes.Receipt:
                        translations.Receipt = value;
                        break;
                    case BankRecTypes.Increase:
                        translations.Increase = value;
                        break;
                    case BankRecTypes.Check:
                        translations.Check = value;
                        break;
                    case BankRecTypes.Decrease:
                        translations.Decrease = value;
                        break;
                    case BankRecTypes.Withdrawl:
                        translations.Withdrawl = value;
                        break;
                    default:
                        translations.Increase = value;
                        break;
                }

                // The same Translations instance that was passed in is returned, so the deposits
                // and payments calls in GetTrxTypeDefaults build up one table.
                return translations;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        private static Mapping GetFieldProperties(System.Xml.Linq.XElement xml, string nodeName, bool required = true)
        {
            try
            {
                // The path is the field element followed by its source column number child, for
                // example the document element and then its column number.
                var xPath = new List<System.Xml.Linq.XElement> { new System.Xml.Linq.XElement(nodeName), new System.Xml.Linq.XElement(Messages.TagsSourceColumnNumber) };

                // A required field missing its column number throws an XmlException naming the
                // path joined with backslashes; an optional field, such as paid-to or
                // received-from, returns an empty Mapping instead.
                if (required && Common.IsNull(xml, xPath))
                {
                    throw new System.Xml.XmlException(
                        $"XmlNode missing from FileFormats\\Format: {string.Join(@"\", xPath.Select(r => r.Name))}");
                }

                if (!required && Common.IsNull(xml, xPath))
                {
                    return new Mapping();
                }

                // Every mapping built here gets CMApplyDoc as its destination, whatever field it
                // is for; the column number, the primary column and the concatenated columns are
                // all read from the same path.
                var mapping = new Mapping
                {
                    DestColumn = FieldTypes.CMApplyDoc,
                    SourceColumn = Common.GetXElement(xml, xPath).Value.BlankToZero().ToInt(),
                    PrimaryColumn = GetColumnProperties(xml, xPath),
                    SourceColumns = GetConcatenateColumns(xml, xPath)
                };

                return mapping;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        private static ISourceColumn GetColumnProperties(System.Xml.Linq.XElement xml, List<System.Xml.Linq.XElement> xpath)
        {
            try
            {
                // Throws when the element at the end of the path is missing, so every column this
                // method builds comes from an element that exists.
                if (Common.IsNull(xml, xpath))
                {
                    throw new System.Xml.XmlException(
                        $"XmlNode missing from Config FileFormats\\Formats {string.Join(@"\", xpath.Select(r => r.Name))}");
                }

                ISourceColumn sourceColumn = new SourceColumn();
                // An empty column value is replaced by "0" before parsing, so an empty element
                // yields column 0.
                sourceColumn.ColumnNumber =
                    Shared.Common.IsNullOEmpty(Common.GetXElement(xml, xpath).Value, "0")
                        .ToInt();

                #region Optional

                // Each remaining setting is an optional attribute on the same column element; it
                // is read only when present and otherwise keeps the SourceColumn default.
                if (!Common.IsNull(xml, xpath, Messages.TagsTrim))
                {
                    sourceColumn.TrimField =
                        Common.GetXAttribute(xml, xpath, Messages.TagsTrim).Value.ToBool();
                }

                if (!Common.IsNull(xml, xpath, Messages.TagsAllowEmptySpace))
                {
                    sourceColumn.AllowEmptyString =
                        Common.GetXAttribute(xml, xpath, Messages.TagsAllowEmptySpace).Value
                            .ToBool();
                }

                if (!Common.IsNull(xml, xpath, Messages.TagsSubStringStart))
                {
                    // The substring start and end positions are each parsed as integers from their
                    // own attribute.
                    sourceColumn.SubStringStartPosition =
                        Common.GetXAttribute(xml, xpath, Messages.TagsSubStringStart).Value
                            .ToInt();
                }

                if (!Common.IsNull(xml, xpath, Messages.TagsSubStringEnd))
                {
                    sourceColumn.SubStringEndPosition =
                        Common.GetXAttribute(xml, xpath, Messages.TagsSubStringEnd).Value
                            .ToInt();
                }

                if (!Common.IsNull(xml, xpath, Messages.TagsConcatenateInstructions))
                {
                    // The concatenate instructions text is converted by name to a
                    // ConcatenateInstructionTypes member.
                    sourceColumn.ConcatenateInstructions =
                        Common.GetXAttribute(xml, xpath, Messages.TagsConcatenateInstructions).Value
                            .ToEnumValue<ConcatenateInstructionTypes, string>();
                }

                #endregion

                return sourceColumn;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        private static ISourceColumns GetConcatenateColumns(System.Xml.Linq.XElement xml, List<System.Xml.Linq.XElement> xpath)
        {
            try
            {
                ISourceColumns sourceColumn = new SourceColumns();

                if (Common.IsNull(xml, xpath))
                {
                    // Meaning not defined; we allow optional
                    return sourceColumn;
                }

                // The path is copied so the caller's list is left unchanged. Its last step, the
                // source column number, is swapped for the concatenate columns tag, giving the
                // field element followed by its concatenate columns child.
                var newXPath = new List<System.Xml.Linq.XElement>(xpath);

                Shared.Common.RemoveLastElement(newXPath);
                newXPath.Add(new System.Xml.Linq.XElement(Messages.TagsConcatenateColumns));

                // Each matching concatenate columns element is one group, and every child of every
                // group adds one column to the single shared Columns list.
                foreach (var columnGroup in Common.GetXElements(xml, newXPath))
                {
                    if (!Common.IsNull(xml, newXPath, Messages.TagsDelimiters))
                    {
                        // DelimiterChars takes the delimiters attribute found through the path
                        // whenever that attribute is present.
                        sourceColumn.DelimiterChars = Common.GetXAttribute(xml, newXPath, Messages.TagsDelimiters).Value;
                    }

                    var newXpath = new List<System.Xml.Linq.XElement> { new System.Xml.Linq.XElement(Messages.TagsSourceColumnNumber) };

                    foreach (var nextCol in columnGroup.Elements())
                    {
                        var nextCol1 = nextCol;
                        // Each child is wrapped in a new root element so that the one-step source
                        // column number path can find it as a direct child. GetColumnProperties
                        // then reads its number and optional attributes, and throws for a child
                        // that the path does not find.
                        ISourceColumn loop = GetColumnProperties(new System.Xml.Linq.XElement("root", nextCol1), newXpath);
                        sourceColumn.Columns.Add(loop);
                    }
                }

                return sourceColumn;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }


        #endregion
     
        /// <summary>
        ///   Reads the type data for Deposit/Positive or Payment/Negative Typical Balance configuration.
        /// </summary>
        /// <param name="xmlFileFmt">
        ///   The xml file format.
        /// </param>
        /// <param name="readDeposits">
        ///   if set to <c>true</c> [read deposits].
        /// </param>
        /// <returns>
        /// A typical balance type.
        /// </returns>
        private static TypicalBalanceType ReadTypicalBalanceData(System.Xml.Linq.XElement xmlFileFmt, bool readDeposits)
        {
            try
            {
                // The flag picks the deposits or the payments child under the typical balance
                // control element; the rest of the method runs the same way for both.
                var payDepTag = readDeposits ? Messages.TagsDeposits : Messages.TagsPayments;
                var tbData = new TypicalBalanceType();

                var xPath = new List<System.Xml.Linq.XElement>
                                {
                                    new System.Xml.Linq.XElement(Messages.TagsTypicalBalanceControl),
                                    new System.Xml.Linq.XElement(payDepTag)
                                };

                // When that section is absent, the new TypicalBalanceType is returned without
                // Active or ModifyTransaction being set here.
                if (!Common.IsNull(xmlFileFmt, xPath))
                {
                    if (!Common.IsNull(xmlFileFmt, xPath, Messages.TagsDisabled))
                    {
                        // Active starts as the inverse of the disabled attribute, but later steps
                        // can turn it back on: with disabled="true" and an expected operator
                        // present, Active ends up true.
                        tbData.Active = !Common.GetXAttribute(xmlFileFmt, xPath, Messages.TagsDisabled).Value.ToBool();
                    }

                    // =====================================================
                    // Make sure the proposed new Expected Operator exists
                    // =====================================================
                    
                    xPath.Add(new System.Xml.Linq.XElement(Messages.TagsExpectedOperater));

                    if (!Common.IsNull(xmlFileFmt, xPath))
                    {
                        // The operator text is converted by name, and having an operator at all
                        // forces Active to true.
                        tbData.ExpectedOperator = Common.GetXElement(xmlFileFmt, xPath).Value.ToEnumValue<ExpectedOperatorTypes, string>();
                        tbData.Active = true;
                    }

                    // =====================================================
                    // Mod Trx
                    // =====================================================
                    
                    Shared.Common.RemoveLastElement(xPath);
                    // A ModifyTransaction is created and assigned even when its element is
                    // missing, so any format with this section gets a non-null object with default
                    // Type and Amount.
                    var modTrx = new ModifyTransaction();

                    xPath.Add(new System.Xml.Linq.XElement(Messages.TagsModifyTransaction));

                    if (!Common.IsNull(xmlFileFmt, xPath))
                    {
                        if (!Common.IsNull(xmlFileFmt, xPath, Messages.TagsType))
                        {
                            // The Type and Amount attributes are each optional and converted by
                            // enum name; the modify element's presence alone sets Active.
                            modTrx.Type = Common.GetXAttribute(xmlFileFmt, xPath, Messages.TagsType).Value.ToEnumValue<TypicalBalanceCMTrxTypeActionTypes, string>();
                        }

                        if (!Common.IsNull(xmlFileFmt, xPath, Messages.TagsAmount))
                        {
                            modTrx.Amount = Common.GetXAttribute(xmlFileFmt, xPath, Messages.TagsAmount).Value.ToEnumValue<TypicalBalanceAmountActionTypes, string>();
                        }

                        tbData.Active = true;
                    }

                    // Popping restores the path to the deposits or payments level before the
                    // result is filled in.
                    Shared.Common.RemoveLastElement(xPath);
                    tbData.ModifyTransaction = modTrx;
                }

                return tbData;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        ///   Populates the excludes.
        /// </summary>
        /// <param name="xml">
        ///   The xml.
        /// </param>
        private static List<string> PopulateExcludes(IEnumerable<System.Xml.Linq.XElement> xml)
        {
            // Converts the excluded types elements into a string list with the ToList extension,
            // keyed on the exclude tag.
            return xml.ToList(Messages.TagsExclude);
        }

        /// <summary>
        ///   Populates the translations.
        /// </summary>
        /// <param name="xml">
        ///   The xml.
        /// </param>
        private static Translations PopulateTranslations(IEnumerable<System.Xml.Linq.XElement> xml)
        {
            // Builds all seven slots at once, each with a fixed BankRecType and the values listed
            // under its own code element; Transfer is filled only here, since GetDefaults never
            // sets it.
            return new Translations
            {
                Check = new TranslationType
                {
                    BankRecType = BankRecTypes.Check,
                    Source = xml.Elements(Messages.TagsCHK).ToList(Messages.TagsValue)
                },

                Decrease = new TranslationType
                {
                    BankRecType = BankRecTypes.Decrease,
                    Source = xml.Elements(Messages.TagsDEC).ToList(Messages.TagsValue)
                },

                Deposit = new TranslationType
                {
                    BankRecType = BankRecTypes.Deposit,
                    Source = xml.Elements(Messages.TagsDEP).ToList(Messages.TagsValue)
                },

                Increase = new TranslationType
                {
                    BankRecType = BankRecTypes.Increase,
                    Source = xml.Elements(Messages.TagsINC).ToList(Messages.TagsValue)
                },

                Receipt = new TranslationType
                {
                    BankRecType = BankRecTypes.Receipt,
                    Source = xml.Elements(Messages.TagsREC).ToList(Messages.TagsValue)
                },

                Transfer = new TranslationType
                {
                    BankRecType = BankRecTypes.Transfer,
                    Source = xml.Elements(Messages.TagsXFR).ToList(Messages.TagsValue)
                },

                Withdrawl = new TranslationType
                {
                    BankRecType = BankRecTypes.Withdrawl,
                    Source = xml.Elements(Messages.TagsWDL).ToList(Messages.TagsValue)
                }
            };
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        ///   This code added to correctly implement the disposable pattern.
        /// </summary>
        public void Dispose()
        {
            // Calls Dispose(true), then SuppressFinalize, so the finalizer below does not run for
            // an object that has already been disposed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///   Destructor for <see cref="ConfigProcessorFileFormatter" /> class.
        /// </summary>
        ~ConfigProcessorFileFormatter()
        {
            // The finalizer passes false, which in this pattern marks a call that comes from
            // finalization rather than from Dispose.
            Dispose(false);
        }

        #endregion
    }
}

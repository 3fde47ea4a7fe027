/*
 * Tests of the shared EvtaNex library. They cover the password round trip, StreamReaderPlus
 * disposing its stream, the SQL helpers and table creator against the server that SqlStandIn
 * starts, the config reader, the SQL formulas of layout fields, the attribute-mapped XML
 * deserializer and the layout sorter. Several private nested classes derive from library base
 * types and add little or no code, so each test runs the base type's own behaviour. Database tests
 * write their rows through SqlStandIn.Execute or the library itself, then read them back with
 * plain queries on a second connection or command.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using EvtaNex;
using EvtaNex.Authentication;
using EvtaNex.ConfigProcessing.Abstracts;
using EvtaNex.ConfigProcessing.Models;
using EvtaNex.InterFaces;
using EvtaNex.Sql;
using Tests.Common;
using Xunit;

namespace Tests.Base
{
    public class BaseTests
    {
        [Fact]
        public void PasswordEncryptsAndDecryptsBack()
        {
            // The plain text goes into a SecureString before it is encrypted. Converting the
            // decrypted SecureString back must give the same characters, while the encrypted form
            // must differ from them.
            string encrypted = "s3cret!".ConvertToSecureString().ReturnEncryptedPassword();

            Assert.NotEqual("s3cret!", encrypted);
            Assert.Equal("s3cret!", encrypted.ReturnDecryptedPassword().ConvertToUnsecureString());
        }

        [Fact]
        public void StreamReaderPlusClosesItsStreamAtTheEndOfAUsingBlock()
        {
            // MemoryStream.CanRead turns false once the stream is disposed. The final assertion
            // therefore shows that disposing the reader at the end of the using block also
            // disposed the stream it was given.
            var stream = new System.IO.MemoryStream(System.Text.Encoding.ASCII.GetBytes("A,B\r\n1,2"));

            using (var reader = new EvtaNex.Abstracts.StreamReaderPlus(stream))
            {
                Assert.Equal('A', (char)reader.Read());
            }

            Assert.False(stream.CanRead);
        }

        [Fact]
        public void ConnectionReachesTheDatabaseThroughSqlHelper()
        {
            // Company number 77 is seeded into the system database's SY01500, so the later query
            // filtered on CMPANYID 77 has exactly this one row to find. The short cast gives the
            // parameter a 16-bit value.
            SqlStandIn.Execute("DYNAMICS", "INSERT INTO SY01500 (INTERID, CMPANYID, CMPNYNAM) VALUES (@id, @no, @name)",
                "@id", "BASE1", "@no", (short)77, "@name", "Base Company");
            var conn = new Connection { Server = SqlStandIn.Server, SysDatabase = "DYNAMICS", User = "sa", Password = "sa".ConvertToSecureString() };
            // Init runs before ConnStr is read; the query below reaches the database only through
            // that string.
            conn.Init();

            var names = new SqlConnection(conn.ConnStr).SqlExecuteQuery("DYNAMICS", "SELECT CMPNYNAM FROM SY01500 WHERE CMPANYID = 77").ToList();

            // Names are trimmed before the comparison, so any padding of CMPNYNAM in the returned
            // value does not fail the test.
            Assert.Equal(new[] { "Base Company" }, names.Select(n => n.Trim()));
        }

        /// <summary>
        /// Read returns null because these tests only call the inherited ReadProcessingData and
        /// GetRelatedFiles.
        /// </summary>
        private class ConfigReader : ConfigProcessorImportUtility
        {
            public override object Read(object[] args = null) => null;
        }

        private class ConfigData : ConfigDataEconnect
        {
        }

        [Fact]
        public void ConfigReaderReadsEachCompanyAndImport()
        {
            // There are two companies and two imports, and each pair has one active and one
            // inactive entry, so the assertions can check both that order is kept and that the
            // flag is parsed.
            var xml = XElement.Parse("<Config><Processing><Companies><Company DbID=\"two\" Active=\"true\"/><Company DbID=\"three\" Active=\"false\"/></Companies>"
                + "<ImportTypes><Import Name=\"gl\" Active=\"true\"/><Import Name=\"ap\" Active=\"false\"/></ImportTypes></Processing></Config>");
            var data = new ConfigData();

            new ConfigReader().ReadProcessingData(data, xml, null);

            // The expected lists show DbID and Name upper-cased ("two" becomes "TWO") and Active
            // read as a bool, in document order. The cast reaches Companies, which the
            // Instructions property does not expose directly.
            Assert.Equal(new[] { "TWO:True", "THREE:False" }, ((ProcessingInstructions)data.Instructions).Companies.Select(c => c.DbID + ":" + c.Active));
            Assert.Equal(new[] { "GL:True", "AP:False" }, data.Instructions.ImportInstructions.Select(i => i.Name + ":" + i.Active));
        }

        [Fact]
        public void ConfigReaderHandsEachRelatedFileToTheMainFile()
        {
            var mainFile = new MainFile();

            // Each RelatedFile element must become one entry of the main file's RelatedFiles,
            // giving two here.
            new ConfigReader().GetRelatedFiles(XElement.Parse("<RelatedFiles><RelatedFile LayoutName=\"GLLines\"/><RelatedFile LayoutName=\"Notes\"/></RelatedFiles>"), mainFile);

            Assert.Equal(2, mainFile.RelatedFiles.Count);
        }

        private class LayoutField : EvtaNex.Abstracts.Layout
        {
        }

        private class LayoutFormula : EvtaNex.Abstracts.Formula
        {
        }

        private class LayoutCalculation : EvtaNex.Abstracts.Calculation
        {
        }

        [Fact]
        public void SqlFormulaTakesANegativeAmountAsItsValue()
        {
            var net = new LayoutField { FieldName = "Net", Value = "0" };
            net.Calculations.Add(new LayoutCalculation { MappingField = "Net", Formula = new LayoutFormula { FormulaType = EvtaNex.Common.Descriptor.FormulaTypes.Sql, Value = "SELECT $Balance$-$Amount$" } });
            // Net is listed after the two fields its formula names, and its starting Value of "0"
            // is replaced by the calculation.
            var record = new List<ILayout> { new LayoutField { FieldName = "Balance", Value = "100.00" }, new LayoutField { FieldName = "Amount", Value = "-20.00" }, net };

            using (var sqlConn = new SqlConnection(SqlStandIn.ConnectionString("TWO")))
            {
                new EvtaNex.Abstracts.LayoutReader().UpdateCalculations(new List<IList<ILayout>> { record }, sqlConn);
            }

            // The expected 120 is 100.00 − (−20.00). The negative Amount has to reach SQL as a
            // number, because text placed right after the minus would start with "--", which T-SQL
            // reads as the start of a comment.
            Assert.Equal(120m, Convert.ToDecimal(net.Value));
        }

        [Fact]
        public void XmlDeserializeSetsThePropertyAnElementNames()
        {
            var file = new EvtaNex.ConfigProcessing.Models.File();

            // The element is AllowDuplicates but the property set is MakeRecordsUnique, so the
            // match goes by the mapped name rather than the property name.
            EvtaNex.Xml.Serialization.Common.Deserialize(file, XElement.Parse("<AllowDuplicates>true</AllowDuplicates>"));

            Assert.True(file.MakeRecordsUnique);
        }

        private class XmlItem
        {
            [EvtaNex.Attributes.XDravonixSerialize("Name")]
            public string Name { get; set; }
        }

        /// <summary>
        /// Each property carries the name the deserializer maps it from. Together they cover a
        /// string, a nullable int, a SecureString, a list of objects, and lists of ints and of
        /// strings.
        /// </summary>
        private class XmlHolder
        {
            [EvtaNex.Attributes.XDravonixSerialize("Name")]
            public string Name { get; set; }

            [EvtaNex.Attributes.XDravonixSerialize("Count")]
            public int? Count { get; set; }

            [EvtaNex.Attributes.XDravonixSerialize("Password")]
            public System.Security.SecureString Password { get; set; }

            [EvtaNex.Attributes.XDravonixSerialize("Items")]
            public List<XmlItem> Items { get; set; } = new List<XmlItem>();

            [EvtaNex.Attributes.XDravonixSerialize("Numbers")]
            public List<int> Numbers { get; set; } = new List<int>();

            [EvtaNex.Attributes.XDravonixSerialize("Names")]
            public List<string> Names { get; set; } = new List<string>();
        }

        [Fact]
        public void XmlDeserializeSkipsAnUnmappedChildAndSetsANullOne()
        {
            var holder = new XmlHolder();

            // Note has no mapped property and is passed over without error. Name is set, and
            // Count, null until now, is parsed from "5".
            EvtaNex.Xml.Serialization.Common.Deserialize(holder, XElement.Parse("<XmlHolder><Note>not kept</Note><Name>Acme</Name><Count>5</Count></XmlHolder>"));

            Assert.Equal("Acme 5", $"{holder.Name} {holder.Count}");
        }

        [Fact]
        public void XmlDeserializeSkippingTheFirstElementOfTextLeavesTheObject()
        {
            var holder = new XmlHolder { Name = "Acme" };

            // With the third argument true and an element that holds only text, Deserialize must
            // hand back the same instance and leave its Name as set.
            Assert.Same(holder, EvtaNex.Xml.Serialization.Common.Deserialize(holder, XElement.Parse("<Wrapper>note</Wrapper>"), true));
            Assert.Equal("Acme", holder.Name);
        }

        [Fact]
        public void XmlDeserializeTakesCDataText()
        {
            var holder = new XmlHolder();

            // CDATA content is taken as plain text, so the ampersand needs no escaping.
            EvtaNex.Xml.Serialization.Common.Deserialize(holder, XElement.Parse("<XmlHolder><Name><![CDATA[Smith & Sons]]></Name></XmlHolder>"));

            Assert.Equal("Smith & Sons", holder.Name);
        }

        [Fact]
        public void XmlDeserializeFillsAListProperty()
        {
            var holder = new XmlHolder();

            // Each Item element under Items becomes an XmlItem with its own Name, added in
            // document order.
            EvtaNex.Xml.Serialization.Common.Deserialize(holder, XElement.Parse("<XmlHolder><Items><Item><Name>a</Name></Item><Item><Name>b</Name></Item></Items></XmlHolder>"));

            Assert.Equal(new[] { "a", "b" }, holder.Items.Select(i => i.Name));
        }

        [Fact]
        public void XmlDeserializeFillsListsOfNumbersAndStrings()
        {
            var holder = new XmlHolder();

            // Child elements of a list are converted to the list's element type, int or string.
            EvtaNex.Xml.Serialization.Common.Deserialize(holder, XElement.Parse("<XmlHolder><Numbers><Number>1</Number><Number>2</Number></Numbers><Names><Name>a</Name><Name>b</Name></Names></XmlHolder>"));

            Assert.Equal(new[] { 1, 2 }, holder.Numbers);
            Assert.Equal(new[] { "a", "b" }, holder.Names);
        }

        [Fact]
        public void XmlDeserializeSetsASecureStringFromAnAttribute()
        {
            var holder = new XmlHolder();

            // Password comes from an attribute of the root element, not from a child element, and
            // lands in a SecureString.
            EvtaNex.Xml.Serialization.Common.Deserialize(holder, XElement.Parse("<XmlHolder Password=\"pw\"><Name>Acme</Name></XmlHolder>"));

            Assert.Equal("pw", holder.Password.ConvertToUnsecureString());
        }

        [Fact]
        public void XmlDeserializeReadsTheAttributesOfAnEmptyElement()
        {
            var holder = new XmlHolder();

            // A self-closing element has no children, yet its attributes still fill the mapped
            // properties.
            EvtaNex.Xml.Serialization.Common.Deserialize(holder, XElement.Parse("<XmlHolder Name=\"Acme\"/>"));

            Assert.Equal("Acme", holder.Name);
        }

        private class Sorter : EvtaNex.Abstracts.LayoutSorter
        {
            public Sorter(string keyfield, object value) : base(keyfield, value) { }
        }

        [Fact]
        public void LayoutSorterComparesItsKeyFieldWithAnotherSortItem()
        {
            var rows = new List<IList<EvtaNex.InterFaces.ILayout>>();

            // Both sorters get the same empty row list, so only the key fields differ. "B" against
            // "A" must compare greater than zero, and "B" against "B" must give zero.
            IComparable<EvtaNex.InterFaces.ILayoutSortItem> sorter = new Sorter("B", rows);

            Assert.True(sorter.CompareTo(new Sorter("A", rows).SortItem) > 0);
            Assert.Equal(0, sorter.CompareTo(new Sorter("B", rows).SortItem));
        }

        [Fact]
        public void TableExistsLeavesAClosedConnectionClosed()
        {
            using (var sqlConn = new SqlConnection(SqlStandIn.ConnectionString("DYNAMICS")))
            {
                // The connection is never opened here. TableExists must find SY01500 and still
                // leave the connection in the Closed state.
                Assert.True(sqlConn.TableExists("SY01500"));
                Assert.Equal(System.Data.ConnectionState.Closed, sqlConn.State);
            }
        }

        [Fact]
        public void TableCreatorReplacesATableInsideItsTransaction()
        {
            var schema = new System.Data.DataTable("BaseCreatorInTransaction");
            schema.Columns.Add("Code", typeof(string));

            using (var sqlConn = new SqlConnection(SqlStandIn.ConnectionString("TWO")))
            {
                sqlConn.Open();
                // The DataTable's name serves as the table name, so this first Create makes the
                // table the transactional Create below has to replace.
                new SqlTableCreator(sqlConn).Create(schema);
                using (var transaction = sqlConn.BeginTransaction())
                {
                    // This creator takes the open transaction; the table must exist after the
                    // commit.
                    new SqlTableCreator(sqlConn, transaction).Create(schema);
                    transaction.Commit();
                }

                Assert.True(sqlConn.TableExists("BaseCreatorInTransaction"));
            }
        }

        [Fact]
        public void TableCreatorReplacesATempdbTable()
        {
            var schema = new System.Data.DataTable();
            schema.Columns.Add("Code", typeof(string));

            using (var sqlConn = new SqlConnection(SqlStandIn.ConnectionString("TWO")))
            {
                sqlConn.Open();
                // With the name given separately and the third argument true, the table is made in
                // tempdb, which is where the later statements address it.
                new SqlTableCreator(sqlConn).Create("BaseCreatorTemp", schema, true);
                new SqlCommand("INSERT INTO tempdb..[BaseCreatorTemp] (Code) VALUES ('OLD')", sqlConn).ExecuteNonQuery();

                new SqlTableCreator(sqlConn).Create("BaseCreatorTemp", schema, true);

                // The row inserted before the second Create is gone, so the table was replaced
                // rather than kept.
                Assert.Equal(0, Convert.ToInt32(new SqlCommand("SELECT COUNT(*) FROM tempdb..[BaseCreatorTemp]", sqlConn).ExecuteScalar()));
            }
        }
    }
}

/*
 * Tests of the EvtaNex.Econnect jobs. Each test builds a job, calls EconnectProcessor with
 * eConnect serialization types, and then reads back the XML documents recorded in this instance's
 * folder. The constructor points ECONNECT_STANDIN_FOLDER at a new temporary folder and Dispose
 * clears the variable and deletes the folder. Since xUnit creates a new class instance for every
 * test, each test reads only its own documents. The Jobs region checks number drawing, the copying
 * of header keys onto lines, and the events raised, while the Rules region checks refused
 * documents and when counters advance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using EvtaNex;
using EvtaNex.Authentication;
using EvtaNex.Econnect;
using EvtaNex.Econnect.Abstracts;
using EvtaNex.Econnect.Models;
using Microsoft.Dynamics.GP.eConnect.Serialization;
using Xunit;
using EconnectException = EvtaNex.Exceptions.EconnectException;

namespace Tests.Econnect
{
    /// <summary>
    /// Each job of EvtaNex.Econnect sends its document to the eConnect stand-in, which records it in
    /// a fresh folder (ECONNECT_STANDIN_FOLDER) that the tests read back.
    /// </summary>
    [Collection("eConnectStandIn")]
    public class EconnectTests : IDisposable
    {
        /// <summary>
        /// Gl and the one-line classes after GlInStep derive from the job types without adding
        /// code, and the tests use them as those jobs.
        /// </summary>
        class Gl : EconnectGLTransactions { }

        /// <summary>Waits in CreateGLTransaction until the other instance has drawn its number too.</summary>
        class GlInStep : EconnectGLTransactions
        {
            public System.Threading.Barrier Step;
            protected override taGLTransactionHeaderInsert CreateGLTransaction(TransactionEntry record)
            {
                // Both instances share one Barrier of two, so neither builds its header until the
                // other has arrived. If the partner never arrives, the ten-second timeout lets the
                // run go on alone instead of hanging the test.
                Step.SignalAndWait(TimeSpan.FromSeconds(10));
                return base.CreateGLTransaction(record);
            }
        }
        class Customers : EconnectCustomerMaster { }
        class Vendors : EconnectVendorMaster { }
        class Employees : EconnectEmployeeMaster { }
        class RmTrx : EconnectRMTransaction { }
        class RmApply : EConnectRMApplied { }
        class Po : EconnectPurchaseOrder { }
        class Iv : InventoryTransactions { }
        class Sop : SOPTransactionsEconnect { }
        class Bank : EconnectBankTransaction { }
        class FixedAlloc : EconnectFixedAllocationAccounts { }

        /// <summary>
        /// A new GUID names the folder for each test instance, so documents from different tests
        /// never mix.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "ecTest_" + Guid.NewGuid().ToString("N"));

        public EconnectTests() => Environment.SetEnvironmentVariable("ECONNECT_STANDIN_FOLDER", folder);

        /// <summary>
        /// The variable is cleared first, and the folder is deleted only if a job has created it.
        /// </summary>
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ECONNECT_STANDIN_FOLDER", null);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        /// <summary>
        /// Each call returns a new Connection carrying the database name and a SecureString
        /// connection string that the jobs receive.
        /// </summary>
        static Connection Conn() => new Connection
        {
            Database = "TWO",
            User = "sa",
            SecuredConnectionString = "Server=127.0.0.1,1433;Database=TWO;User ID=sa;Password=pw".ConvertToSecureString()
        };

        /// <summary>The documents the stand-in recorded, oldest first.</summary>
        XElement[] Sent() => Directory.Exists(folder)
            ? Directory.GetFiles(folder, "*_*.xml").OrderBy(f => f).Select(XElement.Load).ToArray()
            : new XElement[0];

        /// <summary>
        /// Collects the text of every element with this name across all recorded documents, in file
        /// order and then document order. For example, a header and its line that both hold
        /// JRNENTRY give two values.
        /// </summary>
        string[] Values(string name) => Sent().SelectMany(d => d.Descendants(name)).Select(e => e.Value).ToArray();

        /// <summary>
        /// One balanced entry: a debit of 10 on the given account and a credit of 10 on
        /// 000-2100-00. A null account is used later to get the document refused.
        /// </summary>
        static TransactionEntry Entry(string account) => new TransactionEntry
        {
            BatchNumber = "GLBATCH", TrxDate = new DateTime(2024, 3, 1), Reference = "Ref", UserID = "sa",
            Distributions = new List<TransactionEntryDistribution>
            {
                new TransactionEntryDistribution { AccountNumber = account, DebitAmount = 10m, DistributionDescription = "d" },
                new TransactionEntryDistribution { AccountNumber = "000-2100-00", CreditAmount = 10m, DistributionDescription = "c" }
            }
        };

        #region Jobs

        [Fact]
        public void GlEntries_TakeNextJournalNumbers_AndAreSentInOneDocument()
        {
            var created = new List<string>();
            using var gl = new Gl();
            // Each DocumentCreated event can carry several documents, so every DocumentID it
            // reports is collected.
            gl.DocumentCreated += (s, a) => created.AddRange(a.DocumentProperties.Select(d => d.DocumentID));

            // The third argument is null. The call must report success for both entries.
            Assert.True(gl.EconnectProcessor(Conn(), new[] { Entry("000-1100-00"), Entry("000-1200-00") }, null));

            Assert.Single(Sent());
            Assert.Equal(new[] { "1", "2" }, Sent()[0].Descendants("taGLTransactionHeaderInsert").Select(h => h.Element("JRNENTRY").Value));
            Assert.Equal(new[] { "1", "2" }, created);
            // The two entries go out in one document as journals 1 and 2. Each entry's two lines
            // are numbered 16384 and 32768, so line numbering starts again for every entry.
            Assert.Equal(new[] { "16384", "32768", "16384", "32768" }, Values("SQNCLINE"));
        }

        [Fact]
        public void GlEntries_OnTwoInstancesAtOnce_KeepTheirOwnJournalNumbers()
        {
            var step = new System.Threading.Barrier(2);
            // Two tasks, each with its own GlInStep sharing the barrier, send one entry each at
            // the same time.
            var runs = new[] { "000-1100-00", "000-1200-00" }.Select(account => System.Threading.Tasks.Task.Run(() =>
            {
                using var gl = new GlInStep { Step = step };
                gl.EconnectProcessor(Conn(), new[] { Entry(account) }, null);
            })).ToArray();
            System.Threading.Tasks.Task.WaitAll(runs);

            // The documents can be recorded in either order, so the journal numbers are sorted
            // before they are compared. The two must be 1 and 2, never the same number twice.
            Assert.Equal(new[] { "1", "2" }, Sent().Select(d => d.Descendants("taGLTransactionHeaderInsert").Single().Element("JRNENTRY").Value).OrderBy(n => n));
            // Within each document, every line must carry its own header's JRNENTRY and never the
            // other run's number.
            Assert.All(Sent(), d => Assert.All(d.Descendants("taGLTransactionLineInsert"), l => Assert.Equal(d.Descendants("taGLTransactionHeaderInsert").Single().Element("JRNENTRY").Value, l.Element("JRNENTRY").Value)));
        }

        [Fact]
        public void GlSingle_DrawsNumberWhenZero_AndLinesFollowHeader()
        {
            using var gl = new Gl();
            // The header sets no JRNENTRY, so it keeps its default. The job draws 1 for it, and
            // the line receives that number and the header's batch.
            gl.EconnectProcessor(Conn(), new GLTransactionType
            {
                taGLTransactionHeaderInsert = new taGLTransactionHeaderInsert { BACHNUMB = "B1", TRXDATE = "03/01/2024" },
                taGLTransactionLineInsert_Items = new[] { new taGLTransactionLineInsert_ItemsTaGLTransactionLineInsert { ACTNUMST = "000-1100-00", DEBITAMT = 5m } }
            });
            Assert.Equal(new[] { "1", "1" }, Values("JRNENTRY"));
            Assert.Equal(new[] { "B1", "B1" }, Values("BACHNUMB"));
        }

        [Fact]
        public void Customer_AddressesTakeTheCustomerNumber()
        {
            var inProcess = new List<string>();
            using var c = new Customers();
            c.DocumentInProcess += (s, a) => inProcess.Add(a.DocumentProperties.Single().DocumentID);
            // The address sets no CUSTNMBR and must take C100 from the customer record, which
            // gives two values in total.
            c.EconnectProcessor(Conn(), new RMCustomerMasterType
            {
                taUpdateCreateCustomerRcd = new taUpdateCreateCustomerRcd { CUSTNMBR = "C100", CUSTNAME = "Acme" },
                taCreateCustomerAddress_Items = new[] { new taCreateCustomerAddress_ItemsTaCreateCustomerAddress { ADRSCODE = "MAIN" } }
            });
            Assert.Equal(new[] { "C100", "C100" }, Values("CUSTNMBR"));
            // DocumentInProcess must fire once, for the customer and not for its address.
            Assert.Equal(new[] { "C100" }, inProcess);
        }

        [Fact]
        public void Customers_SentOneByOne_AreAllSent()
        {
            using var c = new Customers();
            // With batchMode false each customer is sent on its own, and both must be recorded in
            // order.
            c.EconnectProcessor(Conn(), new[] { "C1", "C2" }.Select(id => new RMCustomersWithApplieds
            {
                RMCustomerMasterType = new RMCustomerMasterType { taUpdateCreateCustomerRcd = new taUpdateCreateCustomerRcd { CUSTNMBR = id, CUSTNAME = "Name " + id } }
            }).ToList(), batchMode: false);
            Assert.Equal(new[] { "C1", "C2" }, Values("CUSTNMBR"));
        }

        [Fact]
        public void Vendor_IsSent()
        {
            using var v = new Vendors();
            v.EconnectProcessor(Conn(), new PMVendorMasterType { taUpdateCreateVendorRcd = new taUpdateCreateVendorRcd { VENDORID = "V1" } });
            Assert.Equal(new[] { "V1" }, Values("VENDORID"));
        }

        [Fact]
        public void Employee_IsSent()
        {
            using var e = new Employees();
            e.EconnectProcessor(Conn(), new UPREmployeeCustomMasterType
            {
                UPRCreateEmployeeType = new UPRCreateEmployeeType { taCreateEmployee = new taCreateEmployee { EMPLOYID = "E1" } },
                Data = "extra"
            });
            Assert.Equal(new[] { "E1" }, Values("EMPLOYID"));
        }

        [Fact]
        public void Employee_InternetAddressesAreSentWithIt()
        {
            using var e = new Employees();
            // The internet address travels inside the employee's document, so Master_ID appears
            // exactly once.
            e.EconnectProcessor(Conn(), new UPREmployeeCustomMasterType
            {
                UPRCreateEmployeeType = new UPRCreateEmployeeType
                {
                    taCreateEmployee = new taCreateEmployee { EMPLOYID = "E2" },
                    taCreateInternetAddresses_Items = new[] { new taCreateInternetAddresses_ItemsTaCreateInternetAddresses { Master_ID = "E2", Master_Type = "EMP" } }
                },
                Data = "extra"
            });
            Assert.Equal(new[] { "E2" }, Values("Master_ID"));
        }

        [Fact]
        public void RmTransaction_WithoutNumber_GetsNextRmNumber()
        {
            using var rm = new RmTrx();
            // DOCNUMBR is left empty, so the job draws RM00000001. The distribution line receives
            // the same number.
            rm.EconnectProcessor(Conn(), new RMTransactionType
            {
                taRMTransaction = new taRMTransaction { CUSTNMBR = "C100", RMDTYPAL = 1 },
                taRMDistribution_Items = new[] { new taRMDistribution_ItemsTaRMDistribution() }
            });
            Assert.Equal(new[] { "RM00000001", "RM00000001" }, Values("DOCNUMBR"));
        }

        [Fact]
        public void RmTransactions_SentTogether_AreEachAnnouncedOnce()
        {
            var inProcess = new List<string>();
            using var rm = new RmTrx();
            rm.DocumentInProcess += (s, a) => inProcess.Add(a.DocumentProperties.Single().DocumentID);
            // Both transactions carry their own numbers, and DocumentInProcess must announce each
            // one once, in order.
            rm.EconnectProcessor(Conn(), new[]
            {
                new RMTransactionType { taRMTransaction = new taRMTransaction { CUSTNMBR = "C1", RMDTYPAL = 1, DOCNUMBR = "INV1" } },
                new RMTransactionType { taRMTransaction = new taRMTransaction { CUSTNMBR = "C1", RMDTYPAL = 1, DOCNUMBR = "INV2" } }
            });
            Assert.Equal(new[] { "INV1", "INV2" }, inProcess);
        }

        [Fact]
        public void RmApply_IsSent_AndReportedAsSuccess()
        {
            int successes = 0;
            using var ap = new RmApply();
            // One applied document sent means one DocumentSuccess event.
            ap.DocumentSuccess += (s, a) => successes++;
            ap.EconnectProcessor(Conn(), new[] { new RMApplyType { taRMApply = new taRMApply { APFRDCNM = "PAY1", APFRDCTY = 9, APTODCNM = "INV1", APTODCTY = 1, APPTOAMT = 5m, APPLYDATE = "2024-03-01" } } });
            Assert.Equal(new[] { "INV1" }, Values("APTODCNM"));
            Assert.Equal(1, successes);
        }

        [Fact]
        public void PurchaseOrder_IsSent()
        {
            using var po = new Po();
            po.EconnectProcessor(Conn(), new[] { new POPTransactionType { taPoHdr = new taPoHdr { PONUMBER = "PO1" } } });
            Assert.Equal(new[] { "PO1" }, Values("PONUMBER"));
        }

        [Fact]
        public void Inventory_IsSent()
        {
            using var iv = new Iv();
            iv.EconnectProcessor(Conn(), new[] { new IVInventoryTransactionType { taIVTransactionHeaderInsert = new taIVTransactionHeaderInsert { IVDOCNBR = "IV1" } } });
            Assert.Equal(new[] { "IV1" }, Values("IVDOCNBR"));
        }

        [Fact]
        public void Sop_LinesTakeTheHeaderKeys()
        {
            using var sop = new Sop();
            // The job takes its documents as object[] rather than a typed array.
            sop.EconnectProcessor(Conn(), new object[] { new SOPTransactionType
            {
                taSopHdrIvcInsert = new taSopHdrIvcInsert { SOPTYPE = 3, SOPNUMBE = "INV1", CUSTNMBR = "C100", DOCID = "STDINV" },
                taSopDistribution_Items = new[] { new taSopDistribution_ItemsTaSopDistribution() }
            } });
            Assert.Equal(new[] { "INV1", "INV1" }, Values("SOPNUMBE"));
        }

        [Fact]
        public void Sop_ItemLinesTakeTheHeaderKeys()
        {
            using var sop = new Sop();
            sop.EconnectProcessor(Conn(), new object[] { new SOPTransactionType
            {
                taSopHdrIvcInsert = new taSopHdrIvcInsert { SOPTYPE = 3, SOPNUMBE = "INV1", CUSTNMBR = "C100", DOCID = "STDINV" },
                taSopLineIvcInsert_Items = new[] { new taSopLineIvcInsert_ItemsTaSopLineIvcInsert { ITEMNMBR = "ITEM1", QUANTITY = 1m } }
            } });
            var line = Sent().Single().Descendants("taSopLineIvcInsert").Single();
            // The item line sets only its item and quantity, yet it must come out with the
            // header's SOPNUMBE, SOPTYPE and CUSTNMBR.
            Assert.Equal(new[] { "INV1", "3", "C100" }, new[] { "SOPNUMBE", "SOPTYPE", "CUSTNMBR" }.Select(k => line.Element(k).Value));
        }

        [Fact]
        public void SopToPop_IsSent()
        {
            using var link = new SopToPopEconnect();
            link.EconnectProcessor(Conn(), new[] { new SOPtoPOPTransactionType { taSopToPopLink = new taSopToPopLink { SOPTYPE = 2, SOPNUMBE = "ORD1" } } });
            Assert.Equal(new[] { "ORD1" }, Values("SOPNUMBE"));
        }

        [Fact]
        public void PmTransaction_WithoutVoucher_GetsNextVoucherNumber()
        {
            using var pm = new EconnectPMTransactions();
            pm.EconnectProcessor(Conn(), new PMTransactionType { taPMTransactionInsert = new taPMTransactionInsert { VENDORID = "V1", DOCNUMBR = "BILL1", DOCTYPE = 1 } });
            // No voucher number is given, so the first one drawn, PM00000001, appears once.
            Assert.Equal(new[] { "PM00000001" }, Values("VCHNUMWK"));
        }

        [Fact]
        public void PmTransaction_AddressesWithoutVendorRecord_TakeTheHeaderVendor()
        {
            using var pm = new EconnectPMTransactions();
            // The vendor address has no VENDORID and must take V1 from the transaction header.
            pm.EconnectProcessor(Conn(), new PMTransactionType
            {
                taPMTransactionInsert = new taPMTransactionInsert { VENDORID = "V1", DOCNUMBR = "BILL1", DOCTYPE = 1 },
                taCreateVendorAddress_Items = new[] { new taCreateVendorAddress_ItemsTaCreateVendorAddress { ADRSCODE = "MAIN" } }
            });
            Assert.Equal(new[] { "V1", "V1" }, Values("VENDORID"));
        }

        [Fact]
        public void BankTransaction_IsSent()
        {
            using var bank = new Bank();
            bank.EconnectProcessor(Conn(), new[] { new BRBankTransactionType { taBRBankTransactionHeader = new taBRBankTransactionHeader { CMTrxNum = "DEP1", CMTrxType = 1, Option = 1 } } });
            Assert.Equal(new[] { "DEP1" }, Values("CMTrxNum"));
        }

        [Fact]
        public void FixedAllocation_SendsAccountsThenAllocation()
        {
            using var fa = new FixedAlloc();
            // The job takes the allocation account together with a separate array of accounts to
            // create first.
            fa.EconnectProcessor(Conn(),
                new GLFixedAllocationAccountType
                {
                    taUpdateCreateAccountRcd = new taUpdateCreateAccountRcd { ACTNUMST = "000-9000-00" },
                    taCreateFixedAllocationAccountRcd_Items = new[] { new taCreateFixedAllocationAccountRcd_ItemsTaCreateFixedAllocationAccountRcd() }
                },
                new[] { new taUpdateCreateAccountRcd { ACTNUMST = "000-9000-00" } });
            var sent = Sent();
            Assert.Equal(2, sent.Length);
            // The first recorded document holds only the accounts, under a single GLAccountType
            // element.
            Assert.Equal("GLAccountType", sent[0].Elements().Single().Name.LocalName);
            // The allocation item set no ACTNUMST, yet the second document holds the account
            // number twice, so the item took it from the account record.
            Assert.Equal(new[] { "000-9000-00", "000-9000-00" }, sent[1].Descendants("ACTNUMST").Select(e => e.Value));
        }

        #endregion

        #region Rules

        [Fact]
        public void RefusedDocument_SurfacesAsEconnectException_WithErrorEvent_AndNothingRecorded()
        {
            var errored = new List<string>();
            using var gl = new Gl();
            gl.DocumentErrored += (s, a) => errored.Add(a.DocumentID);

            // A null account makes eConnect refuse the document. The job must raise
            // EconnectException and keep eConnect's own exception as the inner one.
            var ex = Assert.Throws<EconnectException>(() => gl.EconnectProcessor(Conn(), new[] { Entry(null) }, null));

            Assert.IsType<Microsoft.Dynamics.GP.eConnect.eConnectException>(ex.InnerException);
            // The journal number 1 was already drawn when the refusal came, so it is the ID given
            // to DocumentErrored.
            Assert.Equal(new[] { "1" }, errored);
            Assert.Empty(Sent());
        }

        [Fact]
        public void MissingKeys_AreRefused()
        {
            using var c = new Customers();
            // A customer without CUSTNMBR and a purchase order without PONUMBER must each be
            // refused.
            Assert.Throws<EconnectException>(() => c.EconnectProcessor(Conn(), new RMCustomerMasterType { taUpdateCreateCustomerRcd = new taUpdateCreateCustomerRcd { CUSTNAME = "No number" } }));
            using var po = new Po();
            Assert.Throws<EconnectException>(() => po.EconnectProcessor(Conn(), new[] { new POPTransactionType { taPoHdr = new taPoHdr() } }));
            // Refused documents must leave no recorded file behind.
            Assert.Empty(Sent());
        }

        [Fact]
        public void GivenNumbers_AreKept_AndCountersMoveOnlyWhenDrawn()
        {
            using var rm = new RmTrx();
            // Three calls in turn. The given number MINE is kept and draws nothing, so the second
            // call still draws RM00000001. The type 7 document also gets RM00000001, so drawing
            // for type 1 did not advance the counter that type 7 draws from.
            rm.EconnectProcessor(Conn(), new RMTransactionType { taRMTransaction = new taRMTransaction { CUSTNMBR = "C1", RMDTYPAL = 1, DOCNUMBR = "MINE" } });
            rm.EconnectProcessor(Conn(), new RMTransactionType { taRMTransaction = new taRMTransaction { CUSTNMBR = "C1", RMDTYPAL = 1 } });
            rm.EconnectProcessor(Conn(), new RMTransactionType { taRMTransaction = new taRMTransaction { CUSTNMBR = "C1", RMDTYPAL = 7 } });
            Assert.Equal(new[] { "MINE", "RM00000001", "RM00000001" }, Values("DOCNUMBR"));
        }

        #endregion
    }
}

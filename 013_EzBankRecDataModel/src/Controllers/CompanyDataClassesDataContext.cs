#pragma warning disable 1591

namespace EzBankRec.DataModel.Controllers
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using ECR.DataModel;

	/// <summary>
	/// Declares the database name carried in the attribute mapping, while the connection that each
	/// constructor passes decides which server queries actually run against.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="TW18L")]
	public class CompanyDataClassesDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// This field is static, so every instance shares one AttributeMappingSource, which reads
		/// the table and column attributes on the entity types and caches the resulting model
		/// instead of rebuilding it for each context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// Reads the connection string from the application settings whenever a context is
		/// constructed, so a changed setting affects only contexts created afterward.
		/// </summary>
		public CompanyDataClassesDataContext() : 
				base(global::EzBankRec.DataModel.Properties.Settings.Default.TWO16ConnectionString, mappingSource)
		{
		}
		
		/// <summary>
		/// Uses the caller's connection string with the shared attribute mapping, which lets the
		/// same entity model reach a database other than the configured one.
		/// </summary>
		public CompanyDataClassesDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Reuses an existing connection, and the context closes it after a query only if it had to
		/// open it itself. A connection the caller opened beforehand stays open and remains the
		/// caller's to dispose.
		/// </summary>
		public CompanyDataClassesDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// The parameter shadows the static field, so the base receives the caller's mapping source
		/// and the table layout for this instance comes from whatever that source describes, not
		/// from the shared attribute model.
		/// </summary>
		public CompanyDataClassesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Applies the same shadowing of the mapping source, combined with a connection owned by
		/// the caller.
		/// </summary>
		public CompanyDataClassesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Each property calls GetTable, which returns the single Table instance the context keeps
		/// per entity type. Repeated reads are therefore cheap, and queries built on a table run
		/// only when they are enumerated.
		/// </summary>
		public System.Data.Linq.Table<TWO_BankTrxImports_WORK> TWO_BankTrxImports_WORKs
		{
			get
			{
				return this.GetTable<TWO_BankTrxImports_WORK>();
			}
		}
		
		public System.Data.Linq.Table<SelreRioBankTransaction> SelreRioBankTransactions
		{
			get
			{
				return this.GetTable<SelreRioBankTransaction>();
			}
		}
		
		public System.Data.Linq.Table<SelreRioDataEditorCommandsMaster> SelreRioDataEditorCommandsMasters
		{
			get
			{
				return this.GetTable<SelreRioDataEditorCommandsMaster>();
			}
		}
		
		public System.Data.Linq.Table<SelreRioDataEditorSourceString> SelreRioDataEditorSourceStrings
		{
			get
			{
				return this.GetTable<SelreRioDataEditorSourceString>();
			}
		}
		
		public System.Data.Linq.Table<GL00100> GL00100s
		{
			get
			{
				return this.GetTable<GL00100>();
			}
		}
		
		public System.Data.Linq.Table<GL00105> GL00105s
		{
			get
			{
				return this.GetTable<GL00105>();
			}
		}
		
		public System.Data.Linq.Table<SelreRioSnapShotRule> SelreRioSnapShotRules
		{
			get
			{
				return this.GetTable<SelreRioSnapShotRule>();
			}
		}
		
		public System.Data.Linq.Table<SelreRioRulesApplied> SelreRioRulesApplieds
		{
			get
			{
				return this.GetTable<SelreRioRulesApplied>();
			}
		}
		
		public System.Data.Linq.Table<SelreRioAdjustmentsApplied> SelreRioAdjustmentsApplieds
		{
			get
			{
				return this.GetTable<SelreRioAdjustmentsApplied>();
			}
		}
		
		public System.Data.Linq.Table<TWO_BankTrxRec_WORK> TWO_BankTrxRec_WORKs
		{
			get
			{
				return this.GetTable<TWO_BankTrxRec_WORK>();
			}
		}
		
		public System.Data.Linq.Table<CM40100> CM40100s
		{
			get
			{
				return this.GetTable<CM40100>();
			}
		}
		
		public System.Data.Linq.Table<CM20501> CM20501s
		{
			get
			{
				return this.GetTable<CM20501>();
			}
		}
		
		public System.Data.Linq.Table<CM20500> CM20500s
		{
			get
			{
				return this.GetTable<CM20500>();
			}
		}
		
		public System.Data.Linq.Table<CM40101> CM40101s
		{
			get
			{
				return this.GetTable<CM40101>();
			}
		}
		
		public System.Data.Linq.Table<TWO_BankTrxMatching_TEMP> TWO_BankTrxMatching_TEMPs
		{
			get
			{
				return this.GetTable<TWO_BankTrxMatching_TEMP>();
			}
		}
		
		public System.Data.Linq.Table<SelreRioBankTrxSnapShot> SelreRioBankTrxSnapShots
		{
			get
			{
				return this.GetTable<SelreRioBankTrxSnapShot>();
			}
		}
		
		public System.Data.Linq.Table<TWO_BankRec_Trx_Type> TWO_BankRec_Trx_Types
		{
			get
			{
				return this.GetTable<TWO_BankRec_Trx_Type>();
			}
		}
		
		public System.Data.Linq.Table<SY04200> SY04200s
		{
			get
			{
				return this.GetTable<SY04200>();
			}
		}
		
		public System.Data.Linq.Table<GL20000> GL20000s
		{
			get
			{
				return this.GetTable<GL20000>();
			}
		}
		
		public System.Data.Linq.Table<SelreRioRulesTypeSetup> SelreRioRulesTypeSetups
		{
			get
			{
				return this.GetTable<SelreRioRulesTypeSetup>();
			}
		}
		
		public System.Data.Linq.Table<SelreRioRulesMaster> SelreRioRulesMasters
		{
			get
			{
				return this.GetTable<SelreRioRulesMaster>();
			}
		}
		
		public System.Data.Linq.Table<CM20200> CM20200s
		{
			get
			{
				return this.GetTable<CM20200>();
			}
		}
		
		public System.Data.Linq.Table<TWO_Tolerance_Field> TWO_Tolerance_Fields
		{
			get
			{
				return this.GetTable<TWO_Tolerance_Field>();
			}
		}
		
		public System.Data.Linq.Table<TWO_Tolerances_MSTR> TWO_Tolerances_MSTRs
		{
			get
			{
				return this.GetTable<TWO_Tolerances_MSTR>();
			}
		}
		
		public System.Data.Linq.Table<TWO03503> TWO03503s
		{
			get
			{
				return this.GetTable<TWO03503>();
			}
		}
		
		public System.Data.Linq.Table<TWO_BankTrxImports_HIST> TWO_BankTrxImports_HISTs
		{
			get
			{
				return this.GetTable<TWO_BankTrxImports_HIST>();
			}
		}
		
		public System.Data.Linq.Table<TWO_BankTrxImports_OPEN> TWO_BankTrxImports_OPENs
		{
			get
			{
				return this.GetTable<TWO_BankTrxImports_OPEN>();
			}
		}
		
		public System.Data.Linq.Table<TWO04904> TWO04904s
		{
			get
			{
				return this.GetTable<TWO04904>();
			}
		}
		
		public System.Data.Linq.Table<TWO04905> TWO04905s
		{
			get
			{
				return this.GetTable<TWO04905>();
			}
		}
		
		public System.Data.Linq.Table<TWO03500> TWO03500s
		{
			get
			{
				return this.GetTable<TWO03500>();
			}
		}
		
		public System.Data.Linq.Table<TWO_Window_Settings_MSTR> TWO_Window_Settings_MSTRs
		{
			get
			{
				return this.GetTable<TWO_Window_Settings_MSTR>();
			}
		}
		
		public System.Data.Linq.Table<TWO_Activity_MSTR> TWO_Activity_MSTRs
		{
			get
			{
				return this.GetTable<TWO_Activity_MSTR>();
			}
		}
		
		public System.Data.Linq.Table<CM00100> CM00100s
		{
			get
			{
				return this.GetTable<CM00100>();
			}
		}
		
		public System.Data.Linq.Table<SelreRioFilterCache> SelreRioFilterCaches
		{
			get
			{
				return this.GetTable<SelreRioFilterCache>();
			}
		}
		
		/// <summary>
		/// The two_vw and selreRioView types are mapped to database views, so inserts, updates or
		/// deletes through these tables depend on the view itself being updatable in the database.
		/// </summary>
		public System.Data.Linq.Table<two_vw_ebrRulesAppliedToPreProcessedString> two_vw_ebrRulesAppliedToPreProcessedStrings
		{
			get
			{
				return this.GetTable<two_vw_ebrRulesAppliedToPreProcessedString>();
			}
		}
		
		public System.Data.Linq.Table<selreRioViewBankRecTrxType> selreRioViewBankRecTrxTypes
		{
			get
			{
				return this.GetTable<selreRioViewBankRecTrxType>();
			}
		}
		
		public System.Data.Linq.Table<two_vw_ebrRulesAppliedToNativeString> two_vw_ebrRulesAppliedToNativeStrings
		{
			get
			{
				return this.GetTable<two_vw_ebrRulesAppliedToNativeString>();
			}
		}
		
		public System.Data.Linq.Table<selreRioViewAppliedRulesAndBankData> selreRioViewAppliedRulesAndBankDatas
		{
			get
			{
				return this.GetTable<selreRioViewAppliedRulesAndBankData>();
			}
		}
		
		public System.Data.Linq.Table<selreRioViewRulesManager> selreRioViewRulesManagers
		{
			get
			{
				return this.GetTable<selreRioViewRulesManager>();
			}
		}
		
		public System.Data.Linq.Table<selreRioViewStringsMaster> selreRioViewStringsMasters
		{
			get
			{
				return this.GetTable<selreRioViewStringsMaster>();
			}
		}
		
		public System.Data.Linq.Table<MC40000> MC40000s
		{
			get
			{
				return this.GetTable<MC40000>();
			}
		}
		
		/// <summary>
		/// Unlike its neighbours, this property is internal, so the table is reachable only from
		/// code in the same assembly.
		/// </summary>
		internal System.Data.Linq.Table<TWO_BankTrxRec_HIST> TWO_BankTrxRec_HISTs
		{
			get
			{
				return this.GetTable<TWO_BankTrxRec_HIST>();
			}
		}
		
		public System.Data.Linq.Table<selreRioViewBankDataSource> selreRioViewBankDataSources
		{
			get
			{
				return this.GetTable<selreRioViewBankDataSource>();
			}
		}
		
		public System.Data.Linq.Table<selreRioViewBankTransaction> selreRioViewBankTransactions
		{
			get
			{
				return this.GetTable<selreRioViewBankTransaction>();
			}
		}
		
		public System.Data.Linq.Table<SY00300> SY00300s
		{
			get
			{
				return this.GetTable<SY00300>();
			}
		}
		
		/// <summary>
		/// As with the other tables, rows queued here with InsertOnSubmit are written together with
		/// every other pending change in this context when SubmitChanges runs.
		/// </summary>
		public System.Data.Linq.Table<CM00002> CM00002s
		{
			get
			{
				return this.GetTable<CM00002>();
			}
		}
	}
}
#pragma warning restore 1591

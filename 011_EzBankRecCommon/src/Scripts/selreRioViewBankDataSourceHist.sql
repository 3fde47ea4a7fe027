-- Creates dbo.selreRioViewBankDataSourceHist: the columns of selreRioViewBankDataSource for the kept bank
-- lines (SelreRioBankTrxSnapShot) with the rule applied to each, their native description as the string.
CREATE VIEW [dbo].[selreRioViewBankDataSourceHist] AS
SELECT x.ProcessID, CAST(x.NativeStringID AS uniqueidentifier) AS SourceStringID, x.CheckBookID,
       CAST(ISNULL(rm.DescrTypeCode, '') AS varchar(30)) AS DescrTypeCode,
       x.TransType AS TransTypeString, CAST(ISNULL(t.TransactionType, 0) AS int) AS TrxType,
       CAST(ISNULL(x.NativeStringID, CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS uniqueidentifier) AS PreProcessorStringID,
       CAST(0 AS bit) AS FilteredString,
       CAST(ISNULL(rm.NewStringID, CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS uniqueidentifier) AS RuleStringID,
       CAST(ISNULL(rm.ID, CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS uniqueidentifier) AS RuleID,
       CAST(x.NativeString AS varchar(500)) AS PostProcessorString,
       CAST(ISNULL(x.NativeStringID, CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS uniqueidentifier) AS PostProcessorStringID,
       x.ProcessStatus
FROM (SELECT h.ProcessID, h.CheckBookID, h.TransType, h.ProcessStatus,
             CAST(LTRIM(RTRIM(h.Descripton)) AS varchar(500)) AS NativeString,
             (SELECT TOP 1 s.SourceStringID FROM [dbo].[SelreRioDataEditorSourceStrings] s
              WHERE s.CheckBookID = h.CheckBookID AND LTRIM(RTRIM(s.SourceString)) = LTRIM(RTRIM(h.Descripton))
              ORDER BY CASE WHEN s.StringType = 0 THEN 1 ELSE 0 END, s.DEX_ROW_ID) AS NativeStringID,
             (SELECT TOP 1 ra.RuleID FROM [dbo].[SelreRioRulesApplied] ra
              WHERE ra.ProcessID = h.ProcessID AND ra.BankRowID = h.SEQNUMBR ORDER BY ra.DEX_ROW_ID) AS AppliedRuleID
      FROM [dbo].[SelreRioBankTrxSnapShot] h) x
LEFT JOIN [dbo].[selreRioViewBankRecTrxTypes] t ON t.TRXTYPESTRING = x.TransType
LEFT JOIN [dbo].[SelreRioRulesMaster] rm ON rm.ID = x.AppliedRuleID;
GRANT SELECT ON [dbo].[selreRioViewBankDataSourceHist] TO [EBRGRP]

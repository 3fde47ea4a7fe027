-- Creates dbo.selreRioViewAppliedRulesAndBankData: one row per applied rule (SelreRioRulesApplied) with its
-- bank line (same ProcessID, SEQNUMBR = BankRowID), the rule, its strings and its account.
CREATE VIEW [dbo].[selreRioViewAppliedRulesAndBankData] AS
SELECT m.DescrTypeCode, m.SwapValues,
       CAST(t.TRXTYPESTRING AS varchar(60)) AS TrxType,
       CAST(RTRIM(g.ACTNUMST) AS varchar(129)) AS RuleAccountNumber,
       CAST(ISNULL((SELECT TOP 1 o.SourceString FROM [dbo].[SelreRioDataEditorSourceStrings] o
                    WHERE o.SourceStringID = m.OriginalStringID ORDER BY o.DEX_ROW_ID), '') AS varchar(500)) AS RuleOriginalString,
       CAST(ISNULL((SELECT TOP 1 n.SourceString FROM [dbo].[SelreRioDataEditorSourceStrings] n
                    WHERE n.SourceStringID = m.NewStringID ORDER BY n.DEX_ROW_ID), '') AS varchar(500)) AS RuleNewString,
       ra.BankRowID, ra.CheckBookID, p.TransactionDate, p.TransType, p.CheckNumber, p.Descripton,
       p.CreditAmount, p.DebitAmount, p.DEX_ROW_ID,
       ra.RuleID AS AppliedRuleID,
       CAST(ISNULL(p.CacheResultStringID, ISNULL(p.NativeStringID, CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier))) AS uniqueidentifier) AS PostProcessorStringID,
       m.NewStringID AS PostRuleStringID
FROM [dbo].[SelreRioRulesApplied] ra
INNER JOIN [dbo].[two_vw_ebrRulesAppliedToPreProcessedStrings] p ON p.ProcessID = ra.ProcessID AND p.SEQNUMBR = ra.BankRowID
INNER JOIN [dbo].[SelreRioRulesMaster] m ON m.ID = ra.RuleID
LEFT JOIN [dbo].[selreRioViewBankRecTrxTypes] t ON t.TransactionType = m.TransactionType
LEFT JOIN [dbo].[GL00105] g ON g.ACTINDX = m.AccountIndex;
GRANT SELECT ON [dbo].[selreRioViewAppliedRulesAndBankData] TO [EBRGRP]

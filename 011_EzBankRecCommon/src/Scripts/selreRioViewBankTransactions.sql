-- Creates dbo.selreRioViewBankTransactions: every bank line after the description filters
-- (FilteredString, the native text when none applied) with the rule that belongs to it: the rule applied
-- to the line, else the first rule of the checkbook whose original string is the line's filtered or
-- native text and whose type is the line's type or ALL. PostProcessorString is the rule's new text, else
-- the filtered text.
CREATE VIEW [dbo].[selreRioViewBankTransactions] AS
SELECT y.ProcessID, y.CheckBookID, y.TransactionDate, y.CheckNumber, y.Descripton, y.TransTypeString,
       CAST(y.TrxType AS int) AS TrxType,
       y.CreditAmount, y.DebitAmount, y.BankRowID, y.DEX_ROW_ID,
       CAST(ISNULL(rm.NewStringID, CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS uniqueidentifier) AS RuleStringID,
       CAST(y.CacheResultStringID AS uniqueidentifier) AS CacheResultStringID,
       CAST(y.RuleID AS uniqueidentifier) AS RuleID,
       CAST(ISNULL((SELECT TOP 1 LTRIM(RTRIM(n.SourceString)) FROM [dbo].[SelreRioDataEditorSourceStrings] n
                    WHERE n.SourceStringID = rm.NewStringID ORDER BY n.DEX_ROW_ID), y.PostProcessorString) AS varchar(500)) AS PostProcessorString,
       CAST(y.PostProcessorStringID AS uniqueidentifier) AS PostProcessorStringID,
       CAST(y.FilteredString AS varchar(500)) AS FilteredString,
       y.ProcessStatus,
       CAST(y.NativeStringID AS uniqueidentifier) AS NativeStringID
FROM (SELECT p.ProcessID, p.CheckBookID, p.TransactionDate, p.CheckNumber, p.Descripton,
             p.TransType AS TransTypeString, t.TransactionType AS TrxType,
             p.CreditAmount, p.DebitAmount, p.SEQNUMBR AS BankRowID, p.DEX_ROW_ID,
             ISNULL(p.CacheResultStringID, CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS CacheResultStringID,
             ISNULL(ISNULL(
                 (SELECT TOP 1 ra.RuleID FROM [dbo].[SelreRioRulesApplied] ra
                  WHERE ra.ProcessID = p.ProcessID AND ra.BankRowID = p.SEQNUMBR ORDER BY ra.DEX_ROW_ID),
                 (SELECT TOP 1 m.ID FROM [dbo].[SelreRioRulesMaster] m
                  WHERE m.CheckBookID = p.CheckBookID
                    AND (m.TransactionType = 0 OR m.TransactionType = t.TransactionType)
                    AND EXISTS (SELECT 1 FROM [dbo].[SelreRioDataEditorSourceStrings] o
                                WHERE o.SourceStringID = m.OriginalStringID
                                  AND (LTRIM(RTRIM(o.SourceString)) = p.SourceString OR LTRIM(RTRIM(o.SourceString)) = p.NativeString))
                  ORDER BY m.Sequence, m.DEX_ROW_ID)), CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS RuleID,
             p.SourceString AS PostProcessorString,
             ISNULL(p.CacheResultStringID, ISNULL(p.NativeStringID, CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier))) AS PostProcessorStringID,
             p.SourceString AS FilteredString,
             p.ProcessStatus, p.NativeStringID
      FROM [dbo].[two_vw_ebrRulesAppliedToPreProcessedStrings] p
      LEFT JOIN [dbo].[selreRioViewBankRecTrxTypes] t ON t.TRXTYPESTRING = p.TransType) y
LEFT JOIN [dbo].[SelreRioRulesMaster] rm ON rm.ID = y.RuleID;
GRANT SELECT ON [dbo].[selreRioViewBankTransactions] TO [EBRGRP]

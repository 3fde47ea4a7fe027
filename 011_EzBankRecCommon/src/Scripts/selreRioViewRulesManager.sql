-- Creates dbo.selreRioViewRulesManager: one row per rule (SelreRioRulesMaster) with its type name, account,
-- original and new strings. HistoricalRule is 1 when the rule was applied and is no longer a current
-- (snapshot) rule of the checkbook.
CREATE VIEW [dbo].[selreRioViewRulesManager] AS
SELECT m.ID, m.CheckBookID, m.DescrTypeCode,
       CAST(ISNULL(t.TRXTYPESTRING, '') AS varchar(4)) AS TransactionTypeStr,
       CAST(m.TransactionType AS int) AS TransactionType,
       CAST(ISNULL(g.ACTNUMST, '') AS char(129)) AS AccountNumber,
       m.SwapValues,
       m.OriginalStringID AS OrigStringID,
       CAST(ISNULL((SELECT TOP 1 o.SourceString FROM [dbo].[SelreRioDataEditorSourceStrings] o
                    WHERE o.SourceStringID = m.OriginalStringID ORDER BY o.DEX_ROW_ID), '') AS varchar(500)) AS OrigString,
       CAST(ISNULL((SELECT TOP 1 o.StringType FROM [dbo].[SelreRioDataEditorSourceStrings] o
                    WHERE o.SourceStringID = m.OriginalStringID ORDER BY o.DEX_ROW_ID), 0) AS tinyint) AS OrigStringType,
       m.NewStringID,
       CAST(ISNULL((SELECT TOP 1 n.SourceString FROM [dbo].[SelreRioDataEditorSourceStrings] n
                    WHERE n.SourceStringID = m.NewStringID ORDER BY n.DEX_ROW_ID), '') AS varchar(500)) AS NewString,
       CAST(ISNULL((SELECT TOP 1 n.StringType FROM [dbo].[SelreRioDataEditorSourceStrings] n
                    WHERE n.SourceStringID = m.NewStringID ORDER BY n.DEX_ROW_ID), 0) AS tinyint) AS NewStringType,
       CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[SelreRioRulesApplied] ra WHERE ra.RuleID = m.ID AND ra.CheckBookID = m.CheckBookID)
             AND NOT EXISTS (SELECT 1 FROM [dbo].[SelreRioSnapShotRules] sr WHERE sr.RuleID = m.ID AND sr.CheckBookID = m.CheckBookID)
            THEN 1 ELSE 0 END AS int) AS HistoricalRule,
       m.Sequence, m.DEX_ROW_ID
FROM [dbo].[SelreRioRulesMaster] m
LEFT JOIN [dbo].[selreRioViewBankRecTrxTypes] t ON t.TransactionType = m.TransactionType
LEFT JOIN [dbo].[GL00105] g ON g.ACTINDX = m.AccountIndex;
GRANT SELECT ON [dbo].[selreRioViewRulesManager] TO [EBRGRP]

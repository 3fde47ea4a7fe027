-- Creates dbo.selreRioViewStringsMaster: one row per stored string (SelreRioDataEditorSourceStrings), and per
-- rule whose original string it is, with that rule's type, account and new string. A string without a
-- rule maps to itself. HasCommanderResult: a filter result is cached for the string, PreProcessed: the
-- string is such a result (in both, only while the filter's commands exist).
CREATE VIEW [dbo].[selreRioViewStringsMaster] AS
SELECT s.CheckBookID, s.SourceStringID, s.SourceString, s.StringType,
       CAST(ISNULL(m.ID, CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS uniqueidentifier) AS RuleID,
       CAST(ISNULL(m.DescrTypeCode, '') AS varchar(30)) AS DescrTypeCode,
       CAST(ISNULL(m.TransactionType, 0) AS tinyint) AS TransactionType,
       CAST(ISNULL(t.TRXTYPESTRING, '') AS varchar(4)) AS TrxTypeString,
       CAST(ISNULL(g.ACTNUMST, '') AS char(129)) AS AccountNumber,
       CAST(ISNULL(m.OriginalStringID, s.SourceStringID) AS uniqueidentifier) AS OriginalStringID,
       CAST(ISNULL(m.NewStringID, s.SourceStringID) AS uniqueidentifier) AS NewStringID,
       CAST(CASE WHEN m.ID IS NULL THEN s.SourceString
                 ELSE ISNULL((SELECT TOP 1 n.SourceString FROM [dbo].[SelreRioDataEditorSourceStrings] n
                              WHERE n.SourceStringID = m.NewStringID ORDER BY n.DEX_ROW_ID), '') END AS varchar(500)) AS NewString,
       CAST(ISNULL(m.SwapValues, 0) AS bit) AS SwapValues,
       CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[SelreRioFilterCache] fc
                         INNER JOIN [dbo].[SelreRioDataEditorCommandsMaster] c ON c.PreProcessID = fc.PreProcessID
                         WHERE fc.IncommingStringID = s.SourceStringID) THEN 1 ELSE 0 END AS int) AS HasCommanderResult,
       CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[SelreRioFilterCache] fc
                         INNER JOIN [dbo].[SelreRioDataEditorCommandsMaster] c ON c.PreProcessID = fc.PreProcessID
                         WHERE fc.ResultStringID = s.SourceStringID) THEN 1 ELSE 0 END AS int) AS PreProcessed,
       s.DEX_ROW_ID
FROM [dbo].[SelreRioDataEditorSourceStrings] s
LEFT JOIN [dbo].[SelreRioRulesMaster] m ON m.OriginalStringID = s.SourceStringID AND m.CheckBookID = s.CheckBookID
LEFT JOIN [dbo].[selreRioViewBankRecTrxTypes] t ON t.TransactionType = m.TransactionType
LEFT JOIN [dbo].[GL00105] g ON g.ACTINDX = m.AccountIndex;
GRANT SELECT ON [dbo].[selreRioViewStringsMaster] TO [EBRGRP]

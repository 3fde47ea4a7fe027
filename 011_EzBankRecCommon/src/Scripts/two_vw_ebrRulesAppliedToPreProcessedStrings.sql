-- Creates dbo.two_vw_ebrRulesAppliedToPreProcessedStrings: every bank line with the string the rules meet
-- after the description filters. SourceString is the result string the filter cache holds for the
-- description (while the filter's commands still exist), else the native description.
-- NativeStringID: the stored string with the description's text (a filter's own string last),
-- CacheResultStringID: the filter result's string ID, both NULL when there is none.
CREATE VIEW [dbo].[two_vw_ebrRulesAppliedToPreProcessedStrings] AS
SELECT x.ProcessID, x.CheckBookID, x.TransactionDate, x.CheckNumber, x.Descripton, x.TransType,
       x.DebitAmount, x.CreditAmount, x.SEQNUMBR, x.ProcessStatus, x.DEX_ROW_ID,
       CAST(x.NativeString AS varchar(500)) AS NativeString, x.NativeStringID, x.CacheResultStringID,
       CAST(ISNULL((SELECT TOP 1 LTRIM(RTRIM(r.SourceString)) FROM [dbo].[SelreRioDataEditorSourceStrings] r
                    WHERE r.SourceStringID = x.CacheResultStringID ORDER BY r.DEX_ROW_ID), x.NativeString) AS varchar(500)) AS SourceString
FROM (SELECT n.ProcessID, n.CheckBookID, n.TransactionDate, n.CheckNumber, n.Descripton, n.TransType,
             n.DebitAmount, n.CreditAmount, n.SEQNUMBR, n.ProcessStatus, n.DEX_ROW_ID, n.SourceString AS NativeString,
             (SELECT TOP 1 s.SourceStringID FROM [dbo].[SelreRioDataEditorSourceStrings] s
              WHERE s.CheckBookID = n.CheckBookID AND LTRIM(RTRIM(s.SourceString)) = n.SourceString
              ORDER BY CASE WHEN s.StringType = 0 THEN 1 ELSE 0 END, s.DEX_ROW_ID) AS NativeStringID,
             (SELECT TOP 1 fc.ResultStringID FROM [dbo].[SelreRioFilterCache] fc
              INNER JOIN [dbo].[SelreRioDataEditorSourceStrings] s ON s.SourceStringID = fc.IncommingStringID
              WHERE s.CheckBookID = n.CheckBookID AND LTRIM(RTRIM(s.SourceString)) = n.SourceString
                AND EXISTS (SELECT 1 FROM [dbo].[SelreRioDataEditorCommandsMaster] c WHERE c.PreProcessID = fc.PreProcessID)
              ORDER BY fc.DEX_ROW_ID DESC) AS CacheResultStringID
      FROM [dbo].[two_vw_ebrRulesAppliedToNativeStrings] n) x;
GRANT SELECT ON [dbo].[two_vw_ebrRulesAppliedToPreProcessedStrings] TO [EBRGRP]

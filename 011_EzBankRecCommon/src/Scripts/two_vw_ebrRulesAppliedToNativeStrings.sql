-- Creates dbo.two_vw_ebrRulesAppliedToNativeStrings: every bank line with the string the rules meet
-- before any filter, the native description trimmed (SourceString).
CREATE VIEW [dbo].[two_vw_ebrRulesAppliedToNativeStrings] AS
SELECT b.ProcessID, b.CheckBookID, b.TransactionDate, b.CheckNumber, b.Descripton, b.TransType,
       b.DebitAmount, b.CreditAmount, b.SEQNUMBR, b.ProcessStatus, b.DEX_ROW_ID,
       CAST(LTRIM(RTRIM(b.Descripton)) AS varchar(500)) AS SourceString
FROM [dbo].[SelreRioBankTransactions] b;
GRANT SELECT ON [dbo].[two_vw_ebrRulesAppliedToNativeStrings] TO [EBRGRP]

-- Creates dbo.selreRioViewBankDataSource: the bank lines as the editor's bank grid reads them
-- (selreRioViewBankTransactions with the rule's description type). FilteredString is 0: no import writes a
-- cleaned string on the line, so the editor runs the description filters (commander) itself.
-- PostProcessorString is the filtered text, PostProcessorStringID the string after the rules: the rule's
-- new string, else the line's own.
CREATE VIEW [dbo].[selreRioViewBankDataSource] AS
SELECT v.ProcessID, CAST(v.NativeStringID AS uniqueidentifier) AS SourceStringID, v.CheckBookID,
       CAST(ISNULL(rm.DescrTypeCode, '') AS varchar(30)) AS DescrTypeCode,
       v.TransTypeString, CAST(ISNULL(v.TrxType, 0) AS int) AS TrxType,
       CAST(ISNULL(v.NativeStringID, CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS uniqueidentifier) AS PreProcessorStringID,
       CAST(0 AS bit) AS FilteredString,
       CAST(v.RuleStringID AS uniqueidentifier) AS RuleStringID,
       CAST(v.RuleID AS uniqueidentifier) AS RuleID,
       CAST(v.FilteredString AS varchar(500)) AS PostProcessorString,
       CAST(ISNULL(rm.NewStringID, v.PostProcessorStringID) AS uniqueidentifier) AS PostProcessorStringID,
       v.ProcessStatus
FROM [dbo].[selreRioViewBankTransactions] v
LEFT JOIN [dbo].[SelreRioRulesMaster] rm ON rm.ID = v.RuleID;
GRANT SELECT ON [dbo].[selreRioViewBankDataSource] TO [EBRGRP]

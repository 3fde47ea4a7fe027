-- Creates dbo.selreRioViewBankRecTrxTypes: the rule transaction types (RulesTrxTypes) by name and number.
CREATE VIEW [dbo].[selreRioViewBankRecTrxTypes] AS
SELECT CAST('ALL' AS varchar(4)) AS TRXTYPESTRING, CAST(0 AS int) AS TransactionType
UNION ALL SELECT 'DEP', 1
UNION ALL SELECT 'REC', 2
UNION ALL SELECT 'CHK', 3
UNION ALL SELECT 'WDL', 4
UNION ALL SELECT 'INC', 5
UNION ALL SELECT 'DEC', 6
UNION ALL SELECT 'INT', 101
UNION ALL SELECT 'OINC', 102
UNION ALL SELECT 'OEXP', 103
UNION ALL SELECT 'SVC', 104;
GRANT SELECT ON [dbo].[selreRioViewBankRecTrxTypes] TO [EBRGRP]

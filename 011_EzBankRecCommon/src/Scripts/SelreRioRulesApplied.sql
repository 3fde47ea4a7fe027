-- Creates dbo.SelreRioRulesApplied with the columns of the program's LINQ to SQL mapping (SelreRioRulesApplied).
CREATE TABLE [dbo].[SelreRioRulesApplied] (
    [RuleID] UniqueIdentifier NOT NULL,
    [ProcessID] UniqueIdentifier NOT NULL,
    [CheckBookID] VarChar(30) NOT NULL,
    [BankRowID] Int NOT NULL,
    [DEX_ROW_ID] Int NOT NULL IDENTITY,
    CONSTRAINT [PK_SelreRioRulesApplied] PRIMARY KEY ([DEX_ROW_ID])
);
GRANT SELECT, INSERT, UPDATE, DELETE ON [dbo].[SelreRioRulesApplied] TO [EBRGRP]

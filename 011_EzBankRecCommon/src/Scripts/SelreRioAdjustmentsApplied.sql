-- Creates dbo.SelreRioAdjustmentsApplied with the columns of the program's LINQ to SQL mapping (SelreRioAdjustmentsApplied).
CREATE TABLE [dbo].[SelreRioAdjustmentsApplied] (
    [RuleID] UniqueIdentifier NOT NULL,
    [ProcessID] UniqueIdentifier NOT NULL,
    [CheckBookID] VarChar(30) NOT NULL,
    [GPRowID] Int NOT NULL,
    [DEX_ROW_ID] Int NOT NULL IDENTITY,
    CONSTRAINT [PK_SelreRioAdjustmentsApplied] PRIMARY KEY ([DEX_ROW_ID])
);
GRANT SELECT, INSERT, UPDATE, DELETE ON [dbo].[SelreRioAdjustmentsApplied] TO [EBRGRP]

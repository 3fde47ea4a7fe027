-- Creates dbo.SelreRioSnapShotRules with the columns of the program's LINQ to SQL mapping (SelreRioSnapShotRule).
CREATE TABLE [dbo].[SelreRioSnapShotRules] (
    [RuleID] UniqueIdentifier NOT NULL,
    [ProcessID] UniqueIdentifier NOT NULL,
    [CheckBookID] VarChar(30) NOT NULL,
    [DEX_ROW_ID] Int NOT NULL IDENTITY,
    CONSTRAINT [PK_SelreRioSnapShotRules] PRIMARY KEY ([DEX_ROW_ID])
);
GRANT SELECT, INSERT, UPDATE, DELETE ON [dbo].[SelreRioSnapShotRules] TO [EBRGRP]

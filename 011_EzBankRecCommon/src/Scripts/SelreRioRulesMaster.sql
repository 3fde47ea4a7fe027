-- Creates dbo.SelreRioRulesMaster with the columns of the program's LINQ to SQL mapping (SelreRioRulesMaster).
CREATE TABLE [dbo].[SelreRioRulesMaster] (
    [ID] UniqueIdentifier NOT NULL,
    [CheckBookID] VarChar(30) NOT NULL,
    [OriginalStringID] UniqueIdentifier NOT NULL,
    [DescrTypeCode] VarChar(30) NOT NULL,
    [Sequence] Int NOT NULL,
    [NewStringID] UniqueIdentifier NOT NULL,
    [AccountIndex] Int NOT NULL,
    [TransactionType] TinyInt NOT NULL,
    [SwapValues] Bit NOT NULL,
    [DEX_ROW_ID] Int NOT NULL IDENTITY,
    CONSTRAINT [PK_SelreRioRulesMaster] PRIMARY KEY ([DEX_ROW_ID])
);
GRANT SELECT, INSERT, UPDATE, DELETE ON [dbo].[SelreRioRulesMaster] TO [EBRGRP]

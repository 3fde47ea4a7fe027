-- Creates dbo.SelreRioRulesTypeSetup with the columns of the program's LINQ to SQL mapping (SelreRioRulesTypeSetup).
CREATE TABLE [dbo].[SelreRioRulesTypeSetup] (
    [DescrTypeCode] VarChar(15) NOT NULL,
    [Description] VarChar(30) NOT NULL,
    [UpdateType] Int NOT NULL,
    [AccountNumberMask] VarChar(60) NOT NULL,
    [TransactionType] TinyInt NOT NULL,
    [SwapValues] Bit NOT NULL,
    [DEX_ROW_ID] Int NOT NULL IDENTITY,
    CONSTRAINT [PK_SelreRioRulesTypeSetup] PRIMARY KEY ([DEX_ROW_ID])
);
GRANT SELECT, INSERT, UPDATE, DELETE ON [dbo].[SelreRioRulesTypeSetup] TO [EBRGRP]

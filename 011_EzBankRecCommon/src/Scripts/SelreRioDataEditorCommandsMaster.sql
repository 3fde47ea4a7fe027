-- Creates dbo.SelreRioDataEditorCommandsMaster with the columns of the program's LINQ to SQL mapping (SelreRioDataEditorCommandsMaster).
CREATE TABLE [dbo].[SelreRioDataEditorCommandsMaster] (
    [PreProcessID] UniqueIdentifier NOT NULL,
    [SourceStringID] UniqueIdentifier NOT NULL,
    [Sequence] Int NOT NULL,
    [StartPosition] Int NOT NULL,
    [EndPosition] Int NOT NULL,
    [DestinationPosition] Int NOT NULL,
    [DataEntryChar] VarChar(1) NOT NULL,
    [DEX_ROW_ID] Int NOT NULL IDENTITY,
    CONSTRAINT [PK_SelreRioDataEditorCommandsMaster] PRIMARY KEY ([DEX_ROW_ID])
);
GRANT SELECT, INSERT, UPDATE, DELETE ON [dbo].[SelreRioDataEditorCommandsMaster] TO [EBRGRP]

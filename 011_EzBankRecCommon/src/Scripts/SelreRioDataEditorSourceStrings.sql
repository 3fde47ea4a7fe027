-- Creates dbo.SelreRioDataEditorSourceStrings with the columns of the program's LINQ to SQL mapping (SelreRioDataEditorSourceString).
CREATE TABLE [dbo].[SelreRioDataEditorSourceStrings] (
    [SourceStringID] UniqueIdentifier NOT NULL,
    [CheckBookID] VarChar(30) NOT NULL,
    [StringType] TinyInt NOT NULL,
    [SourceString] VarChar(500) NOT NULL,
    [DEX_ROW_ID] Int NOT NULL IDENTITY,
    CONSTRAINT [PK_SelreRioDataEditorSourceStrings] PRIMARY KEY ([DEX_ROW_ID])
);
GRANT SELECT, INSERT, UPDATE, DELETE ON [dbo].[SelreRioDataEditorSourceStrings] TO [EBRGRP]

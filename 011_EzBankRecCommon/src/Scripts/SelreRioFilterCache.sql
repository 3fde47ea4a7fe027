-- Creates dbo.SelreRioFilterCache with the columns of the program's LINQ to SQL mapping (SelreRioFilterCache).
CREATE TABLE [dbo].[SelreRioFilterCache] (
    [PreProcessID] UniqueIdentifier NOT NULL,
    [IncommingStringID] UniqueIdentifier NOT NULL,
    [ResultStringID] UniqueIdentifier NOT NULL,
    [DEX_ROW_ID] Int NOT NULL IDENTITY,
    CONSTRAINT [PK_SelreRioFilterCache] PRIMARY KEY ([DEX_ROW_ID])
);
GRANT SELECT, INSERT, UPDATE, DELETE ON [dbo].[SelreRioFilterCache] TO [EBRGRP]

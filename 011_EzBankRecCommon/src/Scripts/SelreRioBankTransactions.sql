-- Creates dbo.SelreRioBankTransactions with the columns of the program's LINQ to SQL mapping (SelreRioBankTransaction).
CREATE TABLE [dbo].[SelreRioBankTransactions] (
    [ProcessID] UniqueIdentifier NOT NULL,
    [CheckBookID] VarChar(30) NOT NULL,
    [TransactionDate] DateTime NOT NULL,
    [CheckNumber] VarChar(30) NOT NULL,
    [Descripton] VarChar(500) NOT NULL,
    [TransType] VarChar(15) NOT NULL,
    [DebitAmount] Decimal(13,5) NOT NULL,
    [CreditAmount] Decimal(13,5) NOT NULL,
    [FileName] VarChar(255) NOT NULL,
    [SEQNUMBR] Int NOT NULL,
    [ProcessStatus] Int NOT NULL,
    [Deleted] Bit NOT NULL,
    [DEX_ROW_ID] Int NOT NULL IDENTITY,
    CONSTRAINT [PK_SelreRioBankTransactions] PRIMARY KEY ([DEX_ROW_ID])
);
GRANT SELECT, INSERT, UPDATE, DELETE ON [dbo].[SelreRioBankTransactions] TO [EBRGRP]

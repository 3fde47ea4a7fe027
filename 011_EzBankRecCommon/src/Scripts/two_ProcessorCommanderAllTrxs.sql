-- Creates dbo.two_ProcessorCommanderAllTrxs: the checkbook's bank lines whose description a description
-- filter matches exactly, with the filter (PreProcessorID, SourceStringID) and its result text (NewString).
CREATE FUNCTION [dbo].[two_ProcessorCommanderAllTrxs] (@CheckBookID varchar(30))
RETURNS @Result TABLE (ProcessID uniqueidentifier, SEQNUMBR int, Descripton varchar(500), PreProcessorID uniqueidentifier, SourceStringID uniqueidentifier, NewString varchar(500))
AS
BEGIN
    INSERT INTO @Result (ProcessID, SEQNUMBR, Descripton, PreProcessorID, SourceStringID, NewString)
    SELECT b.ProcessID, b.SEQNUMBR, b.Descripton, c.PreProcessID AS PreProcessorID, f.SourceStringID,
           CAST(c.DataEntryChar AS varchar(500)) AS NewString
    FROM [dbo].[SelreRioBankTransactions] b
    INNER JOIN [dbo].[SelreRioDataEditorSourceStrings] f
            ON f.CheckBookID = b.CheckBookID AND f.StringType = 0 AND LTRIM(RTRIM(f.SourceString)) = LTRIM(RTRIM(b.Descripton))
    INNER JOIN [dbo].[SelreRioDataEditorCommandsMaster] c ON c.SourceStringID = f.SourceStringID AND c.Sequence = 1
    WHERE b.CheckBookID = @CheckBookID
    RETURN
END;
GRANT SELECT ON [dbo].[two_ProcessorCommanderAllTrxs] TO [EBRGRP]

-- Creates dbo.two_ProcessorCommanderAllTrxs: the checkbook's bank lines whose description a description
-- filter matches exactly, with the filter (PreProcessorID, SourceStringID) and its result (NewString): the
-- description after the filter's commands, in Sequence order (see two_ProcessorCommanderMain).
CREATE FUNCTION [dbo].[two_ProcessorCommanderAllTrxs] (@CheckBookID varchar(30))
RETURNS @Result TABLE (ProcessID uniqueidentifier, SEQNUMBR int, Descripton varchar(500), PreProcessorID uniqueidentifier, SourceStringID uniqueidentifier, NewString varchar(500))
AS
BEGIN
    WITH Matches AS (
        SELECT b.ProcessID, b.SEQNUMBR, b.Descripton, c.PreProcessID, f.SourceStringID
        FROM [dbo].[SelreRioBankTransactions] b
        INNER JOIN [dbo].[SelreRioDataEditorSourceStrings] f
                ON f.CheckBookID = b.CheckBookID AND f.StringType = 0 AND LTRIM(RTRIM(f.SourceString)) = LTRIM(RTRIM(b.Descripton))
        INNER JOIN [dbo].[SelreRioDataEditorCommandsMaster] c ON c.SourceStringID = f.SourceStringID AND c.Sequence = 1
        WHERE b.CheckBookID = @CheckBookID
    ),
    Steps AS (
        SELECT m.ProcessID, m.SEQNUMBR, m.PreProcessID, 0 AS Sequence, CAST(LTRIM(RTRIM(m.Descripton)) AS varchar(500)) AS Value
        FROM Matches m
        UNION ALL
        SELECT s.ProcessID, s.SEQNUMBR, s.PreProcessID, c.Sequence,
               CAST(LEFT(LEFT(s.Value, c.StartPosition) + SUBSTRING(s.Value, c.EndPosition + 1, 500), c.DestinationPosition) + c.DataEntryChar
                    + SUBSTRING(LEFT(s.Value, c.StartPosition) + SUBSTRING(s.Value, c.EndPosition + 1, 500), c.DestinationPosition + 1, 500) AS varchar(500))
        FROM Steps s
        INNER JOIN [dbo].[SelreRioDataEditorCommandsMaster] c ON c.PreProcessID = s.PreProcessID AND c.Sequence = s.Sequence + 1
    )
    INSERT INTO @Result (ProcessID, SEQNUMBR, Descripton, PreProcessorID, SourceStringID, NewString)
    SELECT m.ProcessID, m.SEQNUMBR, m.Descripton, m.PreProcessID AS PreProcessorID, m.SourceStringID,
           CAST((SELECT TOP 1 s.Value FROM Steps s
                 WHERE s.ProcessID = m.ProcessID AND s.SEQNUMBR = m.SEQNUMBR AND s.PreProcessID = m.PreProcessID
                 ORDER BY s.Sequence DESC) AS varchar(500)) AS NewString
    FROM Matches m
    RETURN
END;
GRANT SELECT ON [dbo].[two_ProcessorCommanderAllTrxs] TO [EBRGRP]

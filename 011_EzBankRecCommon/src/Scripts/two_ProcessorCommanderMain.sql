-- Creates dbo.two_ProcessorCommanderMain: the description filters that match @inString for the checkbook.
-- A filter is a pre-processor string (StringType 0) with its commands (one PreProcessID, Sequence 1..n):
-- each command removes the characters StartPosition..EndPosition and puts its DataEntryChar (one character)
-- at DestinationPosition, as StringProcessor.CommandProcessor does. NewString is @inString (trimmed) after
-- all of them. It matches when the text equals @inString, or with @allowQuasiMatches = 1 also when @inString
-- starts with it (both trimmed). NewStringID is the checkbook's CommanderResult string (StringType 14) with
-- the NewString text, else the empty ID. With @showAllResults = 0 only the best match comes back: exact
-- before quasi, then the oldest filter (@handleMultiFifo = 1) or the newest.
-- MultiModules is 1 when the filter has more than one command.
CREATE FUNCTION [dbo].[two_ProcessorCommanderMain] (@inString varchar(500), @CheckBookID varchar(30), @allowQuasiMatches bit, @showAllResults bit, @handleMultiFifo bit)
RETURNS @Result TABLE (PreProcessorID uniqueidentifier, SourceStringID uniqueidentifier, NewStringID uniqueidentifier, NewString varchar(500), MultiModules int)
AS
BEGIN
    WITH Matches AS (
        SELECT c.PreProcessID, c.SourceStringID, c.DEX_ROW_ID, f.CheckBookID,
               CASE WHEN LTRIM(RTRIM(f.SourceString)) = LTRIM(RTRIM(@inString)) THEN 1 ELSE 0 END AS ExactMatch
        FROM [dbo].[SelreRioDataEditorCommandsMaster] c
        INNER JOIN [dbo].[SelreRioDataEditorSourceStrings] f ON f.SourceStringID = c.SourceStringID AND f.StringType = 0
        WHERE c.Sequence = 1 AND f.CheckBookID = @CheckBookID
          AND (LTRIM(RTRIM(f.SourceString)) = LTRIM(RTRIM(@inString))
               OR (@allowQuasiMatches = 1 AND LEN(LTRIM(RTRIM(f.SourceString))) > 0
                   AND LEFT(LTRIM(RTRIM(@inString)), LEN(LTRIM(RTRIM(f.SourceString)))) = LTRIM(RTRIM(f.SourceString))))
    ),
    Steps AS (
        SELECT m.PreProcessID, 0 AS Sequence, CAST(LTRIM(RTRIM(@inString)) AS varchar(500)) AS Value
        FROM Matches m
        UNION ALL
        SELECT s.PreProcessID, c.Sequence,
               CAST(LEFT(LEFT(s.Value, c.StartPosition) + SUBSTRING(s.Value, c.EndPosition + 1, 500), c.DestinationPosition) + c.DataEntryChar
                    + SUBSTRING(LEFT(s.Value, c.StartPosition) + SUBSTRING(s.Value, c.EndPosition + 1, 500), c.DestinationPosition + 1, 500) AS varchar(500))
        FROM Steps s
        INNER JOIN [dbo].[SelreRioDataEditorCommandsMaster] c ON c.PreProcessID = s.PreProcessID AND c.Sequence = s.Sequence + 1
    ),
    Results AS (
        SELECT m.*, (SELECT TOP 1 s.Value FROM Steps s WHERE s.PreProcessID = m.PreProcessID ORDER BY s.Sequence DESC) AS NewString
        FROM Matches m
    )
    INSERT INTO @Result (PreProcessorID, SourceStringID, NewStringID, NewString, MultiModules)
    SELECT m.PreProcessID AS PreProcessorID, m.SourceStringID,
           CAST(ISNULL((SELECT TOP 1 r.SourceStringID FROM [dbo].[SelreRioDataEditorSourceStrings] r
                   WHERE r.CheckBookID = m.CheckBookID AND r.StringType = 14 AND r.SourceString = m.NewString
                   ORDER BY r.DEX_ROW_ID DESC), CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)) AS uniqueidentifier) AS NewStringID,
           CAST(m.NewString AS varchar(500)) AS NewString,
           CAST(CASE WHEN (SELECT COUNT(*) FROM [dbo].[SelreRioDataEditorCommandsMaster] c2 WHERE c2.PreProcessID = m.PreProcessID) > 1
                THEN 1 ELSE 0 END AS int) AS MultiModules
    FROM Results m
    WHERE @showAllResults = 1
       OR NOT EXISTS (SELECT 1 FROM Matches b
                      WHERE b.ExactMatch > m.ExactMatch
                         OR (b.ExactMatch = m.ExactMatch
                             AND ((@handleMultiFifo = 1 AND b.DEX_ROW_ID < m.DEX_ROW_ID)
                               OR (@handleMultiFifo = 0 AND b.DEX_ROW_ID > m.DEX_ROW_ID))))
    RETURN
END;
GRANT SELECT ON [dbo].[two_ProcessorCommanderMain] TO [EBRGRP]

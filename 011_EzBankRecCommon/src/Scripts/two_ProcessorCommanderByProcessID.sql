-- Creates dbo.two_ProcessorCommanderByProcessID: how many bank lines of the process a description filter
-- matches exactly.
CREATE FUNCTION [dbo].[two_ProcessorCommanderByProcessID] (@ProcessID uniqueidentifier)
RETURNS int
AS
BEGIN
    RETURN (SELECT COUNT(*) FROM [dbo].[SelreRioBankTransactions] b
            WHERE b.ProcessID = @ProcessID
              AND EXISTS (SELECT 1 FROM [dbo].[SelreRioDataEditorSourceStrings] f
                          INNER JOIN [dbo].[SelreRioDataEditorCommandsMaster] c ON c.SourceStringID = f.SourceStringID AND c.Sequence = 1
                          WHERE f.CheckBookID = b.CheckBookID AND f.StringType = 0
                            AND LTRIM(RTRIM(f.SourceString)) = LTRIM(RTRIM(b.Descripton))))
END;
GRANT EXECUTE ON [dbo].[two_ProcessorCommanderByProcessID] TO [EBRGRP]

-- Creates dbo.two_CommandProcessorGetSourceStringID: the ID of the checkbook's description filter string
-- (StringType 0, with commands) whose text is @inString, else the empty ID.
CREATE FUNCTION [dbo].[two_CommandProcessorGetSourceStringID] (@inString varchar(500), @CheckBookID varchar(30))
RETURNS uniqueidentifier
AS
BEGIN
    RETURN (ISNULL((SELECT TOP 1 f.SourceStringID FROM [dbo].[SelreRioDataEditorSourceStrings] f
                    INNER JOIN [dbo].[SelreRioDataEditorCommandsMaster] c ON c.SourceStringID = f.SourceStringID
                    WHERE f.CheckBookID = @CheckBookID AND f.StringType = 0
                      AND LTRIM(RTRIM(f.SourceString)) = LTRIM(RTRIM(@inString))
                    ORDER BY f.DEX_ROW_ID), CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)))
END;
GRANT EXECUTE ON [dbo].[two_CommandProcessorGetSourceStringID] TO [EBRGRP]

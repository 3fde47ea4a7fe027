-- Creates dbo.two_CmdrResultsToString: the string a description filter command gives, the characters
-- after @StartPosition up to @EndPosition of @String replaced by @DataEntry.
CREATE FUNCTION [dbo].[two_CmdrResultsToString] (@String varchar(500), @StartPosition int, @EndPosition int, @DataEntry varchar(500))
RETURNS varchar(500)
AS
BEGIN
    RETURN (LEFT(@String, @StartPosition) + @DataEntry + SUBSTRING(@String, @EndPosition + 1, 500))
END;
GRANT EXECUTE ON [dbo].[two_CmdrResultsToString] TO [EBRGRP]

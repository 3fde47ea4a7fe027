-- Creates dbo.twoSplitDelimitedString: the items of a delimited string, one row each, numbered from 1
-- (ItemNumber, Item). Empty items between two delimiters come back as ''.
CREATE FUNCTION [dbo].[twoSplitDelimitedString] (@String varchar(8000), @Delimiter varchar(1))
RETURNS @Result TABLE (ItemNumber int, Item varchar(8000))
AS
BEGIN
    WITH Parts (ItemNumber, StartPosition, EndPosition) AS (
        SELECT 1, 1, CHARINDEX(@Delimiter, @String + @Delimiter)
        UNION ALL
        SELECT ItemNumber + 1, EndPosition + 1, CHARINDEX(@Delimiter, @String + @Delimiter, EndPosition + 1)
        FROM Parts
        WHERE EndPosition <= LEN(@String)
    )
    INSERT INTO @Result (ItemNumber, Item)
    SELECT ItemNumber, CAST(SUBSTRING(@String, StartPosition, EndPosition - StartPosition) AS varchar(8000)) AS Item
    FROM Parts
    OPTION (MAXRECURSION 0)
    RETURN
END;
GRANT SELECT ON [dbo].[twoSplitDelimitedString] TO [EBRGRP]

-- Creates dbo.two_SplitStringToColumns: a string cut into its character columns, one row per position
-- from 1 (ColumnNumber, ColumnValue), the positions the description filter commands work on.
CREATE FUNCTION [dbo].[two_SplitStringToColumns] (@String varchar(500))
RETURNS @Result TABLE (ColumnNumber int, ColumnValue varchar(1))
AS
BEGIN
    WITH Digits (n) AS (
        SELECT 0
        UNION ALL
        SELECT n + 1 FROM Digits WHERE n < 9
    ),
    Columns (ColumnNumber) AS (
        SELECT a.n * 100 + b.n * 10 + c.n + 1 FROM Digits a CROSS JOIN Digits b CROSS JOIN Digits c
    )
    INSERT INTO @Result (ColumnNumber, ColumnValue)
    SELECT ColumnNumber, CAST(SUBSTRING(@String, ColumnNumber, 1) AS varchar(1)) AS ColumnValue
    FROM Columns
    WHERE ColumnNumber <= LEN(@String)
    RETURN
END;
GRANT SELECT ON [dbo].[two_SplitStringToColumns] TO [EBRGRP]

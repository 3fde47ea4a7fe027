-- Creates dbo.two_sp_getNextNoteIDX: takes the company's next note index from the system database's
-- company master (SY01500) and returns it (NOTEINDX), leaving the following one for the next call.
CREATE PROCEDURE [dbo].[two_sp_getNextNoteIDX] @CompanyID smallint
AS
UPDATE [%SYSTEMDATABASE%].[dbo].[SY01500] SET NOTEINDX = NOTEINDX + 1
OUTPUT deleted.NOTEINDX AS NOTEINDX
WHERE CMPANYID = @CompanyID;
GRANT EXECUTE ON [dbo].[two_sp_getNextNoteIDX] TO [EBRGRP]

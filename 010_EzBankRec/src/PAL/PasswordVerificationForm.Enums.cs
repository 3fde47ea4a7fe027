/*
 * Four password states; NotSet is zero, the default for unassigned fields.
 */
namespace EzBankRec.PAL
{
    public enum PasswordStateTypes
    {
        NotSet,
        Invalid,
        NeedsInitilized,
        Okay
    }


}

/*
 * Recipient kinds: EmailAddress is 0, then User through ResponsibleUsers take 1 to 5.
 */
namespace GarleVia
{
    public enum RecipientType : byte
    {
        EmailAddress = 0,
        User,

        Author,
        Editor,
        Publisher,
        ResponsibleUsers,
    }
}

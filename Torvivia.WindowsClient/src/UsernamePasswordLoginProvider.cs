/*
 * Login provider that adds nothing, so Login uses the Username and Password set beforehand.
 */
namespace Torvivia.WindowsClient
{
    public sealed class UsernamePasswordLoginProvider : TorviviaLoginProvider
    {
    }
}

/*
 * Mail tool that passes each error message string to a new LogMessage.
 */
namespace Torvivia.WindowsClient
{
    public class TorviviaMapiMailTool : NorvaRel.MapiMailTool
    {
        public TorviviaMapiMailTool()
        {
            LogErrorMessage = s => new Torvivia.ClientExceptions.LogMessage(s);
        }
    }
}

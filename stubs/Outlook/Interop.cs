// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), not the real one: the
// members that the add-in calls, with mails kept in memory.
namespace Microsoft.Office.Interop.Outlook
{
    public class Application
    {
    }

    public class Explorer
    {
    }

    public class Inspector
    {
    }
}

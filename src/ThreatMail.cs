/*
 * Declares a public class with no members.
 */
namespace Phish_COP
{
    public class ThreatMail
    {
    }
}

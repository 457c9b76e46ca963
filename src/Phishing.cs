using Microsoft.Office.Tools.Ribbon;

namespace Phish_COP
{
    public partial class Phishing
    {
        private void Phishing_Load(object sender, RibbonUIEventArgs e)
        {
        }
    }
}

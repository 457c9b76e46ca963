namespace Phish_COP
{
    using Microsoft.Office.Tools.Ribbon;
    using System.Diagnostics;
    using Office = Microsoft.Office.Core;
    
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal Phishing Phishing
        {
            get
            {
                return this.GetRibbon<Phishing>();
            }
        }
        
        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : 
                base(factory)
        {
        }
        
        internal ThisRibbonCollection this[Microsoft.Office.Interop.Outlook.Inspector inspector]
        {
            get
            {
                return this.GetRibbonContextCollection<ThisRibbonCollection>(inspector);
            }
        }
        
        internal ThisRibbonCollection this[Microsoft.Office.Interop.Outlook.Explorer explorer]
        {
            get
            {
                return this.GetRibbonContextCollection<ThisRibbonCollection>(explorer);
            }
        }
    }
}

namespace Phish_COP
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        internal Microsoft.Office.Interop.Outlook.Application Application;

        public ThisAddIn(global::Microsoft.Office.Tools.Outlook.Factory factory, global::System.IServiceProvider serviceProvider) :
                base(serviceProvider)
        {
            Globals.Factory = factory;
        }

        protected override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Microsoft.Office.Interop.Outlook.Application>(typeof(Microsoft.Office.Interop.Outlook.Application), "Application");
            Globals.ThisAddIn = this;
        }

        protected override void FinishInitialization()
        {
            this.InternalStartup();
            this.OnStartup();
        }

        protected override Microsoft.Office.Tools.Ribbon.IRibbonExtension[] CreateRibbonObjects()
        {
            return new Microsoft.Office.Tools.Ribbon.IRibbonExtension[] {
                    new Phishing()};
        }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class Globals
    {
        private Globals()
        {
        }

        internal static ThisAddIn ThisAddIn { get; set; }

        internal static Microsoft.Office.Tools.Outlook.Factory Factory { get; set; }

        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                return new ThisRibbonCollection(Factory.GetRibbonFactory());
            }
        }
    }
}

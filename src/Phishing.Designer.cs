namespace Phish_COP
{
    partial class Phishing : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        public Phishing()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            // 
            // tab1
            // 
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "Phishing";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Label = "Phishing";
            this.group1.Name = "group1";
            // 
            // Phishing
            // 
            this.Name = "Phishing";
            this.RibbonType = "Microsoft.Outlook.Explorer";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Phishing_Load);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
    }
}

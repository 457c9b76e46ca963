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
            this.reportButton = this.Factory.CreateRibbonButton();
            this.notPhishingButton = this.Factory.CreateRibbonButton();
            this.scanButton = this.Factory.CreateRibbonButton();
            // 
            // tab1
            // 
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "Phishing";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.reportButton);
            this.group1.Items.Add(this.notPhishingButton);
            this.group1.Items.Add(this.scanButton);
            this.group1.Label = "Phishing";
            this.group1.Name = "group1";
            // 
            // reportButton
            // 
            this.reportButton.Label = "Report phishing";
            this.reportButton.Name = "reportButton";
            this.reportButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.reportButton_Click);
            // 
            // notPhishingButton
            // 
            this.notPhishingButton.Label = "Not phishing";
            this.notPhishingButton.Name = "notPhishingButton";
            this.notPhishingButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.notPhishingButton_Click);
            // 
            // scanButton
            // 
            this.scanButton.Label = "Scan inbox";
            this.scanButton.Name = "scanButton";
            this.scanButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.scanButton_Click);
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
        internal Microsoft.Office.Tools.Ribbon.RibbonButton reportButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton notPhishingButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton scanButton;
    }
}

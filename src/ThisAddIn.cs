using System;
using System.Data.Common;
using System.IO;

namespace Phish_COP
{
    public partial class ThisAddIn
    {
        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            // createTable drops and recreates tables that exist, so it runs only on a new file.
            DbConnectionStringBuilder connection = new DbConnectionStringBuilder();
            connection.ConnectionString = SqlLiteConnection.LoadConnection();
            if (!File.Exists((string)connection["Data Source"]))
            {
                SqlLiteConnection.createTable();
            }
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
        }

        #region VSTO generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        #endregion
    }
}

// Stand-in for Outlook, not the real one: a program that loads an add-in into a window with the
// buttons of its ribbons over the mails of the Inbox and Junk folders, read from *.eml files.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;
using Application = Microsoft.Office.Interop.Outlook.Application;

namespace OutlookStandIn
{
    public static class Program
    {
        /// <summary>
        /// Arguments: the add-in's assembly and a folder of mail files.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            string addIn = Path.GetFullPath(args[0]);
            if (AppDomain.CurrentDomain.SetupInformation.ConfigurationFile != addIn + ".config")
            {
                // As VSTO does, the add-in runs with its own configuration file.
                AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = addIn + ".config" };
                AppDomain.CreateDomain("AddIn", null, setup).ExecuteAssembly(typeof(Program).Assembly.Location, args);
                return;
            }

            Host host = new Host(new Application());
            MAPIFolder inbox = host.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            foreach (string file in Directory.GetFiles(args[1], "*.eml").OrderBy(file => file))
            {
                ReadMail(file).Move(inbox);
            }
            host.Load(Assembly.LoadFrom(addIn));
            System.Windows.Forms.Application.Run(new Window(host));
        }

        /// <summary>
        /// Header lines From, Subject and Attachment (a file beside the mail file), an empty line,
        /// then the HTML body.
        /// </summary>
        private static MailItem ReadMail(string file)
        {
            // Unlike Outlook, which parses MIME messages, this reads only From, Subject and a
            // nonstandard Attachment header naming a file beside the mail, with no decoding. Every
            // line after the first empty one is taken as the HTML body.
            MailItem mail = new MailItem();
            string[] lines = File.ReadAllLines(file);
            int i = 0;
            for (; i < lines.Length && lines[i] != ""; i++)
            {
                int colon = lines[i].IndexOf(':');
                string name = lines[i].Substring(0, colon);
                string value = lines[i].Substring(colon + 1).Trim(' ', '<', '>');
                if (name == "From")
                {
                    mail.SenderEmailAddress = value;
                }
                else if (name == "Subject")
                {
                    mail.Subject = value;
                }
                else if (name == "Attachment")
                {
                    mail.Attachments.Add(Path.Combine(Path.GetDirectoryName(file), value));
                }
            }
            mail.HTMLBody = string.Join("\n", lines.Skip(i + 1));
            return mail;
        }
    }

    public class Window : Form
    {
        private readonly Host host;
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public Window(Host host)
        {
            this.host = host;
            Text = "Outlook";
            Width = 800;
            FlowLayoutPanel ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            foreach (RibbonButton button in host.Ribbons.SelectMany(r => r.Tabs).SelectMany(t => t.Groups).SelectMany(g => g.Items).OfType<RibbonButton>())
            {
                Button control = new Button { Text = button.Label, AutoSize = true };
                control.Click += (sender, e) => { button.PerformClick(); ShowFolders(); };
                ribbon.Controls.Add(control);
            }
            foreach (string column in new[] { "Folder", "From", "Subject", "Categories" })
            {
                list.Columns.Add(column, 190);
            }
            // The list's selection is the explorer's.
            list.SelectedIndexChanged += (sender, e) =>
            {
                host.Application.ActiveExplorer().ClearSelection();
                foreach (ListViewItem item in list.SelectedItems)
                {
                    host.Application.ActiveExplorer().AddToSelection(item.Tag);
                }
            };
            Controls.Add(list);
            Controls.Add(ribbon);
            FormClosed += (sender, e) => host.Close();
            ShowFolders();
        }

        private void ShowFolders()
        {
            list.Items.Clear();
            host.Application.ActiveExplorer().ClearSelection();
            foreach (OlDefaultFolders folder in new[] { OlDefaultFolders.olFolderInbox, OlDefaultFolders.olFolderJunk })
            {
                foreach (MailItem mail in host.Application.Session.GetDefaultFolder(folder).Items)
                {
                    string name = folder == OlDefaultFolders.olFolderInbox ? "Inbox" : "Junk";
                    list.Items.Add(new ListViewItem(new[] { name, mail.SenderEmailAddress, mail.Subject, mail.Categories }) { Tag = mail });
                }
            }
        }
    }
}

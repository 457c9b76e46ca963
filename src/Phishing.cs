/*
 * Handles the three ribbon buttons of the Outlook explorer. Report and not-phishing act on the
 * mails selected in the active explorer, and scan acts on a snapshot of the Inbox. All three turn
 * a mail into its indicators with FindIocs and flatten them with ContentValues before calling
 * SqlLiteConnection. Report stores them as LABEL threats and adds the THREAT category.
 * Not-phishing deletes them and whitelists the sender. Scan applies the action the store finds.
 * Every handler reads Globals.ThisAddIn, which ThisAddIn.Initialize sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Office.Tools.Ribbon;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Phish_COP
{
    public partial class Phishing
    {
        private const string ThreatLabel = "THREAT";

        private void Phishing_Load(object sender, RibbonUIEventArgs e)
        {
        }

        private void reportButton_Click(object sender, RibbonControlEventArgs e)
        {
            foreach (Outlook.MailItem mail in MailsOf(Globals.ThisAddIn.Application.ActiveExplorer().Selection))
            {
                CheckIocs iocs = FindIocs(mail);
                // Each link, attachment hash and the sender becomes its own row, so a later scan
                // labels any mail sharing even one of them. StoreTests expect an already stored
                // value to keep its first row, so reporting does not replace an existing action.
                foreach (string value in ContentValues(iocs))
                {
                    SqlLiteConnection.SaveThreatContent(new ThreatContent(value, Now(), "outlook", "LABEL"));
                }
                // Reporting a sender takes it off the whitelist again.
                SqlLiteConnection.deleteWhiteListContent(new ArrayList { iocs.senderEmail });
                // addLabel appends THREAT to the comma-separated categories only when absent. Save
                // writes the category back to the item.
                mail.Categories = Helper.addLabel(mail.Categories, ThreatLabel);
                mail.Save();
            }
        }

        private void notPhishingButton_Click(object sender, RibbonControlEventArgs e)
        {
            foreach (Outlook.MailItem mail in MailsOf(Globals.ThisAddIn.Application.ActiveExplorer().Selection))
            {
                CheckIocs iocs = FindIocs(mail);
                SqlLiteConnection.deleteContent(ContentValues(iocs));
                SqlLiteConnection.SaveWhiteListContent(new WhiteList(iocs.senderEmail, Now()));
                // removeLabel turns null categories into an empty string, so the mail ends with ""
                // rather than null.
                mail.Categories = Helper.removeLabel(mail.Categories, ThreatLabel);
                mail.Save();
            }
        }

        private void scanButton_Click(object sender, RibbonControlEventArgs e)
        {
            Outlook.NameSpace session = Globals.ThisAddIn.Application.Session;
            // A copy, since Delete and Move take mails out of the folder.
            foreach (Outlook.MailItem mail in MailsOf(session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Items))
            {
                // One action comes back for all the mail's values, ranking DELETE over SPAM over
                // LABEL. An empty string means no match, and the mail is left untouched.
                string action = SqlLiteConnection.findThreatMail(ContentValues(FindIocs(mail)));
                if (action == "DELETE")
                {
                    mail.Delete();
                }
                else if (action == "SPAM")
                {
                    mail.Move(session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderJunk));
                }
                else if (action == "LABEL")
                {
                    mail.Categories = Helper.addLabel(mail.Categories, ThreatLabel);
                    mail.Save();
                }
            }
        }

        /// <summary>
        /// The type test keeps only mail items and skips any other Outlook item kind.
        /// </summary>
        private static List<Outlook.MailItem> MailsOf(IEnumerable items)
        {
            List<Outlook.MailItem> mails = new List<Outlook.MailItem>();
            foreach (object item in items)
            {
                if (item is Outlook.MailItem mail)
                {
                    mails.Add(mail);
                }
            }
            return mails;
        }

        /// <summary>
        /// The links of the body, the SHA-256 of each attachment's text and the sender.
        /// </summary>
        private static CheckIocs FindIocs(Outlook.MailItem mail)
        {
            // Attachments are counted from 1, as Outlook collections are. Each one is saved under
            // a random prefix so it does not clash with an existing temp file. It is then read as
            // text, hashed and deleted. An attachment holding the text evil yields
            // ComputeSha256Hash("evil").
            CheckIocs iocs = new CheckIocs(new ArrayList(new LinkItem().Find(mail.HTMLBody)), new ArrayList(), mail.SenderEmailAddress);
            for (int i = 1; i <= mail.Attachments.Count; i++)
            {
                string path = Path.Combine(Path.GetTempPath(), Helper.Random() + mail.Attachments[i].FileName);
                mail.Attachments[i].SaveAsFile(path);
                iocs.attachment.Add(new HashMaker().ComputeSha256Hash(File.ReadAllText(path)));
                File.Delete(path);
            }
            return iocs;
        }

        /// <summary>
        /// Order is links, then attachment hashes, then sender. For example, two links and one
        /// attachment give four values, with the sender last.
        /// </summary>
        private static ArrayList ContentValues(CheckIocs iocs)
        {
            ArrayList values = new ArrayList(iocs.url);
            values.AddRange(iocs.attachment);
            values.Add(iocs.senderEmail);
            return values;
        }

        private static string Now()
        {
            // The invariant culture keeps slashes and two-digit fields whatever the user's locale.
            return DateTime.Now.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
        }
    }
}

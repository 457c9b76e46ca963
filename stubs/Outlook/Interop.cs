// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), not the real one: the
// members that the add-in calls, with Outlook's names and 1-based collections, and mails kept in
// memory.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderInbox = 6,
        olFolderJunk = 23
    }

    public class Application
    {
        private readonly Explorer explorer = new Explorer();

        public NameSpace Session { get; } = new NameSpace();

        public Explorer ActiveExplorer() { return explorer; }
    }

    public class NameSpace
    {
        private readonly Dictionary<OlDefaultFolders, MAPIFolder> folders = new Dictionary<OlDefaultFolders, MAPIFolder>();

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            if (!folders.ContainsKey(folderType))
            {
                folders[folderType] = new MAPIFolder();
            }
            return folders[folderType];
        }
    }

    public class MAPIFolder
    {
        public Items Items { get; } = new Items();
    }

    /// <summary>
    /// Outlook's collections count from 1.
    /// </summary>
    public class OneBasedCollection<T> : IEnumerable
    {
        internal readonly List<T> list = new List<T>();

        public int Count { get { return list.Count; } }

        public T this[int index] { get { return list[index - 1]; } }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Items : OneBasedCollection<object>
    {
    }

    public class Selection : OneBasedCollection<object>
    {
    }

    public class Attachments : OneBasedCollection<Attachment>
    {
        /// <summary>
        /// Attaches the file at that path.
        /// </summary>
        public void Add(string source)
        {
            list.Add(new Attachment(source));
        }
    }

    public class Explorer
    {
        public Selection Selection { get; } = new Selection();

        public void AddToSelection(object item) { Selection.list.Add(item); }

        public void ClearSelection() { Selection.list.Clear(); }
    }

    public class Inspector
    {
    }

    public class MailItem
    {
        private MAPIFolder parent;

        public string HTMLBody { get; set; }
        public string SenderEmailAddress { get; set; }
        public string Subject { get; set; }
        public string Categories { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        /// <summary>
        /// Mails are kept in memory, so what is set on them is stored already.
        /// </summary>
        public void Save() { }

        public void Delete()
        {
            parent.Items.list.Remove(this);
            parent = null;
        }

        /// <summary>
        /// Takes the mail out of its folder, if any, and puts it into that one.
        /// </summary>
        public void Move(MAPIFolder destFldr)
        {
            parent?.Items.list.Remove(this);
            destFldr.Items.list.Add(this);
            parent = destFldr;
        }
    }

    public class Attachment
    {
        private readonly string source;

        internal Attachment(string source)
        {
            this.source = source;
            FileName = Path.GetFileName(source);
        }

        public string FileName { get; }

        public void SaveAsFile(string path) { File.Copy(source, path, true); }
    }
}

// Stand-in for the VSTO runtime's ribbon (Microsoft.Office.Tools.Ribbon), not the real one: the
// members that the add-in calls, kept in memory, and a click that runs the Click handlers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Core
{
    /// <summary>
    /// Gives the namespace that the add-in's ribbon collection aliases; nothing calls it.
    /// </summary>
    public interface IRibbonUI
    {
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public interface IRibbonExtension
    {
    }

    /// <summary>
    /// Creates the parts of a ribbon and holds the ribbons that the host created for the add-in.
    /// </summary>
    public class RibbonFactory
    {
        internal readonly List<RibbonBase> ribbons = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }

        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }

        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
    }

    public class RibbonControl
    {
        public string Label { get; set; }
        public string Name { get; set; }
    }

    public class RibbonTab : RibbonControl
    {
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonControl
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;

        /// <summary>
        /// What a user's click on the button does: runs its Click handlers.
        /// </summary>
        public void PerformClick()
        {
            Click?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public abstract class RibbonBase : IRibbonExtension
    {
        protected RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
        }

        public RibbonFactory Factory { get; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();

        public event RibbonUIEventHandler Load;

        internal void OnLoad()
        {
            Load?.Invoke(this, new RibbonUIEventArgs());
        }
    }

    public abstract class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;

        protected RibbonCollectionBase(RibbonFactory factory)
        {
            this.factory = factory;
        }

        protected T GetRibbon<T>() where T : RibbonBase
        {
            return factory.ribbons.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The stand-in has one window, so each window's ribbons are those of this collection.
        /// </summary>
        protected T GetRibbonContextCollection<T>(object window) where T : RibbonCollectionBase
        {
            return (T)this;
        }
    }
}

// Stand-in for the VSTO runtime (Microsoft.Office.Tools.Outlook) and for Outlook's part in loading
// an add-in, not the real ones: it creates the add-in and its ribbons and raises their events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Ribbon;
using Application = Microsoft.Office.Interop.Outlook.Application;

namespace Microsoft.Office.Tools.Outlook
{
    public class Factory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory() { return ribbonFactory; }
    }

    public abstract class OutlookAddInBase
    {
        private readonly IServiceProvider serviceProvider;

        protected OutlookAddInBase(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected internal virtual void Initialize() { }

        protected internal virtual void FinishInitialization() { }

        protected internal virtual IRibbonExtension[] CreateRibbonObjects() { return new IRibbonExtension[0]; }

        /// <summary>
        /// Gives the host's object of that type, such as its Application.
        /// </summary>
        protected T GetHostItem<T>(Type type, string cookie)
        {
            return (T)serviceProvider.GetService(type);
        }

        protected void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        internal void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace OutlookStandIn
{
    using Microsoft.Office.Tools.Outlook;

    /// <summary>
    /// Outlook's part in loading an add-in: creates its Factory and the add-in, creates its
    /// ribbons and raises their Load, then raises Startup; Close raises Shutdown.
    /// </summary>
    public class Host : IServiceProvider
    {
        public Host(Application application)
        {
            Application = application;
        }

        public Application Application { get; }
        public OutlookAddInBase AddIn { get; private set; }
        public List<RibbonBase> Ribbons { get; private set; }

        public object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(Application) ? Application : null;
        }

        public void Load(Assembly addIn)
        {
            Factory factory = new Factory();
            Type type = addIn.GetTypes().First(t => t.IsSubclassOf(typeof(OutlookAddInBase)));
            AddIn = (OutlookAddInBase)Activator.CreateInstance(type, factory, this);
            AddIn.Initialize();
            Ribbons = AddIn.CreateRibbonObjects().Cast<RibbonBase>().ToList();
            factory.GetRibbonFactory().ribbons.AddRange(Ribbons);
            Ribbons.ForEach(ribbon => ribbon.OnLoad());
            AddIn.FinishInitialization();
        }

        public void Close()
        {
            AddIn.OnShutdown();
        }
    }
}

// Stand-in for the VSTO runtime's ribbon and add-in types (Microsoft.Office.Tools.*) and the Office core
// ribbon types (Microsoft.Office.Core), with only the members that the add-in calls. The Outlook stand-in
// program (stubs/Outlook) plays the VSTO runtime: it creates the add-in, runs its startup, shows the
// ribbons' buttons, raises Load and Click. Members marked "host side" are what that program uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeRegular = 0, RibbonControlSizeLarge = 1 }

    /// <summary>An add-in's ribbon XML: Office asks it once per ribbon ID.</summary>
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonUI
    {
        void Invalidate();
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public enum RibbonControlIdType { Custom = 0, Office = 1 }

    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control)
        {
            Control = control;
        }

        public RibbonControl Control { get; }
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }

        public string OfficeId { get; set; }
    }

    public abstract class RibbonComponent : Component
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public class RibbonTab : RibbonComponent
    {
        public RibbonControlId ControlId { get; } = new RibbonControlId();

        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonComponent
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public abstract class RibbonControl : RibbonComponent
    {
        public bool Visible { get; set; } = true;

        public string ScreenTip { get; set; }

        public Image Image { get; set; }

        public bool ShowImage { get; set; }

        public Microsoft.Office.Core.RibbonControlSize ControlSize { get; set; }

        public event RibbonControlEventHandler Click;

        /// <summary>Host side: a click on the control.</summary>
        public void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs(this));
    }

    public class RibbonButton : RibbonControl
    {
    }

    /// <summary>A button with a drop-down list of further controls.</summary>
    public class RibbonSplitButton : RibbonControl
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab() => new RibbonTab();

        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();

        public RibbonButton CreateRibbonButton() => new RibbonButton();

        public RibbonSplitButton CreateRibbonSplitButton() => new RibbonSplitButton();
    }

    /// <summary>A ribbon made in the designer. RibbonType lists the Office ribbon IDs it attaches to.</summary>
    public abstract class RibbonBase : Component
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

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        /// <summary>Host side: whether the ribbon attaches to the given ribbon ID.</summary>
        public bool IsFor(string ribbonId) => (RibbonType ?? string.Empty).Split(',').Any(id => id.Trim() == ribbonId);

        /// <summary>Host side: Office has loaded the ribbon.</summary>
        public void RaiseLoad() => Load?.Invoke(this, new RibbonUIEventArgs());
    }

    /// <summary>Gives typed access to an add-in's ribbons.</summary>
    public abstract class RibbonCollectionBase
    {
        /// <summary>Host side: the ribbons the add-in's ribbons were last created with.</summary>
        public static IList<RibbonBase> Ribbons { get; set; } = new List<RibbonBase>();

        protected RibbonCollectionBase(RibbonFactory factory)
        {
        }

        protected TRibbon GetRibbon<TRibbon>() => Ribbons.OfType<TRibbon>().FirstOrDefault();

        protected TRibbonCollection GetRibbonContextCollection<TRibbonCollection>(object contextWindow) => (TRibbonCollection)(object)this;
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    using Microsoft.Office.Core;
    using Microsoft.Office.Tools.Ribbon;

    public class Factory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory() => ribbonFactory;
    }

    /// <summary>
    /// Base of an Outlook add-in's ThisAddIn. The host creates it with its factory and a service provider
    /// that hands out the host's objects, calls Initialize, asks for the ribbons, then FinishInitialization,
    /// which raises Startup.
    /// </summary>
    public abstract class OutlookAddInBase : Component
    {
        private readonly IServiceProvider serviceProvider;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;

        public event EventHandler Shutdown;

        protected virtual void Initialize()
        {
        }

        protected virtual void FinishInitialization() => OnStartup();

        protected void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);

        protected void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);

        protected T GetHostItem<T>(Type type, string cookie) => (T)serviceProvider.GetService(type);

        protected virtual IRibbonExtensibility CreateRibbonExtensibilityObject() => null;

        /// <summary>Creates every designer ribbon of the add-in's assembly, as the VSTO runtime does.</summary>
        protected virtual RibbonBase[] CreateRibbonObjects() =>
            GetType().Assembly.GetTypes()
                .Where(type => typeof(RibbonBase).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                .Select(type => (RibbonBase)Activator.CreateInstance(type))
                .ToArray();

        /// <summary>Host side: loads the add-in and returns its designer ribbons and its ribbon XML object.</summary>
        public RibbonBase[] Start(out IRibbonExtensibility ribbonExtensibility)
        {
            Initialize();
            RibbonBase[] ribbons = CreateRibbonObjects();
            ribbonExtensibility = CreateRibbonExtensibilityObject();
            FinishInitialization();
            return ribbons;
        }

        /// <summary>Host side: unloads the add-in.</summary>
        public void Stop() => OnShutdown();
    }
}

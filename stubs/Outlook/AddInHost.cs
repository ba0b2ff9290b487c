// Part of the Outlook stand-in program (stubs/Outlook): loads the add-in, which stands in for Outlook's
// add-in loading and the VSTO runtime (creating ThisAddIn, its ribbons per window and its ribbon XML).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Outlook;
using Microsoft.Office.Tools.Ribbon;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookStandIn
{
    /// <summary>
    /// Loads the add-in like Outlook and VSTO: creates its ThisAddIn, starts it, and hands out its
    /// ribbons for each window.
    /// </summary>
    public class AddInHost
    {
        /// <summary>Loads the add-in assembly and starts the add-in it holds.</summary>
        /// <param name="addInAssemblyName">The add-in assembly's name, e.g. "MeltaTor".</param>
        public AddInHost(string addInAssemblyName)
        {
            Type addInType = Assembly.Load(addInAssemblyName).GetTypes().Single(type => typeof(OutlookAddInBase).IsAssignableFrom(type) && !type.IsAbstract);
            AddIn = (OutlookAddInBase)Activator.CreateInstance(addInType, new Factory(), new HostServices());
            Ribbons = AddIn.Start(out IRibbonExtensibility ribbonExtensibility);
            RibbonCollectionBase.Ribbons = Ribbons;
            RibbonExtensibility = ribbonExtensibility;
            System.Windows.Forms.Application.Idle += (sender, e) => OpenFormsFilter.DropClosedForms();
        }

        /// <summary>The add-in's ThisAddIn.</summary>
        public OutlookAddInBase AddIn { get; }

        /// <summary>The designer ribbons the add-in was started with: the explorer's instances.</summary>
        public IList<RibbonBase> Ribbons { get; }

        /// <summary>The add-in's ribbon XML object, or null when it has none.</summary>
        public IRibbonExtensibility RibbonExtensibility { get; }

        /// <summary>
        /// Gives the designer ribbons of one window and raises their Load: for the explorer its own
        /// instances, for an item window new instances, since VSTO makes one per inspector window.
        /// </summary>
        /// <param name="ribbonId">The window's Office ribbon ID, e.g. "Microsoft.Outlook.Mail.Read".</param>
        /// <returns>The ribbons whose RibbonType lists the ID.</returns>
        public IList<RibbonBase> LoadRibbons(string ribbonId)
        {
            List<RibbonBase> ribbons = Ribbons.Where(ribbon => ribbon.IsFor(ribbonId))
                .Select(ribbon => ribbonId == "Microsoft.Outlook.Explorer" ? ribbon : (RibbonBase)Activator.CreateInstance(ribbon.GetType()))
                .ToList();
            foreach (RibbonBase ribbon in ribbons)
            {
                ribbon.RaiseLoad();
            }
            return ribbons;
        }

        /// <summary>
        /// Asks the add-in for its ribbon XML for one ribbon ID and, when there is some, calls its
        /// customUI onLoad callback with the ribbon.
        /// </summary>
        /// <param name="ribbonId">The window's Office ribbon ID.</param>
        /// <returns>The ribbon XML as the add-in gave it ("" or null for none).</returns>
        public string LoadCustomUI(string ribbonId)
        {
            string customUI = RibbonExtensibility?.GetCustomUI(ribbonId);
            if (!string.IsNullOrEmpty(customUI))
            {
                string onLoad = (string)XDocument.Parse(customUI).Root.Attribute("onLoad");
                if (onLoad != null)
                {
                    MethodInfo callback = RibbonExtensibility.GetType().GetMethod(onLoad, BindingFlags.Public | BindingFlags.Instance)
                        ?? throw new MissingMethodException(RibbonExtensibility.GetType().FullName, onLoad);
                    callback.Invoke(RibbonExtensibility, new object[] { new RibbonUI() });
                }
            }
            return customUI;
        }

        /// <summary>Unloads the add-in, which raises its Shutdown.</summary>
        public void Shutdown()
        {
            AddIn.Stop();
        }

        /// <summary>The host objects VSTO hands the add-in: Outlook's Application.</summary>
        private class HostServices : IServiceProvider
        {
            public object GetService(Type serviceType)
            {
                return serviceType == typeof(Outlook.Application) ? new Outlook.Application() : null;
            }
        }

        /// <summary>
        /// The ribbon that an onLoad callback gets. The stand-in shows only fixed labels of the ribbon
        /// XML, so there are no callbacks for Invalidate to ask again.
        /// </summary>
        private class RibbonUI : IRibbonUI
        {
            public void Invalidate()
            {
            }
        }
    }
}

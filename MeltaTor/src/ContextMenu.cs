/*
 * Supplies custom ribbon XML to Outlook through the Office IRibbonExtensibility interface. Outlook
 * calls GetCustomUI with a ribbon ID. Explorer and mail compose windows get the text of the
 * embedded MeltaTor.ContextMenu.xml resource, and any other ID gets an empty string. Ribbon_Load
 * keeps the ribbon handle Office passes in.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace MeltaTor
{
    /// <summary>
    /// ComVisible lets Office reach this class through COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ContextMenu : IRibbonExtensibility
    {
        #region Global Declarations

        private IRibbonUI ribbon;

        #endregion Global Declarations

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ContextMenu"/> class.
        /// </summary>
        public ContextMenu()
        {
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// Gets the custom UI.
        /// </summary>
        /// <param name="ribbonID">The ribbon ID.</param>
        /// <returns></returns>
        public string GetCustomUI(string ribbonID)
        {
            if (ribbonID == "Microsoft.Outlook.Explorer") { return GetResourceText("MeltaTor.ContextMenu.xml"); }
            if (ribbonID == "Microsoft.Outlook.Mail.Compose") { return GetResourceText("MeltaTor.ContextMenu.xml"); }
            // An empty string adds no custom UI to that window.
            return string.Empty;
        }

        /// <summary>
        /// Ribbons the load.
        /// </summary>
        /// <param name="ribbonUI">The ribbon UI.</param>
        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            this.ribbon = ribbonUI;
        }

        /// <summary>
        /// Gets the resource text.
        /// </summary>
        /// <param name="resourceName">Name of the resource.</param>
        /// <returns></returns>
        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();

            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                // Resource names are matched ignoring case, so "meltator.contextmenu.xml" would
                // also match. The first match is read and returned.
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            // Returns null when no embedded resource has the name, and GetCustomUI passes that
            // null on to Office.
            return null;
        }

        #endregion Events
    }
}

/*
 * Typed access to the add-in's ribbons: the two properties fetch the AddSyncHome and UploadFile
 * instances from the base collection, and the two indexers return the collection that belongs to a
 * given Outlook inspector or explorer window.
 */
namespace MeltaTor {
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase {
        
        internal AddSyncHome AddSyncHome {
            get {
                return this.GetRibbon<AddSyncHome>();
            }
        }
        
        internal UploadFile UploadFile {
            get {
                return this.GetRibbon<UploadFile>();
            }
        }
        
        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : 
                base(factory) {
        }
        
        /// <summary>
        /// Indexing by an inspector gives the ribbons of that mail window rather than those of the
        /// collection it is called on.
        /// </summary>
        internal ThisRibbonCollection this[Microsoft.Office.Interop.Outlook.Inspector inspector] {
            get {
                return this.GetRibbonContextCollection<MeltaTor.ThisRibbonCollection>(inspector);
            }
        }
        
        /// <summary>
        /// Indexing by an explorer gives the ribbons of that main window, where AddSyncHome's
        /// RibbonType places it.
        /// </summary>
        internal ThisRibbonCollection this[Microsoft.Office.Interop.Outlook.Explorer explorer] {
            get {
                return this.GetRibbonContextCollection<MeltaTor.ThisRibbonCollection>(explorer);
            }
        }
    }
}

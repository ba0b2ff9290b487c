// TEMPORARY compile placeholders, replaced by the real forms.
using System.Collections.Generic;
using System.Windows.Forms;
using MeltaTor.BusinessObject.Model;
using MeltaTor.BusinessObject.Model.ExecutionDependency;
using Outlook = Microsoft.Office.Interop.Outlook;
namespace MeltaTor.Notification { public class ShowNotification : Form { public ShowNotification(CommonParameter p){} } }
namespace MeltaTor.CommonFIleConfirmation { public class ConfirmationFileUploader : Form { public ConfirmationFileUploader(List<string> files){} public List<ConfirmationFileUploaderModel> GetConfirmationFileUploaderModels()=>new List<ConfirmationFileUploaderModel>(); } }
namespace MeltaTor.IconHelpers { public class IconHelper { public class IconReader { public enum IconSize { Large=0, Small=1 } } }
  public class IconListManager { public IconListManager(ImageList l, IconHelper.IconReader.IconSize s){} public int AddFileIcon(string fileName)=>0; } }
namespace MeltaTor {  public class UploadAttachmentForm:Form{ public UploadAttachmentForm(Outlook.MailItem m,bool allowHtmlBinding){} } }

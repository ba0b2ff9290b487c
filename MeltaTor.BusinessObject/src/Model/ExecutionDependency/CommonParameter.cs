using System.Collections.Generic;
using MeltaTor.BusinessObject.Enum;

namespace MeltaTor.BusinessObject.Model.ExecutionDependency
{
    /// <summary>
    /// The arguments of AppManager.FileUpload, by position: replace mode, local file, vault folder, mail
    /// item, and three flags.
    /// </summary>
    public class CommonParameter
    {
        public List<object> ParameterList { get; set; }
        public NotificationTypes NotificationType { get; set; }
    }
}

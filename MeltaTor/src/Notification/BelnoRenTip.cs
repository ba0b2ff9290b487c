using System;
using System.Windows.Forms;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.Model.EmailTemplate;

namespace MeltaTor.Notification
{
    /// <summary>
    /// Modal tip shown in place of a link picker while the mail has no recipients yet.
    /// </summary>
    public partial class BelnoRenTip : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BelnoRenTip"/> class.
        /// </summary>
        public BelnoRenTip()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes the tip; with "Don't show this again" ticked, the tip is turned off in the content
        /// setting first.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkDontShowAgain.Checked)
                {
                    ContentSettingModel contentSetting = SetupForm.GetContentSetting();
                    contentSetting.IsBelnoRenChecked = true;
                    UserSettings.SaveUserSettings("BelnoRen_Outlook", contentSetting, "ContentSetting");
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            Close();
        }
    }
}

using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MeltaTor.BusinessObject.Logging;
using MeltaTor.BusinessObject.MessageNotification;
using MeltaTor.BusinessObject.Model.EmailTemplate;

namespace MeltaTor
{
    /// <summary>
    /// Edits the saved content setting: which upload button the Outlook ribbon shows, the look of
    /// inserted links and whether the BelnoRen tip is shown.
    /// </summary>
    public partial class SetupForm : Form
    {
        /// <summary>
        /// The explorer button choices, as the ribbons compare them.
        /// </summary>
        private const string UploadEmails = "Upload Emails";
        private const string UploadAttachments = "Upload Attachments";

        /// <summary>
        /// Initializes a new instance of the <see cref="SetupForm"/> class.
        /// </summary>
        public SetupForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the saved content setting, or the defaults the ribbons save when there is none.
        /// </summary>
        internal static ContentSettingModel GetContentSetting()
        {
            return UserSettings.GetUserSettings("BelnoRen_Outlook", typeof(ContentSettingModel), "ContentSetting") as ContentSettingModel
                ?? new ContentSettingModel
                {
                    BackGroundColorCode = "#FDFBD9",
                    FontColor = "Black",
                    Font = "10pt Arial",
                    IsOverWrite = true,
                    MailExplorerSetting = UploadEmails,
                    ReadMailButtonSetting = UploadAttachments,
                };
        }

        /// <summary>
        /// Shows the saved setting.
        /// </summary>
        private void SetupForm_Load(object sender, EventArgs e)
        {
            try
            {
                ContentSettingModel contentSetting = GetContentSetting();
                // Any value but "Upload Emails" makes the Outlook ribbon show the attachment button.
                rbUploadEmails.Checked = contentSetting.MailExplorerSetting == UploadEmails;
                rbUploadAttachments.Checked = !rbUploadEmails.Checked;
                txtBackgroundColor.Text = contentSetting.BackGroundColorCode;
                txtFontColor.Text = contentSetting.FontColor;
                txtFont.Text = contentSetting.Font;
                chkHideBelnoRenTip.Checked = contentSetting.IsBelnoRenChecked;
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Picks the background colour of inserted links.
        /// </summary>
        private void btnBackgroundColor_Click(object sender, EventArgs e)
        {
            PickColor(txtBackgroundColor);
        }

        /// <summary>
        /// Picks the text colour of inserted links.
        /// </summary>
        private void btnFontColor_Click(object sender, EventArgs e)
        {
            PickColor(txtFontColor);
        }

        /// <summary>
        /// Picks the font of inserted links, kept as CSS text like "10pt Arial".
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            try
            {
                string[] parts = txtFont.Text.Split(new[] { ' ' }, 2);
                if (parts.Length == 2 && parts[0].EndsWith("pt") && float.TryParse(parts[0].Substring(0, parts[0].Length - 2), NumberStyles.Float, CultureInfo.InvariantCulture, out float size))
                {
                    fontDialog.Font = new Font(parts[1], size);
                }
                if (fontDialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtFont.Text = fontDialog.Font.SizeInPoints.ToString(CultureInfo.InvariantCulture) + "pt " + fontDialog.Font.Name;
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Shows the colour dialog for the colour in the text box and writes the choice back as an
        /// HTML colour, e.g. "#FDFBD9".
        /// </summary>
        private void PickColor(TextBox colorTextBox)
        {
            try
            {
                colorDialog.Color = ColorTranslator.FromHtml(colorTextBox.Text);
            }
            catch (Exception ex)
            {
                // An unreadable saved colour only loses the preselection.
                LogMessage.LogError(ex);
            }
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                colorTextBox.Text = ColorTranslator.ToHtml(colorDialog.Color);
            }
        }

        /// <summary>
        /// Saves the choices, keeping the fields this form doesn't edit.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                ContentSettingModel contentSetting = GetContentSetting();
                contentSetting.MailExplorerSetting = rbUploadEmails.Checked ? UploadEmails : UploadAttachments;
                contentSetting.BackGroundColorCode = txtBackgroundColor.Text;
                contentSetting.FontColor = txtFontColor.Text;
                contentSetting.Font = txtFont.Text;
                contentSetting.IsBelnoRenChecked = chkHideBelnoRenTip.Checked;
                UserSettings.SaveUserSettings("BelnoRen_Outlook", contentSetting, "ContentSetting");
                MessageControl.ShowSucessMessageBox("Your settings were saved. The Outlook ribbon shows the chosen upload button the next time it loads.");
                Close();
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
        }

        /// <summary>
        /// Closes without saving.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

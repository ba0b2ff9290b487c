// Part of the Outlook stand-in program (stubs/Outlook): the designer part of the ribbon bar, which
// stands in for Office's ribbon.
namespace OutlookStandIn
{
    partial class RibbonBar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.flpGroups = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // flpGroups
            // 
            this.flpGroups.AutoScroll = true;
            this.flpGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpGroups.Location = new System.Drawing.Point(0, 0);
            this.flpGroups.Name = "flpGroups";
            this.flpGroups.Size = new System.Drawing.Size(800, 88);
            this.flpGroups.TabIndex = 0;
            this.flpGroups.WrapContents = false;
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblStatus.Location = new System.Drawing.Point(0, 88);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(800, 16);
            this.lblStatus.TabIndex = 1;
            // 
            // RibbonBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.flpGroups);
            this.Controls.Add(this.lblStatus);
            this.Name = "RibbonBar";
            this.Size = new System.Drawing.Size(800, 104);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpGroups;
        private System.Windows.Forms.Label lblStatus;
    }
}

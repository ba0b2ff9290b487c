// Part of the Outlook stand-in program (stubs/Outlook): the designer part of the main window, which
// stands in for Outlook's explorer.
namespace OutlookStandIn
{
    partial class ExplorerWindow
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonBar = new OutlookStandIn.RibbonBar();
            this.pnlCommands = new System.Windows.Forms.FlowLayoutPanel();
            this.btnNewMail = new System.Windows.Forms.Button();
            this.btnReceive = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.lstFolders = new System.Windows.Forms.ListBox();
            this.lvMails = new System.Windows.Forms.ListView();
            this.colFrom = new System.Windows.Forms.ColumnHeader();
            this.colTo = new System.Windows.Forms.ColumnHeader();
            this.colSubject = new System.Windows.Forms.ColumnHeader();
            this.colReceived = new System.Windows.Forms.ColumnHeader();
            this.colCategories = new System.Windows.Forms.ColumnHeader();
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.pnlCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonBar
            // 
            this.ribbonBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonBar.Location = new System.Drawing.Point(0, 0);
            this.ribbonBar.Name = "ribbonBar";
            this.ribbonBar.Size = new System.Drawing.Size(1000, 104);
            this.ribbonBar.TabIndex = 0;
            // 
            // pnlCommands
            // 
            this.pnlCommands.Controls.Add(this.btnNewMail);
            this.pnlCommands.Controls.Add(this.btnReceive);
            this.pnlCommands.Controls.Add(this.btnOpen);
            this.pnlCommands.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCommands.Location = new System.Drawing.Point(0, 104);
            this.pnlCommands.Name = "pnlCommands";
            this.pnlCommands.Size = new System.Drawing.Size(1000, 32);
            this.pnlCommands.TabIndex = 1;
            // 
            // btnNewMail
            // 
            this.btnNewMail.Location = new System.Drawing.Point(3, 3);
            this.btnNewMail.Name = "btnNewMail";
            this.btnNewMail.Size = new System.Drawing.Size(90, 25);
            this.btnNewMail.TabIndex = 0;
            this.btnNewMail.Text = "New Mail";
            this.btnNewMail.UseVisualStyleBackColor = true;
            this.btnNewMail.Click += new System.EventHandler(this.BtnNewMail_Click);
            // 
            // btnReceive
            // 
            this.btnReceive.Location = new System.Drawing.Point(99, 3);
            this.btnReceive.Name = "btnReceive";
            this.btnReceive.Size = new System.Drawing.Size(90, 25);
            this.btnReceive.TabIndex = 1;
            this.btnReceive.Text = "Receive";
            this.btnReceive.UseVisualStyleBackColor = true;
            this.btnReceive.Click += new System.EventHandler(this.BtnReceive_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(195, 3);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(90, 25);
            this.btnOpen.TabIndex = 2;
            this.btnOpen.Text = "Open";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.BtnOpen_Click);
            // 
            // lstFolders
            // 
            this.lstFolders.DisplayMember = "Name";
            this.lstFolders.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstFolders.FormattingEnabled = true;
            this.lstFolders.IntegralHeight = false;
            this.lstFolders.Location = new System.Drawing.Point(0, 136);
            this.lstFolders.Name = "lstFolders";
            this.lstFolders.Size = new System.Drawing.Size(160, 464);
            this.lstFolders.TabIndex = 2;
            this.lstFolders.SelectedIndexChanged += new System.EventHandler(this.LstFolders_SelectedIndexChanged);
            // 
            // lvMails
            // 
            this.lvMails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFrom,
            this.colTo,
            this.colSubject,
            this.colReceived,
            this.colCategories});
            this.lvMails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMails.FullRowSelect = true;
            this.lvMails.HideSelection = false;
            this.lvMails.Location = new System.Drawing.Point(160, 152);
            this.lvMails.Name = "lvMails";
            this.lvMails.Size = new System.Drawing.Size(840, 464);
            this.lvMails.TabIndex = 3;
            this.lvMails.UseCompatibleStateImageBehavior = false;
            this.lvMails.View = System.Windows.Forms.View.Details;
            this.lvMails.ItemActivate += new System.EventHandler(this.LvMails_ItemActivate);
            this.lvMails.SelectedIndexChanged += new System.EventHandler(this.LvMails_SelectedIndexChanged);
            // 
            // colFrom
            // 
            this.colFrom.Text = "From";
            this.colFrom.Width = 130;
            // 
            // colTo
            // 
            this.colTo.Text = "To";
            this.colTo.Width = 200;
            // 
            // colSubject
            // 
            this.colSubject.Text = "Subject";
            this.colSubject.Width = 220;
            // 
            // colReceived
            // 
            this.colReceived.Text = "Received";
            this.colReceived.Width = 120;
            // 
            // colCategories
            // 
            this.colCategories.Text = "Categories";
            this.colCategories.Width = 150;
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Interval = 500;
            this.tmrRefresh.Tick += new System.EventHandler(this.TmrRefresh_Tick);
            // 
            // ExplorerWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.lvMails);
            this.Controls.Add(this.lstFolders);
            this.Controls.Add(this.pnlCommands);
            this.Controls.Add(this.ribbonBar);
            this.Name = "ExplorerWindow";
            this.Text = "Outlook (stand-in)";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExplorerWindow_FormClosed);
            this.Load += new System.EventHandler(this.ExplorerWindow_Load);
            this.pnlCommands.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private OutlookStandIn.RibbonBar ribbonBar;
        private System.Windows.Forms.FlowLayoutPanel pnlCommands;
        private System.Windows.Forms.Button btnNewMail;
        private System.Windows.Forms.Button btnReceive;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.ListBox lstFolders;
        private System.Windows.Forms.ListView lvMails;
        private System.Windows.Forms.ColumnHeader colFrom;
        private System.Windows.Forms.ColumnHeader colTo;
        private System.Windows.Forms.ColumnHeader colSubject;
        private System.Windows.Forms.ColumnHeader colReceived;
        private System.Windows.Forms.ColumnHeader colCategories;
        private System.Windows.Forms.Timer tmrRefresh;
    }
}

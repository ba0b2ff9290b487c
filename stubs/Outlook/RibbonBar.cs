// Part of the Outlook stand-in program (stubs/Outlook): the ribbon bar of a window, which stands in for
// Office's ribbon showing the add-in's designer ribbons and ribbon XML.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Tools.Ribbon;

namespace OutlookStandIn
{
    /// <summary>
    /// Shows one window's ribbons: a group box per ribbon group holding its buttons, the ribbon XML's
    /// group labels, and a status line with the last error the add-in raised.
    /// </summary>
    public partial class RibbonBar : UserControl
    {
        /// <summary>
        /// Re-read each shown control's Visible and fit its group box to what is visible, after Load and
        /// after each click.
        /// </summary>
        private readonly List<Action> visibilityUpdates = new List<Action>();

        /// <summary>
        /// The built-in tabs of each window's ribbon. A tab of the add-in merges into the built-in tab its
        /// Office id names, so it shows only in the windows that have that tab; a tab that names none
        /// counts as TabAddIns, as in VSTO.
        /// </summary>
        private static readonly Dictionary<string, string[]> WindowTabs = new Dictionary<string, string[]>
        {
            ["Microsoft.Outlook.Explorer"] = new[] { "TabMail", "TabAddIns" },
            ["Microsoft.Outlook.Mail.Read"] = new[] { "TabReadMessage", "TabAddIns" },
            ["Microsoft.Outlook.Mail.Compose"] = new[] { "TabNewMailMessage", "TabAddIns" },
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonBar"/> class.
        /// </summary>
        public RibbonBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised before a ribbon control's Click runs, since in Office that click makes the ribbon's
        /// window the active one.
        /// </summary>
        public event EventHandler Clicking;

        /// <summary>
        /// Loads and shows the add-in's ribbons and ribbon XML for one window.
        /// </summary>
        /// <param name="host">The loaded add-in, or null when it failed to load.</param>
        /// <param name="ribbonId">The window's Office ribbon ID.</param>
        public void LoadRibbons(AddInHost host, string ribbonId)
        {
            if (host == null)
            {
                return;
            }
            string[] tabs = WindowTabs[ribbonId];
            CallAddIn(() => ShowRibbons(host.LoadRibbons(ribbonId), tabs));
            CallAddIn(() => ShowCustomUI(host.LoadCustomUI(ribbonId), tabs));
            UpdateVisibility();
        }

        /// <summary>
        /// Runs add-in code as Office does: an exception it throws is caught, shown in the status line
        /// and written to the error output.
        /// </summary>
        /// <param name="action">The call into the add-in.</param>
        public void CallAddIn(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ShowStatus("Error: " + ex.GetBaseException().Message);
                Console.Error.WriteLine(ex);
            }
        }

        /// <summary>
        /// Shows a text in the status line.
        /// </summary>
        /// <param name="text">The text.</param>
        public void ShowStatus(string text)
        {
            lblStatus.Text = text;
        }

        /// <summary>Adds a group box per group of the ribbons' tabs that the window has.</summary>
        private void ShowRibbons(IEnumerable<RibbonBase> ribbons, string[] tabs)
        {
            foreach (RibbonGroup group in ribbons.SelectMany(ribbon => ribbon.Tabs).Where(tab => tabs.Contains(TabOf(tab.ControlId.OfficeId))).SelectMany(tab => tab.Groups))
            {
                var items = new FlowLayoutPanel { AutoSize = true, Location = new Point(3, 16), WrapContents = false };
                items.Controls.AddRange(group.Items.Select(CreateControl).ToArray());
                var box = new GroupBox { Text = group.Label };
                box.Controls.Add(items);
                visibilityUpdates.Add(() => box.Size = items.PreferredSize + new Size(6, 19));
                flpGroups.Controls.Add(box);
            }
        }

        /// <summary>Adds a label per group of the ribbon XML's tabs that the window has.</summary>
        private void ShowCustomUI(string customUI, string[] tabs)
        {
            if (string.IsNullOrEmpty(customUI))
            {
                return;
            }
            foreach (XElement group in XDocument.Parse(customUI).Descendants()
                .Where(element => element.Name.LocalName == "tab" && tabs.Contains(TabOf((string)element.Attribute("idMso"))))
                .SelectMany(tab => tab.Elements()).Where(element => element.Name.LocalName == "group"))
            {
                flpGroups.Controls.Add(new Label { AutoSize = true, Font = new Font(Font.FontFamily, 7F), Text = "Ribbon XML group: " + (string)group.Attribute("label") });
            }
        }

        /// <summary>The built-in tab a tab with this Office id merges into.</summary>
        private static string TabOf(string officeId) => string.IsNullOrEmpty(officeId) ? "TabAddIns" : officeId;

        /// <summary>
        /// Creates a button for a ribbon button; for a split button, a button for its own click and a
        /// small one that drops down its items.
        /// </summary>
        private Control CreateControl(RibbonControl control)
        {
            var button = new Button { AutoSize = true, Image = control.Image, Text = control.Label, TextImageRelation = TextImageRelation.ImageAboveText, UseVisualStyleBackColor = true };
            button.Click += (sender, e) => ClickControl(control);
            if (!(control is RibbonSplitButton splitButton))
            {
                visibilityUpdates.Add(() => button.Visible = control.Visible);
                return button;
            }
            var menu = new ContextMenuStrip();
            foreach (RibbonControl item in splitButton.Items)
            {
                var menuItem = new ToolStripMenuItem(item.Label, item.Image, (sender, e) => ClickControl(item));
                menu.Items.Add(menuItem);
                visibilityUpdates.Add(() => menuItem.Available = item.Visible);
            }
            var arrow = new Button { Size = new Size(20, button.GetPreferredSize(Size.Empty).Height), Text = "▾", UseVisualStyleBackColor = true };
            arrow.Click += (sender, e) => menu.Show(arrow, 0, arrow.Height);
            var panel = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty, WrapContents = false };
            panel.Controls.Add(button);
            panel.Controls.Add(arrow);
            visibilityUpdates.Add(() => panel.Visible = control.Visible);
            return panel;
        }

        /// <summary>Clicks a ribbon control, then shows the controls the click made visible or hid.</summary>
        private void ClickControl(RibbonControl control)
        {
            ShowStatus(string.Empty);
            Clicking?.Invoke(this, EventArgs.Empty);
            CallAddIn(control.PerformClick);
            UpdateVisibility();
        }

        /// <summary>Shows each control as its ribbon control's Visible says.</summary>
        private void UpdateVisibility()
        {
            visibilityUpdates.ForEach(update => update());
        }
    }
}

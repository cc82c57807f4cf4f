using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ExtensionBlocks;
using Microsoft.Win32;

namespace ShellBagsExplorer2.Forms
{
    /// <summary>
    /// The main window: the current user's ShellBags in a tree. Its messages go to the one
    /// MessagesForm that it keeps for the program's life.
    /// </summary>
    public class Main : XtraForm
    {
        /// <summary>The keys under HKEY_CURRENT_USER that hold a user's ShellBags.</summary>
        private static readonly string[] BagMruKeys =
        {
            @"Software\Microsoft\Windows\Shell\BagMRU",
            @"Software\Classes\Local Settings\Software\Microsoft\Windows\Shell\BagMRU"
        };

        /// <summary>
        /// Read once, when Main is first used, from Settings.txt beside the executable. A missing
        /// file gives every default.
        /// </summary>
        public static Settings Settings = new Settings(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.txt"));

        private readonly MessagesForm _messagesForm;

        public Main()
        {
            InitializeComponent();

            // All MessagesForms share this main window. A second Main would replace it.
            MessagesForm.MainForm = this;
            _messagesForm = new MessagesForm
            {
                DateTimeFormat = Settings.GetSetting("DateTimeFormat", "yyyy-MM-dd HH:mm:ss")
            };

            btnLoadRegistry.ItemClick += (ss, ee) => LoadActiveRegistry();
            btnMessages.ItemClick += (ss, ee) =>
            {
                // Show alone does not bring an already open window forward. Activate does.
                _messagesForm.Show();
                _messagesForm.Activate();
            };
            btnOptions.ItemClick += (ss, ee) =>
            {
                // ShowDialog does not dispose the form when it closes, so the using block does.
                using (var options = new Options())
                {
                    options.ShowDialog(this);
                }
            };
            // Each click opens another Legend, owned by this window and not modal.
            btnLegend.ItemClick += (ss, ee) => new Legend().Show(this);
        }

        /// <summary>Reads the current user's ShellBags anew: each BagMRU key that exists is a top node.</summary>
        public void LoadActiveRegistry()
        {
            // Stops a redraw per added node. The EndUpdate below must always follow.
            treeShellBags.BeginUpdate();
            treeShellBags.Nodes.Clear();
            foreach (var path in BagMruKeys)
            {
                using (var key = Registry.CurrentUser.OpenSubKey(path))
                {
                    // A user without this key gets no top node for it.
                    if (key == null) continue;
                    var node = treeShellBags.Nodes.Add(path, path);
                    AddShellBags(key, node);
                    node.Expand();
                }
            }

            treeShellBags.EndUpdate();
        }

        private void AddShellBags(RegistryKey key, TreeNode parent)
        {
            // Each binary value whose name is a number is one ShellBag (MRUListEx, NodeSlot and the
            // rest are not), and the subkey of the same name holds its children.
            var values = key.GetValueNames()
                .Select(name => (name, number: int.TryParse(name, out var number) ? number : -1, bytes: key.GetValue(name) as byte[]))
                .Where(value => value.number >= 0 && value.bytes != null)
                .OrderBy(value => value.number);

            // Enumerating runs the query above, so key must stay open until this loop ends.
            // Sorting by number puts value 2 before value 10.
            foreach (var (name, _, bytes) in values)
            {
                var shellBag = new ShellBag(bytes);
                // The node's key is the InternalID, which SelectTreeNodeByInternalID searches for.
                var node = parent.Nodes.Add(shellBag.InternalID, shellBag.Name);
                if (shellBag.Problem != null)
                {
                    // A negative ClassType shows as "none". Otherwise two hex digits are shown,
                    // e.g. 31 gives "0x1F".
                    var type = shellBag.ClassType < 0 ? "none" : $"0x{shellBag.ClassType:X2}";
                    _messagesForm.AddMessage($"{shellBag.Name} in '{key.Name}', value '{name}'", shellBag.Problem.Value,
                        $"Key: {key.Name}\r\nValue: {name}\r\nType: {type}\r\nRaw bytes: ", bytes, null, shellBag.InternalID);
                }

                // Only a value that is itself a ShellBag leads into the subkey of the same name.
                using (var subKey = key.OpenSubKey(name))
                {
                    if (subKey != null) AddShellBags(subKey, node);
                }
            }
        }

        /// <summary>Selects the node of the ShellBag with this internal ID; an unknown ID changes nothing.</summary>
        public void SelectTreeNodeByInternalID(string internalID)
        {
            // TreeNodeCollection.Find throws on a null or empty key, so such an ID yields no match
            // instead.
            var nodes = string.IsNullOrEmpty(internalID) ? new TreeNode[0] : treeShellBags.Nodes.Find(internalID, true);
            if (nodes.Length == 0) return;

            // When an ID occurs more than once, the first node found in the search wins.
            treeShellBags.SelectedNode = nodes[0];
            nodes[0].EnsureVisible();
            // The call can come from another window, so this one is brought forward to show the
            // selection.
            Activate();
            BringToFront();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            btnLoadRegistry = new DevExpress.XtraBars.BarButtonItem();
            btnMessages = new DevExpress.XtraBars.BarButtonItem();
            btnOptions = new DevExpress.XtraBars.BarButtonItem();
            btnLegend = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            treeShellBags = new TreeView();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            SuspendLayout();
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { btnLoadRegistry, btnMessages, btnOptions, btnLegend });
            barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(btnLoadRegistry), new DevExpress.XtraBars.LinkPersistInfo(btnMessages, true), new DevExpress.XtraBars.LinkPersistInfo(btnOptions), new DevExpress.XtraBars.LinkPersistInfo(btnLegend) });
            bar1.Text = "Tools";
            // 
            // btnLoadRegistry
            // 
            btnLoadRegistry.Caption = "Load active registry";
            btnLoadRegistry.Id = 0;
            btnLoadRegistry.Name = "btnLoadRegistry";
            // 
            // btnMessages
            // 
            btnMessages.Caption = "Messages";
            btnMessages.Id = 1;
            btnMessages.Name = "btnMessages";
            // 
            // btnOptions
            // 
            btnOptions.Caption = "Options";
            btnOptions.Id = 2;
            btnOptions.Name = "btnOptions";
            // 
            // btnLegend
            // 
            btnLegend.Caption = "Legend";
            btnLegend.Id = 3;
            btnLegend.Name = "btnLegend";
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Manager = barManager1;
            // 
            // treeShellBags
            // 
            treeShellBags.Dock = DockStyle.Fill;
            treeShellBags.HideSelection = false;
            treeShellBags.Name = "treeShellBags";
            treeShellBags.TabIndex = 0;
            // 
            // Main
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 561);
            Controls.Add(treeShellBags);
            Controls.Add(barDockControlTop);
            Name = "Main";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ShellBags";
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarButtonItem btnLoadRegistry;
        private DevExpress.XtraBars.BarButtonItem btnMessages;
        private DevExpress.XtraBars.BarButtonItem btnOptions;
        private DevExpress.XtraBars.BarButtonItem btnLegend;
        private TreeView treeShellBags;

        #endregion
    }
}

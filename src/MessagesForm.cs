/*
 * Shows log messages in a grid, with a details pane below it, and takes new messages through a
 * concurrent queue so that they reach the bound list in batches. AddMessage only enqueues.
 * FlushMessages drains the queue into the BindingList with change events paused, then refits the
 * columns. It runs every 250 ms from a timer, before an export, and once at the end of Load.
 * Window position, size and splitter position are read from Main.Settings on load and written back
 * when the form moves or loses focus. Closing hides the form instead of closing it, so the same
 * list and queue stay in use between showings.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using ShellBagsExplorer;
using ErrorEventArgs = ShellBagsExplorer.ErrorEventArgs;

namespace ShellBagsExplorer2.Forms
{
    public class MessagesForm : XtraForm
    {
        /// <summary>
        /// Used by the double-click handler to select the main window's tree node matching the
        /// focused row's GUID.
        /// </summary>
        public static Main MainForm;
        /// <summary>
        /// Stays null until Load runs, so until then ClearMessages and FlushMessages leave queued
        /// messages where they are.
        /// </summary>
        private BindingList<MessageItem> _messages;
        /// <summary>
        /// AddMessage only writes here and never touches a control; FlushMessages moves the items
        /// into _messages.
        /// </summary>
        private readonly ConcurrentQueue<MessageItem> _pending = new ConcurrentQueue<MessageItem>();
        /// <summary>
        /// A System.Windows.Forms timer, so Tick runs on the UI thread, where FlushMessages changes
        /// the grid.
        /// </summary>
        private Timer _flushTimer;
        public MessagesForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read once in Load as the MessageDate display format, so it must be set before the form
        /// is first shown.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DateTimeFormat { get; set; }

        private void MessagesForm_Load(object sender, EventArgs e)
        {
            _messages = new BindingList<MessageItem>();

            gridMessages.DataSource = _messages;
            // Column names come from MessageItem's public properties. Details is shown in
            // txtDetails instead, and GUID is only read on double-click.
            gvMessages.Columns["MessageDateTicks"].Visible = false;
            gvMessages.Columns["Details"].Visible = false;
            gvMessages.Columns["GUID"].Visible = false;

            // Keeps the hidden columns out of the column chooser so users cannot bring them back.
            gvMessages.Columns["MessageDateTicks"].OptionsColumn.ShowInCustomizationForm = false;
            gvMessages.Columns["Details"].OptionsColumn.ShowInCustomizationForm = false;
            gvMessages.Columns["GUID"].OptionsColumn.ShowInCustomizationForm = false;

            gvMessages.Columns["MessageDate"].DisplayFormat.FormatType = FormatType.DateTime;
            gvMessages.Columns["MessageDate"].DisplayFormat.FormatString = DateTimeFormat;

            // Makes the auto filter row match text anywhere in a cell rather than only at its
            // start.
            foreach (GridColumn colMessages in gvMessages.Columns)
            {
                colMessages.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
            }

            // int.Parse throws if a stored setting is not an integer; defaults apply only when the
            // key is absent.
            var left = int.Parse(Main.Settings.GetSetting("MessagesLocationX", "0"));
            var top = int.Parse(Main.Settings.GetSetting("MessagesLocationY", "0"));

            Location = new Point(left, top);

            // The key spelling must match the one the Deactivate handler writes.
            splitMain.SplitterPosition = int.Parse(Main.Settings.GetSetting("MessagesSpliterPosition", "293"));
            Width = int.Parse(Main.Settings.GetSetting("MessagesWidth", "800"));
            Height = int.Parse(Main.Settings.GetSetting("MessagesHeight", "500"));

            btnExportMessages.ItemClick += (ss, ee) =>
            {
                var fbd = new FolderBrowserDialog
                {
                    Description = "Select export directory",
                    RootFolder = Environment.SpecialFolder.Desktop,
                    ShowNewFolderButton = true
                };

                using (fbd)
                {
                    if (fbd.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // Moves queued messages into the grid first, so the file holds everything
                    // received so far.
                    FlushMessages();

                    // The date and the time run together as one sortable number, such as 20261213213045.
                    var baseName = $"{DateTimeOffset.Now:yyyyMMddHHmmss}_ShellBagsExplorerMessages.xlsx";
                    var excelFile = Path.Combine(fbd.SelectedPath, baseName);

                    var xlsxExportOptions = new XlsxExportOptionsEx
                    {
                        SheetName = "Exported Messages data",
                        ExportMode = XlsxExportMode.SingleFile,
                        ShowGridLines = true,
                        ExportType = DevExpress.Export.ExportType.DataAware,
                    };

                    Cursor = Cursors.WaitCursor;
                    // On failure the catch shows the error and returns before the success box;
                    // finally resets the cursor on both paths.
                    try
                    {
                        gvMessages.ExportToXlsx(excelFile, xlsxExportOptions);
                    }
                    catch (Exception ex)
                    {
                        Cursor = Cursors.Default;
                        XtraMessageBox.Show("Unable to export to '" +
                                            excelFile +
                                            "': " + ex.Message,
                            "Export failed",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        return;
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }

                    XtraMessageBox.Show("Messages exported to '" + excelFile + "'",
                        "ShellBags Explorer messages exported",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            };

            btnClearMessages.ItemClick += (ss, ee) => { ClearMessages(); };


            LocationChanged += (ss, ee) =>
            {
                Main.Settings.SetSetting("MessagesLocationX", Location.X.ToString());
                Main.Settings.SetSetting("MessagesLocationY", Location.Y.ToString());
            };

            // Cancelling the close keeps the form alive, so messages keep queueing while it is
            // hidden and the next Show reuses this instance.
            Closing += (ss, ee) =>
            {
                Hide();
                ee.Cancel = true;
            };

            // Saves all five layout settings; LocationChanged saves only the position.
            Deactivate += (ss, ee) =>
            {
                Main.Settings.SetSetting("MessagesLocationX", Location.X.ToString());
                Main.Settings.SetSetting("MessagesLocationY", Location.Y.ToString());
                Main.Settings.SetSetting("MessagesSpliterPosition", splitMain.SplitterPosition.ToString());
                Main.Settings.SetSetting("MessagesWidth", Width.ToString());
                Main.Settings.SetSetting("MessagesHeight", Height.ToString());
            };

            gvMessages.FocusedRowChanged += (ss, ee) =>
            {
                // Details is computed per read, so raw bytes appear here as hyphen-separated hex.
                txtDetails.Text = gvMessages.GetFocusedRowCellDisplayText("Details");
            };

            gvMessages.DoubleClick += (ss, ee) =>
            {
                MainForm.SelectTreeNodeByInternalID(gvMessages.GetFocusedRowCellDisplayText("GUID"));
            };

            // Fires once per flush through ResetBindings, and on Clear, so the buttons and count
            // follow the list size.
            _messages.ListChanged += (ss, ee) =>
            {
                btnExportMessages.Enabled = _messages.Count > 0;
                btnClearMessages.Enabled = _messages.Count > 0;
                txtStatus.Caption = $"Total messages: {_messages.Count:N0}";
            };

            // Caps how many rows BestFitColumns measures on each flush.
            gvMessages.OptionsView.BestFitMaxRowCount = 200;

            // New messages appear at most about a quarter second after AddMessage.
            _flushTimer = new Timer
            {
                Interval = 250
            };
            _flushTimer.Tick += (ss, ee) => { FlushMessages(); };
            _flushTimer.Start();

            // flush anything that arrived before the form was actually created
            FlushMessages();
        }

        /// <summary>
        /// Drains the queue before the null check, so messages queued before Load are dropped as
        /// well.
        /// </summary>
        public void ClearMessages()
        {
            while (_pending.TryDequeue(out _))
            {
                // drop anything that was waiting to be added too
            }

            if (_messages == null)
            {
                return;
            }

            // Paired with EndDataUpdate so the grid redraws once after the clear.
            gvMessages.BeginDataUpdate();

            _messages.Clear();

            btnExportMessages.Enabled = false;
            btnClearMessages.Enabled = false;
            txtDetails.Text = string.Empty;

            gvMessages.EndDataUpdate();
        }

        /// <summary>
        /// With no raw bytes, Details is just the given text, since a null tail adds nothing.
        /// </summary>
        public void AddMessage(string message, ErrorEventArgs.MsgTypeEnum messageType, string details, string guid)
        {
            AddMessage(message, messageType, details, null, null, guid);
        }

        /// <summary>
        /// The timestamp is taken here, at enqueue time, not when the message is later flushed.
        /// </summary>
        public void AddMessage(string message, ErrorEventArgs.MsgTypeEnum messageType, string details, byte[] rawBytes, string detailsTail, string guid)
        {
            var now = DateTimeOffset.Now;

            _pending.Enqueue(new MessageItem
            {
                MessageDateTicks = now.Ticks,
                MessageDate = now,
                MessageType = messageType,
                Message = message,
                GUID = guid,

                DetailsHead = details,
                RawBytes = rawBytes,
                DetailsTail = detailsTail
            });
        }

        // pulls whatever has queued up and puts it on screen in one go, called by the timer and before anything reads the grid
        public void FlushMessages()
        {
            // An idle tick with an empty queue returns here and skips the column refit.
            if (_messages == null || _pending.IsEmpty)
            {
                return;
            }

            gvMessages.BeginDataUpdate();

            // With events off, 500 queued messages cause one Reset notification from ResetBindings
            // instead of 500 separate ones.
            _messages.RaiseListChangedEvents = false;
            try
            {
                MessageItem msg;
                // Messages enqueued by other threads while this loop runs are taken in the same
                // batch.
                while (_pending.TryDequeue(out msg))
                {
                    _messages.Add(msg);
                }
            }
            finally
            {
                // In finally, so events come back even if an Add throws.
                _messages.RaiseListChangedEvents = true;
                _messages.ResetBindings();

                gvMessages.EndDataUpdate();
            }

            // Best fit sets every column width, then the date and type columns are forced back to
            // fixed widths.
            gvMessages.BestFitColumns();
            gvMessages.Columns["MessageDate"].Width = 125;
            gvMessages.Columns["MessageType"].Width = 90;

            txtStatus.Caption = $"Total messages: {_messages.Count:N0}";
        }

        /// <summary>
        /// components holds the bar manager created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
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
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MessagesForm));
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar3 = new DevExpress.XtraBars.Bar();
            txtStatus = new DevExpress.XtraBars.BarStaticItem();
            btnExportMessages = new DevExpress.XtraBars.BarButtonItem();
            btnClearMessages = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            splitMain = new DevExpress.XtraEditors.SplitContainerControl();
            gridMessages = new DevExpress.XtraGrid.GridControl();
            gvMessages = new DevExpress.XtraGrid.Views.Grid.GridView();
            txtDetails = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitMain).BeginInit();
            splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridMessages).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvMessages).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDetails.Properties).BeginInit();
            SuspendLayout();
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar3 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { txtStatus, btnExportMessages, btnClearMessages });
            barManager1.MaxItemId = 3;
            barManager1.StatusBar = bar3;
            // 
            // bar3
            // 
            bar3.BarName = "Status bar";
            bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            bar3.DockCol = 0;
            bar3.DockRow = 0;
            bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(txtStatus), new DevExpress.XtraBars.LinkPersistInfo(btnExportMessages), new DevExpress.XtraBars.LinkPersistInfo(btnClearMessages, true) });
            bar3.OptionsBar.AllowQuickCustomization = false;
            bar3.OptionsBar.DisableClose = true;
            bar3.OptionsBar.DisableCustomization = true;
            bar3.OptionsBar.DrawDragBorder = false;
            bar3.OptionsBar.DrawSizeGrip = true;
            bar3.OptionsBar.UseWholeRow = true;
            bar3.Text = "Status bar";
            // 
            // txtStatus
            // 
            txtStatus.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            txtStatus.Id = 0;
            txtStatus.Name = "txtStatus";
            txtStatus.TextAlignment = StringAlignment.Near;
            // 
            // btnExportMessages
            // 
            btnExportMessages.Caption = "Export messages";
            btnExportMessages.Enabled = false;
            btnExportMessages.Id = 1;
            btnExportMessages.Name = "btnExportMessages";
            // 
            // btnClearMessages
            // 
            btnClearMessages.Caption = "Clear messages";
            btnClearMessages.Enabled = false;
            btnClearMessages.Id = 2;
            btnClearMessages.Name = "btnClearMessages";
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new Size(784, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 430);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new Size(784, 31);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new Size(0, 430);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new Point(784, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new Size(0, 430);
            // 
            // splitMain
            // 
            splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            splitMain.Horizontal = false;
            splitMain.Location = new Point(0, 0);
            splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            splitMain.Panel1.Controls.Add(gridMessages);
            // 
            // splitMain.Panel2
            // 
            splitMain.Panel2.Controls.Add(txtDetails);
            splitMain.Panel2.Text = "Panel2";
            splitMain.Size = new Size(784, 430);
            splitMain.SplitterPosition = 293;
            splitMain.TabIndex = 4;
            splitMain.Text = "splitContainerControl1";
            // 
            // gridMessages
            // 
            gridMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            gridMessages.Location = new Point(0, 0);
            gridMessages.MainView = gvMessages;
            gridMessages.MenuManager = barManager1;
            gridMessages.Name = "gridMessages";
            gridMessages.Size = new Size(784, 293);
            gridMessages.TabIndex = 0;
            gridMessages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvMessages });
            // 
            // gvMessages
            // 
            gvMessages.Appearance.OddRow.BackColor = System.Drawing.Color.LightSkyBlue;
            gvMessages.Appearance.OddRow.Options.UseBackColor = true;
            gvMessages.GridControl = gridMessages;
            gvMessages.Name = "gvMessages";
            gvMessages.OptionsBehavior.Editable = false;
            gvMessages.OptionsBehavior.ReadOnly = true;
            gvMessages.OptionsFilter.DefaultFilterEditorView = DevExpress.XtraEditors.FilterEditorViewMode.VisualAndText;
            gvMessages.OptionsFilter.UseNewCustomFilterDialog = true;
            gvMessages.OptionsFind.SearchInPreview = true;
            gvMessages.OptionsMenu.ShowConditionalFormattingItem = true;
            gvMessages.OptionsView.EnableAppearanceOddRow = true;
            gvMessages.OptionsView.ShowAutoFilterRow = true;
            // 
            // txtDetails
            // 
            txtDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            txtDetails.Location = new Point(0, 0);
            txtDetails.MenuManager = barManager1;
            txtDetails.Name = "txtDetails";
            txtDetails.Properties.ReadOnly = true;
            txtDetails.Size = new Size(784, 132);
            txtDetails.TabIndex = 0;
            txtDetails.TabStop = false;
            // 
            // MessagesForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 461);
            Controls.Add(splitMain);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(800, 500);
            Name = "MessagesForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Messages - Double click a row to select the related node in the main window";
            Load += MessagesForm_Load;
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitMain).EndInit();
            splitMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridMessages).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvMessages).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDetails.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarStaticItem txtStatus;
        private DevExpress.XtraBars.BarButtonItem btnExportMessages;
        private DevExpress.XtraBars.BarButtonItem btnClearMessages;
        private DevExpress.XtraEditors.SplitContainerControl splitMain;
        private DevExpress.XtraEditors.MemoEdit txtDetails;
        private DevExpress.XtraGrid.GridControl gridMessages;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMessages;

        #endregion
    }

    /// <summary>
    /// One grid row. Its public properties become columns; its fields do not.
    /// </summary>
    public class MessageItem
    {
        public long MessageDateTicks { get; set; }
        public DateTimeOffset MessageDate { get; set; }
        public ErrorEventArgs.MsgTypeEnum MessageType { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Built on each read: head "Value: ", bytes {0x01, 0xAB} and tail " end" give "Value:
        /// 01-AB end". Setting it stores the value as the head and drops the bytes and the tail.
        /// </summary>
        public string Details
        {
            get
            {
                if (RawBytes != null)
                {
                    return DetailsHead + BitConverter.ToString(RawBytes) + DetailsTail;
                }

                return DetailsHead + DetailsTail;
            }
            set
            {
                DetailsHead = value;
                RawBytes = null;
                DetailsTail = null;
            }
        }

        /// <summary>
        /// Kept as fields so data binding shows only the combined Details, not these parts.
        /// </summary>
        internal string DetailsHead;
        internal byte[] RawBytes;
        internal string DetailsTail;

        /// <summary>
        /// Passed as text to MainForm.SelectTreeNodeByInternalID when the row is double-clicked.
        /// </summary>
        public string GUID { get; set; }

    }
}

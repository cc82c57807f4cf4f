/*
 * Shows an options dialog that reads saved settings into editor controls and writes them back. On
 * Load, values come from Main.Settings as strings, with booleans parsed by bool.Parse, and the
 * event handlers are attached. Save checks the date/time format first, then writes each setting,
 * updates ShellBag.ShowHexInString and closes with SaveOK true. Cancel closes with SaveOK false
 * but still stores the trimmed email. A preview label follows the format text as it is edited.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ExtensionBlocks;

namespace ShellBagsExplorer2.Forms
{
    public class Options : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private CheckEdit ckShowParentNodesOnFilter;
        private CheckEdit ckAutoSizeGridColumns;
        private TextEdit txtDefaultDateTimeFormat;
        private LabelControl labelControl1;
        private LabelControl lblDatetimePreview;
        private LabelControl labelControl2;
        private DevExpress.XtraScheduler.UI.TimeZoneEdit tzDefault;
        private SimpleButton btnSave;
        private SimpleButton btnCancel;
        private HyperlinkLabelControl lblDateTimeExamples;
        private CheckEdit ckSubmitUnknown;
        private CheckEdit ckShowHexInString;
        private LabelControl labelControl3;
        private TextEdit txtEmail;
        private CheckEdit ckUseCsv;

        public Options()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from designer serialization. It is set to true only after Save has passed
        /// validation and written every setting.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SaveOK { get; private set; }

        /// <summary>
        /// A format is valid only if both calls succeed: formatting the current time with it, and
        /// formatting with a version where seconds get ".fff" added. For example, "HH:mm:ss" is
        /// also tried as "HH:mm:ss.fff". Both results are thrown away. A null format returns false,
        /// and a FormatException turns into false.
        /// </summary>
        public static bool IsValidDateTimeFormat(string format)
        {
            if (format == null) return false;
            try
            {
                var dt = DateTimeOffset.Now;
                dt.ToString(format);
                // Because ":ss" comes first in the alternation, ":ss" becomes ":ss.fff" instead of
                // ":s.fffs". Every match in the string is replaced.
                dt.ToString(Regex.Replace(format, "(:ss|:s)", "$1.fff"));
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Shows the current time in the typed format, or a fixed message if IsValidDateTimeFormat
        /// rejects the format.
        /// </summary>
        private void UpdateDateTimePreview()
        {
            var fmt = txtDefaultDateTimeFormat.Text;
            lblDatetimePreview.Text = IsValidDateTimeFormat(fmt)
                ? "Preview: " + DateTimeOffset.Now.ToString(fmt)
                : "Preview: (invalid format)";
        }

        private void Options_Load(object sender, EventArgs e)
        {
            tzDefault.EditValue = Main.Settings.GetSetting("TimeZone", "UTC");
            // bool.Parse accepts "true" and "false" in any case. Save writes either the literals
            // or bool.ToString output, so both read back.
            ckShowParentNodesOnFilter.Checked = bool.Parse(Main.Settings.GetSetting("showParentOnFilter", "false"));
            bool columnAutoWidth = bool.Parse(Main.Settings.GetSetting("ColumnAutoWidth", "false"));

            ckShowHexInString.Checked = ShellBag.ShowHexInString;

            // The setting is inverted: a checked box means ColumnAutoWidth is false. Save negates
            // it again when writing.
            ckAutoSizeGridColumns.Checked = !columnAutoWidth;

            // The handler is attached before Text is assigned so that the assignment refreshes the
            // preview. The explicit call below covers a stored value equal to the designer
            // default, where the text does not change.
            txtDefaultDateTimeFormat.TextChanged += (ss, ee) => UpdateDateTimePreview();
            txtDefaultDateTimeFormat.Text = Main.Settings.GetSetting("DateTimeFormat", "yyyy-MM-dd HH:mm:ss");
            UpdateDateTimePreview();

            ckSubmitUnknown.Checked = bool.Parse(Main.Settings.GetSetting("SubmitUnknown", "true"));
            // Any stored value other than "csv" leaves the box unchecked, and Save then writes
            // "tsv".
            ckUseCsv.Checked = Main.Settings.GetSetting("exportExt", "csv") == "csv";

            txtEmail.Text = Main.Settings.GetSetting("Email", "");

            if (txtEmail.Text.Length == 0)
            {
                txtEmail.Select();
                txtEmail.Focus();
            }

            // IgnorePatternWhitespace makes the regex skip the line break and tab before "@".
            // Empty text fails the match, so leaving an empty box also shows the error. If the
            // regex throws ArgumentException, valid stays false. Focus is then sent back to the
            // box.
            txtEmail.Leave += (ss, ee) =>
            {
                bool valid = false;
                try
                {
                    valid = Regex.IsMatch(txtEmail.Text.Trim(),
                        @"\A[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*
		@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\z",
                        RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
                }
                catch (ArgumentException)
                {
                }

                if (!valid)
                {
                    XtraMessageBox.Show("Please check the email address as it does not appear to be valid",
                    "Email format invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    txtEmail.Select();
                    txtEmail.Focus();
                }
            };

            // Unchecking asks for confirmation with No as the default button. Any answer but Yes
            // checks the box again. That raises this event once more, but with Checked true, so no
            // second prompt appears.
            ckSubmitUnknown.CheckedChanged += (ss, ee) =>
            {
                if (ckSubmitUnknown.Checked == false)
                {
                    var result = XtraMessageBox.Show(
                                          @"Sharing is a vital part of the forensics community.
No identifiable information is sent other than the raw bytes that make up the unknown information.
This helps everyone in that new information is documented and included.

Please consider sharing!",
                        "Confirm selection", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2);

                    if (result != DialogResult.Yes)
                    {
                        ckSubmitUnknown.Checked = true;
                    }
                }
            };

            lblDateTimeExamples.MouseClick += (ss, ee) =>
            {
                try
                {
                    // Opens the link through the shell, and any failure is ignored.
                    Process.Start(
                        new ProcessStartInfo
                        {
                            FileName =
                                "https://msdn.microsoft.com/en-us/library/8kb3ddd4(v=vs.110).aspx",
                            UseShellExecute = true
                        });
                }
                catch (Exception)
                {
                }
            };

            btnSave.Click += (ss, ee) =>
            {
                // An invalid format stops the save before any setting is written, so settings are
                // never left half updated.
                if (IsValidDateTimeFormat(txtDefaultDateTimeFormat.Text) == false)
                {
                    XtraMessageBox.Show(
                        $"'{txtDefaultDateTimeFormat.Text}' is not a valid date/time format. Correct it, or Cancel to keep the current one.",
                        "Invalid date/time format", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtDefaultDateTimeFormat.Focus();
                    return;
                }

                // This comparison must come before the TimeZone write below, or it would always
                // see the new value.
                if (Main.Settings.GetSetting("TimeZone", "UTC") != tzDefault.EditValue.ToString())
                {
                    XtraMessageBox.Show("Be sure to reload ShellBag data to reflect new timezone!",
                        "Timezone changed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                Main.Settings.SetSetting("TimeZone", tzDefault.EditValue.ToString());

                if (ckShowParentNodesOnFilter.Checked)
                {
                    Main.Settings.SetSetting("showParentOnFilter", "true");
                }
                else
                {
                    Main.Settings.SetSetting("showParentOnFilter", "false");
                }

                Main.Settings.SetSetting("ColumnAutoWidth", (!ckAutoSizeGridColumns.Checked).ToString());

                Main.Settings.SetSetting("Email", txtEmail.Text.Trim());
                Main.Settings.SetSetting("DateTimeFormat", txtDefaultDateTimeFormat.Text);
                Main.Settings.SetSetting("SubmitUnknown", ckSubmitUnknown.Checked.ToString());
                // Sets the static flag directly and does not store it through Main.Settings.
                ShellBag.ShowHexInString = ckShowHexInString.Checked;

                if (ckUseCsv.Checked)
                {
                    Main.Settings.SetSetting("exportExt", "csv");
                }
                else
                {
                    Main.Settings.SetSetting("exportExt", "tsv");
                }

                SaveOK = true;
                Close();
            };

            // The designer makes this the form's CancelButton, so pressing Escape also runs this
            // handler and stores the email.
            btnCancel.Click += (ss, ee) =>
            {
                //save email
                Main.Settings.SetSetting("Email", txtEmail.Text.Trim());
                SaveOK = false;
                Close();
            };
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and their tooltips between BeginInit and EndInit calls. It sets Save
        /// as AcceptButton and Cancel as CancelButton, and wires Options_Load.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem8 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem9 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem10 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem11 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem24 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem25 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem26 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem27 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Options));
            this.ckShowParentNodesOnFilter = new DevExpress.XtraEditors.CheckEdit();
            this.ckAutoSizeGridColumns = new DevExpress.XtraEditors.CheckEdit();
            this.txtDefaultDateTimeFormat = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblDatetimePreview = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tzDefault = new DevExpress.XtraScheduler.UI.TimeZoneEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblDateTimeExamples = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.ckSubmitUnknown = new DevExpress.XtraEditors.CheckEdit();
            this.ckShowHexInString = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.ckUseCsv = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ckShowParentNodesOnFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAutoSizeGridColumns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultDateTimeFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tzDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckSubmitUnknown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckShowHexInString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckUseCsv.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ckShowParentNodesOnFilter
            // 
            this.ckShowParentNodesOnFilter.Location = new System.Drawing.Point(12, 12);
            this.ckShowParentNodesOnFilter.Name = "ckShowParentNodesOnFilter";
            this.ckShowParentNodesOnFilter.Properties.Caption = "Show parent tree nodes when filtering";
            this.ckShowParentNodesOnFilter.Size = new System.Drawing.Size(240, 19);
            toolTipTitleItem15.Text = "Show parent tree nodes when filtering";
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = "When checked, parent nodes of nodes matching the filter will be displayed. ";
            toolTipTitleItem16.LeftIndent = 6;
            toolTipTitleItem16.Text = "When unchecked, only matching nodes are displayed.";
            superToolTip2.Items.Add(toolTipTitleItem15);
            superToolTip2.Items.Add(toolTipItem15);
            superToolTip2.Items.Add(toolTipSeparatorItem8);
            superToolTip2.Items.Add(toolTipTitleItem16);
            this.ckShowParentNodesOnFilter.SuperTip = superToolTip2;
            this.ckShowParentNodesOnFilter.TabIndex = 0;
            // 
            // ckAutoSizeGridColumns
            // 
            this.ckAutoSizeGridColumns.EditValue = true;
            this.ckAutoSizeGridColumns.Location = new System.Drawing.Point(12, 37);
            this.ckAutoSizeGridColumns.Name = "ckAutoSizeGridColumns";
            this.ckAutoSizeGridColumns.Properties.Caption = "Show horizontal scrollbar on grid";
            this.ckAutoSizeGridColumns.Size = new System.Drawing.Size(240, 19);
            toolTipTitleItem17.Text = "Show horizontal scrollbar on grid";
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = "When checked, all columns in the grid will be resized to display the widest text " +
                "contained in each column.";
            toolTipTitleItem18.LeftIndent = 6;
            toolTipTitleItem18.Text = "When unchecked, columns are autosized, but this can lead to data not being displa" +
                "yed due to column width.";
            superToolTip3.Items.Add(toolTipTitleItem17);
            superToolTip3.Items.Add(toolTipItem16);
            superToolTip3.Items.Add(toolTipSeparatorItem9);
            superToolTip3.Items.Add(toolTipTitleItem18);
            this.ckAutoSizeGridColumns.SuperTip = superToolTip3;
            this.ckAutoSizeGridColumns.TabIndex = 1;
            // 
            // txtDefaultDateTimeFormat
            // 
            this.txtDefaultDateTimeFormat.EditValue = "yyyy-MM-dd HH:mm:ss";
            this.txtDefaultDateTimeFormat.Location = new System.Drawing.Point(114, 121);
            this.txtDefaultDateTimeFormat.Name = "txtDefaultDateTimeFormat";
            this.txtDefaultDateTimeFormat.Size = new System.Drawing.Size(200, 20);
            toolTipTitleItem19.Text = "Default DateTime format";
            toolTipItem17.LeftIndent = 6;
            toolTipItem17.Text = "The format string to use for displaying timestamps";
            superToolTip4.Items.Add(toolTipTitleItem19);
            superToolTip4.Items.Add(toolTipItem17);
            this.txtDefaultDateTimeFormat.SuperTip = superToolTip4;
            this.txtDefaultDateTimeFormat.TabIndex = 5;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 124);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(80, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "DateTime format";
            // 
            // lblDatetimePreview
            // 
            this.lblDatetimePreview.Location = new System.Drawing.Point(114, 147);
            this.lblDatetimePreview.Name = "lblDatetimePreview";
            this.lblDatetimePreview.Size = new System.Drawing.Size(128, 13);
            this.lblDatetimePreview.TabIndex = 4;
            this.lblDatetimePreview.Text = "Preview: <Show preview>";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(11, 181);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(84, 13);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "Default time zone";
            // 
            // tzDefault
            // 
            this.tzDefault.Location = new System.Drawing.Point(114, 178);
            this.tzDefault.Name = "tzDefault";
            this.tzDefault.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tzDefault.Size = new System.Drawing.Size(355, 20);
            toolTipTitleItem20.Text = "Default time zone";
            toolTipItem18.LeftIndent = 6;
            toolTipItem18.Text = "The default timez one to display timestamps";
            toolTipTitleItem21.LeftIndent = 6;
            toolTipTitleItem21.Text = "Default is UTC";
            superToolTip5.Items.Add(toolTipTitleItem20);
            superToolTip5.Items.Add(toolTipItem18);
            superToolTip5.Items.Add(toolTipSeparatorItem10);
            superToolTip5.Items.Add(toolTipTitleItem21);
            this.tzDefault.SuperTip = superToolTip5;
            this.tzDefault.TabIndex = 7;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(313, 286);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(394, 286);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            // 
            // lblDateTimeExamples
            // 
            this.lblDateTimeExamples.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDateTimeExamples.Location = new System.Drawing.Point(320, 124);
            this.lblDateTimeExamples.Name = "lblDateTimeExamples";
            this.lblDateTimeExamples.Size = new System.Drawing.Size(86, 13);
            this.lblDateTimeExamples.TabIndex = 6;
            this.lblDateTimeExamples.Text = "Click for examples";
            // 
            // ckSubmitUnknown
            // 
            this.ckSubmitUnknown.EditValue = true;
            this.ckSubmitUnknown.Location = new System.Drawing.Point(12, 261);
            this.ckSubmitUnknown.Name = "ckSubmitUnknown";
            this.ckSubmitUnknown.Properties.Caption = "Automatically submit unknown GUIDs and Shell IDs";
            this.ckSubmitUnknown.Size = new System.Drawing.Size(355, 19);
            toolTipTitleItem22.Text = "Automatically submit unknown GUIDs and Shell IDs";
            toolTipItem19.LeftIndent = 6;
            toolTipItem19.Text = "When checked, unknown GUIDs and Shell IDs will be automatically submitted to Jord" +
                "an Blake for research and inclusion into future releases";
            toolTipTitleItem23.LeftIndent = 6;
            toolTipTitleItem23.Text = "No identifying information is gathered, only the raw bytes that make up the unkno" +
                "wn information. Please share!";
            superToolTip6.Items.Add(toolTipTitleItem22);
            superToolTip6.Items.Add(toolTipItem19);
            superToolTip6.Items.Add(toolTipSeparatorItem11);
            superToolTip6.Items.Add(toolTipTitleItem23);
            this.ckSubmitUnknown.SuperTip = superToolTip6;
            this.ckSubmitUnknown.TabIndex = 9;
            // 
            // ckShowHexInString
            // 
            this.ckShowHexInString.EditValue = true;
            this.ckShowHexInString.Location = new System.Drawing.Point(12, 62);
            this.ckShowHexInString.Name = "ckShowHexInString";
            this.ckShowHexInString.Properties.Caption = "Show hexadecimal value in Details pane";
            this.ckShowHexInString.Size = new System.Drawing.Size(240, 19);
            toolTipTitleItem24.Text = "Show hexadecimal value in Details pane";
            toolTipItem20.LeftIndent = 6;
            toolTipItem20.Text = "When checked, a hyphen separated list of hex values for the selected shellbag wil" +
                "l be displayed in the Details pane";
            superToolTip7.Items.Add(toolTipTitleItem24);
            superToolTip7.Items.Add(toolTipItem20);
            this.ckShowHexInString.SuperTip = superToolTip7;
            this.ckShowHexInString.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(11, 227);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(65, 13);
            this.labelControl3.TabIndex = 11;
            this.labelControl3.Text = "Email address";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(114, 220);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(355, 20);
            toolTipTitleItem25.Text = "Email address";
            toolTipItem21.LeftIndent = 6;
            toolTipItem21.Text = "Enter a valid email address";
            toolTipTitleItem26.LeftIndent = 6;
            toolTipTitleItem26.Text = "This email address will be used by the developer to make contact about any errors" +
                " submitted";
            superToolTip8.Items.Add(toolTipTitleItem25);
            superToolTip8.Items.Add(toolTipItem21);
            superToolTip8.Items.Add(toolTipTitleItem26);
            this.txtEmail.SuperTip = superToolTip8;
            this.txtEmail.TabIndex = 8;
            // 
            // ckUseCsv
            // 
            this.ckUseCsv.Location = new System.Drawing.Point(12, 87);
            this.ckUseCsv.Name = "ckUseCsv";
            this.ckUseCsv.Properties.Caption = "Use CSV separator";
            this.ckUseCsv.Size = new System.Drawing.Size(240, 19);
            toolTipTitleItem27.Text = "Use CSV separator";
            toolTipItem22.LeftIndent = 6;
            toolTipItem22.Text = "Use comma separator (vs. tab) when exporting";
            superToolTip9.Items.Add(toolTipTitleItem27);
            superToolTip9.Items.Add(toolTipItem22);
            this.ckUseCsv.SuperTip = superToolTip9;
            this.ckUseCsv.TabIndex = 3;
            // 
            // Options
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 316);
            this.Controls.Add(this.ckUseCsv);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.ckShowHexInString);
            this.Controls.Add(this.ckSubmitUnknown);
            this.Controls.Add(this.lblDateTimeExamples);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tzDefault);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.lblDatetimePreview);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtDefaultDateTimeFormat);
            this.Controls.Add(this.ckAutoSizeGridColumns);
            this.Controls.Add(this.ckShowParentNodesOnFilter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.Options_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ckShowParentNodesOnFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAutoSizeGridColumns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultDateTimeFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tzDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckSubmitUnknown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckShowHexInString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckUseCsv.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}

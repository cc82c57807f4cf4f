namespace ShellBagsExplorer2.Forms
{
    partial class Legend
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Legend));
            this.sharedImageCollection1 = new DevExpress.Utils.SharedImageCollection(this.components);
            this.imageListBoxControl1 = new DevExpress.XtraEditors.ImageListBoxControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.sharedImageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharedImageCollection1.ImageSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // sharedImageCollection1
            // 
            this.sharedImageCollection1.ImageSource.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("sharedImageCollection1.ImageSource.ImageStream")));
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(0, "exporttoxlsx_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(1, "exporttocsv_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(2, "exporttotxt_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(3, "close_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(4, "drilldown_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(5, "export_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(6, "Registry64.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(7, "RegistryConfigure64.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(8, "pielabelstooltips_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(9, "time_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(10, "additem_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(11, "removeitem_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(12, "index_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(13, "Backup");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(14, "CdBurn");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(15, "Delete");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(16, "Directory");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(17, "DirectoryHyperV");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(18, "DownArrow");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(19, "File");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(20, "ControlPanelCategory");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(21, "GUID");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(22, "ParseError");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(23, "Network");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(24, "MTP");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(25, "NoAssignedIcon");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(26, "User");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(27, "History");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(28, "Unknown");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(29, "URI_FTP");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(30, "Zip");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(31, "DriveLetter");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(32, "Variable");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(33, "Desktop");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(34, "ParseError");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(35, "customization_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(36, "defaultmap_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(37, "info_16x16.png");
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(38, "chartsshowlegend_16x16.png");
            this.sharedImageCollection1.ImageSource.InsertGalleryImage("palette_16x16.png", "images/miscellaneous/palette_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/miscellaneous/palette_16x16.png"), 39);
            this.sharedImageCollection1.ImageSource.Images.SetKeyName(39, "palette_16x16.png");
            this.sharedImageCollection1.ParentControl = this;
            // 
            // imageListBoxControl1
            // 
            this.imageListBoxControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.imageListBoxControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.imageListBoxControl1.ImageList = this.sharedImageCollection1;
            this.imageListBoxControl1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageListBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "Desktop: Represents the root ShellBag", 33),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "Variable: Can contain several different kinds of data", 32),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "Drive letter", 31),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "Archive", 30),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "FTP URI: Contains FTP related information", 29),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "Unknown: This ShellBag type is not known", 28),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "History", 27),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "User", 26),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "Not assigned: This ShellBag type has no assigned icon", 25),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "MTP device", 24),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "Network", 23),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "Parse error: SBE did not parse this ShellBag", 22),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "GUID: Maps to a human readable name", 21),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "Control Panel category", 20),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "File", 19),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "Hyper-V resource", 17),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "Directory", 16),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "Optical media", 14),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "Backup", 13)});
            this.imageListBoxControl1.Location = new System.Drawing.Point(0, 0);
            this.imageListBoxControl1.Name = "imageListBoxControl1";
            this.imageListBoxControl1.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.imageListBoxControl1.Size = new System.Drawing.Size(402, 355);
            this.imageListBoxControl1.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(13, 363);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(251, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Recovered ShellBag (i.e. deleted key/value) ";
            // 
            // Legend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 389);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.imageListBoxControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Legend";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Legend";
            this.Load += new System.EventHandler(Legend_Load);
            ((System.ComponentModel.ISupportInitialize)(this.sharedImageCollection1.ImageSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharedImageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.Utils.SharedImageCollection sharedImageCollection1;
        private DevExpress.XtraEditors.ImageListBoxControl imageListBoxControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;

    }
}

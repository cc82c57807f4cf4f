// Stand-in for DevExpress (served by no registry here), built on Windows Forms: only the types and
// members that the program calls. Forms, editors, labels, buttons, message boxes and the splitter.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum FilterEditorViewMode
    {
        Visual,
        VisualAndText
    }

    public class XtraForm : Form
    {
        private bool _loading;

        protected override void OnLoad(EventArgs e)
        {
            _loading = true;
            base.OnLoad(e);
            _loading = false;
        }

        /// <summary>A location set in Load stands, as on Windows: Mono would centre the form after Load.</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (_loading && (specified & BoundsSpecified.Location) != 0) StartPosition = FormStartPosition.Manual;
            base.SetBoundsCore(x, y, width, height, specified);
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(text, caption, buttons, icon);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton) =>
            MessageBox.Show(text, caption, buttons, icon, defaultButton);
    }

    public class CheckEdit : CheckBox
    {
        private SuperToolTip _superTip;

        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }

        public object EditValue
        {
            get => Checked;
            set => Checked = Convert.ToBoolean(value);
        }

        public SuperToolTip SuperTip
        {
            get => _superTip;
            set => ToolTipController.DefaultController.SetSuperTip(this, _superTip = value);
        }
    }

    public class TextEdit : TextBox
    {
        private SuperToolTip _superTip;

        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get; }
        public BarManager MenuManager { get; set; }

        public object EditValue
        {
            get => Text;
            set => Text = value?.ToString();
        }

        public SuperToolTip SuperTip
        {
            get => _superTip;
            set => ToolTipController.DefaultController.SetSuperTip(this, _superTip = value);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>
        /// Appearance is copied to the label once, when it is created. DevExpress also applies
        /// later changes to Appearance.
        /// </summary>
        protected override void OnCreateControl()
        {
            Appearance.ApplyTo(this);
            base.OnCreateControl();
        }
    }

    public class HyperlinkLabelControl : LabelControl
    {
        /// <summary>
        /// Only the look of a link: this stub has no HyperlinkClick event, which DevExpress raises
        /// on a click.
        /// </summary>
        public HyperlinkLabelControl()
        {
            ForeColor = Color.Blue;
            Font = new Font(Font, FontStyle.Underline);
        }
    }

    public class SimpleButton : Button
    {
    }

    /// <summary>A list whose items show the image of their ImageIndex from ImageList.</summary>
    public class ImageListBoxControl : ListBox, ISupportInitialize
    {
        public ImageListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 18;
        }

        public SharedImageCollection ImageList { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Items.Count) return;
            var item = (ImageListBoxItem)Items[e.Index];
            var images = ImageList?.ImageSource.Images;
            if (images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Count)
            {
                using (var image = images[item.ImageIndex])
                {
                    e.Graphics.DrawImage(image, e.Bounds.X + 1, e.Bounds.Y + 1);
                }
            }

            TextRenderer.DrawText(e.Graphics, item.Description, e.Font, new Point(e.Bounds.X + 20, e.Bounds.Y + 2), e.ForeColor);
        }

        public void BeginInit() => BeginUpdate();

        public void EndInit() => EndUpdate();
    }

    /// <summary>
    /// Two panels; Horizontal=false puts Panel1 above Panel2. Panel1 keeps its size, and a
    /// SplitterPosition that does not fit yet is taken up as soon as the control is large enough.
    /// </summary>
    public class SplitContainerControl : SplitContainer
    {
        private int _wanted = -1;
        private bool _applying;

        public SplitContainerControl()
        {
            FixedPanel = FixedPanel.Panel1;
            SplitterMoved += (s, e) =>
            {
                if (!_applying) _wanted = -1;
            };
        }

        public bool Horizontal
        {
            get => Orientation == Orientation.Vertical;
            set => Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
        }

        public int SplitterPosition
        {
            get => SplitterDistance;
            set
            {
                _wanted = value;
                ApplyPosition();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyPosition();
        }

        private void ApplyPosition()
        {
            var room = (Horizontal ? Width : Height) - Panel2MinSize - SplitterWidth;
            if (_wanted < 0 || room < Panel1MinSize) return;
            _applying = true;
            SplitterDistance = Math.Max(Panel1MinSize, Math.Min(_wanted, room));
            _applying = false;
            if (SplitterDistance == _wanted) _wanted = -1;
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }

    public class ImageListBoxItem
    {
        public ImageListBoxItem(object value, string description, int imageIndex)
        {
            Value = value;
            Description = description;
            ImageIndex = imageIndex;
        }

        public object Value { get; }
        public string Description { get; }
        public int ImageIndex { get; }

        public override string ToString() => Description;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>An editor's settings; its BeginInit and EndInit hold the editor's layout.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        protected internal RepositoryItem(Control owner)
        {
            Owner = owner;
        }

        protected Control Owner { get; }

        public void BeginInit() => Owner.SuspendLayout();

        public void EndInit() => Owner.ResumeLayout();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        internal RepositoryItemCheckEdit(Control owner) : base(owner)
        {
        }

        public string Caption
        {
            get => Owner.Text;
            set => Owner.Text = value;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        internal RepositoryItemTextEdit(Control owner) : base(owner)
        {
        }

        public bool ReadOnly
        {
            get => ((TextBoxBase)Owner).ReadOnly;
            set => ((TextBoxBase)Owner).ReadOnly = value;
        }
    }

    /// <summary>The combo box's own drop-down button is its Combo button.</summary>
    public class RepositoryItemTimeZone : RepositoryItem
    {
        internal RepositoryItemTimeZone(Control owner) : base(owner)
        {
        }

        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }
}

namespace DevExpress.XtraScheduler.UI
{
    /// <summary>Lists this machine's time zones by id; EditValue is the chosen id.</summary>
    public class TimeZoneEdit : ComboBox
    {
        private object _editValue;
        private SuperToolTip _superTip;

        public TimeZoneEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemTimeZone(this);
            Items.AddRange(TimeZoneInfo.GetSystemTimeZones().Select(z => z.Id).Prepend(TimeZoneInfo.Utc.Id).Distinct().ToArray<object>());
            SelectedIndexChanged += (s, e) => _editValue = SelectedItem;
        }

        public RepositoryItemTimeZone Properties { get; }

        public object EditValue
        {
            get => _editValue;
            set
            {
                SelectedItem = value;
                _editValue = value;
            }
        }

        public SuperToolTip SuperTip
        {
            get => _superTip;
            set => ToolTipController.DefaultController.SetSuperTip(this, _superTip = value);
        }
    }
}

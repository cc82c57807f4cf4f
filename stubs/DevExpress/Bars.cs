// Stand-in for DevExpress (served by no registry here), built on Windows Forms: only the types and
// members that the program calls. Bars of buttons and static text, shown as tool strips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarCanDockStyle
    {
        Top,
        Bottom
    }

    /// <summary>The values match DockStyle's for the same side.</summary>
    public enum BarDockStyle
    {
        Top = (int)DockStyle.Top,
        Bottom = (int)DockStyle.Bottom
    }

    public enum BarStaticItemSize
    {
        Content,
        Spring
    }

    /// <summary>On EndInit, puts each bar's items into the dock control on the bar's side.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public Form Form { get; set; }
        public int MaxItemId { get; set; }
        public Bar StatusBar { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            foreach (var bar in Bars)
            {
                // Bars cannot be moved by the user here, and only DrawSizeGrip of OptionsBar is
                // read. DevExpress lets the user drag bars by default.
                var strip = bar == StatusBar
                    ? new StatusStrip { SizingGrip = bar.OptionsBar.DrawSizeGrip }
                    : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                strip.Dock = DockStyle.Fill;
                strip.Text = bar.Text;
                foreach (var link in bar.LinksPersistInfo)
                {
                    if (link.BeginGroup) strip.Items.Add(new ToolStripSeparator());
                    strip.Items.Add(link.Item.CreateLink());
                }

                var dock = DockControls.First(d => d.Dock == (DockStyle)bar.DockStyle);
                dock.Controls.Add(strip);
                dock.Height = strip.PreferredSize.Height;
            }
        }
    }

    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    public class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool DrawSizeGrip { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public string Text { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public OptionsBar OptionsBar { get; } = new OptionsBar();
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item, bool beginGroup = false)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    /// <summary>Caption and Enabled follow through to every strip item that shows this item.</summary>
    public abstract class BarItem : Component
    {
        private readonly List<ToolStripItem> _links = new List<ToolStripItem>();
        private string _caption;
        private bool _enabled = true;

        public int Id { get; set; }
        public string Name { get; set; }

        public string Caption
        {
            get => _caption;
            set
            {
                _caption = value;
                _links.ForEach(l => l.Text = value);
            }
        }

        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                _links.ForEach(l => l.Enabled = value);
            }
        }

        /// <summary>
        /// A plain EventHandler here. DevExpress passes ItemClickEventArgs, whose Item is the
        /// clicked item.
        /// </summary>
        public event EventHandler ItemClick;

        internal ToolStripItem CreateLink()
        {
            var link = NewLink();
            link.Name = Name;
            link.Text = _caption;
            link.Enabled = _enabled;
            link.Click += (s, e) => ItemClick?.Invoke(this, e);
            _links.Add(link);
            return link;
        }

        protected abstract ToolStripItem NewLink();
    }

    public class BarButtonItem : BarItem
    {
        protected override ToolStripItem NewLink() => new ToolStripButton();
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; }
        public StringAlignment TextAlignment { get; set; }

        protected override ToolStripItem NewLink() => new ToolStripStatusLabel
        {
            Spring = AutoSize == BarStaticItemSize.Spring,
            TextAlign = TextAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft
                : TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleRight
        };
    }
}

// Stand-in for DevExpress (served by no registry here), built on Windows Forms: only the types and
// members that the program calls. Images, tooltips, appearances and display formats.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum FormatType
    {
        None,
        DateTime
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }

        public string Format(object value)
        {
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable formattable)
            {
                return formattable.ToString(FormatString, CultureInfo.CurrentCulture);
            }

            return value?.ToString() ?? string.Empty;
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();

        internal void ApplyTo(Control control)
        {
            if (Options.UseFont && Font != null) control.Font = Font;
            if (Options.UseForeColor) control.ForeColor = ForeColor;
            if (Options.UseBackColor) control.BackColor = BackColor;
        }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public int LeftIndent { get; set; }

        internal virtual string Line => new string(' ', LeftIndent / 3) + Text;
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class ToolTipSeparatorItem : ToolTipItem
    {
        internal override string Line => string.Empty;
    }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();

        public override string ToString() => string.Join(Environment.NewLine, Items.Select(i => i.Line));
    }

    /// <summary>Shows each control's SuperTip as its tooltip.</summary>
    public class ToolTipController : ToolTip
    {
        public static ToolTipController DefaultController { get; } = new ToolTipController { ShowAlways = true };

        internal void SetSuperTip(Control control, SuperToolTip superTip) => SetToolTip(control, superTip?.ToString());
    }

    /// <summary>A strip of square images side by side, as a form's resources keep it.</summary>
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(Stream stream)
        {
            using (var strip = Image.FromStream(stream))
            {
                var side = strip.Height;
                Images = Enumerable.Range(0, strip.Width / side).Select(i =>
                {
                    var image = new Bitmap(side, side);
                    using (var g = Graphics.FromImage(image))
                    {
                        g.DrawImage(strip, new Rectangle(0, 0, side, side), new Rectangle(i * side, 0, side, side), GraphicsUnit.Pixel);
                    }

                    return (Image)image;
                }).ToArray();
            }
        }

        public Image[] Images { get; }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageList _list = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        private ImageCollectionStreamer _imageStream;

        public ImageList.ImageCollection Images => _list.Images;

        public ImageCollectionStreamer ImageStream
        {
            get => _imageStream;
            set
            {
                _imageStream = value;
                Images.Clear();
                Images.AddRange(value.Images);
            }
        }

        public void InsertGalleryImage(string name, string path, Image image, int index)
        {
            var entries = Enumerable.Range(0, Images.Count).Select(i => (key: Images.Keys[i], image: Images[i])).ToList();
            entries.Insert(index, (name, image));
            Images.Clear();
            foreach (var entry in entries)
            {
                Images.Add(entry.key ?? string.Empty, entry.image);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SharedImageCollection : Component, ISupportInitialize
    {
        public SharedImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public ImageCollection ImageSource { get; } = new ImageCollection();
        public Control ParentControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.Images
{
    public class ImageResourceCache
    {
        public static ImageResourceCache Default { get; } = new ImageResourceCache();

        /// <summary>The gallery's art is missing here: each image is a blank 16x16 placeholder.</summary>
        public Image GetImage(string path) => new Bitmap(16, 16);
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using MiniExcelLibs;
using ShellBagsExplorer2.Forms;
using Xunit;
using MsgType = ShellBagsExplorer.ErrorEventArgs.MsgTypeEnum;

namespace Security.Tests
{
    public class MessagesFormTests
    {
        private readonly string _settingsPath = Ui.NewSettings();

        private static BindingList<MessageItem> Messages(MessagesForm form) => Ui.Field<BindingList<MessageItem>>(form, "_messages");

        private static DataGridView Grid(MessagesForm form) => Ui.All(form).OfType<DataGridView>().Single();

        /// <summary>Makes the data row with this handle the focused one, as a click on it would.</summary>
        private static void Focus(MessagesForm form, int handle)
        {
            var grid = Grid(form);
            grid.CurrentCell = grid.Rows[handle + 1].Cells[0];
            Ui.Pump();
        }

        private static void OnAnotherThread(ThreadStart action)
        {
            var thread = new Thread(action);
            thread.Start();
            thread.Join();
        }

        private static MessagesForm ShowWithTwoMessages()
        {
            var form = new MessagesForm { DateTimeFormat = "dd.MM.yyyy HH:mm" };
            form.AddMessage("first", MsgType.Info, "plain details", "g1");
            form.AddMessage("second one", MsgType.Warning, "Raw: ", new byte[] { 0x0A, 0xFF }, " (end)", "g2");
            return Ui.Show(form);
        }

        [Fact]
        public void MessagesFromAnyThreadShowWhenTheWindowOpensOnTheNextTickOrAtAFlush()
        {
            var form = new MessagesForm { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            OnAnotherThread(() => form.AddMessage("before opening", MsgType.Info, "d", "g1"));
            Ui.Show(form);
            Assert.Equal(new[] { "before opening" }, Messages(form).Select(m => m.Message).ToArray());

            OnAnotherThread(() => form.AddMessage("from a worker", MsgType.Warning, "d", new byte[] { 1 }, null, "g2"));
            Assert.Single(Messages(form));
            Ui.Pump(400);
            Assert.Equal(2, Messages(form).Count);

            form.AddMessage("flushed", MsgType.Error, "d", "g3");
            form.FlushMessages();
            Assert.Equal(3, Messages(form).Count);
            Assert.Equal(4, Grid(form).RowCount);
            form.Dispose();
        }

        [Fact]
        public void GridShowsThreeColumnsInTheGivenDateFormatWithBlueOddRowsAndContainsFilters()
        {
            var form = ShowWithTwoMessages();
            var grid = Grid(form);
            var view = Ui.Field<GridView>(form, "gvMessages");

            Assert.Equal(new[] { "MessageDate", "MessageType", "Message" }, grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name).ToArray());
            Assert.Equal(Messages(form)[0].MessageDate.ToString("dd.MM.yyyy HH:mm"), grid.Rows[1].Cells["MessageDate"].Value);
            view.ShowCustomization();
            Assert.Equal(new object[] { "MessageDate", "MessageType", "Message" }, Ui.All(view.CustomizationForm).OfType<CheckedListBox>().Single().Items.Cast<object>().ToArray());

            using (var picture = new Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(picture, new Rectangle(Point.Empty, grid.Size));
                var rowY = grid.GetRowDisplayRectangle(2, false).Top + 5;
                Assert.Equal(Color.LightSkyBlue.ToArgb(), picture.GetPixel(grid.Columns[0].Width + 5, rowY).ToArgb());
                Assert.NotEqual(Color.LightSkyBlue.ToArgb(), picture.GetPixel(grid.Columns[0].Width + 5, grid.GetRowDisplayRectangle(1, false).Top + 5).ToArgb());
            }

            grid.CurrentCell = grid.Rows[0].Cells["Message"];
            grid.BeginEdit(false);
            grid.EditingControl.Text = "one";
            grid.EndEdit();
            Ui.Pump();
            Assert.Equal(2, grid.RowCount);
            Assert.Equal("second one", grid.Rows[1].Cells["Message"].Value);
            form.Dispose();
        }

        [Fact]
        public void StatusBarCountsTheMessagesAndExportAndClearAreEnabledOnlyWithRows()
        {
            var form = Ui.Show(new MessagesForm { DateTimeFormat = "yyyy" });
            Assert.False(Ui.Item(form, "Export messages").Enabled);
            Assert.False(Ui.Item(form, "Clear messages").Enabled);

            form.AddMessage("a", MsgType.Info, "d", "g1");
            form.AddMessage("b", MsgType.Info, "d", "g2");
            form.FlushMessages();

            Assert.Equal("Total messages: 2", Ui.All(form).OfType<StatusStrip>().Single().Items[0].Text);
            Assert.True(Ui.Item(form, "Export messages").Enabled);
            Assert.True(Ui.Item(form, "Clear messages").Enabled);
            form.Dispose();
        }

        [Fact]
        public void SelectingARowShowsItsDetailsWithTheRawBytesAsHex()
        {
            var form = ShowWithTwoMessages();
            var details = Ui.Field<MemoEdit>(form, "txtDetails");

            Focus(form, 1);
            Assert.Equal("Raw: 0A-FF (end)", details.Text);
            Focus(form, 0);
            Assert.Equal("plain details", details.Text);
            form.Dispose();
        }

        [Fact]
        public void MessageItemDetailsJoinsHeadHexAndTailUntilAssigned()
        {
            var form = new MessagesForm { DateTimeFormat = "yyyy" };
            form.AddMessage("none", MsgType.Info, "h ", "g1");
            form.AddMessage("empty", MsgType.Info, "h ", new byte[0], " t", "g2");
            form.AddMessage("bytes", MsgType.Info, "h ", new byte[] { 0x0A, 0xFF }, " t", "g3");
            Ui.Show(form);

            Assert.Equal(new[] { "h ", "h  t", "h 0A-FF t" }, Messages(form).Select(m => m.Details).ToArray());
            Messages(form)[2].Details = "replaced";
            Assert.Equal("replaced", Messages(form)[2].Details);
            form.Dispose();
        }

        [Fact]
        public void ClearEmptiesTheGridTheQueueAndTheDetailsAndDisablesTheButtons()
        {
            var form = ShowWithTwoMessages();
            Focus(form, 0);
            form.AddMessage("queued", MsgType.Info, "d", "g3");

            Ui.Click(form, "Clear messages");
            Ui.Pump(400);

            Assert.Empty(Messages(form));
            Assert.Equal(1, Grid(form).RowCount);
            Assert.Equal(string.Empty, Ui.Field<MemoEdit>(form, "txtDetails").Text);
            Assert.False(Ui.Item(form, "Export messages").Enabled);
            Assert.False(Ui.Item(form, "Clear messages").Enabled);
            form.Dispose();
        }

        [Fact]
        public void ClearBeforeTheWindowOpensDropsTheQueuedMessages()
        {
            var form = new MessagesForm { DateTimeFormat = "yyyy" };
            form.AddMessage("queued", MsgType.Info, "d", "g1");
            form.ClearMessages();

            Ui.Show(form);
            Assert.Empty(Messages(form));
            form.Dispose();
        }

        [Fact]
        public void ExportWritesTheShownRowsToAnXlsxInTheChosenFolderOrSaysWhyItFailed()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var form = ShowWithTwoMessages();
            var before = DateTime.Now;

            var captions = Ui.Answer(Ui.Folder(folder), Ui.Reply(DialogResult.OK));
            Ui.Click(form, "Export messages");

            Assert.Equal(new[] { "Browse For Folder", "ShellBags Explorer messages exported" }, captions);
            var file = Directory.GetFiles(folder).Single();
            var stamp = DateTime.ParseExact(Path.GetFileName(file).Substring(0, 14), "yyyyMMddHHmmss", null);
            Assert.InRange(stamp, before.AddSeconds(-1), DateTime.Now);
            Assert.EndsWith("_ShellBagsExplorerMessages.xlsx", file);
            Assert.Equal(new[] { "Exported Messages data" }, MiniExcel.GetSheetNames(file).ToArray());
            var rows = MiniExcel.Query(file, true).Cast<System.Collections.Generic.IDictionary<string, object>>().ToList();
            Assert.Equal(new[] { "MessageDate", "MessageType", "Message" }, rows[0].Keys.ToArray());
            Assert.Equal(new object[] { Messages(form)[1].MessageDate.ToString("dd.MM.yyyy HH:mm"), "Warning", "second one" }, rows[1].Values.ToArray());

            var missing = Path.Combine(folder, "missing");
            captions = Ui.Answer(Ui.Folder(missing), Ui.Reply(DialogResult.OK));
            Ui.Click(form, "Export messages");

            Assert.Equal(new[] { "Browse For Folder", "Export failed" }, captions);
            Assert.False(Directory.Exists(missing));
            Assert.Single(Directory.GetFiles(folder));
            form.Dispose();
        }

        [Fact]
        public void DoubleClickOnARowSelectsItsShellBagInTheMainWindow()
        {
            MainTests.WriteBagMru();
            var main = Ui.Show(new Main());
            Ui.Click(main, "Load active registry");
            Ui.Click(main, "Messages");
            var form = Ui.Field<MessagesForm>(main, "_messagesForm");
            Focus(form, 1);

            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Grid(form), new object[] { EventArgs.Empty });

            Assert.Equal(Messages(form)[1].GUID, Ui.Field<TreeView>(main, "treeShellBags").SelectedNode.Name);
            main.Close();
        }

        [Fact]
        public void PlaceSizeAndSplitterAreSavedAndTheNextStartOpensThere()
        {
            var form = Ui.Show(new MessagesForm { DateTimeFormat = "yyyy" });
            form.Location = new Point(30, 40);
            form.Size = new Size(900, 600);
            Ui.Field<SplitContainerControl>(form, "splitMain").SplitterPosition = 350;
            typeof(Form).GetMethod("OnDeactivate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
            form.Close();
            Ui.Pump();
            Assert.False(form.IsDisposed);
            Assert.False(form.Visible);

            Main.Settings = new Settings(_settingsPath);
            var next = Ui.Show(new MessagesForm { DateTimeFormat = "yyyy" });
            Assert.Equal((new Point(30, 40), new Size(900, 600), 350), (next.Location, next.Size, Ui.Field<SplitContainerControl>(next, "splitMain").SplitterPosition));
            form.Dispose();
            next.Dispose();
        }
    }
}

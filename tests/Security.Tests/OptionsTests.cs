/*
 * Drives the options dialog through its controls, reached by field name, and checks what it loads
 * from settings, how it validates format and e-mail input, and what Save and Cancel write to the
 * settings file. Each test gets its own settings file and starts with a stored e-mail. Ui helpers
 * show forms, answer the dialogs they raise and collect the captions in order. The hex-in-string
 * flag is static and shared across tests, so Dispose sets it back to true after each one.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler.UI;
using ExtensionBlocks;
using ShellBagsExplorer2.Forms;
using Xunit;

namespace Security.Tests
{
    public class OptionsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test writes to a fresh settings
        /// file, and later assertions read that file back from this path.
        /// </summary>
        private readonly string _settingsPath = Ui.NewSettings();

        public OptionsTests()
        {
            // Seeding the e-mail lets the dialog open with a valid address. It is also why the
            // file checks below expect an Email line even when nothing else is saved.
            Main.Settings.SetSetting("Email", "user@example.org");
        }

        /// <summary>
        /// Restores the shared static flag, which the load and save tests set to false, so later
        /// tests see it at true again.
        /// </summary>
        public void Dispose() => ShellBag.ShowHexInString = true;

        private static T Get<T>(Options options, string name) => Ui.Field<T>(options, name);

        /// <summary>What the dialog shows: time zone, the four check boxes, format, submit and e-mail.</summary>
        private static (object, bool, bool, bool, bool, string, bool, string) Shown(Options options) =>
            (Get<TimeZoneEdit>(options, "tzDefault").SelectedItem,
                Get<CheckEdit>(options, "ckShowParentNodesOnFilter").Checked,
                Get<CheckEdit>(options, "ckAutoSizeGridColumns").Checked,
                Get<CheckEdit>(options, "ckShowHexInString").Checked,
                Get<CheckEdit>(options, "ckUseCsv").Checked,
                Get<TextEdit>(options, "txtDefaultDateTimeFormat").Text,
                Get<CheckEdit>(options, "ckSubmitUnknown").Checked,
                Get<TextEdit>(options, "txtEmail").Text);

        [Fact]
        public void OpensWithTheStoredSettingsAndEachBoxShowsItsSuperTip()
        {
            // Each pair is written through the shared settings before the dialog is built, so the
            // dialog opens with these values.
            var stored = new[] { ("TimeZone", "Europe/Berlin"), ("showParentOnFilter", "true"), ("ColumnAutoWidth", "True"), ("exportExt", "tsv"), ("DateTimeFormat", "dd.MM.yyyy"), ("SubmitUnknown", "False") };
            foreach (var (name, value) in stored) Main.Settings.SetSetting(name, value);
            // The hex box is driven by this static flag, not by a stored name, so it is set here
            // to make the box show false.
            ShellBag.ShowHexInString = false;

            var options = Ui.Show(new Options());

            Assert.Equal(("Europe/Berlin", true, false, false, false, "dd.MM.yyyy", false, "user@example.org"), Shown(options));
            // Newlines are normalised to CRLF so the match holds whatever Environment.NewLine the
            // tooltip text was built with.
            Assert.StartsWith("Show parent tree nodes when filtering\r\n  When checked, parent nodes",
                ToolTipController.DefaultController.GetToolTip(Get<CheckEdit>(options, "ckShowParentNodesOnFilter")).Replace(Environment.NewLine, "\r\n"));
            Assert.Contains("Default is UTC", ToolTipController.DefaultController.GetToolTip(Get<TimeZoneEdit>(options, "tzDefault")));
            options.Dispose();
        }

        [Fact]
        public void PreviewFollowsTheFormatAsItIsTyped()
        {
            var options = Ui.Show(new Options());
            var format = Get<TextEdit>(options, "txtDefaultDateTimeFormat");
            var preview = Get<LabelControl>(options, "lblDatetimePreview");

            format.Text = "yyyy";
            // Each change to the format box updates the preview at once; "yyyy" renders the
            // current year after the prefix.
            Assert.Equal("Preview: " + DateTimeOffset.Now.ToString("yyyy"), preview.Text);
            format.Text = "%";
            // A lone "%" is not a valid .NET custom format, so formatting fails and the preview
            // shows the invalid marker.
            Assert.Equal("Preview: (invalid format)", preview.Text);
            options.Dispose();
        }

        [Fact]
        public void IsValidDateTimeFormatNeedsRoomForMillisecondsAfterTheSeconds()
        {
            Assert.True(Options.IsValidDateTimeFormat("yyyy-MM-dd HH:mm:ss"));
            Assert.True(Options.IsValidDateTimeFormat("H:m:s"));
            Assert.False(Options.IsValidDateTimeFormat("%"));
            Assert.False(Options.IsValidDateTimeFormat(null));
            // .NET formatting accepts this format, so the false result below comes from the
            // method's own rule about what may follow the seconds, not from a format error.
            Assert.True(DateTime.Now.ToString("HH:mm:ssfffffff").Length > 0);
            Assert.False(Options.IsValidDateTimeFormat("HH:mm:ssfffffff"));
        }

        [Fact]
        public void LeavingTheEmailBoxWithABadAddressSaysSoAndReturnsTheCursor()
        {
            var options = Ui.Show(new Options());
            var email = Get<TextEdit>(options, "txtEmail");
            options.ActiveControl = email;
            email.Text = "not an address";

            // The single OK reply answers the warning raised when focus leaves the box, and
            // captions records each dialog caption in the order it was shown.
            var captions = Ui.Answer(Ui.Reply(DialogResult.OK));
            // Moving focus away from the e-mail box is what triggers its validation.
            options.ActiveControl = Get<TextEdit>(options, "txtDefaultDateTimeFormat");
            Ui.Pump();

            Assert.Equal(new[] { "Email format invalid" }, captions);
            Assert.Same(email, options.ActiveControl);
            email.Text = "user@example.org";
            options.Dispose();
        }

        [Fact]
        public void UncheckingSubmitUnknownAsksAndOnlyYesLeavesItUnchecked()
        {
            var options = Ui.Show(new Options());
            var submit = Get<CheckEdit>(options, "ckSubmitUnknown");

            // Replies are used in order. The No answers the first uncheck, which must put the tick
            // back. The Yes answers the second, which keeps the box unchecked.
            var captions = Ui.Answer(Ui.Reply(DialogResult.No), Ui.Reply(DialogResult.Yes));
            submit.Checked = false;
            Assert.True(submit.Checked);
            submit.Checked = false;
            Assert.False(submit.Checked);
            Assert.Equal(new[] { "Confirm selection", "Confirm selection" }, captions);
            options.Dispose();
        }

        [Fact]
        public void AFailureToOpenTheExamplesLinkIsIgnored()
        {
            var options = Ui.Show(new Options());
            var path = Environment.GetEnvironmentVariable("PATH");
            // With PATH pointing only at the temp folder, opening the link is expected to fail,
            // and the test checks that the dialog stays open.
            Environment.SetEnvironmentVariable("PATH", Path.GetTempPath());
            try
            {
                // OnMouseClick is protected, so it is called by reflection to raise the click
                // handler without real mouse input.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Get<HyperlinkLabelControl>(options, "lblDateTimeExamples"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            }
            finally
            {
                // PATH is restored in finally so a throwing click does not leave the process
                // environment changed.
                Environment.SetEnvironmentVariable("PATH", path);
            }

            Assert.True(options.Visible);
            options.Dispose();
        }

        [Fact]
        public void SaveRefusesABadFormatWarnsOfANewTimeZoneAndWritesEverySetting()
        {
            var options = Ui.Show(new Options());
            var format = Get<TextEdit>(options, "txtDefaultDateTimeFormat");
            format.Text = "%";
            var captions = Ui.Answer(Ui.Reply(DialogResult.OK));
            // "%" is rejected on Save: one warning appears, the dialog stays visible, SaveOK stays
            // false and the file still holds only the seeded e-mail line.
            Get<SimpleButton>(options, "btnSave").PerformClick();
            Ui.Pump();
            Assert.Equal(new[] { "Invalid date/time format" }, captions);
            Assert.True(options.Visible);
            Assert.False(options.SaveOK);
            Assert.Equal(new[] { "Email=user@example.org" }, File.ReadAllLines(_settingsPath));
            options.Dispose();

            // through the main window, as a user would: the dialog opens, is changed and saved
            var main = Ui.Show(new Main());
            Options saved = null;
            // The first handler receives the options dialog that the main window opens and fills
            // every control. It then posts the Save click with BeginInvoke, so the click runs once
            // the dialog's own message loop is going.
            captions = Ui.Answer(dialog =>
            {
                saved = (Options)dialog;
                Get<TimeZoneEdit>(saved, "tzDefault").EditValue = "Europe/Berlin";
                Get<CheckEdit>(saved, "ckShowParentNodesOnFilter").Checked = true;
                Get<CheckEdit>(saved, "ckAutoSizeGridColumns").Checked = false;
                Get<CheckEdit>(saved, "ckShowHexInString").Checked = false;
                Get<CheckEdit>(saved, "ckUseCsv").Checked = false;
                Get<TextEdit>(saved, "txtDefaultDateTimeFormat").Text = "dd.MM.yyyy HH:mm";
                // The surrounding spaces check that Save trims the address, which is read back
                // without them after reloading.
                Get<TextEdit>(saved, "txtEmail").Text = " other@example.org ";
                saved.BeginInvoke(new Action(Get<SimpleButton>(saved, "btnSave").PerformClick));
            }, Ui.Reply(DialogResult.OK));
            // Clicking Options opens the dialog. The second reply answers the time zone warning
            // that Save raises for the changed zone.
            Ui.Click(main, "Options");

            Assert.Equal(new[] { "Options", "Timezone changed" }, captions);
            Assert.True(saved.SaveOK);
            Assert.False(saved.Visible);
            // Save applies the hex box to the shared static flag straight away.
            Assert.False(ShellBag.ShowHexInString);
            main.Close();

            // A new Settings loaded from the same path makes the reopened dialog show what was
            // written to disk, not what stayed in memory.
            Main.Settings = new Settings(_settingsPath);
            var reopened = Ui.Show(new Options());
            // Submit-unknown was never stored in this file, so the expected true is what the
            // dialog shows without a stored value.
            Assert.Equal(("Europe/Berlin", true, false, false, false, "dd.MM.yyyy HH:mm", true, "other@example.org"), Shown(reopened));
            reopened.Dispose();
        }

        [Fact]
        public void CancelWritesOnlyTheTrimmedEmail()
        {
            var options = Ui.Show(new Options());
            Get<TextEdit>(options, "txtEmail").Text = " new@example.org ";
            Get<CheckEdit>(options, "ckShowParentNodesOnFilter").Checked = true;
            Get<TextEdit>(options, "txtDefaultDateTimeFormat").Text = "yyyy";

            // Cancel drops the other edits yet still writes the e-mail, trimmed, as the file check
            // shows.
            Get<SimpleButton>(options, "btnCancel").PerformClick();
            Ui.Pump();

            Assert.False(options.SaveOK);
            Assert.Equal(new[] { "Email=new@example.org" }, File.ReadAllLines(_settingsPath));
            options.Dispose();
        }
    }
}

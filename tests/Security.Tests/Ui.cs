/*
 * Test helpers that drive Windows Forms windows: they point settings at a fresh file, show forms
 * and pump the message loop, find and click toolbar items by caption across nested controls, read
 * private fields by reflection, and answer modal dialogs from a polling timer. Answer must be
 * called before the step that opens a dialog, because that step blocks until the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ShellBagsExplorer2.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>Drives the program's windows as a user would, under Xvfb.</summary>
    internal static class Ui
    {
        /// <summary>Points Main.Settings at a new, empty settings file.</summary>
        public static string NewSettings()
        {
            // GetTempFileName creates the file, so deleting it leaves a unique path with nothing
            // there, and Settings starts empty.
            var path = System.IO.Path.GetTempFileName();
            System.IO.File.Delete(path);
            Main.Settings = new Settings(path);
            return path;
        }

        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            Pump();
            return form;
        }

        public static void Pump(int milliseconds = 100)
        {
            // Runs milliseconds / 10 rounds, so the default 100 gives ten rounds of events plus a
            // 10 ms sleep, and anything under 10 gives none.
            for (var i = 0; i < milliseconds / 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>Clicks the bar item with this caption in the form's bars.</summary>
        public static void Click(Form form, string caption)
        {
            Item(form, caption).PerformClick();
            Pump();
        }

        /// <summary>
        /// Single throws when no item, or more than one item, has this caption.
        /// </summary>
        public static ToolStripItem Item(Form form, string caption) =>
            All(form).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Text == caption);

        public static IEnumerable<Control> All(Control root) =>
            root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Gives each dialog that opens from now on the next answer, and records its caption.
        /// </summary>
        public static List<string> Answer(params Action<Form>[] answers)
        {
            var captions = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The timer still ticks while a modal dialog runs its own loop, so it picks the
                // topmost visible modal form.
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null || captions.Count >= answers.Length) return;
                captions.Add(dialog.Text);
                // The caption is added first, so the second dialog gets answers[1].
                answers[captions.Count - 1](dialog);
                if (captions.Count == answers.Length) timer.Stop();
            };
            timer.Start();
            return captions;
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it with that result.
        /// </summary>
        public static Action<Form> Reply(DialogResult result) => dialog => dialog.DialogResult = result;

        /// <summary>Picks this folder in a folder browser, then OK.</summary>
        public static Action<Form> Folder(string path) => dialog =>
        {
            Field<FolderBrowserDialog>(dialog, "owner").SelectedPath = path;
            dialog.DialogResult = DialogResult.OK;
        };
    }
}

/*
 * Checks that a value set through the shared settings reaches the new file and is read back by a
 * fresh Settings on that path.
 */
using ShellBagsExplorer2.Forms;
using Xunit;

namespace Security.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SetSettingIsReadBackAfterTheFileIsLoadedAnew()
        {
            var path = Ui.NewSettings();
            Main.Settings.SetSetting("DateTimeFormat", "dd/MM/yyyy HH:mm");

            var reloaded = new Settings(path);

            Assert.Equal("dd/MM/yyyy HH:mm", reloaded.GetSetting("DateTimeFormat", "yyyy-MM-dd"));
            // A name that was never set returns the fallback given.
            Assert.Equal("fallback", reloaded.GetSetting("Missing", "fallback"));
        }
    }
}

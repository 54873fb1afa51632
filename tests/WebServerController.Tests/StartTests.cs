/*
 * Checks what starting on a fresh install leaves behind: config.json, the database and its tables,
 * and the Polish tray menu. It also checks how tray login treats good, wrong and missing
 * passwords. Each test resets the shared "App" fixture first. Unlike the settings tests, these do
 * not rewrite config.json afterwards. The config test restores the file and the key itself.
 */
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WebServerController.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private readonly AppFixture _app;

        public StartTests(AppFixture app)
        {
            _app = app;
            _app.Reset();
        }

        [Fact]
        public void StartOnFreshInstallLeavesConfigAndDatabaseWithTables()
        {
            // No config.json existed before the application started.
            Assert.False(_app.ConfigExistedBefore);
            Assert.True(File.Exists(Path.Combine(AppFixture.AppPath, "config.json")));
            Assert.True(File.Exists(Path.Combine(AppFixture.AppPath, "devices.db")));
            foreach (string table in new[] { "groups", "devices", "status" })
                Assert.Equal(1L, _app.Scalar($"SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = '{table}'"));
            // Only menu items are kept, so separators drop out before the texts and their order
            // are compared.
            var menu = Ui.Invoke(() => _app.Controller.NI().ContextMenuStrip.Items.Cast<ToolStripItem>().Where(i => i is ToolStripMenuItem).Select(i => i.Text).ToArray());
            Assert.Equal(new[] { "Podgląd Urządzeń", "Dziennik Urządzeń", "Zaloguj", "Uruchom Usługi", "Zatrzymaj Usługi", "Ustawienia", "O Programie", "Wyświetl Logi", "Zatrzymaj i Wyjdź" }, menu);
        }

        [Fact]
        public void EmptyConfigLoadsAsDefaultAndAFreshKeyIsRandom()
        {
            string path = Path.Combine(AppFixture.AppPath, "config.json");
            string saved = File.ReadAllText(path), key = Properties.Settings.Default.AppKey;
            try
            {
                // A config of JSON "null" still loads with the defaults: Polish, and ADMIN's
                // password "admin".
                File.WriteAllText(path, "null");
                Assert.Equal("pl-PL", ProgramController.LoadConfig().Language);
                Assert.True(ProgramController.CheckUserLogin("ADMIN", "admin"));
                // A fresh install's key ends in 32 random hex digits, not only its number 0..999.
                File.Delete(path);
                // With the file gone, the key created ends with a hyphen and 32 uppercase hex
                // digits.
                Assert.Matches("-[0-9A-F]{32}$", ProgramController.LoadConfig().EncKey);
            }
            finally
            {
                // Puts back the file, the stored AppKey and the in-memory Config, undoing whatever
                // the fresh-key load changed.
                File.WriteAllText(path, saved);
                Properties.Settings.Default.AppKey = key;
                Properties.Settings.Default.Save();
                ProgramController.Config = ProgramController.LoadConfig();
            }
        }

        [Fact]
        public void TrayLoginAcceptsDefaultAdminAndLogsOut()
        {
            Dialogs.On<WidnowLogin>(w =>
            {
                // The padded name is accepted, and LoggedUser is asserted below as "ADMIN" without
                // the spaces.
                w.InputUserName.Text = " ADMIN ";
                w.Controls["InputPassword"].Text = "admin";
                ((Button)w.Controls["ButtonLogin"]).PerformClick();
            });
            Ui.Invoke(() => _app.Controller.NI().ContextMenuStrip.Items["ContextMenuLogin"].PerformClick());
            Assert.True(ProgramController.IsLogged);
            Assert.Equal("ADMIN", ProgramController.LoggedUser);
            Assert.Equal("Wyloguj: ADMIN", Ui.Invoke(() => _app.Controller.NI().ContextMenuStrip.Items["ContextMenuLogin"].Text));

            Ui.Invoke(() => _app.Controller.NI().ContextMenuStrip.Items["ContextMenuLogin"].PerformClick());
            Assert.False(ProgramController.IsLogged);
            Assert.Equal("Zaloguj", Ui.Invoke(() => _app.Controller.NI().ContextMenuStrip.Items["ContextMenuLogin"].Text));
        }

        [Fact]
        public void TrayLoginRefusesWrongPassword()
        {
            Dialogs.On<WidnowLogin>(w =>
            {
                w.InputUserName.Text = "ADMIN";
                w.Controls["InputPassword"].Text = "wrong";
                ((Button)w.Controls["ButtonLogin"]).PerformClick();
                ((Button)w.Controls["ButtonCancel"]).PerformClick();
            });
            Ui.Invoke(() => _app.Controller.NI().ContextMenuStrip.Items["ContextMenuLogin"].PerformClick());
            Assert.False(ProgramController.IsLogged);
            Assert.Contains("Nieprawidłowy użytkownik lub hasło", Dialogs.Messages);
            Assert.Equal("Zaloguj", Ui.Invoke(() => _app.Controller.NI().ContextMenuStrip.Items["ContextMenuLogin"].Text));
        }

        [Fact]
        public void OperatorWithoutPasswordCannotLogIn()
        {
            // OPERATOR has no password on a fresh install, and an empty one is refused; lowercase
            // "admin" is not the ADMIN user.
            Assert.False(ProgramController.CheckUserLogin("OPERATOR", ""));
            Assert.False(ProgramController.CheckUserLogin("admin", "admin"));
            Assert.False(ProgramController.IsLogged);
        }
    }
}

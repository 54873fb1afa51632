/*
 * Drives the device journal window end to end. The test seeds two groups and three devices, then
 * runs one diagnostics pass so the status table gets entries. It logs in as ADMIN and opens the
 * window from the tray menu. It then sets the group, device and event-type combo boxes and the
 * date pickers, clicks the filter button and compares the sorted name/type pairs in the status
 * grid. Each test starts with a fixture Reset, and Dispose closes any open journal window and
 * clears the static login flag, since both outlive a single test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static WebServerController.Tests.SettingsTests;

namespace WebServerController.Tests
{
    /// <summary>
    /// Dziennik Urządzeń (DiagWindow) over the status entries the program's diagnostics wrote.
    /// </summary>
    [Collection("App")]
    public class JournalTests : IDisposable
    {
        /// <summary>
        /// Shared fixture of the "App" collection; xUnit does not run tests of one collection in
        /// parallel, so the database and config it holds are used by one test at a time.
        /// </summary>
        private readonly AppFixture _app;

        public JournalTests(AppFixture app)
        {
            _app = app;
            // xUnit builds a new instance per test method, so this Reset runs before every test in
            // the class.
            _app.Reset();
        }

        public void Dispose()
        {
            // ToArray copies the open-form list first, because closing a form removes it from
            // Application.OpenForms and would otherwise change the collection during the loop.
            Ui.Invoke(() => { foreach (var f in Application.OpenForms.OfType<DiagWindow>().ToArray()) f.Close(); });
            // IsLogged is static, so without this the login done in the test would carry into the
            // next test of the collection.
            ProgramController.IsLogged = false;
        }

        [Fact]
        public void JournalListsFiltersAndRefreshesTheDiagnosticsEntries()
        {
            // last_insert_rowid returns the Id SQLite assigned to the row just inserted, giving
            // the group's key for the filters and updates below.
            int hall = Convert.ToInt32(_app.Scalar("INSERT INTO groups (Name) VALUES ('Hala'); SELECT last_insert_rowid();"));
            int yard = Convert.ToInt32(_app.Scalar("INSERT INTO groups (Name) VALUES ('Plac'); SELECT last_insert_rowid();"));
            int gate = _app.AddDevice("Brama", _app.Box16, hall);
            int dock = _app.AddDevice("Rampa", _app.Box8, hall);
            // Rampa is moved to a port from StandIn.FreePort; the expected rows below show the
            // pass then records a connection error for it while Brama and Ogrodzenie succeed.
            _app.Scalar($"UPDATE devices SET DevPort = {StandIn.FreePort()} WHERE Id = {dock}");
            int fence = _app.AddDevice("Ogrodzenie", _app.Box8, yard);
            // The diagnostics timer's pass: an OK entry per reachable device, a connection error for Rampa.
            Assert.True(CalsaLia.App.RefreshStatus(true).Wait(60000));

            // The assertion stops the test here if the login fails, rather than later at the
            // window lookup.
            Assert.True(ProgramController.CheckUserLogin("ADMIN", "admin"));
            Ui.Invoke(() => Tray(_app, "ContextMenuDeviceLog").PerformClick());
            // Single fails if the click opened no journal window or more than one.
            var w = Ui.Invoke(() => Application.OpenForms.OfType<DiagWindow>().Single());
            // Each row becomes "name/type" and the list is sorted, so the assertions do not depend
            // on the grid's row order.
            string[] Shown() => Ui.Invoke(() => Find<DataGridView>(w, "DataGridViewStatus").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["DevStatusName"].Value + "/" + r.Cells["DevStatusType"].Value).OrderBy(x => x).ToArray());
            // Sets all three filters on the UI thread, clicks the filter button and returns the
            // sorted rows; below, 0 for group or device and -1 for type leave that filter open,
            // e.g. Filter(hall, 0, -1) keeps both hall devices with any type.
            string[] Filter(int group, int device, int type)
            {
                Ui.Invoke(() =>
                {
                    Find<ComboBox>(w, "InputDevGroup").SelectedValue = group;
                    Find<ComboBox>(w, "InputDevId").SelectedValue = device;
                    Find<ComboBox>(w, "DevEventType").SelectedValue = type;
                });
                Click(w, "ButtonFilter");
                return Shown();
            }

            Assert.Equal(new[] { "Brama/Powodzenie", "Ogrodzenie/Powodzenie", "Rampa/Błąd Połączenia" }, Shown());
            Assert.Equal(new[] { "Brama/Powodzenie", "Rampa/Błąd Połączenia" }, Filter(hall, 0, -1));
            // Type 0 keeps only the hall's successful entry; type 1 below keeps only the
            // connection error.
            Assert.Equal(new[] { "Brama/Powodzenie" }, Filter(hall, 0, 0));
            Assert.Equal(new[] { "Ogrodzenie/Powodzenie" }, Filter(0, fence, -1));
            Assert.Equal(new[] { "Rampa/Błąd Połączenia" }, Filter(0, 0, 1));

            // Dates: entries after an hour from now, then before an hour ago.
            foreach (var (picker, hours) in new[] { ("FilterDateFrom", 1), ("FilterDateTo", -1) })
            {
                // The picker is checked so its date applies, and it is unchecked again after the
                // assertion so the next picker and later filters are not limited by it.
                Ui.Invoke(() => { var p = Find<DateTimePicker>(w, picker); p.Checked = true; p.Value = DateTime.Now.AddHours(hours); });
                Assert.Empty(Filter(0, 0, -1));
                Ui.Invoke(() => Find<DateTimePicker>(w, picker).Checked = false);
            }

            // Odśwież shows what the diagnostics wrote since, under the chosen filters.
            Assert.Equal(new[] { "Brama/Powodzenie", "Rampa/Błąd Połączenia" }, Filter(hall, 0, -1));
            // Written after the window loaded its rows, so the grid shows it only after the
            // refresh click; ResponseUpgrade is shown with the type "Aktualizacje".
            DiagWindow.AddStatus(CalsaLia.AppEvents.ResponseUpgrade, gate, "Aktualizacja zakończona");
            Click(w, "ButtonRefreshStatus");
            // The hall filter set above still applies through the refresh, so Ogrodzenie stays
            // absent.
            Assert.Equal(new[] { "Brama/Aktualizacje", "Brama/Powodzenie", "Rampa/Błąd Połączenia" }, Shown());

            // Reopened after a group is renamed and a device deleted, the filters list them as they are now.
            _app.Scalar($"UPDATE groups SET Name = 'Plac Północny' WHERE Id = {yard}; DELETE FROM devices WHERE Id = {dock}");
            // Closing and reopening makes the window fill its combo boxes again from the database
            // as changed above.
            Ui.Invoke(() => w.Close());
            Ui.Invoke(() => Tray(_app, "ContextMenuDeviceLog").PerformClick());
            w = Ui.Invoke(() => Application.OpenForms.OfType<DiagWindow>().Single());
            // "Brak" leads each list as the no-selection entry; the renamed group shows its new
            // name and the deleted Rampa no longer appears in the device list.
            Assert.Equal(new[] { "Brak", "Hala", "Plac Północny" }, Ui.Invoke(() => Find<ComboBox>(w, "InputDevGroup").Items.Cast<KeyValuePair<int, string>>().Select(i => i.Value).ToArray()));
            Assert.Equal(new[] { "Brak", "Brama", "Ogrodzenie" }, Ui.Invoke(() => Find<ComboBox>(w, "InputDevId").Items.Cast<KeyValuePair<int, string>>().Select(i => i.Value).ToArray()));
        }
    }
}

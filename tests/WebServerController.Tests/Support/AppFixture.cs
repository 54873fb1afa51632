using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebServerController.Tests
{
    /// <summary>
    /// The program as Program.Main starts it, once for all tests: a ProgramController made where
    /// no config.json or devices.db exists, with its tray icon shown, plus two device stand-ins.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public static readonly string AppPath = ProgramController.AppPath;
        internal ProgramController Controller { get; }
        public StandIn Box16 { get; } = new StandIn("ZN-AIBOX16");
        public StandIn Box8 { get; } = new StandIn("ZN-AIBOX8");
        public bool ConfigExistedBefore { get; }

        public AppFixture()
        {
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                ".mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"));
            foreach (string file in new[] { "config.json", "devices.db", "log.txt" })
                File.Delete(Path.Combine(AppPath, file));
            ConfigExistedBefore = File.Exists(Path.Combine(AppPath, "config.json"));
            Controller = Ui.Invoke(() =>
            {
                // Program.Main registers its handler first, so a UI thread error is logged and the
                // message loop goes on.
                Application.ThreadException += (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler),
                    typeof(Program).GetMethod("Application_ThreadException", BindingFlags.NonPublic | BindingFlags.Static));
                var controller = new ProgramController();
                controller.Display();
                return controller;
            });
        }

        /// <summary>
        /// Empties the tables and logs the user out, so each test starts from a known state.
        /// </summary>
        public void Reset()
        {
            Ui.Invoke(() =>
            {
                using (var cmd = new SQLiteCommand("DELETE FROM status; DELETE FROM devices; DELETE FROM groups;", ProgramController._DbConnection))
                    cmd.ExecuteNonQuery();
            });
            ProgramController.IsLogged = false;
            Dialogs.Clear();
        }

        /// <summary>
        /// Registers a stand-in as a device row, as DeviceAdd stores one; returns its Id.
        /// </summary>
        public int AddDevice(string name, StandIn box, int groupId = 0, string password = "1234")
        {
            return Ui.Invoke(() =>
            {
                using (var cmd = new SQLiteCommand("INSERT INTO devices (Name, ObjectId, Created, Type, DevIP, DevPort, DevRtsp, DevUser, DevPass, DevHttpType, DevMac, DevFW, Desc, AutoUpdate, AutoDiag) " +
                    "VALUES (@name, @group, strftime('%s','now'), @type, 'localhost', @port, @rtsp, 'ADMIN', @pass, 'https', @mac, NULL, @desc, 0, 1); SELECT last_insert_rowid();", ProgramController._DbConnection))
                {
                    cmd.Parameters.AddWithValue("@name", name);
                    cmd.Parameters.AddWithValue("@group", groupId);
                    cmd.Parameters.AddWithValue("@type", box.Model == "ZN-AIBOX16" ? 0 : box.Model == "ZN-AIBOX8" ? 1 : 2);
                    cmd.Parameters.AddWithValue("@port", box.Port);
                    cmd.Parameters.AddWithValue("@rtsp", box.RtspPort);
                    cmd.Parameters.AddWithValue("@pass", password);
                    cmd.Parameters.AddWithValue("@mac", box.Mac);
                    cmd.Parameters.AddWithValue("@desc", "Opis " + name);
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            });
        }

        public object Scalar(string sql)
        {
            return Ui.Invoke(() =>
            {
                using (var cmd = new SQLiteCommand(sql, ProgramController._DbConnection))
                    return cmd.ExecuteScalar();
            });
        }

        public void Dispose()
        {
            Ui.Invoke(() => Controller.Dispose());
            Box16.Dispose();
            Box8.Dispose();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}

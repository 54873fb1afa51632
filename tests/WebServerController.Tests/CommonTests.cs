using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Gardevan.Common;
using Xunit;

namespace WebServerController.Tests
{
    [Collection("App")]
    public class CommonTests
    {
        [Fact]
        public void TranslateFallsBackToTheKeyAndSwitchesLanguage()
        {
            try
            {
                var languages = Translate.GetLanguagesList("locale");
                Assert.Equal("English", languages["en-US"]);
                Assert.Equal("Polski", languages["pl-PL"]);

                Translate.SetLanguage("en-US");
                Assert.Equal("Log In", Translate.T("Zaloguj"));
                Assert.Equal("Stop and Exit", "Zatrzymaj i Wyjdź".T());
                Assert.Equal("Tekst bez tłumaczenia", Translate.T("Tekst bez tłumaczenia"));

                Translate.SetLanguage("xx-XX");
                Assert.Equal("Zaloguj", Translate.T("Zaloguj"));
            }
            finally
            {
                Translate.SetLanguage("pl-PL");
            }
        }

        [Fact]
        public void CryptoRoundTripsAndRefusesAnotherKey()
        {
            string secret = Crypto.EncryptStringAES("hasło-1234", "klucz");
            Assert.NotEqual("hasło-1234", secret);
            Assert.NotEqual(secret, Crypto.EncryptStringAES("hasło-1234", "klucz"));
            Assert.Equal("hasło-1234", Crypto.DecryptStringAES(secret, "klucz"));
            Assert.NotEqual("hasło-1234", Crypto.DecryptStringAES(secret, "inny klucz"));
            Assert.Null(Crypto.DecryptStringAES("not base64 !", "klucz"));
        }

        [Fact]
        public void UnixTimeConvertsLocalTimesAndBack()
        {
            var local = new DateTime(2024, 3, 5, 14, 30, 15, 250, DateTimeKind.Local);
            long ms = UnixTime.UnixTimestamp_Milliseconds(local);
            Assert.Equal(new DateTimeOffset(local).ToUnixTimeMilliseconds(), ms);
            Assert.Equal(local, UnixTime.DateTime_From_UnixTimestamp_Milliseconds(ms).ToLocalTime());
            Assert.Equal(local, UnixTime.DateTime_From_UnixTimestamp_Microseconds(ms * 1000).ToLocalTime());
            Assert.Equal(local.AddMilliseconds(-250), UnixTime.DateTime_From_UnixTimestamp_Seconds(ms / 1000).ToLocalTime());
            Assert.Equal(DateTimeKind.Utc, UnixTime.DateTime_From_UnixTimestamp_Seconds(0).Kind);
            Assert.InRange(UnixTime.UnixTimestamp_Milliseconds() - UnixTime.UnixTimestamp_Seconds() * 1000, 0, 2000);
        }

        [Fact]
        public void ValidTellsAnOpenPortFromAClosedOne()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int open = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                Assert.True(Valid.IsOnline("127.0.0.1", open));
                Assert.True(Valid.IsOnlineAsync("localhost", open, 2000).Result);
            }
            finally
            {
                listener.Stop();
            }
            Assert.False(Valid.IsOnline("127.0.0.1", open));
            Assert.False(Valid.IsOnlineAsync("127.0.0.1", open, 2000).Result);
        }

        [Fact]
        public void RunCMDRunsTheCommandThroughCmd()
        {
            // cmd.exe for this machine: drops "/C" and runs the rest with sh.
            string dir = Path.Combine(Path.GetTempPath(), "cmd-" + Guid.NewGuid().ToString("N"));
            string cmd = Path.Combine(dir, "cmd.exe"), done = Path.Combine(dir, "done");
            Directory.CreateDirectory(dir);
            File.WriteAllText(cmd, "#!/bin/sh\nshift\nexec sh -c \"$*\"\n");
            Process.Start("chmod", $"+x {cmd}").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                Util.RunCMD($"echo hej > {done}");
                Assert.True(Ui.WaitFor(() => File.Exists(done) && File.ReadAllText(done) == "hej\n"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void LogWriterAppendsTimestampedLinesAndMarksFlaggedOnes()
        {
            string log = Path.Combine(AppFixture.AppPath, "log.txt");
            LogWriter.Write("wpis zwykły");
            LogWriter.Write("wpis błędu", true);
            string[] lines = File.ReadAllLines(log);
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} wpis zwykły$", lines[lines.Length - 2]);
            Assert.EndsWith("[!] wpis błędu", lines[lines.Length - 1]);
        }
    }
}

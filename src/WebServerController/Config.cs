namespace WebServerController
{
    /// <summary>
    /// The program's settings, kept in config.json beside the executable. Passwords are stored
    /// encrypted; a new config holds the default ADMIN password "admin" and no OPERATOR password.
    /// Intervals are in milliseconds.
    /// </summary>
    public class Config
    {
        public string ADMIN { get; set; } = "O+NY6Gp8YYCNbLClwUHZYYHVYFt3+e/UlxbHINZXo2I=";
        public string OPERATOR { get; set; } = "";
        public string AUUri { get; set; } = null;
        public string AUDate { get; set; } = null;
        public string AUVersion { get; set; } = null;
        public string EncKey { get; set; } = null;
        public string Language { get; set; } = "pl-PL";
        public string FWAI16 { get; set; } = null;
        public string FWAI8 { get; set; } = null;
        public string FWAI4 { get; set; } = null;
        public bool EnableEventServer { get; set; } = false;
        public bool RunEventServer { get; set; } = false;
        public bool ShowEventServer { get; set; } = true;
        public bool RunWithOS { get; set; } = false;
        public bool ServicesEnableDiagnostic { get; set; } = true;
        public bool ServicesEnableUpgrades { get; set; } = false;
        public bool ServicesRunState { get; set; } = false;
        public int EventServerPort { get; set; } = 9080;
        public int EventServerRetentionDays { get; set; } = 30;
        public int ServicesDiagnosticsInterval { get; set; } = 5 * 60 * 1000;
        public int ServicesUpgradesInterval { get; set; } = 60 * 60 * 1000;
        public int ServicesUpgradesCount { get; set; } = 1;
    }
}

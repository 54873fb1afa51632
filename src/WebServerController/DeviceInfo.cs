namespace WebServerController
{
    /// <summary>
    /// A device as the program's database describes it, with its group.
    /// </summary>
    public class DeviceInfo
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public int TypeId { get; set; }
        public string Desc { get; set; }
        public string HttpType { get; set; }
        public string Ip { get; set; }
        public int Port { get; set; }
        public string GroupName { get; set; }
        public string GroupAddress { get; set; }
        public string GroupDesc { get; set; }
    }
}

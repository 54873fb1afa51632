/*
 * Data classes that Newtonsoft.Json maps to and from an AI box's JSON, plus connection settings
 * for one device. Properties carry JsonProperty names equal to the wire keys, so a renamed C#
 * property keeps its JSON key. Most response classes add IsError, Error and Code marked
 * JsonIgnore; deserialization never sets them, so they keep false, null and 0 unless the program
 * assigns them. AIBOXVSource swaps blank text for translated defaults through Translate.T, and
 * AIBOXEventFacesConverter turns a faces value that is not a JSON object into null.
 */
using Gardevan.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Gardevan.Aibox
{
    /// <summary>
    /// Connection settings for one box: Ip starts null and must be assigned, while Port 8443, RTSP
    /// 5554, Type "https" and the fixed User and Pass values apply until changed.
    /// </summary>
    public class AIDevice
    {
        public string Ip { get; set; } = null;
        public int Port { get; set; } = 8443;
        public int RTSP { get; set; } = 5554;
        public string User { get; set; } = "ADMIN";
        public string Pass { get; set; } = "1234";
        public string Type { get; set; } = "https";
    }

    /// <summary>
    /// Identity and status fields of the box; each starts empty or zero, so a key missing from the
    /// response leaves that value in place.
    /// </summary>
    public class AIBOXInfo
    {
        [JsonProperty("mac")] public string mac { get; set; } = null;
        [JsonProperty("model")] public string model { get; set; } = null;
        [JsonProperty("num_ch")] public int num_ch { get; set; } = 0;
        [JsonProperty("swver")] public string swver { get; set; } = null;
        [JsonProperty("uptime")] public long uptime { get; set; } = 0;
        [JsonProperty("vendor")] public string vendor { get; set; } = null;

        /// <summary>
        /// JsonIgnore keeps these three out of reading and writing, so a parsed response always
        /// starts with IsError false, Error null and Code 0.
        /// </summary>
        [JsonIgnore]
        public bool IsError { get; set; } = false; 
        [JsonIgnore]
        public string Error { get; set; } = null; 
        [JsonIgnore]
        public int Code { get; set; } = 0;

    }

    /// <summary>
    /// Both interfaces are created up front, and Json.NET fills an existing instance, so a response
    /// that omits eth1 still leaves an AIBOXEth with dash placeholders rather than null.
    /// </summary>
    public class AIBOXNetwork
    {
        [JsonProperty("eth0")]
        public AIBOXEth eth0 { get; set; } = new AIBOXEth();
        [JsonProperty("eth1")]
        public AIBOXEth eth1 { get; set; } = new AIBOXEth();

        [JsonIgnore]
        public bool IsError { get; set; } = false; 
        [JsonIgnore]
        public string Error { get; set; } = null; 
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }

    /// <summary>
    /// Text fields default to "-" so an absent key reads as a dash, not null; ipv6 stays a raw
    /// JObject because its layout is not mapped to a class.
    /// </summary>
    public class AIBOXEth
    {
        [JsonProperty("dhcpon")]
        public int dhcpon { get; set; } = 0;
        [JsonProperty("dns1")]
        public string dns1 { get; set; } = "-";
        [JsonProperty("dns2")]
        public string dns2 { get; set; } = "-";
        [JsonProperty("gateway")]
        public string gateway { get; set; } = "-";
        [JsonProperty("ipaddr")]
        public string ipaddr { get; set; } = "-";
        [JsonProperty("subnet")]
        public string subnet { get; set; } = "-";
        [JsonProperty("linklocal_ipaddr")]
        public string linklocal_ipaddr { get; set; } = "-";
        /// <summary>
        /// Stays null when the response has no ipv6 key.
        /// </summary>
        [JsonProperty("ipv6")]
        public JObject ipv6 { get; set; } = null;
    }

    /// <summary>
    /// Port numbers default to 0, which is what an absent key leaves.
    /// </summary>
    public class AIBOXPorts
    {
        [JsonProperty("http")]
        public int http { get; set; } = 0;
        [JsonProperty("https")]
        public int https { get; set; } = 0;
        [JsonProperty("onvif")]
        public int onvif { get; set; } = 0;
        [JsonProperty("rtsp")]
        public int rtsp { get; set; } = 0;

        [JsonIgnore]
        public bool IsError { get; set; } = false; 
        [JsonIgnore]
        public string Error { get; set; } = null; 
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }

    /// <summary>
    /// Display flags all default to false, so a key missing from the response reads as off.
    /// </summary>
    public class AIBOXOsd
    {
        [JsonProperty("bbox")]
        public bool bbox { get; set; } = false;
        [JsonProperty("class_name")]
        public bool class_name { get; set; } = false;
        [JsonProperty("debug")]
        public bool debug { get; set; } = false;
        [JsonProperty("filtered")]
        public bool filtered { get; set; } = false;
        [JsonProperty("trajectory")]
        public bool trajectory { get; set; } = false;
        [JsonProperty("triggered_only")]
        public bool triggered_only { get; set; } = false;
        [JsonProperty("widget")]
        public bool widget { get; set; } = false;
        [JsonProperty("zone")]
        public bool zone { get; set; } = false;

        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }


    /// <summary>
    /// alarm_in is nullable with a default of 0: an absent key leaves 0, while an explicit JSON
    /// null sets null.
    /// </summary>
    public class AIBOXDisarm
    {
        [JsonProperty("alarm_in")]
        public int? alarm_in { get; set; } = 0;
        [JsonProperty("is_disarmed")]
        public bool is_disarmed { get; set; } = false;

        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }


    /// <summary>
    /// over_decoding has no initializer, so it is false until the JSON sets it.
    /// </summary>
    public class AIBOXDecoding
    {
        [JsonProperty("over_decoding")]
        public bool over_decoding { get; set; }

        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }


    /// <summary>
    /// Sources and States have neither JsonProperty nor an initializer, so they are null until
    /// assigned and serialize under the C# names "Sources" and "States".
    /// </summary>
    public class AIBOXVSources
    {
        public List<AIBOXVSource> Sources { get; set; }
        public List<AIBOXVState> States { get; set; }
        [JsonIgnore] 
        public bool IsError { get; set; } = false; 
        [JsonIgnore]
        public string Error { get; set; } = null; 
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }



    /// <summary>
    /// The ai and name setters replace null, empty or whitespace input with translated text; for
    /// example "name": "  " stores Translate.T("Brak Nazwy"). If the key is absent the setter never
    /// runs and the field stays null.
    /// </summary>
    public class AIBOXVSource
    {
        [JsonIgnore]
        private string _ai;
        [JsonIgnore]
        private string _name;

        [JsonProperty("ai")]
        public string ai
        {
            get => _ai;
            // Any blank value, including the JSON null, becomes Translate.T("Brak").
            set => _ai = !string.IsNullOrWhiteSpace(value) ? value : Translate.T("Brak");
        }

        [JsonProperty("name")]
        public string name
        {
            get => _name;
            set => _name = !string.IsNullOrWhiteSpace(value) ? value : Translate.T("Brak Nazwy");
        }

        /// <summary>
        /// no and state are nullable so a missing or null value is not confused with 0.
        /// </summary>
        [JsonProperty("no")]
        public int? no { get; set; }

        [JsonProperty("state")]
        public int? state { get; set; }

        [JsonProperty("type")]
        public string type { get; set; }

        [JsonProperty("url")]
        public string url { get; set; }
    }


    /// <summary>
    /// Same state list as in AIBOXVSources, with the error fields, for a response that carries only
    /// states.
    /// </summary>
    public class AIBOXVStates
    {
        public List<AIBOXVState> States { get; set; }
        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }

    public class AIBOXVState
    {
        [JsonProperty("info")]
        public AIBOXVStateInfo info { get; set; }
        [JsonProperty("state")]
        public int? state { get; set; }
    }

    /// <summary>
    /// Stream figures are nullable, so a stopped stream without numbers reads as null instead of 0
    /// fps or 0 by 0 size.
    /// </summary>
    public class AIBOXVStateInfo
    {
        [JsonProperty("bytes")]
        public int? bytes { get; set; }
        [JsonProperty("fps")]
        public float? fps { get; set; }
        [JsonProperty("h")]
        public int? h { get; set; }
        [JsonProperty("w")]
        public int? w { get; set; }
    }


    /// <summary>
    /// expires and token default to 0 and null, which an absent key leaves unchanged.
    /// </summary>
    public class AIBOXUpdateReady
    {
        [JsonProperty("expires")]
        public int expires { get; set; } = 0;
        [JsonProperty("token")]
        public string token { get; set; } = null;

        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }

    /// <summary>
    /// valid defaults to false, so a response without the key reads as not valid.
    /// </summary>
    public class AIBOXCheckPwd
    {
        [JsonProperty("valid")]
        public bool valid { get; set; } = false;

        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }

    /// <summary>
    /// password has a JsonProperty, so it is written along with the rest when this object is
    /// serialized.
    /// </summary>
    public class AIBOXUserManagement
    {
        [JsonProperty("no")]
        public int no { get; set; } = 0;
        [JsonProperty("role")]
        public int role { get; set; } = 0;
        [JsonProperty("username")]
        public string username { get; set; } = null;
        [JsonProperty("password")]
        public string password { get; set; } = null;

        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }

    /// <summary>
    /// Logs has no initializer and stays null until assigned.
    /// </summary>
    public class AIBOXSystemLogs
    {
        public List<AIBOXSystemLog> Logs { get; set; }

        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }

    public class AIBOXSystemLog
    {
        //"id":8561,"event_key":"POWER_RESTART","sys_ts_us":1651274609152372,"param1":"1651274609"

        [JsonProperty("id")]
        public int id { get; set; }
        [JsonProperty("event_key")]
        public string event_key { get; set; }
        /// <summary>
        /// Must be long: a 16-digit value like 1651274609152372 in the example above exceeds int's
        /// range of about 2.1 billion.
        /// </summary>
        [JsonProperty("sys_ts_us")]
        public long sys_ts_us { get; set; }
        [JsonProperty("param1")]
        public string param1 { get; set; }
        /// <summary>
        /// param2 and param3 stay null when an entry lacks them, as in the example above.
        /// </summary>
        [JsonProperty("param2")]
        public string param2 { get; set; }
        [JsonProperty("param3")]
        public string param3 { get; set; }
    }

    /// <summary>
    /// Events has no initializer and stays null until assigned.
    /// </summary>
    public class AIBOXEventsLogs
    {
        public List<AIBOXEventLog> Events { get; set; }

        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }

    /// <summary>
    /// Most optional values are nullable, but id and sys_ts_us are not, so an event missing either
    /// reads as 0.
    /// </summary>
    public class AIBOXEventLog
    {
        [JsonProperty("id")]
        public int id { get; set; }
        [JsonProperty("actions")]
        public List<string> actions { get; set; }
        [JsonProperty("ch")]
        public int? ch { get; set; }
        [JsonProperty("class_info")]
        public string class_info { get; set; }
        [JsonProperty("cross_dir")]
        public string cross_dir { get; set; }
        /// <summary>
        /// The converter accepts only a JSON object here; any other token, such as an array or
        /// null, yields null instead of a deserialization error.
        /// </summary>
        [JsonProperty("faces")]
        [JsonConverter(typeof(AIBOXEventFacesConverter<AIBOXEventFaces>))]
        public AIBOXEventFaces faces { get; set; }
        /// <summary>
        /// Typed as object, so Json.NET stores whatever token arrives without mapping it to a
        /// class.
        /// </summary>
        [JsonProperty("lps")]
        public object lps { get; set; }
        [JsonProperty("occupancy_count")]
        public int? occupancy_count { get; set; }
        [JsonProperty("src_ts_us")]
        public long? src_ts_us { get; set; }
        [JsonProperty("sys_ts_us")]
        public long sys_ts_us { get; set; }
        [JsonProperty("rule_id")]
        public int? rule_id { get; set; }
        [JsonProperty("rule_name")]
        public string rule_name { get; set; }
        [JsonProperty("trigger_name")]
        public string trigger_name { get; set; }
        [JsonProperty("trigger_rmode")]
        public string trigger_rmode { get; set; }
        [JsonProperty("trigger_type")]
        public string trigger_type { get; set; }
    }


    /// <summary>
    /// The outer JSON key "algorithms" holds another object that itself has "algorithms" and
    /// "engines", so the expected shape is {"algorithms": {"algorithms": [...], "engines": [...]}}.
    /// </summary>
    public class AIBOXInfoAIEngine
    {
        [JsonProperty("algorithms")]
        public AIBOXAlgosAndEngines EnginesAI { get; set; }

        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }

    public class AIBOXAlgosAndEngines
    {
        [JsonProperty("algorithms")]
        public List<AIBOXAlgorithm> algorithms { get; set; }

        [JsonProperty("engines")]
        public List<AIBOXAIEngine> engines { get; set; }
    }

    public class AIBOXAlgorithm
    {
        /// <summary>
        /// Nullable so a missing figure stays null rather than 0.
        /// </summary>
        [JsonProperty("cost")]
        public int? cost { get; set; }
        [JsonProperty("avail_cnt")]
        public int? avail_cnt { get; set; }
        [JsonProperty("count")]
        public int? count { get; set; }
        [JsonProperty("label")]
        public string label { get; set; }
        [JsonProperty("param")]
        public string param { get; set; }
        [JsonProperty("type")]
        public string type { get; set; }
    }

    /// <summary>
    /// curCapa and maxCapa are plain ints, so a missing key reads as 0.
    /// </summary>
    public class AIBOXAIEngine
    {
        [JsonProperty("curCapa")]
        public int curCapa { get; set; }
        [JsonProperty("maxCapa")]
        public int maxCapa { get; set; }
    }



    /// <summary>
    /// Reads a faces value as AIBOXEventFaces only when it is a JSON object and returns null for
    /// every other token.
    /// </summary>
    public class AIBOXEventFacesConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(AIBOXEventFaces);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Loading the whole token consumes the value even when null is returned, keeping the
            // reader positioned on the next property.
            JToken token = JToken.Load(reader);
            if (token.Type == JTokenType.Object)
            {
                // ToObject without a serializer argument uses a default serializer, so the calling
                // serializer's settings are not applied to the faces object.
                return token.ToObject<AIBOXEventFaces>();
            }
            else
                return null;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writing goes back through the calling serializer with its normal rules.
            serializer.Serialize(writer, value);
        }
    }


    /// <summary>
    /// face_id and face_age default to 0; an explicit JSON null sets them to null.
    /// </summary>
    public class AIBOXEventFaces
    {
        [JsonProperty("face_id")]
        public int? face_id { get; set; } = 0;
        [JsonProperty("face_name")]
        public string face_name { get; set; } = null;
        [JsonProperty("face_groups")]
        public string face_groups { get; set; } = null;
        [JsonProperty("face_gender")]
        public string face_gender { get; set; } = null;
        [JsonProperty("face_age")]
        public int? face_age { get; set; } = 0;
    }

    public class AIBOXSnapshotRes
    {
        [JsonProperty("quality")]
        public string quality { get; set; } = null;


        [JsonIgnore]
        public bool IsError { get; set; } = false;

        [JsonIgnore]
        public string Error { get; set; } = null;

        [JsonIgnore]
        public int Code { get; set; } = 0;
    }

    /// <summary>
    /// multiview and singleview start at 1; the two table properties are JsonIgnore, so JSON never
    /// fills them and only assigned values appear there.
    /// </summary>
    public class AIBOXStreamQuality
    {
        [JsonProperty("multiview")]
        public int multiview { get; set; } = 1;
        [JsonProperty("singleview")]
        public int singleview { get; set; } = 1;
        [JsonIgnore]
        public object single_quality_table { get; set; } = null;
        [JsonIgnore]
        public object wbc_quality_table { get; set; } = null;
        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }

    /// <summary>
    /// Every template field, authpass included, has a JsonProperty and is read and written;
    /// custom_header and query_string stay untyped objects.
    /// </summary>
    public class AIBOXHttpTemplate
    {
        #region Props
        [JsonProperty("id")]
        public int id { get; set; }
        [JsonProperty("action_delay")]
        public int action_delay { get; set; }
        [JsonProperty("name")]
        public string name { get; set; }
        [JsonProperty("proto")]
        public string proto { get; set; }
        [JsonProperty("method")]
        public string method { get; set; }
        [JsonProperty("auth")]
        public string auth { get; set; }
        [JsonProperty("authpass")]
        public string authpass { get; set; }
        [JsonProperty("authuser")]
        public string authuser { get; set; }
        [JsonProperty("cert")]
        public bool cert { get; set; }
        [JsonProperty("url")]
        public string url { get; set; }
        [JsonProperty("msg")]
        public string msg { get; set; }
        [JsonProperty("is_snapshot")]
        public bool is_snapshot { get; set; }
        [JsonProperty("post_secs")]
        public int post_secs { get; set; }
        [JsonProperty("pre_secs")]
        public int pre_secs { get; set; }
        [JsonProperty("is_snapshot_crop")]
        public bool is_snapshot_crop { get; set; }
        [JsonProperty("is_videoclip")]
        public bool is_videoclip { get; set; }
        [JsonProperty("videoclip_post_secs")]
        public int videoclip_post_secs { get; set; }
        [JsonProperty("videoclip_pre_secs")]
        public int videoclip_pre_secs { get; set; }

        [JsonProperty("custom_header")]
        public object custom_header { get; set; }

        [JsonProperty("query_string")]
        public object query_string { get; set; }

        #endregion
        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }

    /// <summary>
    /// progress defaults to 0 and becomes null only on an explicit JSON null.
    /// </summary>
    public class AIBOXFWProgress
    {
        [JsonProperty("progress")]
        public int? progress { get; set; } = 0;

        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
    }


}

/*
 * Data shapes for the event server: a request wrapper that keeps content as a byte array, and the
 * Newtonsoft-mapped event payload with its list of detected objects. The string constructor of
 * WebServerRequestData copies raw UTF-16 code units rather than encoding the text.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;
using Gardevan.Common;
using Gardevan.Aibox;
using Newtonsoft.Json;
using static WebServerController.ProgramController;

namespace Gardevan.EventServer {
    public class WebServerRequestData {
        public string RawUrl { get; set; }
        public string ContentType { get; set; }
        public byte[] Content { get; set; }
        /// <summary>
        /// Copies each char's two bytes in the machine's byte order: for example, "AB" becomes 4
        /// bytes. A null data argument throws on data.Length.
        /// </summary>
        public WebServerRequestData ( string data, string contentType, string rawUrl ) {
            ContentType = contentType;
            RawUrl = rawUrl;
            Content = new byte[data.Length * 2];
            Buffer.BlockCopy(data.ToCharArray(), 0, Content, 0, Content.Length);
        }
        /// <summary>
        /// Stores the given array without copying, so later changes by the caller show through
        /// Content.
        /// </summary>
        public WebServerRequestData ( byte[] data, string contentType, string rawUrl ) {
            ContentType = contentType;
            RawUrl = rawUrl;
            Content = data;
        }
    }

    /// <summary>
    /// Event payload; property names match the JSON keys exactly, and timestamps are kept as
    /// doubles.
    /// </summary>
    public class EventMessage {
        [JsonProperty ("from_mac")]
        public string from_mac { get; set; }
        [JsonProperty ("rule_name")]
        public string rule_name { get; set; }
        [JsonProperty ("trigger_type")]
        public string trigger_type { get; set; }
        [JsonProperty ("trigger_name")]
        public string trigger_name { get; set; }
        [JsonProperty ("ch")]
        public int ch { get; set; }
        [JsonProperty ("ch_name")]
        public string ch_name { get; set; }
        [JsonProperty ("sys_timestamp")]
        public double sys_timestamp { get; set; }
        [JsonProperty ("video_timestamp")]
        public double video_timestamp { get; set; }
        [JsonProperty ("duration")]
        public int duration { get; set; }
        [JsonProperty ("object_count")]
        public int object_count { get; set; }
        [JsonProperty ("object_list")]
        public List<EventObjectList> object_list { get; set; }
        [JsonProperty ("remote_ip")]
        public string remote_ip { get; set; }
    }

    /// <summary>
    /// A detected object inside an event.
    /// </summary>
    public class EventObjectList {
        [JsonProperty ("track_id")]
        public int track_id { get; set; }
        /// <summary>
        /// The JSON key class is a C# keyword, so the property is named cclass and mapped back by
        /// the attribute.
        /// </summary>
        [JsonProperty ("class")]
        public string cclass { get; set; }
        [JsonProperty ("score")]
        public float score { get; set; }
        [JsonProperty ("direction")]
        public string direction { get; set; }
        [JsonProperty ("face_name")]
        public string face_name { get; set; }
        [JsonProperty ("face_group_name")]
        public string face_group_name { get; set; }
        [JsonProperty ("lp_text")]
        public string lp_text { get; set; }
        /// <summary>
        /// Typed as Object so any JSON shape is accepted; its runtime type is whatever Newtonsoft
        /// produces for an untyped member.
        /// </summary>
        [JsonProperty ("bbox")]
        public Object bbox { get; set; }
    }
}

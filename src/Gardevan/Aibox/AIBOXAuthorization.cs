/*
 * Holds an authorization result whose role, username and token properties map to lowercase JSON
 * keys, while the error fields stay out of JSON.
 */
using Newtonsoft.Json;

namespace Gardevan.Aibox {
    public class AIBOXAuthorization {
        #region [Authorization]
        [JsonProperty("role")]
        public int? role { get; set; } = 0;
        [JsonProperty("username")]
        public string username { get; set; } = null;
        [JsonProperty("token")]
        public string token { get; set; } = null;
        /// <summary>
        /// Json.NET neither reads nor writes these three error properties.
        /// </summary>
        [JsonIgnore]
        public bool IsError { get; set; } = false;
        [JsonIgnore]
        public string Error { get; set; } = null;
        [JsonIgnore]
        public int Code { get; set; } = 0;
        #endregion [Authorization]
    }
}

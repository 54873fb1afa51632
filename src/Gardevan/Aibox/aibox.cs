/*
 * Wraps the HTTP API of the devices described by AIDevice as static async calls that report
 * failure through IsError, Error and Code fields on the returned object. Most device calls go
 * through the private GET, POST or PUT helpers. Each helper builds the URL from the device's Type,
 * Ip and Port, sends Basic credentials, and maps transport failures to codes 650, 600 and 999. The
 * caller then deserializes the JSON body with Newtonsoft.Json. Snapshot fetching, form-data PUT
 * and the firmware steps build their own HttpClient with extra headers. FWUpgrade chains the
 * others in a fixed order: local file checks, GetInfo, FWUpReady, Authorization, FWUploadCh,
 * FWUploadRun, then polling FWUploadProgress until a final reading and a reboot.
 */
using System.Drawing;
using System.IO;
using Gardevan.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Threading;
using System.Text;
using Newtonsoft.Json; using Newtonsoft.Json.Linq;
using System.Data;

namespace Gardevan.Aibox
{
    /// <summary>
    /// Every call takes the AIDevice it talks to and creates a fresh HttpClient per request, so
    /// nothing is kept between calls apart from the read-only lookup tables declared below.
    /// </summary>
    public class Aibox
    {
        /// <summary>
        /// Splits a count of seconds into days, hours, minutes and seconds by repeated division and
        /// remainder, and formats them with Polish unit words. For example 90061 gives 1 day
        /// (86400), 1 hour (3600), 1 minute (60) and 1 second. Negative input yields negative parts
        /// because C# integer division truncates toward zero.
        /// </summary>
        public static string Uptime(long seconds)
        {
            long days = seconds / 86400;
            // Each %= keeps only the remainder below the unit just taken, so the next division
            // works on what is left.
            seconds %= 86400;
            long hours = seconds / 3600;
            seconds %= 3600;
            long minutes = seconds / 60;
            seconds %= 60;
            return String.Format("{0} dni, {1} godzin, {2} minut, {3} sekund", days, hours, minutes, seconds);
        }
        /// <summary>
        /// Maps the part of a version string before the first dot to a model label; for
        /// "72310.1.4.7" the key is 72310 and the result is "ZN-AIBOX-16". Null, empty or
        /// whitespace input returns "None" without parsing.
        /// </summary>
        public static string ModelFromVersion(string version)
        {
            if (string.IsNullOrWhiteSpace(version)) return "None";
            string Model;
            // A first segment that is not an integer makes Convert.ToInt32 throw FormatException
            // to the caller; an integer with no case falls through to "None".
            int VerType = Convert.ToInt32(version.Split('.')[0]);
            switch (VerType)
            {
                case 72310:
                    Model = "ZN-AIBOX-16";
                    break;
                case 72210:
                    Model = "ZN-AIBOX-8";
                    break;
                case 72110:
                    Model = "ZN-AIBOX-4";
                    break;
                case 3:
                    Model = "ZNP-[PIXELPRO]";
                    break;
                default:
                    Model = "None";
                    break;
            }
            return Model;
        }
        /// <summary>
        /// Maps a small index from 0 to 3 to the same labels ModelFromVersion produces, with "None"
        /// for any other value; it takes an index, not a version prefix.
        /// </summary>
        public static string ModelType(int type)
        {
            string Model;
            switch (type)
            {
                case 0:
                    Model = "ZN-AIBOX-16";
                    break;
                case 1:
                    Model = "ZN-AIBOX-8";
                    break;
                case 2:
                    Model = "ZN-AIBOX-4";
                    break;
                case 3:
                    Model = "ZNP-[PIXELPRO]";
                    break;
                default:
                    Model = "None";
                    break;
            }
            return Model;
        }
        /// <summary>
        /// Sends one authenticated GET to ApiPath and records the numeric status, the status name
        /// and, on a 2xx reply, the body text. Non-2xx replies set IsError but keep the real status
        /// code. Exceptions during the request become synthetic codes, so the typed getters only
        /// inspect the returned object and read Response when IsError is false.
        /// </summary>
        private static async Task<AIBOXResponse> GET(AIDevice Dev, string ApiPath)
        {
            AIBOXResponse response = new AIBOXResponse();
            // Dev.Type is lowercased and used as the URI scheme, and ApiPath follows a slash after
            // the port. The Uri is built before the try, so an address that cannot form a URI
            // throws UriFormatException to the caller instead of being mapped to a code.
            Uri Api = new Uri(String.Format("{0}://{1}:{2}/{3}", Dev.Type.ToLower(), Dev.Ip, Dev.Port, ApiPath));
            try
            {
                // The handler's certificate callback returns true for every certificate, so HTTPS
                // devices with self-signed or mismatched certificates are accepted. The client and
                // handler are disposed when the request completes.
                using (HttpClient client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => { return true; } }))
                {
                    // GET allows 20 seconds, twice the 10 seconds used by the other helpers; when
                    // it elapses HttpClient throws TaskCanceledException, handled below as code
                    // 600.
                    client.Timeout = TimeSpan.FromSeconds(20);
                    // Basic authentication sends "user:pass" ASCII-encoded and then
                    // Base64-encoded; characters outside ASCII become '?' before encoding.
                    byte[] byteArray = Encoding.ASCII.GetBytes($"{Dev.User}:{Dev.Pass}");
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));

                    using (HttpResponseMessage DevResp = await client.GetAsync(Api))
                    {
                        response.StatusCode = (int)DevResp.StatusCode;
                        // StatusText holds the HttpStatusCode enum name, such as NotFound, not the
                        // reason phrase sent by the device.
                        response.StatusText = DevResp.StatusCode.ToString();
                        // Only a 2xx status fills Response; on other statuses the body is not read
                        // and Response keeps its initial value.
                        if (DevResp.IsSuccessStatusCode)
                        {
                            response.Response = await DevResp.Content.ReadAsStringAsync();
                        }
                        else
                        {
                            response.IsError = true;
                        }
                    }
                }
            }
            catch (HttpRequestException exr)
            {
                // Code 650 marks a request that failed without an HTTP reply, such as a refused
                // connection or a failed name lookup; the URL is included in the text for
                // diagnosis.
                Console.WriteLine("Http Request Exception: " + exr.Message + " / TRACE: " + exr.StackTrace);
                response.IsError = true;
                response.StatusCode = 650;
                response.StatusText = "Błąd żądania HTTP [" + Api + "]: " + exr.Message;
            }
            catch (TaskCanceledException exc)
            {
                // The timeout case is caught before the general handler, which has to stay last
                // because it would otherwise take both specific exceptions.
                Console.WriteLine("Time Out: " + exc.Message);
                response.IsError = true;
                response.StatusCode = 600;
                response.StatusText = "Upłynął czas żądania, więcej niż 10s";
            }
            catch (Exception ex)
            {
                // Any other exception, for example while reading the content, becomes code 999
                // with the exception message as status text.
                Console.WriteLine("Exception Get: " + ex.Message);
                response.IsError = true;
                response.StatusCode = 999;
                response.StatusText = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Follows the same flow as GET but asks for JSON in the Accept header, sends an optional
        /// JSON body, and uses a 10 second timeout. When data is null, PostAsync goes out with no
        /// content, which is how DoReboot calls it.
        /// </summary>
        private static async Task<AIBOXResponse> POST(AIDevice Dev, string ApiPath, JObject data = null, HttpRequestHeaders PostHeaders = null)
        {
            AIBOXResponse response = new AIBOXResponse();
            Uri Api = new Uri(String.Format("{0}://{1}:{2}/{3}", Dev.Type.ToLower(), Dev.Ip, Dev.Port, ApiPath));
            try
            {
                using (HttpClient client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => { return true; } }))
                {
                    client.Timeout = TimeSpan.FromSeconds(10);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // Basic credentials are attached only when PostHeaders is null. No caller in
                    // this class passes that argument, so every POST here carries Basic
                    // authentication.
                    if (PostHeaders == null)
                    {
                        byte[] byteArray = Encoding.ASCII.GetBytes($"{Dev.User}:{Dev.Pass}");
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                    }
                    else
                    {

                    }

                    StringContent content = null;
                    // JObject.ToString writes indented JSON text, which is sent as UTF-8 with
                    // content type application/json.
                    if (data != null)
                        content = new StringContent(data.ToString(), Encoding.UTF8, "application/json");

                    using (HttpResponseMessage DevResp = await client.PostAsync(Api, content))
                    {
                        // The status is recorded before the success check, so callers can build
                        // their "Kod: …" messages from real HTTP codes as well as the synthetic
                        // ones.
                        response.StatusCode = (int)DevResp.StatusCode;
                        response.StatusText = DevResp.StatusCode.ToString();
                        if (DevResp.IsSuccessStatusCode)
                        {
                            response.Response = await DevResp.Content.ReadAsStringAsync();
                        }
                        else
                        {
                            response.IsError = true;
                        }
                    }
                }
            }
            catch (HttpRequestException exr)
            {
                Console.WriteLine("Http Request Exception: " + exr.Message + " / TRACE: " + exr.StackTrace);
                response.IsError = true;
                response.StatusCode = 650;
                response.StatusText = "Błąd żądania HTTP: " + exr.Message;
            }
            catch (TaskCanceledException exc)
            {
                Console.WriteLine("Time Out: " + exc.Message);
                response.IsError = true;
                response.StatusCode = 600;
                response.StatusText = "Upłynął czas żądania, więcej niż 10s";
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Post: " + ex.Message);
                response.IsError = true;
                response.StatusCode = 999;
                response.StatusText = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Mirrors POST with PutAsync but takes a JToken, so SetSources can send a JArray while the
        /// settings setters send a JObject.
        /// </summary>
        private static async Task<AIBOXResponse> PUT(AIDevice Dev, string ApiPath, JToken data = null, HttpRequestHeaders PostHeaders = null)
        {
            AIBOXResponse response = new AIBOXResponse();
            Uri Api = new Uri(String.Format("{0}://{1}:{2}/{3}", Dev.Type.ToLower(), Dev.Ip, Dev.Port, ApiPath));
            try
            {
                using (HttpClient client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => { return true; } }))
                {
                    client.Timeout = TimeSpan.FromSeconds(10);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // As in POST, Basic credentials are added only when PostHeaders is null, which
                    // holds for every caller here.
                    if (PostHeaders == null)
                    {
                        byte[] byteArray = Encoding.ASCII.GetBytes($"{Dev.User}:{Dev.Pass}");
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                    }
                    else
                    {

                    }

                    StringContent content = null;
                    if (data != null)
                        content = new StringContent(data.ToString(), Encoding.UTF8, "application/json");

                    using (HttpResponseMessage DevResp = await client.PutAsync(Api, content))
                    {
                        response.StatusCode = (int)DevResp.StatusCode;
                        response.StatusText = DevResp.StatusCode.ToString();
                        if (DevResp.IsSuccessStatusCode)
                        {
                            response.Response = await DevResp.Content.ReadAsStringAsync();
                        }
                        else
                        {
                            response.IsError = true;
                        }
                    }
                }
            }
            catch (HttpRequestException exr)
            {
                Console.WriteLine("Http Request Exception: " + exr.Message + " / TRACE: " + exr.StackTrace);
                response.IsError = true;
                response.StatusCode = 650;
                response.StatusText = "Błąd żądania HTTP: " + exr.Message;
            }
            catch (TaskCanceledException exc)
            {
                Console.WriteLine("Time Out: " + exc.Message);
                response.IsError = true;
                response.StatusCode = 600;
                response.StatusText = "Upłynął czas żądania, więcej niż 10s";
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Post: " + ex.Message);
                response.IsError = true;
                response.StatusCode = 999;
                response.StatusText = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Sends each top-level property of FormData as a separate multipart/form-data field in one
        /// PUT, for an endpoint that takes form fields instead of JSON. Unlike the other helpers it
        /// reads the body on every status, so a failure's text quotes the device's reply. After
        /// each completed request it passes the client and the reply to
        /// LogWriter.HttpClientHeadersDebug.
        /// </summary>
        private static async Task<AIBOXResponse> PUTFormData(AIDevice Dev, string ApiPath, JObject FormData = null)
        {
            AIBOXResponse Response = new AIBOXResponse();
            // The Uri and HttpClient are created outside the try, so a malformed address throws to
            // the caller rather than becoming a code.
            Uri Url = new Uri(string.Format("{0}://{1}:{2}/{3}", Dev.Type.ToLower(), Dev.Ip, Dev.Port, ApiPath));

            using (HttpClient client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => { return true; } }))
            {
                client.Timeout = TimeSpan.FromSeconds(10);
                byte[] byteArray = Encoding.ASCII.GetBytes($"{Dev.User}:{Dev.Pass}");
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                // The same User-Agent string is sent by the firmware run and upload requests.
                client.DefaultRequestHeaders.Add("User-Agent", "Gardevan_API_Service");

                try
                {
                    using (MultipartFormDataContent multipart = new MultipartFormDataContent())
                    {
                        // A null FormData makes this foreach throw NullReferenceException, which
                        // the general handler turns into code 999.
                        foreach (var Data in FormData)
                        {
                            var Value = Data.Value;
                            Console.WriteLine(string.Format("Key: {0}, Value: {1}", Data.Key, Value.ToString()));
                            // JSON booleans print as "True" or "False" through ToString, so they
                            // are lowercased to "true" or "false". Other tokens go in as their
                            // ToString text, which for a nested object or array is its JSON. Each
                            // field is named after its property key.
                            multipart.Add(new StringContent(Value.Type == JTokenType.Boolean ? Value.ToString().ToLower() : Value.ToString()), Data.Key);
                        }

                        using (var message = await client.PutAsync(Url, multipart))
                        {
                            Response.StatusCode = (int)message.StatusCode;
                            // The body is read before the status check so it can be quoted in
                            // StatusText when the device rejects the form.
                            Response.Response = await message.Content.ReadAsStringAsync();
                            if (!message.IsSuccessStatusCode)
                            {
                                Response.IsError = true;
                                Response.StatusText = string.Format("Błąd PUT FormData Status: {0}, Odpowiedź: {1}", message.StatusCode, Response.Response);
                            }
                            else
                            {
                                // StatusText stays unset on success; callers use StatusCode and
                                // Response.
                                Response.IsError = false;
                            }
                            LogWriter.HttpClientHeadersDebug(client, message);
                        }
                    }
                }
                catch (HttpRequestException exr)
                {
                    Console.WriteLine("Http Request Exception: " + exr.Message + " / TRACE: " + exr.StackTrace);
                    Response.IsError = true;
                    Response.StatusCode = 650;
                    Response.StatusText = "Błąd żądania HTTP: " + exr.Message;
                }
                catch (TaskCanceledException exc)
                {
                    Console.WriteLine("Time Out: " + exc.Message);
                    Response.IsError = true;
                    Response.StatusCode = 600;
                    Response.StatusText = "Upłynął czas żądania, więcej niż 10s";
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception Post: " + ex.Message);
                    Response.IsError = true;
                    Response.StatusCode = 999;
                    Response.StatusText = ex.Message;
                }
            }
            return Response;

        }
        /// <summary>
        /// Pairs an algorithm identifier with a display label for selection lists; the entry with
        /// an empty identifier stands for "None". Look entries up by Value rather than by Item,
        /// because some labels repeat. For example, "Human - Normal" belongs to both
        /// mot_human_mid_3 and mot_human_mid_6.
        /// </summary>
        public static readonly List<(string Value, string Item)> Algos = new List<(string Value, string Item)>()
        {
            ("", "None"),
            ("mot_human_car_far_3", "Human / Vehicle - Far"),
            ("mot_human_car_mid_3", "Human / Vehicle - Normal"),
            ("mot_human_car_mid_6", "Human / Vehicle - Normal"),
            ("mot_human_car_mid_15", "Human / Vehicle - Normal (Faster Objects)"),
            ("mot_human_far_3", "Human - Far"),
            ("mot_human_mid_3", "Human - Normal"),
            ("mot_human_mid_6", "Human - Normal"),
            ("mot_human_mid_15", "Human - Normal (Faster Objects)"),
            ("mot_thermal_mid_3", "Human - Thermal / Normal"),
            ("mot_privacy_mid_3", "Privacy Masking - Normal"),
            ("facep_rec_1", "Face Recognition"),
            ("lpr_eu_normal", "LPR - EU/GB"),
            ("lpr_eu_faster", "LPR - EU/GB (Faster)"),
            ("lpr_eu_slower", "LPR - EU/GB (Slower)"),
            ("mot_gender_fasteR", "Gender Detector (Faster)"),
            ("fallen_person_mid", "Fallen Person Detector"),
            ("mot_6class_far", "Person/Car/Bus/Truck/Bicycle/Motorbike"),
            ("mot_human_fisheye_3", "Human - Fisheye"),
            ("mot_helmet_far", "Safety Helmet / Head"),
            ("mot_jacket_far", "Safety Jacket / Non-Jacket"),
            ("mot_fire_smoke_far_3", "Fire Detector"),
            ("mot_abandon", "Abandon Detector")
        };
        /// <summary>
        /// Pairs system event type keys with display labels. Each label passes through Translate.T
        /// once, during static initialization of Aibox, so a language change after that point does
        /// not alter this list.
        /// </summary>
        public static readonly List<(string Value, string Item)> SystemEvent = new List<(string Value, string Item)>()
        {
            ("system.evt.login_success", Translate.T("Logowanie Użytkownika")),
            ("system.evt.logout", Translate.T("Wylogowanie Użytkownika")),
            ("system.evt.edit_user", Translate.T("Edytowano Użytkownika")),
            ("system.evt.boot", Translate.T("Uruchomienie Systemu")),
            ("system.evt.reboot", Translate.T("Restart Systemu")),
            ("system.evt.fw_upgrade", Translate.T("Aktualizacja F/W")),
            ("system.evt.boot", Translate.T("Uruchomienie systemu")),
            ("system.evt.vsource_updated", Translate.T("Edytowano Źródła")),
            ("system.evt.arm", Translate.T("Uzbrojenie")),
            ("system.evt.disarm", Translate.T("Rozbrojenie")),
        };
        /// <summary>
        /// Maps snapshot resolution keys to labels that give the pixel size and the pre+post count
        /// quoted for each; the higher the resolution, the smaller that count.
        /// </summary>
        public static readonly Dictionary<string, string> SnapshotRes = new Dictionary<string, string>()
        {
            {"1080p", "1920x1080 (max. 3 pre+post)" },
            {"720p", "1280x720 (max. 5 pre+post)" },
            {"360p", "640x360 (max. 10 pre+post)" }
        };
        /// <summary>
        /// Maps stream quality levels 1 to 5 to Polish labels running from lowest to highest.
        /// </summary>
        public static readonly Dictionary<int, string> StreamQuality = new Dictionary<int, string>()
        {
            {1, "Najniższa" },
            {2, "Niska" },
            {3, "Normalna" },
            {4, "Wysoka" },
            {5, "Najwyższa" }
        };
        /// <summary>
        /// Logs in with a JSON username and password POST to login/ and returns the parsed body.
        /// FWUpgrade uses its token as the Bearer credential for the upload and run steps. On a
        /// transport or HTTP failure, the result carries IsError, the status in Code, and a message
        /// combining code and reason.
        /// </summary>
        public static async Task<AIBOXAuthorization> Authorization(AIDevice dev, string Login, string Pass)
        {
            AIBOXAuthorization ReturnResp = new AIBOXAuthorization();

            // Builds a body of the form {"username": Login, "password": Pass}.
            JObject Request = new JObject(
            new JProperty("username", Login),
            new JProperty("password", Pass));

            AIBOXResponse resp = await POST(dev, "login/", Request);
            if (!resp.IsError)
            {
                // Deserialization is not wrapped in a try here, so a 2xx body that does not parse
                // as AIBOXAuthorization throws a JsonException to the caller.
                ReturnResp = JsonConvert.DeserializeObject<AIBOXAuthorization>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            // The message has the form "Kod: 600, Przyczyna: …" (code, then reason), the pattern
            // shared by the other typed calls.
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Reads system information; FWUpgrade takes swver from it to match the model and compare
        /// versions. A body that fails to parse returns IsError set without Error or Code, and the
        /// exception goes only to the console.
        /// </summary>
        public static async Task<AIBOXInfo> GetInfo(AIDevice dev)
        {
            AIBOXInfo ReturnResp = new AIBOXInfo();
            AIBOXResponse resp = await GET(dev, "api/system/info/");
            if (!resp.IsError)
            {
                try
                {
                    ReturnResp = JsonConvert.DeserializeObject<AIBOXInfo>(resp.Response);
                    return ReturnResp;
                }
                catch (Exception exe)
                {
                    ReturnResp.IsError = true;
                    Console.WriteLine("Wyjątek: " + exe.Message + " // TRACE: " + exe.StackTrace);
                    return ReturnResp;
                }
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Reads the disarm state from the rule endpoint that SetDisarmed posts to.
        /// </summary>
        public static async Task<AIBOXDisarm> GetIsDisarmed(AIDevice dev)
        {
            AIBOXDisarm ReturnResp = new AIBOXDisarm();
            AIBOXResponse resp = await GET(dev, "api/rule/es/disarm/");
            if (!resp.IsError)
            {
                ReturnResp = JsonConvert.DeserializeObject<AIBOXDisarm>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Posts {"is_disarm_req": state} to the same endpoint and returns the device's reply
        /// parsed as AIBOXDisarm.
        /// </summary>
        public static async Task<AIBOXDisarm> SetDisarmed(AIDevice dev, bool state)
        {
            AIBOXDisarm ReturnResp = new AIBOXDisarm();
            JObject Request = new JObject(new JProperty("is_disarm_req", state));
            AIBOXResponse resp = await POST(dev, "api/rule/es/disarm/", Request);
            if (!resp.IsError)
            {
                ReturnResp = JsonConvert.DeserializeObject<AIBOXDisarm>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Fetches one JPEG for channel ch and decodes it into response.Image, building its own
        /// request because the body is binary and GET reads text. A timestamp of 0 adds no time
        /// parameter. Any other value is sent as timestamp_us, so ch 2 with timestamp 123456
        /// requests …/api/snapshot/jpeg/?ch=2&amp;timestamp_us=123456.
        /// </summary>
        public static async Task<AIBOXResponse> GetSnapShot(AIDevice Dev, int ch = 1, long timestamp = 0)
        {
            AIBOXResponse response = new AIBOXResponse();
            string ImgStamp;
            if (timestamp != 0)
            {
                ImgStamp = "&timestamp_us=" + timestamp.ToString();
            }
            else ImgStamp = "";

            // Dev.Type is used without the ToLower applied in GET; Uri treats schemes
            // case-insensitively and normalizes them to lower case.
            Uri Api = new Uri(String.Format("{0}://{1}:{2}/api/snapshot/jpeg/?ch={3}{4}", Dev.Type, Dev.Ip, Dev.Port, ch, ImgStamp));
            try
            {
                using (HttpClient client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => { return true; } }))
                {
                    // The timeout is 10 seconds here, half of what GET allows.
                    client.Timeout = TimeSpan.FromSeconds(10);
                    byte[] byteArray = Encoding.ASCII.GetBytes($"{Dev.User}:{Dev.Pass}");
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));

                    using (HttpResponseMessage DevResp = await client.GetAsync(Api))
                    {
                        response.StatusCode = (int)DevResp.StatusCode;
                        response.StatusText = DevResp.StatusCode.ToString();
                        if (DevResp.IsSuccessStatusCode)
                        {
                            byte[] imageByteArray = await DevResp.Content.ReadAsByteArrayAsync();
                            // Image.FromStream throws ArgumentException for bytes that are not a
                            // decodable image, which the general handler turns into code 999. The
                            // decoded image is disposed when the using block ends, so the caller
                            // receives a clone and is responsible for disposing it.
                            using (Image image = Image.FromStream(new MemoryStream(imageByteArray)))
                            {
                                response.Image = (Image)image.Clone(); // Clone the image or process it further if needed
                            }
                        }
                        else
                        {
                            response.IsError = true;
                        }
                    }
                }
            }
            catch (HttpRequestException exr)
            {
                Console.WriteLine("Http Request Exception GetSnapShot: " + exr.Message + " / TRACE: " + exr.StackTrace);
                response.IsError = true;
                response.StatusCode = 650;
                response.StatusText = "Błąd żądania HTTP: " + exr.Message;
            }
            catch (TaskCanceledException exc)
            {
                Console.WriteLine("Time Out GetSnapShot: " + exc.Message);
                response.IsError = true;
                response.StatusCode = 600;
                response.StatusText = "Upłynął czas żądania, więcej niż 10s";
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception GetSnapShot: " + ex.Message);
                response.IsError = true;
                response.StatusCode = 999;
                response.StatusText = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Reads the IP settings and returns the parsed body, or an error object built from the
        /// helper's status as in the other getters.
        /// </summary>
        public static async Task<AIBOXNetwork> GetNetwork(AIDevice dev)
        {
            AIBOXNetwork ReturnResp = new AIBOXNetwork();
            AIBOXResponse resp = await GET(dev, "api/network/ip/");
            if (!resp.IsError)
            {
                ReturnResp = JsonConvert.DeserializeObject<AIBOXNetwork>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Reads the port settings with the same success and error handling as GetNetwork.
        /// </summary>
        public static async Task<AIBOXPorts> GetPorts(AIDevice dev)
        {
            AIBOXPorts ReturnResp = new AIBOXPorts();
            AIBOXResponse resp = await GET(dev, "api/network/port/");
            if (!resp.IsError)
            {
                ReturnResp = JsonConvert.DeserializeObject<AIBOXPorts>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Reads the on-screen display settings; SetOsd posts a modified copy back to the same
        /// path.
        /// </summary>
        public static async Task<AIBOXOsd> GetOsd(AIDevice dev)
        {
            AIBOXOsd ReturnResp = new AIBOXOsd();
            AIBOXResponse resp = await GET(dev, "api/display/osd/");
            if (!resp.IsError)
            {
                ReturnResp = JsonConvert.DeserializeObject<AIBOXOsd>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Serializes the settings object with JObject.FromObject, using Newtonsoft's defaults for
        /// which members are included, and POSTs it. The device's reply is parsed back as the
        /// result.
        /// </summary>
        public static async Task<AIBOXOsd> SetOsd(AIDevice dev, AIBOXOsd settings)
        {
            AIBOXOsd ReturnResp = new AIBOXOsd();
            AIBOXResponse resp = await POST(dev, "api/display/osd/", JObject.FromObject(settings));
            if (!resp.IsError)
            {
                ReturnResp = JsonConvert.DeserializeObject<AIBOXOsd>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Reads the snapshot resolution setting; a body that fails to parse is reported through
        /// IsError only, with the exception written to the console.
        /// </summary>
        public static async Task<AIBOXSnapshotRes> GetSnapshotRes(AIDevice dev)
        {
            AIBOXSnapshotRes ReturnResp = new AIBOXSnapshotRes();
            AIBOXResponse resp = await GET(dev, "api/display/snapshot/");
            if (!resp.IsError)
            {
                try
                {
                    ReturnResp = JsonConvert.DeserializeObject<AIBOXSnapshotRes>(resp.Response);
                    return ReturnResp;
                }
                catch (Exception exe)
                {
                    ReturnResp.IsError = true;
                    Console.WriteLine("Wyjątek: " + exe.Message + " // TRACE: " + exe.StackTrace);
                    return ReturnResp;
                }
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Writes the snapshot resolution with PUT, unlike SetOsd's POST, sending the whole
        /// settings object as JSON.
        /// </summary>
        public static async Task<AIBOXSnapshotRes> SetSnapshotRes(AIDevice dev, AIBOXSnapshotRes settings)
        {
            AIBOXSnapshotRes ReturnResp = new AIBOXSnapshotRes();
            AIBOXResponse resp = await PUT(dev, "api/display/snapshot/", JObject.FromObject(settings));
            if (!resp.IsError)
            {
                ReturnResp = JsonConvert.DeserializeObject<AIBOXSnapshotRes>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Reads the stream quality setting with the same guarded parse as GetSnapshotRes.
        /// </summary>
        public static async Task<AIBOXStreamQuality> GetStreamQuality(AIDevice dev)
        {
            AIBOXStreamQuality ReturnResp = new AIBOXStreamQuality();
            AIBOXResponse resp = await GET(dev, "api/display/quality/");
            if (!resp.IsError)
            {
                try
                {
                    ReturnResp = JsonConvert.DeserializeObject<AIBOXStreamQuality>(resp.Response);
                    return ReturnResp;
                }
                catch (Exception exe)
                {
                    ReturnResp.IsError = true;
                    Console.WriteLine("Wyjątek: " + exe.Message + " // TRACE: " + exe.StackTrace);
                    return ReturnResp;
                }
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Writes the stream quality with PUT and returns the reply parsed as AIBOXStreamQuality.
        /// </summary>
        public static async Task<AIBOXStreamQuality> SetStreamQuality(AIDevice dev, AIBOXStreamQuality settings)
        {
            AIBOXStreamQuality ReturnResp = new AIBOXStreamQuality();
            AIBOXResponse resp = await PUT(dev, "api/display/quality/", JObject.FromObject(settings));
            if (!resp.IsError)
            {
                ReturnResp = JsonConvert.DeserializeObject<AIBOXStreamQuality>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Downloads the whole list of HTTP callback templates and returns the one at zero-based
        /// position IdHttpcbs. An empty list yields a fixed message. An index past the end makes
        /// ElementAt throw ArgumentOutOfRangeException, which the catch turns into IsError with the
        /// exception message. For a list of three, positions 0 to 2 succeed and 3 fails.
        /// </summary>
        public static async Task<AIBOXHttpTemplate> GetHTTPTemplate(AIDevice dev, int IdHttpcbs)
        {
            AIBOXHttpTemplate ReturnResp = new AIBOXHttpTemplate();
            AIBOXResponse resp = await GET(dev, "api/rule/es/actions/httpcbs/");
            if (!resp.IsError)
            {
                try
                {
                    List<AIBOXHttpTemplate> HttpCBS = JsonConvert.DeserializeObject<List<AIBOXHttpTemplate>>(resp.Response);
                    // A null result from deserializing a body of "null" makes Count throw, which
                    // the same catch reports.
                    if (HttpCBS.Count > 0)
                        ReturnResp = HttpCBS.ElementAt(IdHttpcbs);
                    else
                    {
                        ReturnResp.IsError = true;
                        ReturnResp.Error = "Brak szablonów HTTP w urządzeniu";
                    }
                    return ReturnResp;
                }
                catch (Exception exe)
                {
                    ReturnResp.IsError = true;
                    ReturnResp.Error = exe.Message;
                    Console.WriteLine("Wyjątek: " + exe.Message + " // TRACE: " + exe.StackTrace);
                    return ReturnResp;
                }
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Sends the template's properties as form fields through PUTFormData to a path ending in
        /// IdHttpcbs. Here the number is part of the URL, whereas GetHTTPTemplate uses it as a list
        /// position. With IdHttpcbs 2 the path is api/rule/es/actions/httpcbs/2/.
        /// </summary>
        public static async Task<AIBOXHttpTemplate> SetHTTPTemplate(AIDevice Dev, int IdHttpcbs, AIBOXHttpTemplate settings)
        {
            AIBOXHttpTemplate ReturnResp = new AIBOXHttpTemplate();
            AIBOXResponse resp = await PUTFormData(Dev, "api/rule/es/actions/httpcbs/" + IdHttpcbs + "/", JObject.FromObject(settings));
            if (!resp.IsError)
            {
                ReturnResp = JsonConvert.DeserializeObject<AIBOXHttpTemplate>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Posts to the reboot endpoint with no body and reports only success or failure; the
        /// failure reason goes to the console, not to the caller.
        /// </summary>
        public static async Task<bool> DoReboot(AIDevice dev)
        {
            AIBOXResponse resp = await POST(dev, "api/system/management/reboot/");
            if (!resp.IsError)
            {
                return true;
            }
            Console.WriteLine("Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText);
            return false;
        }
        /// <summary>
        /// Queries the capability endpoint for the ai.engine category and stores the parsed body in
        /// EnginesAI instead of replacing the whole result object.
        /// </summary>
        public static async Task<AIBOXInfoAIEngine> GetAIEngines(AIDevice dev) 
        {
            AIBOXInfoAIEngine ReturnResp = new AIBOXInfoAIEngine();

            AIBOXResponse resp;
            // GET maps request errors itself, but it builds its Uri outside its own try, so this
            // catch is what keeps an invalid device address from throwing out of this method.
            try
            {
                resp = await GET(dev, "itx/capability/?category=ai.engine");
            }
            catch (Exception exe)
            {
                ReturnResp.IsError = true;
                Console.WriteLine("Wyjątek GetAIEngines: " + exe.Message + " // TRACE: " + exe.StackTrace);
                return ReturnResp;
            }
            if (!resp.IsError)
            {
                try
                {
                    ReturnResp.EnginesAI = JsonConvert.DeserializeObject<AIBOXAlgosAndEngines>(resp.Response);
                }
                catch (Exception exe)
                {
                    ReturnResp.IsError = true;
                    ReturnResp.Error = exe.Message;
                    Console.WriteLine("Wyjątek GetAIEngines: " + exe.Message + " // TRACE: " + exe.StackTrace);
                    return ReturnResp;
                }
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Reads the source list and the source states with two sequential GETs and succeeds only
        /// if both do. On failure, Error quotes both status codes and reasons, while Code holds
        /// only the first request's code.
        /// </summary>
        public static async Task<AIBOXVSources> GetSources(AIDevice dev)
        {
            AIBOXVSources ReturnResp = new AIBOXVSources();
            AIBOXResponse resp;
            AIBOXResponse resp2;
            try
            {
                resp = await GET(dev, "api/network/vsources/");
                // The second GET runs even when the first has failed, because the error check
                // comes after both.
                resp2 = await GET(dev, "api/network/vsources/vstates/");
            }
            catch (Exception exe)
            {
                ReturnResp.IsError = true;
                Console.WriteLine("Wyjątek GetSources1: " + exe.Message + " // TRACE: " + exe.StackTrace);
                return ReturnResp;
            }
            if (!resp.IsError && !resp2.IsError)
            {
                try
                {
                    // Sources are parsed before States. If States then fails to parse, the
                    // returned object still holds the parsed Sources alongside IsError and the
                    // exception message.
                    ReturnResp.Sources = JsonConvert.DeserializeObject<List<AIBOXVSource>>(resp.Response);
                }
                catch (Exception exe)
                {
                    ReturnResp.IsError = true;
                    ReturnResp.Error = exe.Message;
                    Console.WriteLine("Wyjątek GetSources2: " + exe.Message + " // TRACE: " + exe.StackTrace);
                    return ReturnResp;
                }
                try
                {
                    ReturnResp.States = JsonConvert.DeserializeObject<List<AIBOXVState>>(resp2.Response);
                }
                catch (Exception exe)
                {
                    ReturnResp.IsError = true;
                    ReturnResp.Error = exe.Message;
                    Console.WriteLine("Wyjątek GetSources3: " + exe.Message + " // TRACE: " + exe.StackTrace);
                    return ReturnResp;
                }
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText + " Kod2: " + resp2.StatusCode.ToString() + ", Przyczyna2: " + resp2.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Reads only the states list, from the endpoint GetSources uses for its second request.
        /// </summary>
        public static async Task<AIBOXVStates> GetSourceStates(AIDevice dev)
        {
            AIBOXVStates ReturnResp = new AIBOXVStates();
            AIBOXResponse resp = await GET(dev, "api/network/vsources/vstates/");
            if (!resp.IsError)
            {
                ReturnResp.States = JsonConvert.DeserializeObject<List<AIBOXVState>>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Reads the over-decoding status and returns the parsed body.
        /// </summary>
        public static async Task<AIBOXDecoding> GetSourceDecoding(AIDevice dev)
        {
            AIBOXDecoding ReturnResp = new AIBOXDecoding();
            AIBOXResponse resp = await GET(dev, "api/system/status/over-decoding/");
            if (!resp.IsError)
            {
                ReturnResp = JsonConvert.DeserializeObject<AIBOXDecoding>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Replaces the source list by PUTting the whole list as a JSON array; the reply is parsed
        /// as the resulting list.
        /// </summary>
        public static async Task<AIBOXVSources> SetSources(AIDevice dev, List<AIBOXVSource> settings)
        {
            AIBOXVSources ReturnResp = new AIBOXVSources();
            AIBOXResponse resp = await PUT(dev, "api/network/vsources/", JArray.FromObject(settings));
            if (!resp.IsError)
            {
                ReturnResp.Sources = JsonConvert.DeserializeObject<List<AIBOXVSource>>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Asks the device whether a username and password pair is valid; ChangePWD reads valid
        /// from the result before changing anything.
        /// </summary>
        public static async Task<AIBOXCheckPwd> CheckPWD(AIDevice dev, string login, string pass)
        {
            AIBOXCheckPwd ReturnResp = new AIBOXCheckPwd();

            JObject Request = new JObject(
            new JProperty("username", login),
            new JProperty("password", pass));

            AIBOXResponse resp = await POST(dev, "api/user/management/checkpw/", Request);
            if (!resp.IsError)
            {
                ReturnResp = JsonConvert.DeserializeObject<AIBOXCheckPwd>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Verifies the old password with CheckPWD before sending the new one, and there are three
        /// outcomes. If the check succeeds with valid true, the change is posted. If the check
        /// succeeds with valid false, a fixed wrong-password message is returned. If the check
        /// itself fails, its Error is passed on. Code is set only when the change request itself
        /// fails.
        /// </summary>
        public static async Task<AIBOXUserManagement> ChangePWD(AIDevice dev, string login, string oldPass, string pass)
        {
            AIBOXUserManagement ReturnResp = new AIBOXUserManagement();
            AIBOXCheckPwd Check = await CheckPWD(dev, login, oldPass);
            if (!Check.IsError && Check.valid)
            {
                // The body carries the user name, the new password and "no": 0, the same number
                // that ends the request path.
                JObject Request = new JObject(
                new JProperty("username", login),
                new JProperty("password", pass),
                new JProperty("no", 0));

                AIBOXResponse resp = await POST(dev, "/api/user/management/0/", Request);
                if (!resp.IsError)
                {
                    ReturnResp = JsonConvert.DeserializeObject<AIBOXUserManagement>(resp.Response);
                    return ReturnResp;
                }
                ReturnResp.IsError = true;
                ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
                ReturnResp.Code = resp.StatusCode;
                return ReturnResp;
            }
            else if (!Check.IsError && !Check.valid)
            {
                ReturnResp.IsError = true;
                ReturnResp.Error = "Bieżące hasło urządzenia nieprawidłowe";
            }
            else
            {
                ReturnResp.IsError = true;
                ReturnResp.Error = Check.Error;
            }

            return ReturnResp;
        }
        /// <summary>
        /// Fetches system log entries between StartUs and EndUs, which are passed unchanged as the
        /// sts and ets query values.
        /// </summary>
        public static async Task<AIBOXSystemLogs> GetSystemLogs(AIDevice Dev, long StartUs, long EndUs)
        {
            AIBOXSystemLogs ReturnResp = new AIBOXSystemLogs();

            AIBOXResponse resp = await GET(Dev, String.Format("api/rule/es/system-log/?sts={0}&ets={1}", StartUs, EndUs));
            if (!resp.IsError)
            {
                ReturnResp.Logs = JsonConvert.DeserializeObject<List<AIBOXSystemLog>>(resp.Response);
                return ReturnResp;
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Fetches event log entries in the sts/ets range filtered by trigger_type; with the
        /// default empty Type the parameter is still sent, with an empty value.
        /// </summary>
        public static async Task<AIBOXEventsLogs> GetEventLogs(AIDevice Dev, long StartUs, long EndUs, string Type = "")
        {
            AIBOXEventsLogs ReturnResp = new AIBOXEventsLogs();
            AIBOXResponse resp = await GET(Dev, String.Format("api/rule/es/event-log/?sts={0}&ets={1}&trigger_type={2}", StartUs, EndUs, Type));
            if (!resp.IsError)
            {
                try
                {
                    ReturnResp.Events = JsonConvert.DeserializeObject<List<AIBOXEventLog>>(resp.Response);
                    return ReturnResp;
                }
                catch (Exception exe)
                {
                    ReturnResp.IsError = true;
                    Console.WriteLine("Wyjątek: " + exe.Message + " // TRACE: " + exe.StackTrace);
                    return ReturnResp;
                }
            }
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Runs a whole firmware update and returns one result. Every exit also reports
        /// ProgressValue 100 with the final status text, tagged with devid so one IProgress can
        /// follow several devices. Codes 800 to 806 come from local and pre-flight checks, 807
        /// means the device already runs that version (IsError false), and 808 to 810 come from the
        /// device steps. FWUpReady supplies the token and expiry and Authorization the Bearer token
        /// that both the upload and the run requests need, so the order of steps matters.
        /// </summary>
        public static async Task<AIBOXResponse> FWUpgrade(AIDevice Dev, string FilePath, IProgress<AiboxUpgradeProgressCall> progress = null, int devid = 0)
        {
            AIBOXResponse response = new AIBOXResponse();
            // Dev?.Ip in the log text keeps this branch from throwing when Dev itself is null.
            if (Dev == null || string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
            {
                response.IsError = true;
                response.StatusCode = 800;
                response.StatusText = "Nie wybrano urzadzenia lub pliku";
                LogWriter.Write($"Aktualizacja [{Dev?.Ip}:{Dev?.Port}] - {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            //File exists
            FileInfo FileInfo = new FileInfo(FilePath);
            long FileSize = FileInfo.Length;
            // Only a final extension of exactly "bin" passes, and the comparison is
            // case-sensitive, so "fw.BIN" is rejected with 801.
            if (FileInfo.Name.Split('.').Last() != "bin")
            {
                response.IsError = true;
                response.StatusCode = 801;
                response.StatusText = "Wybrany plik jest niepoprawny, prawidłowy to (*.bin)";
                LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            // Files above this byte limit are refused with 802 before any network call.
            if (FileSize > 1288490188)
            {
                response.IsError = true;
                response.StatusCode = 802;
                response.StatusText = "Wybrany plik jest za duży";
                LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            // Reachability is checked before any API call, so an offline device stops here with
            // 803.
            if (!Gardevan.Common.Valid.IsOnline(Dev.Ip, Dev.Port))
            {
                response.IsError = true;
                response.StatusCode = 803;
                response.StatusText = "Wybrane urządzenie nie jest online, błąd sieci";
                LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            Console.WriteLine("Step 1: Get Info");
            // Get Info Device
            AIBOXInfo DevInfo = await GetInfo(Dev);
            if (DevInfo.IsError)
            {
                response.IsError = true;
                response.StatusCode = 804;
                response.StatusText = "Błąd pobierania informacji z urządzenia: " + DevInfo.Error;
                LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - GET INFO: {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            Console.WriteLine("Step 1: Info OK");
            LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - GET INFO: {DevInfo.swver}");
            // File names are read as model.version.bin, with the model being the part before the
            // first dot. If that part is not an integer, TryParse leaves FileModel at 0, which
            // fails the model match below unless the device prefix is also 0.
            int.TryParse(FileInfo.Name.Split('.')[0], out int FileModel);
            // The first segment of swver must be an integer, or Convert.ToInt32 throws out of this
            // method.
            int DeviceModel = Convert.ToInt32(DevInfo.swver.Split('.')[0]);

            // Both version strings drop their last dot-separated part before parsing. For a file
            // named 72310.1.4.7.bin, removing ".bin" gives 72310.1.4.7, cutting after the last dot
            // gives "72310.1.4.", and TrimEnd leaves 72310.1.4. A device swver of 72310.1.3.9
            // likewise becomes 72310.1.3.
            string FromFileVersion = FileInfo.Name.Replace(".bin", "").Remove(FileInfo.Name.Replace(".bin", "").LastIndexOf('.') + 1).TrimEnd('.');
            string FromDeviceVersion = DevInfo.swver.Remove(DevInfo.swver.LastIndexOf('.') + 1).TrimEnd('.');
            // new Version throws for a device string reduced to a single part, which is not caught
            // here. The file side uses TryParse, so a name like 72310.bin, reduced to an empty
            // string, only yields null and code 805.
            Version VersionDevice = new Version(FromDeviceVersion);
            Version.TryParse(FromFileVersion, out Version VersionFile);

            if (FileModel != DeviceModel || VersionFile == null)
            {
                response.IsError = true;
                response.StatusCode = 805;
                response.StatusText = "Nie można zaktualizować urządzenia wybranym plikiem: " + FileInfo.Name;
                LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            // Version.CompareTo compares major, minor, build and revision in turn. Device
            // 72310.1.3 against file 72310.1.4 gives a negative value and the update proceeds;
            // equal versions stop with 807 and a newer device stops with 806.
            int CompareVersion = VersionDevice.CompareTo(VersionFile);
            if (CompareVersion > 0)
            {
                response.IsError = true;
                response.StatusCode = 806;
                response.StatusText = "Nie można downgrade'ować tego urządzenia !";
                LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            else if (CompareVersion == 0)
            {
                response.IsError = false;
                response.StatusCode = 807;
                response.StatusText = "Urządzenie jest już aktualne";
                LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            Console.WriteLine("Step 2: uPDATE rEADY");
            // Get upgrade tokens
            AIBOXUpdateReady UpgradeTokens = await FWUpReady(Dev, FileInfo.Length);
            if (UpgradeTokens.IsError)
            {
                response.IsError = true;
                response.StatusCode = 808;
                response.StatusText = "Błąd uwierzytelniania procesu aktualizacji: " + UpgradeTokens.Error;
                LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - UPDATE READY: {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - UPDATE READY OK");
            Console.WriteLine("Step 3: Authorization");
            // Get Token (Login, Pass)
            AIBOXAuthorization Authorizations = await Authorization(Dev, Dev.User, Dev.Pass);
            if (Authorizations.IsError)
            {
                response.IsError = true;
                // Ready and login failures share code 808; the UPDATE READY or AUTHORIZATION tag
                // in the log line tells them apart.
                response.StatusCode = 808;
                response.StatusText = "Błąd uwierzytelniania procesu aktualizacji: " + Authorizations.Error;
                LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - AUTHORIZATION: {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - AUTHORIZATION OK, Start upload chunks");
            Console.WriteLine("Step 4: Upload Chunks");
            // Upload File
            AIBOXResponse UploadChunks = await FWUploadCh(Dev, UpgradeTokens.expires, UpgradeTokens.token, FilePath, Authorizations.token);
            if (UploadChunks.IsError)
            {
                response.IsError = true;
                response.StatusCode = 809;
                response.StatusText = "Błąd przesyłania pliku: " + UploadChunks.StatusText;
                LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            Console.WriteLine("Step 4: Upload Chunks Response: " + UploadChunks.StatusText);
            LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - Upload Chunks Response: {UploadChunks.StatusText}");
            Console.WriteLine("Step 5: Upload Run");
            AIBOXResponse UploadRun = await FWUploadRun(Dev, UpgradeTokens.token, UpgradeTokens.expires, Authorizations.token);
            if (UploadRun.IsError)
            {
                Console.WriteLine("Uruchomienie zapisu pliku niepowiodło się: " + UploadRun.StatusText + ", Odpowiedź" + UploadRun.Response);
                response.IsError = true;
                response.StatusCode = 809;
                response.StatusText = "Uruchomienie zapisu pliku niepowiodło się: " + UploadRun.StatusText + ", Odpowiedź" + UploadRun.Response;
                LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            // The device's progress value is polled until it is 200 or more; after the loop, 200
            // is treated as success and 500 as a failed write.
            int Progress = 0;
            Console.WriteLine("Step 5: Write Progress");

            // Flashing in progress...
            while (Progress < 200)
            {

                // A failed progress request stops the update with 810, the same code the success
                // branch uses, so only IsError separates them.
                AIBOXFWProgress UploadProgress = await FWUploadProgress(Dev);
                if (UploadProgress.IsError)
                {
                    Console.WriteLine("Stop return progress");
                    response.IsError = true;
                    response.StatusCode = 810;
                    response.StatusText = "Wysyłanie pliku niepowiodło się";
                    LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - {response.StatusText}");
                    if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                    return response;
                }
                Progress = (int)UploadProgress.progress;
                Console.WriteLine("Step 5: Progress: " + Progress);
                // The 0 to 200 reading is capped at 200 and halved into a percentage, so 150
                // reports 75 and any reading of 200 or more reports 100.
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = Math.Min(Progress, 200) / 2, ProgressStatus = $"Zapisywanie FW we Flash: {Progress}" }); };
                // Thread.Sleep pauses one second between polls and holds the thread running this
                // method for that second.
                Thread.Sleep(1000);
            }
            if (Progress == 200)
            {
                // The reboot is requested only after a reading of exactly 200, and its boolean
                // result is not checked before the success message is written.
                await DoReboot(Dev);
                response.IsError = false;
                response.StatusCode = 810;
                response.StatusText = "Zaktualizowano poprawnie urządzenie";
                LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            else if (Progress == 500)
            {
                response.IsError = true;
                response.StatusCode = 810;
                response.StatusText = "Zapis pliku niepowiódł się";
                LogWriter.Write($"Aktualizacja [{Dev.Ip}:{Dev.Port}] - {response.StatusText}");
                if (progress != null) { progress.Report(new AiboxUpgradeProgressCall { DevId = devid, ProgressValue = 100, ProgressStatus = response.StatusText }); };
                return response;
            }
            // Reached when the loop ends on a reading above 200 other than 500. Every earlier
            // branch that filled response has returned, so it goes back as newly constructed.
            Console.WriteLine("Compare to device: " + CompareVersion);
            Console.WriteLine(UploadChunks);

            return response;
        }
        /// <summary>
        /// Posts the firmware size as {"filesize": N} and returns the device's reply parsed as
        /// AIBOXUpdateReady. FWUpgrade passes its token and expires to the upload and run steps.
        /// For a 2500000-byte file the body is {"filesize": 2500000}.
        /// </summary>
        public static async Task<AIBOXUpdateReady> FWUpReady(AIDevice Dev, long FileSize)
        {
            AIBOXUpdateReady Tokens = new AIBOXUpdateReady();
            JObject Request = new JObject(
                new JProperty("filesize", FileSize));
            AIBOXResponse resp = await POST(Dev, "api/system/management/fwupdate/ready/", Request);
            if (!resp.IsError)
            {
                Tokens.IsError = false;
                Tokens.Error = resp.StatusText;
                Tokens.Code = resp.StatusCode;
                Tokens = JsonConvert.DeserializeObject<AIBOXUpdateReady>(resp.Response);
                Console.WriteLine("Expire: " + Tokens.expires);
                return Tokens;
            }
            Tokens.IsError = true;
            Tokens.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            Tokens.Code = resp.StatusCode;
            return Tokens;
        }
        /// <summary>
        /// Tells the device to start writing the uploaded firmware. Instead of Basic credentials it
        /// authenticates with the Bearer token from Authorization plus the X-Auth-Expires and
        /// X-Auth-Token pair from FWUpReady.
        /// </summary>
        private static async Task<AIBOXResponse> FWUploadRun(AIDevice Dev, string Token, int Expires, string AuthToken)
        {
            AIBOXResponse response = new AIBOXResponse();
            Uri Api = new Uri(String.Format("{0}://{1}:{2}/api/system/management/fwupdate/run/", Dev.Type, Dev.Ip, Dev.Port));
            try
            {
                using (HttpClient client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => { return true; } }))
                {
                    client.Timeout = TimeSpan.FromSeconds(10);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.Add("Authorization", $"Bearer {AuthToken}");
                    client.DefaultRequestHeaders.Add("User-Agent", "Gardevan_API_Service");
                    client.DefaultRequestHeaders.Add("X-Auth-Expires", Expires.ToString());
                    client.DefaultRequestHeaders.Add("X-Auth-Token", Token);

                    // The body is the literal text {}; StringContent created without a media type
                    // is labelled text/plain.
                    StringContent content = new StringContent("{}");

                    using (HttpResponseMessage DevResp = await client.PostAsync(Api, content))
                    {
                        response.StatusCode = (int)DevResp.StatusCode;
                        response.StatusText = DevResp.StatusCode.ToString();
                        // Response is filled only on a 2xx reply, so FWUpgrade's failure message
                        // quotes an empty or unset body.
                        if (DevResp.IsSuccessStatusCode)
                        {
                            response.IsError = false;
                            response.Response = await DevResp.Content.ReadAsStringAsync();
                        }
                        else
                        {
                            response.IsError = true;
                        }
                    }
                }
            }
            catch (HttpRequestException exr)
            {
                Console.WriteLine("Http Request Exception: " + exr.Message + " / TRACE: " + exr.StackTrace);
                response.IsError = true;
                response.StatusCode = 650;
                response.StatusText = "Błąd żądania HTTP: " + exr.Message;
            }
            catch (TaskCanceledException exc)
            {
                Console.WriteLine("Time Out: " + exc.Message);
                response.IsError = true;
                response.StatusCode = 600;
                response.StatusText = "Upłynął czas żądania, więcej niż 10s";
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Post: " + ex.Message);
                response.IsError = true;
                response.StatusCode = 999;
                response.StatusText = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Reads the flashing progress; FWUpgrade polls it once a second and treats 200 as finished
        /// and 500 as failed.
        /// </summary>
        public static async Task<AIBOXFWProgress> FWUploadProgress(AIDevice Dev)
        {
            AIBOXFWProgress ReturnResp = new AIBOXFWProgress();
            AIBOXResponse resp = await GET(Dev, "api/system/management/fwupdate/progress/");
            if (!resp.IsError)
            {
                ReturnResp = JsonConvert.DeserializeObject<AIBOXFWProgress>(resp.Response);
                return ReturnResp;
            }
            Console.WriteLine("Progress Error: " + resp.StatusCode.ToString());
            ReturnResp.IsError = true;
            ReturnResp.Error = "Kod: " + resp.StatusCode.ToString() + ", Przyczyna: " + resp.StatusText;
            ReturnResp.Code = resp.StatusCode;
            return ReturnResp;
        }
        /// <summary>
        /// Sends the firmware file as a series of multipart POSTs, one per chunk of up to Chunksb
        /// bytes, each labelled with a Content-Range. It stops at the first rejected chunk or
        /// exception and returns that error. Once the whole file has been sent it returns IsError
        /// false. When progress is given, it receives the percentage of chunks reached before each
        /// chunk is sent.
        /// </summary>
        public static async Task<AIBOXResponse> FWUploadCh(AIDevice Dev, int Expires, string Token, string FilePath, string AuthToken, IProgress<int> progress = null)
        {
            // The upload URL always uses https, whatever Dev.Type holds.
            Uri Upload = new Uri(String.Format("https://{0}:{1}/api/system/management/fwupdate/upload/", Dev.Ip, Dev.Port));
            int Chunksb = 1048768;
            AIBOXResponse Response = new AIBOXResponse();
            FileInfo FileInfo = new FileInfo(FilePath);
            long FileSize = FileInfo.Length;
            // The chunk count only feeds console output and progress percentages. For a
            // 2500000-byte file, 2500000 / 1048768 is about 2.38, rounded up to 3 chunks.
            decimal ChunkCount = Math.Ceiling((decimal)FileSize / Chunksb);
            int count = 1; // number of Chunks

            Console.WriteLine("Chunks Count: " + ChunkCount);
            //Chunking 
            using (var SourceStream = File.Open(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (BinaryReader reader = new BinaryReader(SourceStream))
            {
                // Offset
                byte[] FWBuffer = new byte[Chunksb];
                // FWCount counts the bytes still to send and ends the loop at 0, while FWLenght is
                // the total put into every Content-Range; both narrow the stream length to int.
                int FWCount = (int)SourceStream.Length;
                int FWLenght = (int)SourceStream.Length;
                int offset = 0;
                int read;
                reader.BaseStream.Seek(0, SeekOrigin.Begin);  // set file start

                // Each read fills at most one chunk, and the last one returns what remains, so the
                // 2500000-byte example reads 1048768, 1048768 and 402464 bytes.
                while ((FWCount > 0) && (read = reader.Read(FWBuffer, 0, Chunksb)) > 0)
                {
                    // pos is the stream position after this read, equal to offset + read. The
                    // three example chunks therefore carry ranges 0-1048768, 1048768-2097536 and
                    // 2097536-2500000, each over a total of 2500000.
                    long pos = reader.BaseStream.Position;
                    Console.WriteLine(string.Format("{3} / Content-Range: bytes {0}-{1}/{2}", offset, pos, FWLenght, count));
                    // Reported before the chunk is sent; integer division gives 33, 66 and 100 for
                    // three chunks, so 100 is reported before the last POST.
                    if (progress != null) { progress.Report(count * 100 / (int)ChunkCount); }
                    try
                    {
                        // A new client is made for each chunk with no Timeout set, so HttpClient's
                        // default of 100 seconds applies to each chunk.
                        using (HttpClient client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => { return true; } }))
                        {
                            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                            client.DefaultRequestHeaders.Add("Authorization", $"Bearer {AuthToken}");
                            client.DefaultRequestHeaders.Add("User-Agent", "Gardevan_API_Service");
                            client.DefaultRequestHeaders.Add("X-Auth-Expires", Expires.ToString());
                            client.DefaultRequestHeaders.Add("X-Auth-Token", Token);

                            using (MultipartFormDataContent multipart = new MultipartFormDataContent())
                            {
                                // The part is named "file" with file name "file"; the disposition
                                // and range headers sit on the multipart content as a whole.
                                multipart.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "file", FileName = "file" };
                                // Only the first read bytes of the shared buffer are sent, so
                                // bytes left from a previous, longer chunk never go out with the
                                // short final one.
                                multipart.Add(new StreamContent(new MemoryStream(FWBuffer, 0, read)), "file", "file");
                                multipart.Headers.ContentRange = new ContentRangeHeaderValue(offset, pos, FWLenght) { Unit = "bytes" };

                                using (var message = await client.PostAsync(Upload, multipart))
                                {
                                    if (!message.IsSuccessStatusCode)
                                    {
                                        Response.IsError = true;
                                        Response.StatusCode = (int)message.StatusCode;
                                        Response.StatusText = "Błąd wysyłania pliku, Chunked / " + message.StatusCode.ToString();
                                        // A rejected chunk ends the upload at once with the
                                        // device's status code; chunks are not retried.
                                        return Response;
                                    }
                                    Console.WriteLine("Odpowiedź: " + message.StatusCode);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Update: " + ex.Message + " /// " + ex.StackTrace);
                        Response.IsError = true;
                        // Any exception while sending a chunk, a timeout included, returns 901
                        // with IsError true; the success path also uses 901, so IsError decides
                        // the outcome.
                        Response.StatusCode = 901;
                        Response.StatusText = ex.Message;
                        return Response;
                    }
                    // The next chunk starts where this one ended.
                    offset = (int)pos;
                    FWCount -= read;

                    count++;
                }
                // Throws if more bytes were read than the length recorded before the loop.
                if (FWCount < 0) throw new EndOfStreamException();
                // Only a remaining count of exactly zero marks success; if Read returned 0 before
                // that, Response goes back as constructed.
                if (FWCount == 0)
                {
                    Response.IsError = false;
                    Response.StatusCode = 901;
                    Response.StatusText = "Wysyłanie powiodło się";
                    if (progress != null) { progress.Report(100); }
                }
                return Response;
            }
        }
    }
}

/*
 * Bundles a service reply: the text body, an optional System.Drawing image, status text, status
 * code and an error flag.
 */
using System.Drawing;

namespace Gardevan.Aibox {
    public class AIBOXResponse {
        public string Response { get; set; } = null;
        public Image Image { get; set; } = null;
        public string StatusText { get; set; } = null;
        public int StatusCode { get; set; } = 0;
        public bool IsError { get; set; } = false;
    }
}

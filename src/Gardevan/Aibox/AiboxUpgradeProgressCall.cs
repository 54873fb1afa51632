/*
 * Holds a device's upgrade progress value and status text, which starts empty rather than null.
 */
namespace Gardevan.Aibox {
    public class AiboxUpgradeProgressCall {
        public int DevId { get; set; } = 0;
        public int ProgressValue { get; set; } = 0;
        public string ProgressStatus { get; set; } = string.Empty;
    }
}

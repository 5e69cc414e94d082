/*
 * Carries one filter's field, value, type and comparison, each as a string.
 */
namespace Common
{
    public class DataFilter
    {
        public string type { get; set; }
        public string value { get; set; }
        public string field { get; set; }
        public string comparison { get; set; }
    }
}

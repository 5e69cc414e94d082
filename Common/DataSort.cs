/*
 * Carries one sort: the property name and its direction.
 */
namespace Common
{
    public class DataSort
    {
        public string property { get; set; }
        public string direction { get; set; }
    }
}

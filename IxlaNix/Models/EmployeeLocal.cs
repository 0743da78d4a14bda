/*
 * Holds one employee's ID, code and preferred name, plus the code and description of the
 * employee's work area.
 */
namespace IxlaNix.Models
{
    public class EmployeeLocal
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string PreferredName { get; set; }
        public string WorkAreaCode { get; set; }
        public string WorkAreaDescription { get; set; }
    }
}

/*
 * Holds a work area's ID, code and description, plus a flag for whether it is selected.
 */
namespace IxlaNix.RestModels
{
    public class WorkAreaLocal
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public bool Selected { get; set; }
    }
}

/*
 * Holds an employee id and the joined name text that csDatos builds for lists.
 */
namespace wfDALVORA
{
    public class Empleado
    {
        public int Id { get; set; }
        public string Nombres { get; set; }
    }
}

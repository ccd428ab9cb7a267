/*
 * Holds a shift's id and name, as csDatos reads them for lists.
 */
namespace wfDALVORA
{
    public class Horario
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
    }
}

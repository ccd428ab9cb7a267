/*
 * Tests run csDatos against a live database, each test first creating its own employee or schedule
 * under a random name and then reading lists, edit arrays and fingerprint rows back to check the
 * effect. The helpers look up the new row's Id by that unique name, so a missing or duplicated row
 * fails the test at once. Templates are built from ASCII text, so stored template bytes can be
 * compared directly. Other tests fix the failure behaviour: non-numeric ids or a missing image or
 * template return false, and an unparsable time throws and leaves no entry.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace wfDALVORA.Tests
{
    /// <summary>
    /// Each job of csDatos against the database of src/App.config; every test makes its own rows.
    /// </summary>
    public class csDatosTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a fresh csDatos and a
        /// fresh random name.
        /// </summary>
        private readonly csDatos datos = new csDatos();
        /// <summary>
        /// "N" plus the first ten characters of a dash-free GUID gives an eleven-character name
        /// that differs per test, so the Single lookups match only this test's rows even when old
        /// rows remain in the database.
        /// </summary>
        private readonly string nombre = "N" + Guid.NewGuid().ToString("N").Substring(0, 10);
        /// <summary>
        /// Lists report Nombres as the three names joined by single spaces in the order given,
        /// which this property mirrors.
        /// </summary>
        private string Completo { get { return nombre + " Paterno Materno"; } }

        /// <summary>
        /// The template holds exactly the ASCII bytes of texto, so Plantilla("plantilla") stores
        /// nine bytes that BytesHuella can later compare.
        /// </summary>
        private static DPFP.Template Plantilla(string texto)
        {
            return new DPFP.Template(new MemoryStream(Encoding.ASCII.GetBytes(texto)));
        }

        private int RegistrarEmpleado()
        {
            Assert.True(datos.RegistrarEmpleado(nombre, "Paterno", "Materno", new byte[] { 1, 2, 3 }, Plantilla("plantilla")));
            // Single throws when no employee, or more than one, carries this full name.
            return datos.GetListaEmpleados().Single(e => e.Nombres == Completo).Id;
        }

        private int RegistrarHorario()
        {
            Assert.True(datos.RegistrarHorario(nombre, new TimeSpan(8, 0, 0), new TimeSpan(16, 0, 0), "2026-12-13"));
            return datos.GetListaHorarios().Single(h => h.Nombre == nombre).Id;
        }

        /// <summary>
        /// Rows of the comparison table are filtered by ID; SingleOrDefault yields null when the
        /// employee has no fingerprint row, which the deletion test relies on.
        /// </summary>
        private byte[] BytesHuella(int id)
        {
            return datos.GetHuellasComparacion().Select().Where(r => Convert.ToInt32(r["ID"]) == id).Select(r => (byte[])r["BYTES"]).SingleOrDefault();
        }

        [Fact]
        public void RegistrarEmpleadoLoDejaEnLaListaYEnLasHuellas()
        {
            int id = RegistrarEmpleado();
            Assert.Equal(Encoding.ASCII.GetBytes("plantilla"), BytesHuella(id));
        }

        [Fact]
        public void ListaAutocompleteDaNombreCompleto()
        {
            RegistrarEmpleado();
            Assert.Contains(Completo, datos.GetListaAutocompleteEmpleados().Cast<string>());
        }

        [Fact]
        public void EditarCargaNombresEImagen()
        {
            int id = RegistrarEmpleado();
            Assert.Equal(new[] { nombre, "Paterno", "Materno" }, datos.GetEmpleadoEditar(id));
            Assert.Equal(new byte[] { 1, 2, 3 }, datos.GetImgHuella(id));
        }

        [Fact]
        public void ActualizarEmpleadoConYSinHuella()
        {
            int id = RegistrarEmpleado();
            // The four-argument overload changes names only, so the image checked two lines below
            // is still the one from registration.
            Assert.True(datos.ActualizarEmpleado(id.ToString(), nombre, "Otro", "Materno"));
            Assert.Equal(new[] { nombre, "Otro", "Materno" }, datos.GetEmpleadoEditar(id));
            Assert.Equal(new byte[] { 1, 2, 3 }, datos.GetImgHuella(id));
            // The six-argument overload also replaces the image and the template.
            Assert.True(datos.ActualizarEmpleado(id.ToString(), nombre, "Otro", "Otro", new byte[] { 9 }, Plantilla("nueva")));
            Assert.Equal(new byte[] { 9 }, datos.GetImgHuella(id));
            Assert.Equal(Encoding.ASCII.GetBytes("nueva"), BytesHuella(id));
        }

        [Fact]
        public void BorrarEmpleadoLoQuitaDeTodo()
        {
            int id = RegistrarEmpleado();
            Assert.True(datos.BorrarEmpleado(id.ToString()));
            Assert.DoesNotContain(datos.GetListaEmpleados(), e => e.Id == id);
            Assert.DoesNotContain(Completo, datos.GetListaAutocompleteEmpleados().Cast<string>());
            Assert.Null(BytesHuella(id));
            // A deleted id still yields an array, but of three nulls, which equals new string[3].
            Assert.Equal(new string[3], datos.GetEmpleadoEditar(id));
        }

        [Fact]
        public void RegistrarHorarioLoDejaEnLaLista()
        {
            Assert.True(RegistrarHorario() > 0);
            // An unparsable date such as "mañana" makes RegistrarHorario return false and add no
            // row.
            Assert.False(datos.RegistrarHorario(nombre + "x", new TimeSpan(8, 0, 0), new TimeSpan(16, 0, 0), "mañana"));
            Assert.DoesNotContain(datos.GetListaHorarios(), h => h.Nombre == nombre + "x");
        }

        [Fact]
        public void EditarCargaHorario()
        {
            // Times come back as strings in hh:mm:ss form, so 8 hours reads "08:00:00".
            Assert.Equal(new[] { nombre, "08:00:00", "16:00:00" }, datos.GetHorarioEditar(RegistrarHorario()));
        }

        [Fact]
        public void ActualizarHorarioCambiaNombreYHoras()
        {
            int id = RegistrarHorario();
            Assert.True(datos.ActualizarHorario(nombre + "b", new TimeSpan(14, 0, 0), new TimeSpan(22, 30, 0), id.ToString()));
            Assert.Equal(new[] { nombre + "b", "14:00:00", "22:30:00" }, datos.GetHorarioEditar(id));
        }

        [Fact]
        public void BorrarHorarioLoQuitaDeLaLista()
        {
            int id = RegistrarHorario();
            Assert.True(datos.BorrarHorario(id.ToString()));
            Assert.DoesNotContain(datos.GetListaHorarios(), h => h.Id == id);
        }

        [Fact]
        public void AsignarYTerminarHorario()
        {
            int empleado = RegistrarEmpleado(), horario = RegistrarHorario();
            Assert.True(datos.RegistrarAsignacion(empleado.ToString(), horario.ToString(), "2026-12-13"));
            Assert.Contains(datos.GetListaEmpleados(horario.ToString()), e => e.Id == empleado);
            // Passing "0" lists employees without a schedule; assigning removes the employee from
            // it and BorrarAsignacion puts them back.
            Assert.DoesNotContain(datos.GetListaEmpleados("0"), e => e.Id == empleado);
            Assert.True(datos.BorrarAsignacion(empleado.ToString()));
            Assert.Contains(datos.GetListaEmpleados("0"), e => e.Id == empleado);
        }

        [Fact]
        public void EntradasDeHoyLaMasRecientePrimero()
        {
            int id = RegistrarEmpleado();
            string hoy = DateTime.Today.ToString("yyyy-MM-dd");
            datos.RegistrarEntradaSalida(id, hoy, "08:00:00");
            datos.RegistrarEntradaSalida(id, hoy, "09:30:00");
            DataRow[] filas = datos.GetEmpleadosHorarios().Select("ID_EMPLEADO = " + id);
            // Today's rows come newest first: the 09:30 entry, registered second, precedes 08:00.
            Assert.Equal(new[] { new TimeSpan(9, 30, 0), new TimeSpan(8, 0, 0) }, filas.Select(r => (TimeSpan)r["HORA"]));
        }

        [Fact]
        public void HistorialConElHorarioAsignado()
        {
            int empleado = RegistrarEmpleado(), horario = RegistrarHorario();
            datos.RegistrarAsignacion(empleado.ToString(), horario.ToString(), "2026-12-13");
            datos.RegistrarEntradaSalida(empleado, "2026-12-01", "08:05:00");
            DataRow fila = datos.GetEntradasSalidasExtrasEmpleados(empleado).Rows.Cast<DataRow>().Single();
            // The history row carries the assigned schedule's name and its start and end hours
            // beside the entry's date and time.
            Assert.Equal(new object[] { new DateTime(2026, 12, 1), new TimeSpan(8, 5, 0), nombre, new TimeSpan(8, 0, 0), new TimeSpan(16, 0, 0) },
                new[] { fila["FECHA"], fila["HORA"], fila["HORARIO"], fila["HORA_INICIAL"], fila["HORA_FINAL"] });
        }

        [Fact]
        public void IdNoNumericoDaFalseYNoCambiaNada()
        {
            int empleado = RegistrarEmpleado(), horario = RegistrarHorario();
            // Non-numeric ids return false rather than throwing, and the checks below confirm that
            // the stored data did not change.
            Assert.False(datos.ActualizarEmpleado("x", "Otro", "Otro", "Otro"));
            Assert.False(datos.BorrarEmpleado("x"));
            Assert.False(datos.BorrarHorario("x"));
            Assert.Equal(new[] { nombre, "Paterno", "Materno" }, datos.GetEmpleadoEditar(empleado));
            Assert.Contains(datos.GetListaHorarios(), h => h.Id == horario);
        }

        [Fact]
        public void SinImagenOPlantillaNoRegistra()
        {
            Assert.False(datos.RegistrarEmpleado(nombre, "P", "M", null, Plantilla("x")));
            Assert.False(datos.RegistrarEmpleado(nombre, "P", "M", new byte[] { 1 }, null));
            Assert.DoesNotContain(datos.GetListaEmpleados(), e => e.Nombres.StartsWith(nombre));
        }

        [Fact]
        public void HoraInvalidaLanzaYNoGuarda()
        {
            int id = RegistrarEmpleado();
            // "ocho" cannot be parsed as a time, so a FormatException escapes and no entry is
            // stored.
            Assert.Throws<FormatException>(() => datos.RegistrarEntradaSalida(id, "2026-12-01", "ocho"));
            Assert.Empty(datos.GetEntradasSalidasExtrasEmpleados(id).Rows);
        }
    }
}

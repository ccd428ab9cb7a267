/*
 * Reads and writes a MySQL database of employees, shifts (horario), shift assignments and clock
 * records (checar) for a Windows Forms front end. Each method opens its own connection from the
 * configured string and closes it before returning; the connection string is the only state an
 * instance holds. Records are soft-deleted by setting STATUS to 0, and the read methods filter on
 * status = 1. Fingerprint data goes in through RegistrarEmpleado and the six-argument
 * ActualizarEmpleado and comes back through GetImgHuella and GetHuellasComparacion.
 * RegistrarAsignacion and BorrarAsignacion keep empleado.id_asignacion in step with the asignacion
 * table, and GetListaEmpleados(string) filters on that column. Most write methods catch every
 * exception and return false, while the read methods and RegistrarEntradaSalida let exceptions
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Configuration;

namespace wfDALVORA
{
    public class csDatos
    {
        /// <summary>
        /// Read once per instance from the config entry "dalvoraConnectionString"; if that entry is
        /// absent, creating the class throws.
        /// </summary>
        private readonly string cadena = ConfigurationManager.ConnectionStrings["dalvoraConnectionString"].ConnectionString;

        /// <summary>
        /// Rewrites the nombre, paterno and materno columns of the row with the given id, which
        /// arrives as text and is bound to a 16-bit integer parameter. True only means no exception
        /// was raised, so an id that matches no row still returns true.
        /// </summary>
        internal bool ActualizarEmpleado(string _id, string _nombre, string _paterno, string _materno)
        {
            try
            {
                string sql = "UPDATE empleado SET NOMBRE = @nombre,PATERNO = @paterno,MATERNO = @materno WHERE ID = @id;";
                using MySqlConnection conexion = new MySqlConnection(cadena);
                MySqlCommand comando = new MySqlCommand(sql, conexion);
                MySqlParameter paramNombre = new MySqlParameter("@nombre", MySqlDbType.VarChar);
                MySqlParameter paramPaterno= new MySqlParameter("@paterno", MySqlDbType.VarChar);
                MySqlParameter paramMaterno = new MySqlParameter("@materno", MySqlDbType.VarChar);
                MySqlParameter paramId = new MySqlParameter("@id", MySqlDbType.Int16);
                paramNombre.Value = _nombre;
                paramPaterno.Value = _paterno;
                paramMaterno.Value = _materno;
                paramId.Value = _id;
                comando.Parameters.Add(paramNombre);
                comando.Parameters.Add(paramPaterno);
                comando.Parameters.Add(paramMaterno);
                comando.Parameters.Add(paramId);
                conexion.Open();
                // Prepare needs an open connection, so it must come after Open.
                comando.Prepare();
                //Ejecutamos la consulta mediante un MySqlDataReader
                MySqlDataReader reader = comando.ExecuteReader();
                //Cerramos la conexión
                conexion.Close();
                return true;
            }
            catch (Exception)
            {
                // Every exception ends here, including a failed Open or an id text that cannot be
                // used. The caller learns only that the update did not go through, and the using
                // declaration still disposes the connection.
                return false;
            }
        }

        /// <summary>
        /// Does the same update as the other overload and also replaces the stored fingerprint. The
        /// image bytes go to HUELLA, the template's Bytes go to BYTES and its Size goes to SIZE;
        /// these are the columns GetImgHuella and GetHuellasComparacion read back.
        /// </summary>
        internal bool ActualizarEmpleado(string _id, string _nombre, string _paterno, string _materno, Byte[] _img, DPFP.Template _memTemplate)
        {
            try
            {
                string sql = "UPDATE empleado SET NOMBRE = @nombre,PATERNO = @paterno,MATERNO = @materno,HUELLA = @img,BYTES = @bytes,SIZE = @size WHERE ID = @id;";
                using MySqlConnection conexion = new MySqlConnection(cadena);
                MySqlCommand comando = new MySqlCommand(sql, conexion);
                MySqlParameter paramNombre = new MySqlParameter("@nombre", MySqlDbType.VarChar);
                MySqlParameter paramPaterno = new MySqlParameter("@paterno", MySqlDbType.VarChar);
                MySqlParameter paramMaterno = new MySqlParameter("@materno", MySqlDbType.VarChar);
                // The blob sizes are read from the inputs here, so a null image or template throws
                // before any connection opens and the method returns false.
                MySqlParameter paramimg = new MySqlParameter("@img", MySqlDbType.LongBlob,_img.Length);
                MySqlParameter paramBytes = new MySqlParameter("@bytes", MySqlDbType.MediumBlob, _memTemplate.Bytes.Count());
                MySqlParameter paramSize = new MySqlParameter("@size", MySqlDbType.Int16);
                MySqlParameter paramId = new MySqlParameter("@id", MySqlDbType.Int16);
                paramNombre.Value = _nombre;
                paramPaterno.Value = _paterno;
                paramMaterno.Value = _materno;
                paramimg.Value = _img;
                paramBytes.Value = _memTemplate.Bytes;
                paramSize.Value = _memTemplate.Size;
                paramId.Value = _id;
                comando.Parameters.Add(paramNombre);
                comando.Parameters.Add(paramPaterno);
                comando.Parameters.Add(paramMaterno);
                comando.Parameters.Add(paramimg);
                comando.Parameters.Add(paramBytes);
                comando.Parameters.Add(paramSize);
                comando.Parameters.Add(paramId);
                conexion.Open();
                comando.Prepare();
                //Ejecutamos la consulta mediante un MySqlDataReader
                MySqlDataReader reader = comando.ExecuteReader();
                //Cerramos la conexión
                conexion.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Changes the name and both times of a shift. Unlike the other update methods, the id
        /// comes last. The TimeSpans are stored as TIME values exactly as given, with no ordering
        /// checked between start and end.
        /// </summary>
        internal bool ActualizarHorario(string _nombre, TimeSpan _ti, TimeSpan _tf, string _id)

        {
            try
            {
                string sql = "update horario set nombre = @nombre ,hora_inicial = @ti ,hora_final = @tf where id = @id; ";
                using MySqlConnection conexion = new MySqlConnection(cadena);
                MySqlCommand comando = new MySqlCommand(sql, conexion);
                MySqlParameter paramNombre = new MySqlParameter("@nombre", MySqlDbType.VarChar);
                MySqlParameter paramTI = new MySqlParameter("@ti", MySqlDbType.Time);
                MySqlParameter paramTF = new MySqlParameter("@tf", MySqlDbType.Time);
                MySqlParameter paramid = new MySqlParameter("@id", MySqlDbType.Int16);

                paramNombre.Value = _nombre;
                paramTI.Value = _ti;
                paramTF.Value = _tf;
                paramid.Value = _id;

                comando.Parameters.Add(paramNombre);
                comando.Parameters.Add(paramTI);
                comando.Parameters.Add(paramTF);
                comando.Parameters.Add(paramid);

                conexion.Open();
                comando.Prepare();
                MySqlDataReader reader = comando.ExecuteReader();
                conexion.Close();
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Undoes the assignment of one employee. Every asignacion row with that id_usuario gets
        /// status 0, and the employee's id_asignacion goes back to 0, so GetListaEmpleados(string)
        /// no longer returns the employee for the old shift id.
        /// </summary>
        internal bool BorrarAsignacion(string _ide)
        {
            MySqlConnection conn = new MySqlConnection(cadena);
            // Open and BeginTransaction sit outside the try, so a connection failure throws to the
            // caller instead of returning false.
            conn.Open();
            // Both statements travel in one command and share the single @idEmp parameter.
            string sql = "update asignacion set status=0 where id_usuario=@idEmp;" +
                "update empleado set id_asignacion=0 where id=@idEmp;";
            MySqlTransaction tran = conn.BeginTransaction();
            MySqlCommand comm = new MySqlCommand(sql, conn, tran);
            try
            {
                MySqlParameter paramId = new MySqlParameter("@idEmp", MySqlDbType.Int16);
                paramId.Value = _ide;
                comm.Parameters.Add(paramId);

                comm.ExecuteNonQuery();
                // The commit runs only after both statements have succeeded; on any error the
                // rollback below leaves neither change applied.
                tran.Commit();
                return true;
            }
            catch (Exception)
            {
                tran.Rollback();
                return false;
            }
            finally
            {
                // This runs on success and on failure; this connection has no using declaration,
                // so the Close is what releases it.
                conn.Close();
            }
        }

        /// <summary>
        /// Soft delete: STATUS 0 hides the employee from every read method that filters on status =
        /// 1. The row and its fingerprint columns stay in the table.
        /// </summary>
        internal bool BorrarEmpleado(string _id)
        {
            try
            {
                string sql = "UPDATE empleado SET STATUS=0 WHERE ID = @id;";
                using MySqlConnection conexion = new MySqlConnection(cadena);
                MySqlCommand comando = new MySqlCommand(sql, conexion);
                MySqlParameter paramId = new MySqlParameter("@id", MySqlDbType.Int16);
                paramId.Value = _id;
                comando.Parameters.Add(paramId);
                conexion.Open();
                comando.Prepare();
                //Ejecutamos la consulta mediante un MySqlDataReader
                MySqlDataReader reader = comando.ExecuteReader();
                //Cerramos la conexión
                conexion.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Soft delete of a shift, which hides it from GetListaHorarios and GetHorarioEditar.
        /// Asignacion rows and any empleado.id_asignacion that point at it are not touched.
        /// </summary>
        internal bool BorrarHorario(string _id)
        {
            try
            {
                string sql = "UPDATE horario SET STATUS=0 WHERE ID = @id;";
                using MySqlConnection conexion = new MySqlConnection(cadena);
                MySqlCommand comando = new MySqlCommand(sql, conexion);
                MySqlParameter paramId = new MySqlParameter("@id", MySqlDbType.Int16);
                paramId.Value = _id;
                comando.Parameters.Add(paramId);
                conexion.Open();
                comando.Prepare();
                //Ejecutamos la consulta mediante un MySqlDataReader
                MySqlDataReader reader = comando.ExecuteReader();
                //Cerramos la conexión
                conexion.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the nombre, paterno and materno columns of an active employee in slots 0, 1 and
        /// 2. With no match, the array comes back holding three nulls; if several rows match, the
        /// last one read wins. Errors are not caught.
        /// </summary>
        internal string[] GetEmpleadoEditar(int _id)
        {
            string[] datos = new string[3];

            string sql = "select * from empleado where status = 1 and id = @idEmpleado;";
            using MySqlConnection conexion = new MySqlConnection(cadena);
            MySqlCommand comando = new MySqlCommand(sql, conexion);
            MySqlParameter paramId = new MySqlParameter("@idEmpleado", MySqlDbType.Int16);
            paramId.Value = _id;
            comando.Parameters.Add(paramId);
            conexion.Open();
            comando.Prepare();
            MySqlDataReader reader = comando.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // ToString turns a NULL column into an empty string, so only a missing row
                    // leaves null entries.
                    datos[0]=reader["nombre"].ToString();
                    datos[1] = reader["paterno"].ToString();
                    datos[2] = reader["materno"].ToString();
                }
            }
            //Cerramos la conexión
            conexion.Close();
            return datos;
        }

        /// <summary>
        /// Returns all rows of view_sel_empleadochecador for today, newest HORA first, as a
        /// DataTable the caller can bind.
        /// </summary>
        internal DataTable GetEmpleadosHorarios()
        {
            DataTable dt = new DataTable();
            string sql = "select * from view_sel_empleadochecador where fecha=@fecha order by HORA desc;";
            using MySqlConnection conn = new MySqlConnection(cadena);
            MySqlCommand comm = new MySqlCommand(sql, conn);

            MySqlParameter paramFecha = new MySqlParameter("@fecha", MySqlDbType.Date);

            // Formatting the current time as a short date and parsing it back drops the time of
            // day, so 14:35 becomes 00:00 of the same day. Both steps use the current culture.
            paramFecha.Value = DateTime.Parse(DateTime.Now.ToShortDateString());
            comm.Parameters.Add(paramFecha);
            conn.Open();
            comm.Prepare();
            comm.ExecuteNonQuery();
            // Fill finds the connection already open and leaves it open, so closing it falls to
            // the Close below and the using declaration.
            MySqlDataAdapter sda = new MySqlDataAdapter(comm);
            sda.Fill(dt);
            conn.Close();
            return dt;
        }

        /// <summary>
        /// Returns every row of view_sel_entsalemphorario for one employee id, newest fecha first;
        /// no status filter is applied.
        /// </summary>
        internal DataTable GetEntradasSalidasExtrasEmpleados(int _id)
        {
            DataTable dt = new DataTable();
            string sql = "select * from view_sel_entsalemphorario where id_empleado=@idEmp order by fecha desc;";
            using MySqlConnection conn = new MySqlConnection(cadena);
            MySqlCommand comm = new MySqlCommand(sql, conn);

            MySqlParameter paramid = new MySqlParameter("@idEmp", MySqlDbType.Int16);
            paramid.Value = _id;
            comm.Parameters.Add(paramid);
            conn.Open();
            comm.Prepare();
            comm.ExecuteNonQuery();
            MySqlDataAdapter sda = new MySqlDataAdapter(comm);
            sda.Fill(dt);
            conn.Close();
            return dt;
        }

        /// <summary>
        /// Works like GetEmpleadoEditar, but for an active shift. Slot 0 holds nombre, and slots 1
        /// and 2 hold the start and end times as text, for example 08:30:00.
        /// </summary>
        internal string[] GetHorarioEditar(int _id)
        {
            string[] datos = new string[3];

            string sql = "select * from horario where status = 1 and id = @idHorario;";
            using MySqlConnection conexion = new MySqlConnection(cadena);
            MySqlCommand comando = new MySqlCommand(sql, conexion);
            MySqlParameter paramId = new MySqlParameter("@idHorario", MySqlDbType.Int16);
            paramId.Value = _id;
            comando.Parameters.Add(paramId);
            conexion.Open();
            comando.Prepare();
            MySqlDataReader reader = comando.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    datos[0] = reader["nombre"].ToString();
                    datos[1] = reader["HORA_INICIAL"].ToString();
                    datos[2] = reader["HORA_FINAL"].ToString();
                }
            }
            //Cerramos la conexión
            conexion.Close();
            return datos;
        }

        /// <summary>
        /// Loads only ID and BYTES of every active employee, which are the template bytes written
        /// by RegistrarEmpleado and the six-argument ActualizarEmpleado, so a caller can compare a
        /// captured fingerprint against all of them. The query has no parameters, so nothing is
        /// prepared.
        /// </summary>
        internal DataTable GetHuellasComparacion()
        {
            DataTable dt = new DataTable();
            string sql = "select ID,BYTES from empleado where status = 1;";
            using MySqlConnection conn = new MySqlConnection(cadena);
            MySqlCommand comm = new MySqlCommand(sql, conn);


            conn.Open();
            comm.ExecuteNonQuery();
            MySqlDataAdapter sda = new MySqlDataAdapter(comm);
            sda.Fill(dt);
            conn.Close();
            return dt;
        }

        /// <summary>
        /// Returns the HUELLA image bytes of an active employee, or null when no active row has
        /// that id.
        /// </summary>
        internal byte[] GetImgHuella(int _id)
        {
            byte[] img = null;

            string sql = "select * from empleado where status = 1 and id = @idEmpleado;";
            using MySqlConnection conexion = new MySqlConnection(cadena);
            MySqlCommand comando = new MySqlCommand(sql, conexion);
            MySqlParameter paramId = new MySqlParameter("@idEmpleado", MySqlDbType.Int16);
            paramId.Value = _id;
            comando.Parameters.Add(paramId);
            conexion.Open();
            comando.Prepare();
            MySqlDataReader reader = comando.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // The cast throws InvalidCastException when HUELLA is NULL, because the reader
                    // then yields DBNull; nothing here catches it.
                    img=(Byte[])reader["HUELLA"];
                }
            }
            //Cerramos la conexión
            conexion.Close();
            return img;
        }

        /// <summary>
        /// Builds the same joined names as GetListaEmpleados, without ids, as a source for a text
        /// box's autocomplete list. An empty table gives an empty collection.
        /// </summary>
        internal AutoCompleteStringCollection GetListaAutocompleteEmpleados()
        {
            AutoCompleteStringCollection autocomplete = new AutoCompleteStringCollection();
            string sql = "select * from empleado where status = 1;";
            using MySqlConnection conexion = new MySqlConnection(cadena);
            MySqlCommand comando = new MySqlCommand(sql, conexion);
            conexion.Open();
            MySqlDataReader reader = comando.ExecuteReader();
            if (reader.HasRows)
            {
                autocomplete.Clear();
                while (reader.Read())
                {
                    int id = Convert.ToInt16(reader["ID"]);
                    // The columns are joined with single spaces, so A, B and C give "A B C". A
                    // NULL column adds nothing, so a NULL paterno gives "A  C" with two spaces.
                    string nombres = reader["nombre"] + " " + reader["paterno"] + " " + reader["materno"];
                    autocomplete.Add(nombres);
                }
            }
            //Cerramos la conexión

            conexion.Close();
            return autocomplete;
        }

        /// <summary>
        /// Lists every active employee as an Empleado whose Nombres joins nombre, paterno and
        /// materno with spaces. When there are no rows the list is empty, not null.
        /// </summary>
        internal List<Empleado> GetListaEmpleados()
        {
            List<Empleado> empleados = new List<Empleado>();
            string sql = "select * from empleado where status = 1;";
            using MySqlConnection conexion = new MySqlConnection(cadena);
            MySqlCommand comando = new MySqlCommand(sql, conexion);

            conexion.Open();
            MySqlDataReader reader = comando.ExecuteReader();
            if (reader.HasRows)
            {
                empleados.Clear();
                while (reader.Read())
                {
                    // Convert.ToInt16 throws OverflowException for an ID above 32767, and the
                    // method does not catch it.
                    int id= Convert.ToInt16(reader["ID"]);
                    string nombres = reader["nombre"] + " " + reader["paterno"] + " " + reader["materno"];
                    empleados.Add(new Empleado() { Id = id, Nombres = nombres });
                }
            }
            //Cerramos la conexión
            conexion.Close();
            return empleados;
        }
        /// <summary>
        /// Lists active employees whose ID_ASIGNACION equals the given text. RegistrarAsignacion
        /// sets that column to a shift id and BorrarAsignacion resets it to 0, so passing "0" also
        /// lists employees whose assignment was cleared.
        /// </summary>
        internal List<Empleado> GetListaEmpleados(string _id)
        {
            List<Empleado> empleados = new List<Empleado>();
            string sql = "select * from empleado where status = 1 and ID_ASIGNACION=@id;";
            using MySqlConnection conexion = new MySqlConnection(cadena);
            MySqlCommand comando = new MySqlCommand(sql, conexion);
            MySqlParameter paramId = new MySqlParameter("@id", MySqlDbType.Int16);
            paramId.Value = _id;
            comando.Parameters.Add(paramId);
            conexion.Open();
            comando.Prepare();
            MySqlDataReader reader = comando.ExecuteReader();
            if (reader.HasRows)
            {
                empleados.Clear();
                while (reader.Read())
                {
                    int id = Convert.ToInt16(reader["ID"]);
                    string nombres = reader["nombre"] + " " + reader["paterno"] + " " + reader["materno"];
                    empleados.Add(new Empleado() { Id = id, Nombres = nombres });
                }
            }
            //Cerramos la conexión
            conexion.Close();
            return empleados;
        }

        /// <summary>
        /// Lists active shifts by id and name only; start and end times come separately from
        /// GetHorarioEditar.
        /// </summary>
        internal List<Horario> GetListaHorarios()
        {
            List<Horario> horarios = new List<Horario>();
            string sql = "select * from horario where status = 1;";
            using MySqlConnection conexion = new MySqlConnection(cadena);
            MySqlCommand comando = new MySqlCommand(sql, conexion);

            conexion.Open();
            MySqlDataReader reader = comando.ExecuteReader();
            if (reader.HasRows)
            {
                horarios.Clear();
                while (reader.Read())
                {
                    int id = Convert.ToInt16(reader["ID"]);
                    string nombre = reader["NOMBRE"].ToString();
                    horarios.Add(new Horario() { Id = id, Nombre = nombre });
                }
            }
            //Cerramos la conexión
            conexion.Close();
            return horarios;
        }

        /// <summary>
        /// Assigns a shift to an employee in one transaction. It inserts an asignacion row with
        /// status 1 and the given fecha_alta, then points empleado.id_asignacion at the shift, so
        /// both changes happen or neither does. Earlier asignacion rows of the employee are left as
        /// they are.
        /// </summary>
        internal bool RegistrarAsignacion(string _ide, string _idh, string _fecha)
        {
            MySqlConnection conn = new MySqlConnection(cadena);
            conn.Open();
            string sql = "insert into asignacion(id_usuario, id_horario, status, fecha_alta) " +
                "values(@idEmp,@idHor,1, @Fecha);" +
                "update empleado set id_asignacion=@idHor where id=@idEmp;";
            MySqlTransaction tran = conn.BeginTransaction();
            MySqlCommand comm = new MySqlCommand(sql, conn, tran);
            try
            {
                MySqlParameter paramIdEmp = new MySqlParameter("@idEmp", MySqlDbType.Int16);
                MySqlParameter paramIdHor = new MySqlParameter("@idHor", MySqlDbType.Int16);
                MySqlParameter paramfecha = new MySqlParameter("@Fecha", MySqlDbType.DateTime);
                paramIdEmp.Value = _ide;
                paramIdHor.Value = _idh;
                // The date text is passed as it is; any error it causes during execution lands in
                // the catch, is rolled back and returns false.
                paramfecha.Value = _fecha;
                comm.Parameters.Add(paramIdEmp);
                comm.Parameters.Add(paramIdHor);
                comm.Parameters.Add(paramfecha);

                comm.ExecuteNonQuery();
                tran.Commit();
                return true;
            }
            catch (Exception)
            {
                tran.Rollback();
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Inserts a new active employee with today's date as fecha_alta, the fingerprint image in
        /// huella, the template's Bytes in bytes and its Size in size. A null image or template
        /// throws before the insert, and the method returns false.
        /// </summary>
        internal bool RegistrarEmpleado(string nombre, string paterno, string materno, Byte[] data, DPFP.Template MemTemplate)
        {
            try
            {
                string sql = "insert into empleado(nombre,paterno,materno, status, fecha_alta,huella,bytes,size) " +
                            "values(@nom,@pat,@mat,1, @fech, @UserImage, @bytes,@memtemsize);";
                using MySqlConnection conexion = new MySqlConnection(cadena);

                MySqlParameter paramUserImageFP = new MySqlParameter("@UserImage", MySqlDbType.LongBlob, data.Length);
                MySqlParameter paramBytes = new MySqlParameter("@bytes", MySqlDbType.MediumBlob, MemTemplate.Bytes.Count());
                MySqlCommand comando = new MySqlCommand(sql, conexion);
                paramUserImageFP.Value = data;
                paramBytes.Value = MemTemplate.Bytes;
                comando.Parameters.Add(paramUserImageFP);
                comando.Parameters.Add(paramBytes);
                // AddWithValue types these parameters from their values, while the two blob
                // parameters above are declared explicitly with their lengths.
                comando.Parameters.AddWithValue("@nom", nombre);
                comando.Parameters.AddWithValue("@pat", paterno);
                comando.Parameters.AddWithValue("@mat", materno);
                // DateTime.Now.Date keeps the local day at midnight, the same value
                // GetEmpleadosHorarios gets by formatting and parsing.
                comando.Parameters.AddWithValue("@fech", DateTime.Now.Date);
                comando.Parameters.AddWithValue("@memtemsize", MemTemplate.Size);
                conexion.Open();
                comando.Prepare();
                comando.ExecuteReader();
                conexion.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Records one clock event for an employee in checar. Nothing is caught and nothing is
        /// returned, so parse and database errors reach the caller, and success shows only as the
        /// absence of an exception.
        /// </summary>
        internal void RegistrarEntradaSalida(int _idUsua, string _fecha, string _hora)
        {
            string sql = "INSERT INTO checar (ID_EMPLEADO,HORA,FECHA)VALUES(@idus, @hora, @fecha); ";
            using MySqlConnection conexion = new MySqlConnection(cadena);

            MySqlParameter paramIdUsuario = new MySqlParameter("@idus", MySqlDbType.Int16);
            MySqlParameter paramFecha = new MySqlParameter("@fecha", MySqlDbType.Date);
            MySqlParameter paramHora = new MySqlParameter("@hora", MySqlDbType.Time);
            MySqlCommand comando = new MySqlCommand(sql, conexion);
            paramIdUsuario.Value = _idUsua;
            // _hora must parse as a TimeSpan, so "08:30" gives 8 h 30 min, and _fecha is parsed
            // with the current culture. If either parse fails, it throws before the connection
            // opens.
            paramHora.Value = TimeSpan.Parse(_hora);
            paramFecha.Value = DateTime.Parse(_fecha);
            comando.Parameters.Add(paramIdUsuario);
            comando.Parameters.Add(paramHora);
            comando.Parameters.Add(paramFecha);
            conexion.Open();
            comando.Prepare();
            //Ejecutamos la consulta mediante un MySqlDataReader
            MySqlDataReader reader = comando.ExecuteReader();
            //Cerramos la conexión
            conexion.Close();
        }

        /// <summary>
        /// Creates an active shift. Returns false on any failure, such as a date that does not
        /// parse or a database error.
        /// </summary>
        internal bool RegistrarHorario(string _nombre, TimeSpan _tiempoInicial, TimeSpan _tiempoFinal, string _fecha)
        {
            try
            {
                string sql = "insert into horario(nombre,hora_inicial,hora_final, status, fecha_alta) " +
                                "values(@nombre,@tiempoInicial,@tiempoFinal,1,@fecha);";
                using MySqlConnection conexion = new MySqlConnection(cadena);

                MySqlCommand comando = new MySqlCommand(sql, conexion);
                MySqlParameter paramNombre = new MySqlParameter("@nombre",MySqlDbType.VarChar);
                MySqlParameter paramInicial = new MySqlParameter("@tiempoInicial", MySqlDbType.Time);
                MySqlParameter paramFinal = new MySqlParameter("@tiempoFinal", MySqlDbType.Time);
                MySqlParameter paramFecha = new MySqlParameter("@fecha", MySqlDbType.DateTime);
                paramNombre.Value = _nombre;
                paramInicial.Value = _tiempoInicial;
                paramFinal.Value = _tiempoFinal;
                // fecha_alta is bound as DATETIME, so any time of day in the parsed text is kept,
                // unlike the date-only value RegistrarEmpleado stores.
                paramFecha.Value = DateTime.Parse(_fecha);
                comando.Parameters.Add(paramNombre);
                comando.Parameters.Add(paramInicial);
                comando.Parameters.Add(paramFinal);
                comando.Parameters.Add(paramFecha);
                conexion.Open();
                comando.Prepare();
                comando.ExecuteReader();
                conexion.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

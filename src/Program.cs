using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;

namespace wfDALVORA
{
    /// <summary>
    /// Start of the attendance clock: args[0] names a call of csDatos, the other arguments are its
    /// parameters in their order, and what the call returns is printed.
    /// </summary>
    internal static class Program
    {
        static void Main(string[] args)
        {
            MethodInfo[] metodos = typeof(csDatos).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            MethodInfo metodo = metodos.FirstOrDefault(m => args.Length > 0 && m.Name == args[0] && m.GetParameters().Length == args.Length - 1);
            if (metodo == null)
            {
                Console.WriteLine(string.Join(Environment.NewLine, metodos.Select(m => m.Name).Distinct()));
                return;
            }
            object[] valores = metodo.GetParameters().Select((p, i) => Convertir(args[i + 1], p.ParameterType)).ToArray();
            Imprimir(metodo.Invoke(new csDatos(), valores));
        }

        /// <summary>
        /// An image argument is a file read whole, a template argument a file read into a template;
        /// times parse as TimeSpan and numbers in the current culture. Strings pass unchanged.
        /// </summary>
        static object Convertir(string texto, Type tipo)
        {
            if (tipo == typeof(byte[]))
                return File.ReadAllBytes(texto);
            if (tipo == typeof(DPFP.Template))
                using (FileStream archivo = File.OpenRead(texto))
                    return new DPFP.Template(archivo);
            if (tipo == typeof(TimeSpan))
                return TimeSpan.Parse(texto);
            return Convert.ChangeType(texto, tipo);
        }

        /// <summary>
        /// One row or item a line with tab-separated fields; byte arrays as Base64.
        /// </summary>
        static void Imprimir(object resultado)
        {
            if (resultado is DataTable tabla)
            {
                foreach (DataRow fila in tabla.Rows)
                    Console.WriteLine(string.Join("\t", fila.ItemArray.Select(Texto)));
            }
            else if (resultado is string[] campos)
            {
                Console.WriteLine(string.Join("\t", campos));
            }
            else if (resultado is IList lista && !(resultado is byte[]))
            {
                foreach (object item in lista)
                    Console.WriteLine(item is string ? item : string.Join("\t", item.GetType().GetProperties().Select(p => Texto(p.GetValue(item)))));
            }
            else if (resultado != null)
            {
                Console.WriteLine(Texto(resultado));
            }
        }

        static string Texto(object valor)
        {
            return valor is byte[] bytes ? Convert.ToBase64String(bytes) : Convert.ToString(valor);
        }
    }
}

using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	// Las pruebas comparten bd1.mdb, así que no corren en paralelo.
	[CollectionDefinition("bd", DisableParallelization = true)]
	public class ColeccionBD
	{
	}

	/// <summary>
	/// Ayudas de las pruebas: la base de datos vacía y el acceso a los miembros privados de las
	/// ventanas (sus controles y sus manejadores).
	/// </summary>
	public static class Ayuda
	{
		/// <summary>
		/// Deja bd1Vacia.mdb y una bd1.mdb vacía donde el programa las busca (la carpeta del
		/// ejecutable del host de pruebas).
		/// </summary>
		public static void BDVacia()
		{
			string plantilla = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(Ayuda).Assembly.CodeBase).LocalPath), "bd1Vacia.mdb");
			File.Copy(plantilla, Path.Combine(Application.StartupPath, "bd1Vacia.mdb"), true);
			File.Copy(plantilla, Path.Combine(Application.StartupPath, "bd1.mdb"), true);
		}

		/// <summary>
		/// Ejecuta una orden SQL de preparación sobre bd1.mdb con la conexión del programa.
		/// </summary>
		public static void Sql(string orden)
		{
			conexion con = new conexion();
			con.conn().Open();
			try
			{
				var comando = con.conn().CreateCommand();
				comando.CommandText = orden;
				comando.ExecuteNonQuery();
			}
			finally
			{
				con.conn().Close();
			}
		}

		/// <summary>
		/// Primer valor de una consulta, como texto; los valores van a sus ? por orden.
		/// </summary>
		public static string Valor(string consulta, params object[] valores)
		{
			conexion con = new conexion();
			con.conn().Open();
			try
			{
				var comando = con.conn().CreateCommand();
				comando.CommandText = consulta;
				foreach (object valor in valores)
					comando.Parameters.AddWithValue("?", valor);
				return System.Convert.ToString(comando.ExecuteScalar());
			}
			finally
			{
				con.conn().Close();
			}
		}

		public static T Campo<T>(object objeto, string nombre)
		{
			return (T)objeto.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto);
		}

		public static void Poner(object objeto, string nombre, object valor)
		{
			objeto.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(objeto, valor);
		}

		/// <summary>
		/// Llama a un método privado, por ejemplo un manejador buttonX_Click.
		/// </summary>
		public static object Llamar(object objeto, string metodo, params object[] argumentos)
		{
			return objeto.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objeto, argumentos);
		}

		/// <summary>
		/// Contesta al próximo MessageBox, que si no bloquearía la prueba.
		/// </summary>
		public static void Responder(DialogResult respuesta)
		{
			Timer reloj = new Timer();
			reloj.Interval = 100;
			reloj.Tick += delegate
			{
				foreach (Form ventana in Application.OpenForms)
				{
					if (ventana.GetType().Name.Contains("MessageBox"))
					{
						reloj.Stop();
						ventana.DialogResult = respuesta;
						return;
					}
				}
			};
			reloj.Start();
		}

		public static void Click(Form ventana, string boton)
		{
			Llamar(ventana, boton + "_Click", null, System.EventArgs.Empty);
		}
	}
}

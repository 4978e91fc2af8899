/*
 * Holds one group of a subject by its number and subject code, plus its student list, and can
 * delete that group and its Formar rows from the database.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsApplication1
{
	/// <summary>
	/// Descripción breve de Grupo.
	/// </summary>
	public class Grupo
	{
		private int numero;
		private int codigoAsig;
		private ListaAlumnosGrupo alumnos;
		conexion con=new conexion();

		public Grupo(int num, int codigo, ListaAlumnosGrupo lista)
		{
			numero=num;
			codigoAsig=codigo;
			alumnos=lista;
		}
		public int VerNumero()
		{
			return numero;
		}
		public int VerCodigoAsigGrupo()
		{
			return codigoAsig;
		}
		public ListaAlumnosGrupo VerListaAlumnos()
		{
			return alumnos;
		}
		/// <summary>
		/// Borra el grupo de la base de datos junto con sus filas de Formar.
		/// </summary>
		public void Eliminar()
		{
			try
			{
				con.conn().Open();
				OleDbCommand OleDbComm = con.conn().CreateCommand();
				// Formar rows are found through their Grupo row, so they must be deleted first;
				// deleting Grupo first would leave them unmatched.
				OleDbComm.CommandText = "DELETE FROM Formar WHERE Formar.id_grupo IN " +
					"(SELECT Grupo.id FROM Grupo WHERE (((Grupo.numero)=?) AND ((Grupo.codigo_asig)=?)))";
				OleDbComm.Parameters.AddWithValue("?", numero);
				OleDbComm.Parameters.AddWithValue("?", codigoAsig);
				OleDbComm.ExecuteNonQuery();
				// The two parameters added above stay on the command and bind again by position,
				// number then subject code, which this statement also needs.
				OleDbComm.CommandText = "DELETE FROM Grupo WHERE (((Grupo.numero)=?) AND ((Grupo.codigo_asig)=?))";
				OleDbComm.ExecuteNonQuery();
			}
			catch (Exception e1)
			{
				// Errors are shown to the user and not rethrown, so the caller cannot tell whether
				// anything was deleted.
				MessageBox.Show("No se ha podido borrar el grupo: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(con.conn().State == System.Data.ConnectionState.Open)
					con.conn().Close();
			}
		}
	}
}

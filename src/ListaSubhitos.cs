/*
 * Holds the Subhito entries of one Hito, loaded on demand by LlenarLista, and mirrors adds and
 * deletes in the database. A Subhito row points to its Hito by id, but the queries find that Hito
 * by its name and subject code through Plantear. The constructor registers the list with its Hito
 * at once. Deleting a Subhito removes its Superar rows first and then calls Subhito.Eliminar.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsApplication1
{
	/// <summary>
	/// Descripción breve de ListaSubhitos.
	/// </summary>
	public class ListaSubhitos
	{
		private ArrayList subhitos = new ArrayList();
		private Hito miHito;
		conexion con = new conexion();

		public ListaSubhitos(Hito hito)
		{
			miHito = hito;
			// The Hito holds this list from construction on, before any rows are loaded.
			miHito.AnadirListaSubhitos(this);
		}

		/// <summary>
		/// Carga los subhitos del hito dentro de su asignatura, en el mismo orden en que los
		/// devuelven las consultas de las tablas de FormRecogerDatos.
		/// </summary>
		public void LlenarLista()
		{
			// Cleared first, so calling LlenarLista again reloads the list instead of adding
			// duplicates.
			subhitos.Clear();
			try
			{
				con.conn().Open();
				OleDbCommand OleDbComm = con.conn().CreateCommand();
				// There is no ORDER BY, so rows come in the order the database returns them; the
				// three columns are passed to Subhito in the order aluGrupo, nombre, tipo.
				OleDbComm.CommandText = "SELECT Subhito.aluGrupo, Subhito.nombre, Subhito.tipo "
					+ "FROM (Hito INNER JOIN Plantear ON Hito.id = Plantear.idHito) INNER JOIN Subhito ON Hito.id = Subhito.idHito "
					+ "WHERE (((Plantear.codigoAsig)=?) AND ((Hito.nombre)=?))";
				OleDbComm.Parameters.AddWithValue("?", miHito.VerCodigoAsig());
				OleDbComm.Parameters.AddWithValue("?", miHito.VerNombre() ?? "");
				OleDbDataReader OleDbData = OleDbComm.ExecuteReader();
				while(OleDbData.Read())
				{
					// A NULL in any of the three columns makes GetString throw, which ends the
					// load at that row; rows read before it stay in the list.
					subhitos.Add(new Subhito(OleDbData.GetString(0), OleDbData.GetString(1), OleDbData.GetString(2), miHito));
				}
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se han podido leer los subhitos: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(con.conn().State == System.Data.ConnectionState.Open)
					con.conn().Close();
			}
		}

		public int NumSubhitos()
		{
			return subhitos.Count;
		}

		public Subhito this[int indice]
		{
			get
			{
				// An index outside 0..NumSubhitos()-1 gives null instead of throwing.
				if(indice<subhitos.Count && indice>=0)
					return subhitos[indice] as Subhito;
				else
					return null;
			}
		}

		public Subhito BuscarSubhito(string nombre)
		{
			for(int i=0; i<subhitos.Count; i++)
			{
				// The first entry with exactly that name is returned; null when none matches.
				if((subhitos[i] as Subhito).VerNombre() == nombre)
					return subhitos[i] as Subhito;
			}
			return null;
		}

		/// <summary>
		/// Guarda el subhito con el id Max(id)+1 bajo el hito de su asignatura.
		/// </summary>
		public void AnadirSubhito(Subhito miSubhito, Hito hito)
		{
			// The Subhito joins the list before the database write and stays there even when the
			// insert fails.
			subhitos.Add(miSubhito);
			int id = 0;
			try
			{
				con.conn().Open();
				OleDbCommand OleDbComm = con.conn().CreateCommand();
				// The new id is the highest Subhito id of the whole table plus one; an empty table
				// gives NULL, so the first id is 1.
				OleDbComm.CommandText = "SELECT Max(Subhito.id) FROM Subhito";
				OleDbDataReader OleDbData = OleDbComm.ExecuteReader();
				if(OleDbData.Read() && !OleDbData.IsDBNull(0))
					id = OleDbData.GetInt32(0);
				OleDbData.Close();
				id++;

				// INSERT ... SELECT takes Hito.id from the join: with no Hito of that name in the
				// subject nothing is inserted and no error is raised, and each matching Hito gives
				// one row with the same new id.
				OleDbComm.CommandText = "INSERT INTO Subhito (id, nombre, tipo, aluGrupo, idHito) SELECT ?, ?, ?, ?, Hito.id "
					+ "FROM Hito INNER JOIN Plantear ON Hito.id = Plantear.idHito WHERE (((Hito.nombre)=?) AND ((Plantear.codigoAsig)=?))";
				// The parameters follow the question marks in order; aluGrupo takes VerAlcance(),
				// and the Hito comes from the argument, not from this list's own Hito.
				OleDbComm.Parameters.AddWithValue("?", id);
				OleDbComm.Parameters.AddWithValue("?", miSubhito.VerNombre() ?? "");
				OleDbComm.Parameters.AddWithValue("?", miSubhito.VerTipo() ?? "");
				OleDbComm.Parameters.AddWithValue("?", miSubhito.VerAlcance() ?? "");
				OleDbComm.Parameters.AddWithValue("?", hito.VerNombre() ?? "");
				OleDbComm.Parameters.AddWithValue("?", hito.VerCodigoAsig());
				OleDbComm.ExecuteNonQuery();
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se ha podido guardar el subhito: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(con.conn().State == System.Data.ConnectionState.Open)
					con.conn().Close();
			}
		}

		/// <summary>
		/// Borra los valores recogidos del subhito (Superar) y después el subhito.
		/// </summary>
		public void EliminarSubhito(Subhito miSubhito)
		{
			// Removed from the list before the database work, whatever happens there.
			subhitos.Remove(miSubhito);
			try
			{
				con.conn().Open();
				OleDbCommand OleDbComm = con.conn().CreateCommand();
				// Superar rows are found by Subhito name, Hito name and subject code through a
				// join on Subhito, so they must go before the Subhito row does.
				OleDbComm.CommandText = "DELETE FROM Superar WHERE Superar.id_Subhito IN (SELECT Subhito.id "
					+ "FROM (Hito INNER JOIN Plantear ON Hito.id = Plantear.idHito) INNER JOIN Subhito ON Hito.id = Subhito.idHito "
					+ "WHERE (((Subhito.nombre)=?) AND ((Hito.nombre)=?) AND ((Plantear.codigoAsig)=?)))";
				OleDbComm.Parameters.AddWithValue("?", miSubhito.VerNombre() ?? "");
				OleDbComm.Parameters.AddWithValue("?", miHito.VerNombre() ?? "");
				OleDbComm.Parameters.AddWithValue("?", miHito.VerCodigoAsig());
				OleDbComm.ExecuteNonQuery();
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se han podido borrar los valores del subhito: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(con.conn().State == System.Data.ConnectionState.Open)
					con.conn().Close();
			}
			// Runs outside the try, after the connection is closed, and also when the Superar
			// delete failed.
			miSubhito.Eliminar();
		}
	}
}

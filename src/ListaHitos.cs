/*
 * Keeps in memory the Hito entries that one subject poses through the Plantear table, loaded in
 * the constructor, and mirrors each add or delete in the database. Lookups go by position or by
 * exact name. Removing a Hito first empties its ListaSubhitos, then calls Hito.Eliminar, then
 * drops the Plantear rows of the subject that point to no Hito. Each method opens and closes the
 * connection of its own conexion object.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsApplication1
{
	/// <summary>
	/// Descripción breve de ListaHitos.
	/// </summary>
	public class ListaHitos
	{
		private ArrayList hitos = new ArrayList();
		private int codigoAsig;
		conexion con = new conexion();

		/// <summary>
		/// Carga los hitos que plantea la asignatura (tabla Plantear).
		/// </summary>
		public ListaHitos(int codigo)
		{
			codigoAsig = codigo;
			try
			{
				con.conn().Open();
				OleDbCommand OleDbComm = con.conn().CreateCommand();
				// Ordered by Hito.id, and AnadirHito always gives a new Hito a higher id, so older
				// entries come first; only the name is read and the subject code comes from this
				// list.
				OleDbComm.CommandText = "SELECT Hito.nombre FROM Hito INNER JOIN Plantear ON Hito.id = Plantear.idHito " +
					"WHERE (((Plantear.codigoAsig)=?)) ORDER BY Hito.id";
				OleDbComm.Parameters.AddWithValue("?", codigoAsig);
				OleDbDataReader OleDbData = OleDbComm.ExecuteReader();
				while(OleDbData.Read())
				{
					hitos.Add(new Hito(OleDbData.GetString(0), codigoAsig));
				}
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se han podido leer los hitos: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(con.conn().State == System.Data.ConnectionState.Open)
					con.conn().Close();
			}
		}

		public int NumHitos()
		{
			return hitos.Count;
		}

		public Hito this[int indice]
		{
			get
			{
				// An index outside 0..NumHitos()-1 gives null instead of throwing.
				if(indice<hitos.Count && indice>=0)
					return hitos[indice] as Hito;
				else
					return null;
			}
		}

		public Hito BuscarHito(string nombre)
		{
			for(int i=0; i<hitos.Count; i++)
			{
				// The first entry whose name matches exactly, by ordinal comparison, is returned;
				// null when none does.
				if((hitos[i] as Hito).VerNombre() == nombre)
					return hitos[i] as Hito;
			}
			return null;
		}

		/// <summary>
		/// Guarda el hito con el id Max(id)+1 y lo asocia a la asignatura en Plantear.
		/// </summary>
		public void AnadirHito(Hito miHito)
		{
			// The Hito joins the list before the database write, so it stays in the list even when
			// the insert fails.
			hitos.Add(miHito);
			int id = 0;
			try
			{
				con.conn().Open();
				OleDbCommand OleDbComm = con.conn().CreateCommand();
				// The new id is the highest Hito id across all subjects plus one; on an empty
				// table Max gives NULL, id stays 0 and the first Hito gets 1, and with ids 1, 2
				// and 5 it gets 6.
				OleDbComm.CommandText = "SELECT Max(Hito.id) FROM Hito";
				OleDbDataReader OleDbData = OleDbComm.ExecuteReader();
				if(OleDbData.Read() && !OleDbData.IsDBNull(0))
					id = OleDbData.GetInt32(0);
				// The reader is closed before the same command is reused for the INSERT.
				OleDbData.Close();
				id++;

				OleDbComm.CommandText = "INSERT INTO Hito (id, nombre) VALUES (?,?)";
				OleDbComm.Parameters.AddWithValue("?", id);
				OleDbComm.Parameters.AddWithValue("?", miHito.VerNombre() ?? "");
				OleDbComm.ExecuteNonQuery();

				OleDbComm.CommandText = "INSERT INTO Plantear (idHito, codigoAsig) VALUES (?,?)";
				// The Hito insert's two parameters are cleared so the new ones bind by position to
				// idHito and codigoAsig.
				OleDbComm.Parameters.Clear();
				OleDbComm.Parameters.AddWithValue("?", id);
				// The subject code comes from the Hito itself, not from this list's codigoAsig.
				OleDbComm.Parameters.AddWithValue("?", miHito.VerCodigoAsig());
				OleDbComm.ExecuteNonQuery();
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se ha podido guardar el hito: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(con.conn().State == System.Data.ConnectionState.Open)
					con.conn().Close();
			}
		}

		/// <summary>
		/// Borra el hito con sus subhitos y los valores recogidos de ellos, y su fila de Plantear.
		/// </summary>
		public void EliminarHito(Hito miHito)
		{
			hitos.Remove(miHito);
			ListaSubhitos subhitos = new ListaSubhitos(miHito);
			subhitos.LlenarLista();
			// Always deleting entry 0 works because EliminarSubhito takes it out of the list, so
			// the count falls by one each pass.
			while(subhitos.NumSubhitos() > 0)
			{
				subhitos.EliminarSubhito(subhitos[0]);
			}
			// Hito.Eliminar busca el hito a través de Plantear, así que su fila se borra después.
			miHito.Eliminar();
			try
			{
				con.conn().Open();
				OleDbCommand OleDbComm = con.conn().CreateCommand();
				// Hito.Eliminar has already removed the Hito row, so this removes this subject's
				// Plantear rows whose idHito no longer exists in Hito.
				OleDbComm.CommandText = "DELETE FROM Plantear WHERE (((Plantear.codigoAsig)=?) " +
					"AND ((Plantear.idHito) NOT IN (SELECT Hito.id FROM Hito)))";
				OleDbComm.Parameters.AddWithValue("?", codigoAsig);
				OleDbComm.ExecuteNonQuery();
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se ha podido borrar el hito: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(con.conn().State == System.Data.ConnectionState.Open)
					con.conn().Close();
			}
		}
	}
}

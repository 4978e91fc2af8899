/*
 * Saves one student's value and date for a subhito into the Superar table. GuardarDatos runs up to
 * four database steps in order, and each step opens con.conn() and closes it in its finally block
 * before the next step starts. First it finds the subhito id from the subhito name, its hito name
 * and the subject code. Next it looks for a Superar row that already links this student's dni to
 * that id. If such a row exists, it updates that row; if not, it takes the next id and inserts a
 * new row. Any database error is shown in a message box and ends the save.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsApplication1
{
	/// <summary>
	/// Descripción breve de AsociacionAlumnoSubhito.
	/// </summary>
	public class AsociacionAlumnoSubhito
	{
		private Alumno miAlumno;
		private Subhito miSubhito;
		private string valor, fecha;
		/// <summary>
		/// Each step of GuardarDatos opens this connection and closes it in finally if it is still
		/// open, so the next step's Open starts from a closed state.
		/// </summary>
		conexion con = new conexion();

		/// <summary>
		/// Only stores the arguments; nothing touches the database until GuardarDatos is called.
		/// </summary>
		public AsociacionAlumnoSubhito(Alumno alu, Subhito subh, string val, string fec)
		{
			miAlumno = alu;
			miSubhito = subh;
			valor = val;
			fecha = fec;
		}

		//Añadimos los datos en la Base De Datos
		public void GuardarDatos()
		{
			// Stays 0 when no row matches the subject, milestone and subhito names, and then
			// nothing is saved.
			int id_subhito = 0;
			// Set only when a new Superar row is needed: one more than the largest existing id, or
			// 1 when the table is empty.
			int id_sup = 0;
			
			//Obtenemos el id del subhito asociado al alumno actual
			try
			{
				con.conn().Open();
				OleDbCommand OleDbComm = con.conn().CreateCommand();
				// OleDb matches the ? placeholders by position, so the three parameters must be
				// added in this order: subhito name, hito name, subject code.
				OleDbComm.CommandText = "SELECT Subhito.id FROM (Hito INNER JOIN \r\n" +
					"(Asignatura INNER JOIN Plantear ON Asignatura.codigo = Plantear.codigoAsig) " +
					"ON Hito.id = Plantear.idHito) INNER JOIN Subhito ON Hito.id = Subhito.idHito" +
					" WHERE (((Subhito.nombre)=?) AND ((Hito.nombre)=?) AND ((Asignatura.codigo)=?))"; 
				OleDbComm.Parameters.AddWithValue("?", miSubhito.VerNombre() ?? "");
				OleDbComm.Parameters.AddWithValue("?", miSubhito.VerHito().VerNombre() ?? "");
				OleDbComm.Parameters.AddWithValue("?", miSubhito.VerHito().VerCodigoAsig());
							
				// If several rows match, each read overwrites id_subhito, so the last row read
				// wins.
				OleDbDataReader OleDbData = OleDbComm.ExecuteReader(); 
				// Data Reader
				while(OleDbData.Read())
				{
					if(OleDbData.IsDBNull(0))
						id_subhito = 0;
					else
						id_subhito = OleDbData.GetInt32(0);
				} 
				
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se han podido guardar los datos: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			finally
			{
				if(con.conn().State == System.Data.ConnectionState.Open)
					con.conn().Close();
			}
			// A zero id here means the lookup found nothing, so nothing is written.
			if(id_subhito.Equals(0))	// el subhito ya no existe (se ha borrado)
			{
				MessageBox.Show("El subhito " + miSubhito.VerNombre() + " ya no existe. Sus datos no se han guardado.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			//Si ya hay una asignación del subhito para el alumno sobreescribimos
			//en caso contrario creamos otra nueva.
			
			//BUSCAMOS EL ID
			int id_creado = 0;
			try
			{
				con.conn().Open();
				OleDbCommand OleDbComm = con.conn().CreateCommand();
				// Only the dni goes in as a parameter; id_subhito is an int and is written
				// straight into the text.
				OleDbComm.CommandText = "SELECT Superar.id FROM Superar WHERE (((Superar.dni_alumno)=?)" +
					" AND ((Superar.id_Subhito)="+ id_subhito +"))";  
				OleDbComm.Parameters.AddWithValue("?", miAlumno.VerDni() ?? "");
							
				OleDbDataReader OleDbData = OleDbComm.ExecuteReader(); 
				// Data Reader
				while(OleDbData.Read())
				{
					// Stays 0 when the student has no row for this subhito, which sends the save
					// to the insert branch below.
					if(OleDbData.IsDBNull(0))
						id_creado = 0;
					else
						id_creado = OleDbData.GetInt32(0);
				} 
				
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se han podido guardar los datos: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			finally
			{
				if(con.conn().State == System.Data.ConnectionState.Open)
					con.conn().Close();
			}

			//Sobreescribimos o añadimos
			if(id_creado.Equals(0))
			{
				//Obtenemos la primera id libre si no tiene
				try
				{
					con.conn().Open();
					OleDbCommand OleDbComm = con.conn().CreateCommand();
					OleDbComm.CommandText = "SELECT Max(Superar.id) FROM Superar";
					
					OleDbDataReader OleDbData = OleDbComm.ExecuteReader(); 
					// Data Reader
					while(OleDbData.Read())
					{
						// Max over an empty table returns NULL, so the first id is 1; with a
						// largest id of 7, the new id is 8.
						if(OleDbData.IsDBNull(0))
							id_sup = 1;
						else
						{
							id_sup = OleDbData.GetInt32(0);
							id_sup++;
						}
					} 
				}
				catch (Exception e1)
				{
					MessageBox.Show("No se han podido guardar los datos: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				finally
				{
					if(con.conn().State == System.Data.ConnectionState.Open)
						con.conn().Close();
				}

				//Añadimos una nueva asignación y el valor correspondiente
				try
				{
					con.conn().Open();

					OleDbCommand OleDbComm = con.conn().CreateCommand();

					// The id and subhito id are written into the text, and the ? placeholders take
					// dni, valor and fecha in that order; a null valor or fecha is stored as an
					// empty text.
					OleDbComm.CommandText = "INSERT INTO Superar (id, dni_alumno, id_Subhito, valor, fecha) VALUES ( "+id_sup+",?,"
						+ id_subhito + ",?,?)";
					OleDbComm.Parameters.AddWithValue("?", miAlumno.VerDni() ?? "");
					OleDbComm.Parameters.AddWithValue("?", valor ?? "");
					OleDbComm.Parameters.AddWithValue("?", fecha ?? "");
					OleDbComm.ExecuteNonQuery();

				}
				catch (Exception e1)
				{
					// No return is needed because this is the last step; the finally block still
					// closes the connection.
					MessageBox.Show("No se han podido guardar los datos: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					if(con.conn().State == System.Data.ConnectionState.Open)
						con.conn().Close();
				}
			}
			else
			{	//Sobreescribimos
				try
				{
					con.conn().Open();

					OleDbCommand OleDbComm = con.conn().CreateCommand();

					// Overwrites only valor and fecha of the row found earlier; its dni and
					// subhito link stay as they are.
					OleDbComm.CommandText = "UPDATE Superar SET Superar.valor = ?, Superar.fecha = ?" +
						" WHERE (((Superar.id)="+ id_creado +"))";
					OleDbComm.Parameters.AddWithValue("?", valor ?? "");
					OleDbComm.Parameters.AddWithValue("?", fecha ?? "");
					OleDbComm.ExecuteNonQuery();

				}
				catch (Exception e1)
				{
					MessageBox.Show("No se han podido guardar los datos: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					if(con.conn().State == System.Data.ConnectionState.Open)
						con.conn().Close();
				}
			}
		}
	}
}

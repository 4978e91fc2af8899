/*
 * Reads, during construction, the students enrolled in one subject through the Matricular table
 * into an in-memory list. The list can then be indexed, counted, searched by dni and appended to.
 * The database is read only in the constructor, so AnadirAlumno changes only memory. Actualizar
 * pushes a dataset's Alumno table through a caller-supplied adapter and does not use the list.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsApplication1
{
	/// <summary>
	/// Descripción breve de ListaAlumnos.
	/// </summary>
	public class ListaAlumnos
	{

		private ArrayList alumnos = new ArrayList();
		conexion con = new conexion();

		/// <summary>
		/// If reading fails, the error is shown and the list keeps whatever rows were read before
		/// the failure.
		/// </summary>
		public ListaAlumnos(int codigoAsig)
		{

			try
			{
				con.conn().Open();

				OleDbCommand OleDbComm = con.conn().CreateCommand();
				OleDbComm.CommandText = "SELECT Alumno.nombre, Alumno.dni, Alumno.observaciones" +
					" FROM Alumno INNER JOIN Matricular ON Alumno.dni = Matricular.dni " +
					"WHERE (((Matricular.codigo_asig)="+ codigoAsig +"))";

				
				OleDbDataReader OleDbData = OleDbComm.ExecuteReader(); 
				// Data Reader
				while(OleDbData.Read())
				{

					// A null nombre or observaciones is read as an empty text.
					Alumno alu = new Alumno(OleDbData.GetString(1), OleDbData.IsDBNull(0) ? "" : OleDbData.GetString(0), 
						OleDbData.IsDBNull(2) ? "" : OleDbData.GetString(2));
					alumnos.Add(alu);
					
				}
				// Cerramos si hay errores (catch) o no (finally)
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se han podido leer los alumnos: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(con.conn().State == System.Data.ConnectionState.Open)
					con.conn().Close(); 
			}
		}
		
		/// <summary>
		/// An index outside 0 to NumAlumnos()-1 returns null instead of throwing.
		/// </summary>
		public Alumno this[int indice]
		{
			get
			{
				if(indice<alumnos.Count && indice>=0)
					return alumnos[indice] as Alumno;
				else
					return null;
			}
		}
		public int NumAlumnos()
		{
			return alumnos.Count;
		}

		/// <summary>
		/// The loop does not stop at the first match, so when a dni appears twice the last one is
		/// returned; it returns null when there is no match.
		/// </summary>
		public Alumno BuscarAlumno(string dni)
		{
			int i;
			int indiceAlumno = -1;
			for(i=0; i<alumnos.Count; i++)
			{
				if((alumnos[i] as Alumno).VerDni() == dni)
				{
					indiceAlumno = i;
				}
			}
			if(indiceAlumno > -1)
			{
				return alumnos[indiceAlumno] as Alumno;
			}
			else
				return null;
		}

		//Actualiza BD
		public void Actualizar(OleDbDataAdapter oleDbDataAdapter, dsAlumnoPorAsignatura dataSet)
		{
			// Sends the changes in the dataset's Alumno table through the adapter's commands; the
			// in-memory alumnos list is left unchanged.
			oleDbDataAdapter.Update(dataSet, "Alumno");
		}

		public void AnadirAlumno(Alumno miAlumno)
		{
			alumnos.Add(miAlumno);
		}
		
	}
}

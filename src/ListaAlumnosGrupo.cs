using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsApplication1
{
	/// <summary>
	/// Descripción breve de ListaAlumnosGrupo.
	/// </summary>
	public class ListaAlumnosGrupo
	{

		private ArrayList alumnos = new ArrayList();
		conexion con = new conexion();

		public ListaAlumnosGrupo()
		{
			
		}

		/// <summary>
		/// Appends to the current list without clearing it, so calling it twice duplicates
		/// students. On any error it is shown, and the list keeps whatever rows were read before
		/// the failure.
		/// </summary>
		public void LlenarLista(int numGrupo, int codigoAsig)
		{
			try
			{
				con.conn().Open();

				OleDbCommand OleDbComm = con.conn().CreateCommand();
				OleDbComm.CommandText = "SELECT Alumno.dni, Alumno.nombre FROM Grupo INNER JOIN " +
											"(Alumno INNER JOIN Formar ON Alumno.dni = Formar.dni) ON Grupo.id = Formar.id_grupo " +
											"WHERE (((Grupo.numero)="+ numGrupo+") AND ((Grupo.codigo_asig)="+codigoAsig+"))";

				
				OleDbDataReader OleDbData = OleDbComm.ExecuteReader(); 
				// Data Reader
				while(OleDbData.Read())
				{

					// A null nombre is read as an empty text.
					Alumno alu = new Alumno(OleDbData.GetString(0), OleDbData.IsDBNull(1) ? "" : OleDbData.GetString(1));
					alumnos.Add(alu);
					
				}
				// Cerramos si hay errores (catch) o no (finally)
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se han podido leer los alumnos del grupo: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if(con.conn().State == System.Data.ConnectionState.Open)
					con.conn().Close(); 
			}
		}		

		public int NumAlumnos()
		{
			return alumnos.Count;
		}

		/// <summary>
		/// An out-of-range index returns null instead of throwing.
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

		public Alumno BuscarAlumnoPorNombre(string nombre)
		{
			int i;
			int indiceAlumno = -1;
			// Scans the whole list, so on duplicate names the last match is returned.
			for(i=0; i<alumnos.Count; i++)
			{
				if((alumnos[i] as Alumno).VerNombre() == nombre)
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


		//Para añadir nuevo alumno
		public void AnadirAlumno(Alumno alu)
		{
			alumnos.Add(alu);
		}

		//Para eliminar un alumno
		public void EliminarAlumno(Alumno alu)
		{
			alumnos.Remove(alu);
		}
	}
}

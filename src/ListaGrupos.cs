/*
 * Keeps in memory the groups of one subject, each Grupo built with its ListaAlumnosGrupo, and
 * writes new groups to the Grupo and Formar tables. The constructor reads the groups once, and
 * after that NumGrupos, the indexer and BuscarGrupo work only on the in-memory list. AnadirGrupo
 * and buscargrupodealumno open the connection from con for each query and close it in finally.
 * EliminarGrupo removes the group from the list and leaves the rest to Grupo.Eliminar.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace WindowsApplication1
{
	/// <summary>
	/// Descripción breve de ListaGrupos.
	/// </summary>
	public class ListaGrupos
	{
		/// <summary>
		/// Holds only Grupo objects; the indexer and BuscarGrupo read them back with as.
		/// </summary>
		ArrayList grupos=new ArrayList();
		conexion con=new conexion();
		/// <summary>
		/// Loads every group of the given subject with its student list; any database error is
		/// shown and leaves the list partly filled or empty.
		/// </summary>
		public ListaGrupos(int codigoAsig)
		{
			try
			{
				
				this.con.conn().Open();
                
				System.Data.OleDb.OleDbCommand oleDbSelectCommand1 = this.con.conn().CreateCommand();
				// Columns are read by position below (1 is numero, 2 is codigo_asig), so the
				// column order of this query must stay as it is; id in column 0 is not read.
				oleDbSelectCommand1.CommandText = "SELECT Grupo.id, Grupo.numero, Grupo.codigo_asig FROM Grupo WHERE (((Grupo.codigo_asig)="+codigoAsig+"))";
				System.Data.OleDb.OleDbDataReader dr1 = oleDbSelectCommand1.ExecuteReader(); 
				while(dr1.Read())
				{
					ListaAlumnosGrupo laglist=new ListaAlumnosGrupo();
					// The student list is filled from the group number and subject code before the
					// Grupo is built, while the reader is still open.
					laglist.LlenarLista(dr1.GetInt32(1),dr1.GetInt32(2));
					Grupo gr=new Grupo(dr1.GetInt32(1),dr1.GetInt32(2),laglist);
					grupos.Add(gr);
				}
				
				
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se han podido leer los grupos: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Closing only when the state is Open lets this finally run even when Open itself
				// failed.
				if (con.conn().State==System.Data.ConnectionState.Open) con.conn().Close();
        
			}
		}
		public int NumGrupos()
		{
			return grupos.Count;
		}
		public Grupo this[int indice]
		{
			get
			{
				// An index out of range gives null instead of an exception.
				if (indice>=grupos.Count || indice<0)
					return null ;
				else
					return grupos[indice] as Grupo ;
						
			}
		}
		public Grupo BuscarGrupo(int num)
		{
			int i;
			// The loop does not stop at the first match, so with duplicate numbers the last one
			// wins: for groups numbered 1, 2, 1 and num 1, gr ends as 2.
			int gr=-1;
			for (i=0;i<grupos.Count;i++)
			{
				if((grupos[i] as Grupo).VerNumero()==num)
				{
					gr=i;
				}
			}
			if(gr>-1)
			{	return grupos[gr] as Grupo;}
			return null;
		}
		/// <summary>
		/// Adds the group in memory first, then writes it and its students; if the new ids cannot
		/// be read it is taken out again. Errors are shown.
		/// </summary>
		public void AnadirGrupo(Grupo gr)
		{
			grupos.Add(gr);

			int codgo=0;
			
			try
			{
				
				this.con.conn().Open();
                
				System.Data.OleDb.OleDbCommand oleDbSelectCommand1 = this.con.conn().CreateCommand();
				// An empty table gives a NULL maximum, read as 0, so the first group gets id 1.
				oleDbSelectCommand1.CommandText = "SELECT Max(Grupo.id) FROM Grupo";
				System.Data.OleDb.OleDbDataReader dr1 = oleDbSelectCommand1.ExecuteReader(); 
				while(dr1.Read())
				{
					if(dr1.IsDBNull(0))
					{
						codgo=0;
					}
					else
					{
						codgo=dr1.GetInt32(0);
					}
				}
				
				
			}
			catch (Exception e1)
			{
				grupos.Remove(gr);
				MessageBox.Show("No se ha podido guardar el grupo: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			finally
			{
				if (con.conn().State==System.Data.ConnectionState.Open) con.conn().Close();
        
			}
			// The new group id is the current maximum plus one: a maximum of 7 gives 8.
			codgo++;

			int codfor=0;
			
			try
			{
				
				this.con.conn().Open();
                
				System.Data.OleDb.OleDbCommand oleDbSelectCommand1 = this.con.conn().CreateCommand();
				// Formar ids are found the same way and then numbered one per student: a maximum
				// of 20 and three students give rows 21, 22 and 23.
				oleDbSelectCommand1.CommandText = "SELECT Max(Formar.id) FROM Formar";
				System.Data.OleDb.OleDbDataReader dr1 = oleDbSelectCommand1.ExecuteReader(); 
				while(dr1.Read())
				{
					if(dr1.IsDBNull(0))
					{
						codfor=0;
					}
					else
					{
						codfor=dr1.GetInt32(0);
					}
				}
				
			}
			catch (Exception e1)
			{
				grupos.Remove(gr);
				MessageBox.Show("No se ha podido guardar el grupo: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			finally
			{
				if (con.conn().State==System.Data.ConnectionState.Open) con.conn().Close();
        
			}
			codfor++;

			// A failure from here on does not remove gr from grupos, and rows already inserted
			// stay in the tables.
			try
			{
				System.Data.OleDb.OleDbCommand oleDbSelectCommand1 = this.con.conn().CreateCommand();
                this.con.conn().Open();
				
				oleDbSelectCommand1.CommandText = "INSERT INTO Grupo (id, numero, codigo_asig) VALUES ("+codgo+","+gr.VerNumero()+","+gr.VerCodigoAsigGrupo()+")";
				oleDbSelectCommand1.ExecuteNonQuery();
				int i=0;
				ListaAlumnosGrupo lag;
				string dni;
				while(i<gr.VerListaAlumnos().NumAlumnos())
				{
					lag=gr.VerListaAlumnos();
					dni=lag[i].VerDni();
					// The same command is reused for each student, so Parameters is cleared each
					// time to leave only the one value for the ? placeholder.
					oleDbSelectCommand1.CommandText = "INSERT INTO Formar (id, id_grupo, dni) VALUES ("+codfor+","+codgo+",?)";
					oleDbSelectCommand1.Parameters.Clear();
					oleDbSelectCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("dni", dni==null ? "" : dni));
					oleDbSelectCommand1.ExecuteNonQuery();
					codfor++;
					i++;
				}
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se ha podido guardar el grupo: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (con.conn().State==System.Data.ConnectionState.Open) con.conn().Close();
				
			}

		}
		public void EliminarGrupo(Grupo gr)
		{
			grupos.Remove(gr);
			gr.Eliminar();
		}
		/// <summary>
		/// Returns the group number of the student in the given subject, or 0 if none is found or
		/// the query fails (the error is shown); with several matches the last row wins.
		/// </summary>
		public int buscargrupodealumno(String dni, int codigo) 
		{
			int numero = 0;
			
			try
			{
                
				this.con.conn().Open();
                
				System.Data.OleDb.OleDbCommand oleDbSelectCommand1 = this.con.conn().CreateCommand();
				// Joins each group to its Formar rows on the group id; the subject code is
				// concatenated and the dni is bound to the placeholder.
				oleDbSelectCommand1.CommandText = "SELECT Grupo.numero "+
					"FROM Grupo INNER JOIN Formar ON Grupo.id=Formar.id_grupo "+
					"WHERE (((Grupo.codigo_asig)= "+codigo+ ") AND ((Formar.dni)=?))";
				oleDbSelectCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("dni", dni==null ? "" : dni));
				System.Data.OleDb.OleDbDataReader dr1 = oleDbSelectCommand1.ExecuteReader(); 
				while(dr1.Read())
				{
					numero=dr1.GetInt32(0);
				}
				
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se ha podido buscar el grupo del alumno: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (con.conn().State==System.Data.ConnectionState.Open) con.conn().Close();
			}
			return numero;
		}

	}
}

/*
 * Holds a Subhito's alcance, nombre and tipo together with the Hito it belongs to, and can delete
 * its matching row from the Subhito table. Eliminar first looks up the row id by the Subhito name,
 * the Hito name and the Hito's subject code in Plantear, then deletes by that id with a second
 * open and close of the connection.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
	/// <summary>
	/// Descripción breve de Subhito.
	/// </summary>
	public class Subhito
	{
		private string alcance;
		private string nombre;
		private string tipo;
		private Hito miHito;
		conexion con=new conexion();
		public Subhito(string alc, string nom, string tip, Hito hito)
		{
			alcance=alc;
			nombre=nom;
			tipo=tip;
			miHito=hito;
		}
		public string VerAlcance()
		{
			return alcance;
		}
		public string VerNombre()
		{
			return nombre;
		}
		public string VerTipo()
		{
			return tipo;
		}
		public Hito VerHito()
		{
			return miHito;
		}
		public void Eliminar()
		{
			int numero=0;
			try
			{
                
				this.con.conn().Open();
                
				System.Data.OleDb.OleDbCommand oleDbSelectCommand1 = this.con.conn().CreateCommand();
				// The ? values are bound by position, nombre first and then the Hito name; the
				// subject code is concatenated into the text.
				oleDbSelectCommand1.CommandText = "SELECT Subhito.id "+ 
					"FROM (Hito INNER JOIN Plantear ON Hito.id = Plantear.idHito) " +
					"INNER JOIN Subhito ON Hito.id = Subhito.idHito " +
					"WHERE (((Subhito.nombre)=?) AND ((Hito.nombre)=?) AND ((Plantear.codigoAsig)="+miHito.VerCodigoAsig()+"))";
				string nombreHito=miHito.VerNombre();
				oleDbSelectCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("nombre", nombre==null ? "" : nombre));
				oleDbSelectCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("nombreHito", nombreHito==null ? "" : nombreHito));
				System.Data.OleDb.OleDbDataReader dr1 = oleDbSelectCommand1.ExecuteReader(); 
				// With several matching rows the last id is kept, and a NULL id counts as 0, which
				// the check below treats as no row found.
				while(dr1.Read())
				{
					if(dr1.IsDBNull(0))
					{
						numero=0;
					}
					else
					{
						numero=dr1.GetInt32(0);
					}
				}
				
			}
			catch (Exception e1)
			{
				MessageBox.Show("No se ha podido buscar el subhito: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// A failed lookup ends the method here, so no delete is tried.
				return;
			}
			finally
			{
				if (con.conn().State==System.Data.ConnectionState.Open) con.conn().Close();
        
			}
			if(numero.Equals(0))	// no existe el subhito: no hay nada que borrar
				return;
			try 
			{ 
				System.Data.OleDb.OleDbCommand oleDbSelectCommand1 = this.con.conn().CreateCommand();
                this.con.conn().Open();
		
				// Only the single row with the id found above is deleted.
				oleDbSelectCommand1.CommandText = "DELETE * FROM Subhito WHERE (Subhito.id= "+numero+")";
				oleDbSelectCommand1.ExecuteNonQuery();
			} 
			catch (Exception e1)
			{
				MessageBox.Show("No se ha podido borrar el subhito: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally 
			{ 
				if (con.conn().State==System.Data.ConnectionState.Open) con.conn().Close(); 
			}
		}
	}
}

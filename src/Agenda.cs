/*
 * Loads and saves the Agenda rows of one subject through an adapter, a select command and a typed
 * dataset that the caller owns and passes in on every call; the con field is created but not used
 * by these methods.
 */
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsApplication1
{
	/// <summary>
	/// Descripción breve de Agenda.
	/// </summary>
	public class Agenda
	{
		conexion con=new conexion();
		public Agenda()
		{
		}
		/// <summary>
		/// The dataset is cleared first so rows from an earlier filter do not stay. The subject
		/// code is concatenated into the SQL, while the two dates fill the ? placeholders by
		/// position, so fechaIni must be added before fechaFin; a null date is sent as an empty
		/// string.
		/// </summary>
		public void Llenar(System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1, System.Data.OleDb.OleDbCommand oleDbSelectCommand1, WindowsApplication1.dsAgenda dsAgenda1, int codigoAsig, string fechaIni, string fechaFin)
		{
			dsAgenda1.Clear();
			oleDbSelectCommand1.CommandText = "SELECT Agenda.id, Agenda.codigoAsig, Agenda.fecha, Agenda.hora, Agenda.descripcion "
				+ "FROM Agenda "
				+ "WHERE (((Agenda.codigoAsig)="+codigoAsig+") AND ((Agenda.fecha)>=?) AND ((Agenda.fecha)<=?))";
			oleDbSelectCommand1.Parameters.Clear();
			oleDbSelectCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("fechaIni", fechaIni==null ? "" : fechaIni));
			oleDbSelectCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("fechaFin", fechaFin==null ? "" : fechaFin));
			oleDbDataAdapter1.Fill(dsAgenda1, "Agenda");
		}
		/// <summary>
		/// Writes the dataset's pending changes back through the adapter, which needs its insert,
		/// update and delete commands set up by the caller.
		/// </summary>
		public void Modificar(System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1, WindowsApplication1.dsAgenda dsAgenda1)
		{
			oleDbDataAdapter1.Update(dsAgenda1, "Agenda");
		}
	}
}

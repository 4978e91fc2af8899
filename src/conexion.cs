using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsApplication1
{
	/// <summary>
	/// Conexión con la base de datos bd1.mdb de la carpeta del programa. Cada objeto tiene su
	/// propia conexión, y conn() devuelve siempre esa misma.
	/// </summary>
	public class conexion
	{
		private OleDbConnection miConexion;

		public conexion()
		{
			miConexion = new OleDbConnection("Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\""+Application.StartupPath+"\\bd1.mdb\";Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Mode=Share Deny None;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1");
		}

		public OleDbConnection conn()
		{
			return miConexion;
		}
	}
}

using System;
using System.Windows.Forms;
using System.Collections;
using System.Data.OleDb;
namespace WindowsApplication1
{
	public class ListaAsignaturas
	{
		private ArrayList asignaturas = new ArrayList(); //Las asignaturas se guardan dentro de un ArrayList
        private conexion con = new conexion();

		/// <summary>
		/// If anything fails while reading, the error is shown and the list keeps only the rows
		/// added before it, possibly none.
		/// </summary>
		public ListaAsignaturas()
		{
           // Lee las asignaturas de la base de datos y las guarda dentro de la lista
      
            try
            {
                con.conn().Open();
                OleDbCommand com1 = con.conn().CreateCommand();

                com1.CommandText = "SELECT * FROM Asignatura";

                OleDbDataReader Lector1 = com1.ExecuteReader();

                while (Lector1.Read())
                {

                    Asignatura Asignatura1;

                    // Columns are read by position, so the table's column order must be int, text,
                    // text, int, double. An empty column is read as an empty text or 0.
                    Asignatura1 = new Asignatura(Lector1.GetInt32(0), Lector1.IsDBNull(1) ? "" : Lector1.GetString(1), Lector1.IsDBNull(2) ? "" : Lector1.GetString(2),
                        Lector1.IsDBNull(3) ? 0 : Lector1.GetInt32(3), Lector1.IsDBNull(4) ? 0 : Convert.ToDouble(Lector1.GetValue(4)));
                    asignaturas.Add(Asignatura1);

                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("No se han podido leer las asignaturas: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The connection is closed only if it is open, because Open itself may have been
                // what failed.
                if (con.conn().State == System.Data.ConnectionState.Open) con.conn().Close();
            }
		}

        public Asignatura this[int indice] //Funcion para acceder una de las asignaturas dentro de la lista
        {
            get
            {
                if (indice < asignaturas.Count && indice >= 0)
                {
                    return asignaturas[indice] as Asignatura;
                }
                // An index outside 0..Count-1 gives null instead of throwing, so callers must
                // check for null.
                return null;
            }
        }

        public int NumAsignaturas() //Funcion para saber cuantas asignaturas hay en la lista.
        {
            return asignaturas.Count;
        }

        public Asignatura BuscarAsignatura(String nombre) //Funcion para buscar una asignatura dentro de la lista basandose en el nombre de la misma.
        {
            int i;
            int busqueda = -1;
            for (i = 0; i < asignaturas.Count; i++)
            {
                // The name must match exactly, case included, and the first match wins.
                if ((asignaturas[i] as Asignatura).VerNombre() == nombre)
                {
                    busqueda = i;
                    break;
                }
            }
            if (busqueda > -1)
            {
                return asignaturas[busqueda] as Asignatura;
            }
            // Null is returned when no subject has that name.
            return null;
        }
	}
}

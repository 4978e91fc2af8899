using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb; 
using System.Data;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;


namespace WindowsApplication1
{
	public class Reporte : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public Reporte() {}

		public override string ResourceName
		{
			get { return "Reporte.rpt"; }
			set {}
		}

		#region Section Widgets

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			// Section indexes follow the order of sections in Reporte.rpt, not the property names.
			// Section7 is index 2 and Section3 is index 3.
			get { return this.ReportDefinition.Sections[0]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get { return this.ReportDefinition.Sections[1]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section7
		{
			get { return this.ReportDefinition.Sections[2]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get { return this.ReportDefinition.Sections[3]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section8
		{
			get { return this.ReportDefinition.Sections[4]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get { return this.ReportDefinition.Sections[5]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get { return this.ReportDefinition.Sections[6]; }
		}

		#endregion
	}

	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedReporte : Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedReporte() {}

		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			Reporte rpt = new Reporte();
			// The report shares the component's Site so that designer services reach the report
			// created from this cache entry.
			rpt.Site = this.Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// A null key makes the cache fall back to the report name. All requests therefore
			// share one cache entry.
			string key = null;
			// The default cache key (the report name) will be used if key == null.
			return key;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			// The setters of these properties are empty. Assignments are ignored and the getters
			// always return these fixed values.
			get { return true; }
			set {}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set {}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set {}
		}
	}

    /// <summary>
    /// CLASE HITO
    /// </summary>
    public class Hito
    {
        private string nombre;
        private int codigoAsig;
        private ListaSubhitos lista;
        private conexion con = new conexion();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nombreHito">Nombre del hito</param>
        /// <param name="codigo">Código de la asignatura</param>
        public Hito(string nombreHito, int codigo)
        {
            nombre = nombreHito;
            codigoAsig = codigo;
        }
        /// <summary>
        /// Añadir la lista de subhitos
        /// </summary>
        /// <param name="listaP">Lista</param>
        public void AnadirListaSubhitos(ListaSubhitos listaP)
        {
            // The list is only stored; nothing in this class reads it.
            lista = listaP;
        }
        /// <summary>
        /// Consultar nombre
        /// </summary>
        /// <returns>Nombre</returns>
        public string VerNombre()
        {
            return nombre;
        }
        /// <summary>
        /// Consultar código de la asignatura
        /// </summary>
        /// <returns>Código de la asignatura</returns>
        public int VerCodigoAsig()
        {
            return codigoAsig;
        }
        /// <summary>
        /// Eliminar hito
        /// </summary>
        public void Eliminar() {
            try {
                // The command is created before Open, whereas other methods open first. This works
                // only if con.conn() keeps returning the same connection.
                OleDbCommand control = con.conn().CreateCommand();
                con.conn().Open();
                // Only Hito rows are deleted. They are matched by name and by the subject through
                // Plantear, so a milestone with the same name in another subject is kept.
                // Sub-milestones and Plantear rows are not touched by this statement.
                control.CommandText =
                    "DELETE Hito.* FROM Hito INNER JOIN Plantear ON Hito.id = Plantear.idHito WHERE (((Hito.nombre)=?) AND ((Plantear.codigoAsig)=" + codigoAsig + "))";
                // A null name is sent as an empty string, matching only milestones whose name is
                // empty.
                control.Parameters.AddWithValue("?", nombre ?? "");
                control.ExecuteNonQuery();
            }
            catch (Exception e1)
            {
                MessageBox.Show("No se ha podido borrar el hito: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Every database method closes in finally and shows any error. Callers get only
                // default results: 0, an empty string, or no change.
                if (con.conn().State == ConnectionState.Open)
                    con.conn().Close();
            }
        }
    }
    /// <summary>
    /// CLASE ALUMNO
    /// </summary>
    public class Alumno
    {
        private string dni;
        private string nombre;
        public string observaciones;
        private conexion con = new conexion();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dniP">Dni del alumno</param>
        /// <param name="nom">Nomre del alumno</param>
        public Alumno(string dniP, string nom)
        {
            dni = dniP;
            nombre = nom;
            observaciones = "";
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dniP">Dni del alumno</param>
        /// <param name="nom">Nombre del alumno</param>
        /// <param name="obser">Observaciones</param>
        public Alumno(string dniP, string nom, string obser)
        {
            dni = dniP;
            nombre = nom;
            observaciones = obser;
        }
        /// <summary>
        /// Consultar dni
        /// </summary>
        /// <returns>Dni</returns>
        public string VerDni()
        {
            return dni;
        }
        /// <summary>
        /// Consultar nombre
        /// </summary>
        /// <returns>Nombre</returns>
        public string VerNombre()
        {
            return nombre;
        }
        /// <summary>
        /// Consultar observaciones
        /// </summary>
        /// <returns>Observaciones</returns>
        public string VerObservaciones() {
            return observaciones;
        }
        /// <summary>
        /// El alumno se matricula en una asignatura concreta
        /// </summary>
        /// <param name="codigo">Id de la asignatura</param>
        public void Matricular(int codigo)
        {
            //Añadir el alumno si no existe ya en la base de datos
            bool existe=true;//Indica si el alumno ya existe en la base de datos
            // If the existence check throws, the error is shown and the student is not enrolled.
            try
            {
                OleDbCommand mira =con.conn().CreateCommand();
                con.conn().Open();
                mira.CommandText = "SELECT Alumno.nombre FROM Alumno WHERE (((Alumno.dni)=?))";
                mira.Parameters.AddWithValue("?", dni ?? "");
                OleDbDataReader miro = mira.ExecuteReader();
                // A single Read is enough because only existence matters. HasRows is true whenever
                // the SELECT matched at least one dni.
                miro.Read();
                if (miro.HasRows.Equals(false))
                    existe = false;
                if (existe == false)
                {
                    // The reader opened above is still attached to the connection. Closing and
                    // reopening releases it before the same command is reused for the INSERT.
                    con.conn().Close();
                    con.conn().Open();
                    mira.CommandText =
                        "INSERT INTO Alumno (dni, nombre, observaciones) VALUES (?,?,?)";
                    // The SELECT's dni parameter must be cleared first, or the three INSERT values
                    // would be bound after it and shift position.
                    mira.Parameters.Clear();
                    mira.Parameters.AddWithValue("?", dni ?? "");
                    mira.Parameters.AddWithValue("?", nombre ?? "");
                    mira.Parameters.AddWithValue("?", observaciones ?? "");
                    mira.ExecuteNonQuery();
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("No se ha podido matricular al alumno: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally {
                if (con.conn().State == ConnectionState.Open)
                    con.conn().Close();
            }
            //Matricular al alumno en la asignatura
            bool existeMat = true;
            try {
                con.conn().Open();
                OleDbCommand mira = con.conn().CreateCommand();
                // The subject code is spliced into the SQL text while the dni goes through a
                // parameter. OleDb binds "?" markers by position, so the order of AddWithValue
                // calls must match the order of the markers.
                mira.CommandText = "SELECT Matricular.id FROM Matricular WHERE (((Matricular.dni)=?) AND ((Matricular.codigo_asig)=" + codigo + "))";
                mira.Parameters.AddWithValue("?", dni ?? "");
                OleDbDataReader miro = mira.ExecuteReader();
                miro.Read();
                if (miro.HasRows.Equals(false))
                    existeMat = false;
            }
            catch (Exception e1)
            {
                MessageBox.Show("No se ha podido matricular al alumno: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally {
                if (con.conn().State == ConnectionState.Open)
                    con.conn().Close();
            }
            // Enrolment is inserted only when the lookup found no row for this dni and subject.
            if (existeMat == false)
            {
                int id = 0;//Id de la matricula
                //Contar el total de matriculas de todas las asignaturas y obtener el ultimo id
                try {
                    con.conn().Open();
                    OleDbCommand mira = con.conn().CreateCommand();
                    mira.CommandText = "SELECT Max(Matricular.id) FROM Matricular";
                    OleDbDataReader miro = mira.ExecuteReader();
                    while (miro.Read())
                    {
                        if (miro.IsDBNull(0) == true)//No hay registros
                        {
                            id = 0;
                        }
                        else//Se obtiene el máximo id
                        {
                            id = miro.GetInt32(0);
                        }
                    }
                }
                catch (Exception e1)
                {
                    MessageBox.Show("No se ha podido matricular al alumno: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                finally {
                    if (con.conn().State == ConnectionState.Open)
                        con.conn().Close();
                }
                // Taking MAX(id) and adding one is the only source of new enrolment ids here. An
                // empty table yields 1.
                id++;
                //Agregar matricula
                try {
                    OleDbCommand control = con.conn().CreateCommand();
                    con.conn().Open();
                    control.CommandText =
                        "INSERT INTO Matricular (id, dni, codigo_asig) VALUES (" + id + ",?," + codigo + ")";
                    control.Parameters.AddWithValue("?", dni ?? "");
                    control.ExecuteNonQuery();
                }
                catch (Exception e1)
                {
                    MessageBox.Show("No se ha podido matricular al alumno: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally {
                    if (con.conn().State == ConnectionState.Open)
                        con.conn().Close();
                }
            }
        }
        /// <summary>
        /// Cuenta el nº de participaciones en los hitos
        /// </summary>
        /// <param name="codigoAsig">Código de la asignatura a consultar</param>
        /// <returns>Nº de participaciones</returns>
        public int ContarParticipaciones(int codigoAsig)
        {
            // If the query fails partway, the error is shown and the rows counted before it are
            // returned.
            int cuenta = 0;
            try
            {
                con.conn().Open();
                OleDbCommand miro = con.conn().CreateCommand();
                miro.CommandText = "SELECT Count(Subhito.id) AS CuentaDeid " 
                                 + "FROM ((Hito INNER JOIN Plantear ON Hito.id = Plantear.idHito) INNER JOIN Subhito ON Hito.id = Subhito.idHito) INNER JOIN Superar ON Subhito.id = Superar.id_Subhito "
							     + "GROUP BY Hito.nombre, Superar.dni_alumno, Plantear.codigoAsig "
							     + "HAVING (((Superar.dni_alumno)=?) AND ((Plantear.codigoAsig)=" + codigoAsig + "))";
                miro.Parameters.AddWithValue("?", dni ?? "");
                OleDbDataReader cuentaHitos = miro.ExecuteReader();
                // Rows are counted, not summed. The query groups by milestone name, so each row is
                // one milestone where this student passed at least one sub-milestone. Two passed
                // sub-milestones under the same milestone still add 1.
                while (cuentaHitos.Read())
                {
                    cuenta++;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("No se han podido contar las participaciones: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally {
                if (con.conn().State == ConnectionState.Open)
                    con.conn().Close();
            }
            return cuenta;
        }
        /// <summary>
        /// Consulta fecha de superación de un subhito
        /// </summary>
        /// <param name="miSubhito">Subhito</param>
        public string VerFecha(Subhito miSubhito)
        {
            string fecha="";
            try {
                con.conn().Open();
                OleDbCommand miro = con.conn().CreateCommand();
                miro.CommandText = "SELECT Superar.fecha " +
                                   "FROM Hito INNER JOIN (Subhito INNER JOIN Superar ON Subhito.id = Superar.id_Subhito) ON Hito.id = Subhito.idHito " +
                                   "WHERE (((Superar.dni_alumno)=?) AND ((Subhito.nombre)=?) AND ((Hito.nombre)=?))";
                miro.Parameters.AddWithValue("?", dni ?? "");
                miro.Parameters.AddWithValue("?", miSubhito.VerNombre() ?? "");
                // The sub-milestone is found by its own name plus its milestone's name, not by id.
                // miSubhito.VerHito() must be non-null, or the call throws inside the try and the
                // result is empty.
                miro.Parameters.AddWithValue("?", miSubhito.VerHito().VerNombre() ?? "");
                OleDbDataReader miro2 = miro.ExecuteReader();
                // Every matching row overwrites fecha, so the last row read wins. With no match,
                // or on any error, an empty string is returned.
                while (miro2.Read())
                {
                    // GetString requires the fecha column to come back as text. A date-typed
                    // column would throw here, and the error is shown with fecha empty.
                    fecha = miro2.GetString(0);
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("No se ha podido leer la fecha: " + e1.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally {
                if (con.conn().State == ConnectionState.Open)
                    con.conn().Close();
            }
            return fecha;
        }
    }
}

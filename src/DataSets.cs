/*
 * Typed DataSets for the windows, each with a fixed name and only the tables and columns that are
 * filled, bound and read. dsAgenda declares its columns with real types, and the other sets build
 * all-string tables through dsTablas.Crear. Each table is created in the constructor and exposed
 * by a read-only property, so its columns exist before any control binds to it.
 */
using System;
using System.Data;

namespace WindowsApplication1
{
	/// <summary>
	/// DataSets con tipo de las ventanas: cada uno tiene sólo las tablas y columnas que se llenan,
	/// enlazan y leen, en ese orden.
	/// </summary>
	public class dsTablas
	{
		/// <summary>
		/// Adds a table called nombre to ds with one string column per name, in order, and returns
		/// it; for example, Crear(this, "Alumno", "nombre", "dni") gives a table whose two columns
		/// are nombre and dni.
		/// </summary>
		public static DataTable Crear(DataSet ds, string nombre, params string[] columnas)
		{
			DataTable tabla = ds.Tables.Add(nombre);
			foreach (string columna in columnas)
				tabla.Columns.Add(columna, typeof(string));
			return tabla;
		}
	}

	/// <summary>
	/// The columns id, codigoAsig, fecha, hora and descripcion match the Agenda mapping of the
	/// agenda adapter in FormAsignaturas; fecha is a DateTime so the grid can show it with the "d"
	/// format.
	/// </summary>
	public class dsAgenda : DataSet
	{
		private DataTable tablaAgenda;
		public dsAgenda()
		{
			DataSetName = "dsAgenda";
			tablaAgenda = Tables.Add("Agenda");
			tablaAgenda.Columns.Add("id", typeof(int));
			tablaAgenda.Columns.Add("codigoAsig", typeof(int));
			tablaAgenda.Columns.Add("fecha", typeof(DateTime));
			tablaAgenda.Columns.Add("hora", typeof(string));
			tablaAgenda.Columns.Add("descripcion", typeof(string));
		}
		public DataTable Agenda { get { return tablaAgenda; } }
	}

	/// <summary>
	/// FormAlumnos looks up the dni, nombre and observaciones columns by name when styling its
	/// grid, so they must keep these names.
	/// </summary>
	public class dsAlumnoPorAsignatura : DataSet
	{
		private DataTable tablaAlumno;
		public dsAlumnoPorAsignatura()
		{
			DataSetName = "dsAlumnoPorAsignatura";
			tablaAlumno = dsTablas.Crear(this, "Alumno", "dni", "nombre", "observaciones");
		}
		public DataTable Alumno { get { return tablaAlumno; } }
	}

	public class dsSubhitos : DataSet
	{
		private DataTable tablaSubhito;
		public dsSubhitos()
		{
			DataSetName = "dsSubhitos";
			tablaSubhito = dsTablas.Crear(this, "Subhito", "Nombre", "Tipo", "Alumno/Grupo");
		}
		public DataTable Subhito { get { return tablaSubhito; } }
	}

	public class dsTomarDatosGrupo : DataSet
	{
		private DataTable tablaAlumno;
		public dsTomarDatosGrupo()
		{
			DataSetName = "dsTomarDatosGrupo";
			tablaAlumno = dsTablas.Crear(this, "Alumno", "nombre", "dni");
		}
		public DataTable Alumno { get { return tablaAlumno; } }
	}

	/// <summary>
	/// Has no tables.
	/// </summary>
	public class dsAlumno : DataSet
	{
		public dsAlumno()
		{
			DataSetName = "dsAlumno";
		}
	}

	public class dsTomarDatosAlumnos : DataSet
	{
		private DataTable tablaAlumno;
		public dsTomarDatosAlumnos()
		{
			DataSetName = "dsTomarDatosAlumnos";
			tablaAlumno = dsTablas.Crear(this, "Alumno", "nombre", "dni");
		}
		public DataTable Alumno { get { return tablaAlumno; } }
	}

	public class dsRecogidaDatosAlumno : DataSet
	{
		private DataTable tablaTable;
		public dsRecogidaDatosAlumno()
		{
			DataSetName = "dsRecogidaDatosAlumno";
			// The table is named "Table", the name a data adapter gives the first result table
			// when no mapping is set.
			tablaTable = dsTablas.Crear(this, "Table", "nombre", "tipo", "valor");
		}
		public DataTable _Table { get { return tablaTable; } }
	}

	public class dsRecogidaDatosGrupos : DataSet
	{
		private DataTable tablaTable;
		public dsRecogidaDatosGrupos()
		{
			DataSetName = "dsRecogidaDatosGrupos";
			tablaTable = dsTablas.Crear(this, "Table", "nombre", "tipo", "valor");
		}
		public DataTable _Table { get { return tablaTable; } }
	}
}

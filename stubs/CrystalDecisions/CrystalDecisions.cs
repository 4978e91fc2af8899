// Sustituto de Crystal Reports, que no existe en esta máquina: no es el motor de informes real.
// Sólo tiene lo que nombra el programa (src/app1.cs, FormInforme). Un informe guarda los datos
// que recibe con SetDataSource y el visor los muestra en una tabla.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CrystalDecisions.Shared
{
	public class ExportOptions
	{
	}

	public class RequestContext
	{
	}
}

namespace CrystalDecisions.CrystalReports.Engine
{
	public class Section
	{
	}

	public class ReportDefinition
	{
		private List<Section> sections = new List<Section>();

		public List<Section> Sections
		{
			get { return sections; }
		}
	}

	public class ReportDocument : Component
	{
		private ReportDefinition definicion = new ReportDefinition();
		private object origenDatos;

		public virtual string ResourceName
		{
			get { return ""; }
			set { }
		}

		public ReportDefinition ReportDefinition
		{
			get { return definicion; }
		}

		public void SetDataSource(object datos)
		{
			origenDatos = datos;
		}

		/// <summary>
		/// Los datos que se pasaron con SetDataSource.
		/// </summary>
		public object DataSource
		{
			get { return origenDatos; }
		}
	}

	public class ReportClass : ReportDocument
	{
	}
}

namespace CrystalDecisions.ReportSource
{
	public interface ICachedReport
	{
		bool IsCacheable { get; set; }
		bool ShareDBLogonInfo { get; set; }
		TimeSpan CacheTimeOut { get; set; }
		CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport();
		string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request);
	}

	public class CachedReportConstants
	{
		public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
	}
}

namespace CrystalDecisions.Windows.Forms
{
	/// <summary>
	/// Visor: muestra en una tabla las filas de los datos del informe (la primera tabla si es un
	/// DataSet).
	/// </summary>
	public class CrystalReportViewer : DataGrid
	{
		private object origen;

		public object ReportSource
		{
			get { return origen; }
			set
			{
				origen = value;
				object datos = value is CrystalDecisions.CrystalReports.Engine.ReportDocument
					? ((CrystalDecisions.CrystalReports.Engine.ReportDocument)value).DataSource : null;
				DataSet ds = datos as DataSet;
				if (ds != null && ds.Tables.Count > 0)
					datos = ds.Tables[0];
				DataSource = datos;
			}
		}
	}
}

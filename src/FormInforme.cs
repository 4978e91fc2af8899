namespace WindowsApplication1
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	/// <summary>
	/// Ventana de visualización del informe de una asignatura: por cada alumno matriculado,
	/// su nombre, su dni, su grupo y sus participaciones.
	/// </summary>
	public class FormInforme : System.Windows.Forms.Form
	{
		//CONTROLES
		private System.Windows.Forms.GroupBox gbAsignaturas;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbAsignaturas;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;

		//OBJETOS PARA TRABAJAR
		private ListaAsignaturas miListaAsigs;
		private Asignatura miAsig;

		private System.ComponentModel.Container components = null;

		public FormInforme()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
			miListaAsigs = new ListaAsignaturas();
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador, no se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.gbAsignaturas = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbAsignaturas = new System.Windows.Forms.ComboBox();
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.gbAsignaturas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.crystalReportViewer1)).BeginInit();
			this.SuspendLayout();
			// 
			// gbAsignaturas
			// 
			this.gbAsignaturas.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbAsignaturas.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.cbAsignaturas,
																						this.label1});
			this.gbAsignaturas.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbAsignaturas.ForeColor = System.Drawing.Color.White;
			this.gbAsignaturas.Location = new System.Drawing.Point(0, 0);
			this.gbAsignaturas.Name = "gbAsignaturas";
			this.gbAsignaturas.Size = new System.Drawing.Size(936, 72);
			this.gbAsignaturas.TabIndex = 0;
			this.gbAsignaturas.TabStop = false;
			this.gbAsignaturas.Text = "Informe de la asignatura";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Asignatura:";
			// 
			// cbAsignaturas
			// 
			this.cbAsignaturas.Location = new System.Drawing.Point(96, 32);
			this.cbAsignaturas.Name = "cbAsignaturas";
			this.cbAsignaturas.Size = new System.Drawing.Size(248, 21);
			this.cbAsignaturas.TabIndex = 1;
			this.cbAsignaturas.SelectedIndexChanged += new System.EventHandler(this.cbAsignaturas_SelectedIndexChanged);
			// 
			// crystalReportViewer1
			// 
			this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.crystalReportViewer1.Location = new System.Drawing.Point(0, 72);
			this.crystalReportViewer1.Name = "crystalReportViewer1";
			this.crystalReportViewer1.Size = new System.Drawing.Size(936, 470);
			this.crystalReportViewer1.TabIndex = 1;
			// 
			// FormInforme
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(936, 542);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.crystalReportViewer1,
																		  this.gbAsignaturas});
			this.Name = "FormInforme";
			this.Text = "Informe";
			this.Load += new System.EventHandler(this.FormInforme_Load);
			this.gbAsignaturas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.crystalReportViewer1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void FormInforme_Load(object sender, System.EventArgs e)
		{
			MostrarListaAsignaturas();
		}

		//Muestra en el combobox las asignaturas de la base de datos
		private void MostrarListaAsignaturas()
		{
			cbAsignaturas.Items.Clear();
			for (int i=0; i<miListaAsigs.NumAsignaturas(); i++)
			{
				cbAsignaturas.Items.Add(miListaAsigs[i].VerNombre());
			}
		}

		private void cbAsignaturas_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// La asignatura se busca por el nombre mostrado en el combobox
			miAsig = miListaAsigs.BuscarAsignatura(cbAsignaturas.Text);
			// Cada vez se crea un informe nuevo con los datos de la asignatura elegida,
			// y el visor pasa a mostrar ese informe en lugar del anterior
			Reporte reporte = new Reporte();
			reporte.SetDataSource(CrearDatosInforme(miAsig.VerCodigo()));
			crystalReportViewer1.ReportSource = reporte;
		}

		/// <summary>
		/// Crea los datos del informe: una fila por cada alumno matriculado en la asignatura,
		/// con su nombre, su dni, el número de su grupo (0 si no tiene) y sus participaciones.
		/// </summary>
		/// <param name="codigo">Código de la asignatura</param>
		private DataSet CrearDatosInforme(int codigo)
		{
			DataSet dsInforme = new DataSet("dsInforme");
			DataTable tabla = dsInforme.Tables.Add("Alumno");
			tabla.Columns.Add("nombre", typeof(string));
			tabla.Columns.Add("dni", typeof(string));
			tabla.Columns.Add("grupo", typeof(int));
			tabla.Columns.Add("participaciones", typeof(int));

			ListaAlumnos miListaAlumnos = new ListaAlumnos(codigo);
			ListaGrupos miListaGrupos = new ListaGrupos(codigo);
			for (int i=0; i<miListaAlumnos.NumAlumnos(); i++)
			{
				Alumno miAlumno = miListaAlumnos[i];
				tabla.Rows.Add(new object[] {
												miAlumno.VerNombre(),
												miAlumno.VerDni(),
												miListaGrupos.buscargrupodealumno(miAlumno.VerDni(), codigo),
												miAlumno.ContarParticipaciones(codigo)});
			}
			return dsInforme;
		}
	}
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace WindowsApplication1
{
	/// <summary>
	/// Data-collection form. A course and a milestone are chosen at the top. The Alumnos tab works
	/// on one enrolled student, and the Grupos tab works on one student inside a chosen group.
	/// Values typed per sub-milestone are saved with the date picked in monthCalendar1.
	/// </summary>
	public class FormRecogerDatos : Form
	{
		
		private System.Windows.Forms.ComboBox cbAsignaturas;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.GroupBox gbAsigs;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageAlumnos;
		private System.Windows.Forms.TabPage tabPageGrupos;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbNumeroGrupo;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Windows.Forms.ComboBox cbHitos;
		private System.Windows.Forms.DataGrid dataGrid2;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter2;
		private dsTomarDatosGrupo dsTomarDatosGrupo1;
		private System.Windows.Forms.Button buttonAluAleatorio;
		private System.Windows.Forms.Button buttonGruAleatorio;
		private System.Windows.Forms.DataGrid dataGridDatos;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter3;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Windows.Forms.GroupBox gbRecogidaA;
		private System.Windows.Forms.GroupBox gbRecogidaG;
		private System.Windows.Forms.MonthCalendar monthCalendar1;
		private System.Windows.Forms.Button buttonGuardarA;
		private System.Windows.Forms.Button buttonGuardarG;
		private System.Windows.Forms.GroupBox gbEstadisticas;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtParticipaciones;
		private System.Windows.Forms.Label label7;
		private dsAlumno dsAlumno1;
		private System.Windows.Forms.DataGrid dataGridDatos2;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter4;
		private System.Data.OleDb.OleDbConnection oleDbConnection3;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbConnection oleDbConnection4;
		private dsTomarDatosAlumnos dsTomarDatosAlumnos1;
		
		
		/*--------------------- VARIABLES --------------------*/
		
		// VARIABLE PARA COMPROBAR EL CAMBIO DE DATOS EN LA PESTAÑA DE ALUMNOS
		bool modificado1 = false;
		
		// VARIABLE PARA COMPROBAR EL CAMBIO DE DATOS EN LA PESTAÑA DE GRUPOS
		bool modificado2 = false;

		// FILAS DE LOS ALUMNOS CUYOS VALORES SE MUESTRAN EN CADA PESTAÑA
		int filaDatos1, filaDatos2;
		

		private ListaAsignaturas miListaAsigs;
		private ListaGrupos miListaGrupos;
		private ListaHitos miListaHitos;
		private ListaSubhitos miListaSubhitos;
		private Subhito miSubhito;
		private Alumno miAlumno;
		private Grupo miGrupo;
		private ListaAlumnosGrupo miListaAlumnosGrupo;
		private Asignatura miAsig;
		private Hito miHito;
		private ListaAlumnos miListaAlumnos;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand2;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand2;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		private System.Windows.Forms.TextBox txtFecha;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand3;
		private dsRecogidaDatosAlumno dsRecogidaDatosAlumno1;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand4;
		private dsRecogidaDatosGrupos dsRecogidaDatosGrupos1;
		private System.ComponentModel.Container components = null;
		
		/*--------------------- FIN DE VARIABLES--------------*/
		
		public FormRecogerDatos()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//Cadena de conexión para OleDb en conexión para windows forms
			oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;" +
				"Jet OLEDB:Database Locking Mode=1;Data Source=\"" +Application.StartupPath +"\\bd1.mdb" + "\";" + 
				"Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:" +
				"System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;" +
				"Mode=Share Deny None;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;" +
				"Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;" +
				"User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";

			// All four connections get the same string, pointing at bd1.mdb in the executable's
			// folder. The designer strings assigned in InitializeComponent are overwritten here,
			// because the constructor runs after it.
			oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;" +
				"Jet OLEDB:Database Locking Mode=1;Data Source=\"" +Application.StartupPath +"\\bd1.mdb" + "\";" + 
				"Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:" +
				"System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;" +
				"Mode=Share Deny None;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;" +
				"Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;" +
				"User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			
			oleDbConnection3.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;" +
				"Jet OLEDB:Database Locking Mode=1;Data Source=\"" +Application.StartupPath +"\\bd1.mdb" + "\";" + 
				"Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:" +
				"System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;" +
				"Mode=Share Deny None;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;" +
				"Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;" +
				"User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			
			oleDbConnection4.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;" +
				"Jet OLEDB:Database Locking Mode=1;Data Source=\"" +Application.StartupPath +"\\bd1.mdb" + "\";" + 
				"Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:" +
				"System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;" +
				"Mode=Share Deny None;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;" +
				"Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;" +
				"User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
			// Must exist before Load, because MostrarListaAsignaturas reads it to fill the course
			// combo.
			miListaAsigs = new ListaAsignaturas(); //inicializamos la lista
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRecogerDatos));
			this.cbAsignaturas = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.gbAsigs = new System.Windows.Forms.GroupBox();
			this.cbHitos = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dsTomarDatosAlumnos1 = new dsTomarDatosAlumnos();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageAlumnos = new System.Windows.Forms.TabPage();
			this.buttonAluAleatorio = new System.Windows.Forms.Button();
			this.gbRecogidaA = new System.Windows.Forms.GroupBox();
			this.dataGridDatos = new System.Windows.Forms.DataGrid();
			this.dsRecogidaDatosAlumno1 = new dsRecogidaDatosAlumno();
			this.buttonGuardarA = new System.Windows.Forms.Button();
			this.tabPageGrupos = new System.Windows.Forms.TabPage();
			this.gbRecogidaG = new System.Windows.Forms.GroupBox();
			this.dataGridDatos2 = new System.Windows.Forms.DataGrid();
			this.dsRecogidaDatosGrupos1 = new dsRecogidaDatosGrupos();
			this.buttonGuardarG = new System.Windows.Forms.Button();
			this.dataGrid2 = new System.Windows.Forms.DataGrid();
			this.dsTomarDatosGrupo1 = new dsTomarDatosGrupo();
			this.buttonGruAleatorio = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.cbNumeroGrupo = new System.Windows.Forms.ComboBox();
			this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection4 = new System.Data.OleDb.OleDbConnection();
			this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbDataAdapter2 = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
			this.gbEstadisticas = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtFecha = new System.Windows.Forms.TextBox();
			this.txtParticipaciones = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.oleDbDataAdapter3 = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbSelectCommand3 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
			this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
			this.dsAlumno1 = new dsAlumno();
			this.oleDbDataAdapter4 = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbSelectCommand4 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection3 = new System.Data.OleDb.OleDbConnection();
			this.gbAsigs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsTomarDatosAlumnos1)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPageAlumnos.SuspendLayout();
			this.gbRecogidaA.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridDatos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsRecogidaDatosAlumno1)).BeginInit();
			this.tabPageGrupos.SuspendLayout();
			this.gbRecogidaG.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridDatos2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsRecogidaDatosGrupos1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsTomarDatosGrupo1)).BeginInit();
			this.gbEstadisticas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsAlumno1)).BeginInit();
			this.SuspendLayout();
			// 
			// cbAsignaturas
			// 
			this.cbAsignaturas.Location = new System.Drawing.Point(88, 24);
			this.cbAsignaturas.Name = "cbAsignaturas";
			this.cbAsignaturas.Size = new System.Drawing.Size(168, 21);
			this.cbAsignaturas.TabIndex = 0;
			this.cbAsignaturas.Enter += new System.EventHandler(this.cbAsignaturas_Enter);
			this.cbAsignaturas.SelectedIndexChanged += new System.EventHandler(this.cbAsignaturas_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Asignatura:";
			// 
			// gbAsigs
			// 
			this.gbAsigs.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.gbAsigs.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbAsigs.Controls.Add(this.cbHitos);
			this.gbAsigs.Controls.Add(this.label2);
			this.gbAsigs.Controls.Add(this.cbAsignaturas);
			this.gbAsigs.Controls.Add(this.label1);
			this.gbAsigs.ForeColor = System.Drawing.Color.White;
			this.gbAsigs.Location = new System.Drawing.Point(24, 33);
			this.gbAsigs.Name = "gbAsigs";
			this.gbAsigs.Size = new System.Drawing.Size(274, 104);
			this.gbAsigs.TabIndex = 2;
			this.gbAsigs.TabStop = false;
			// 
			// cbHitos
			// 
			this.cbHitos.Location = new System.Drawing.Point(88, 64);
			this.cbHitos.Name = "cbHitos";
			this.cbHitos.Size = new System.Drawing.Size(168, 21);
			this.cbHitos.TabIndex = 4;
			this.cbHitos.Enter += new System.EventHandler(this.cbHitos_Enter);
			this.cbHitos.SelectedIndexChanged += new System.EventHandler(this.cbHitos_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "Hito:";
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid1.CaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid1.DataMember = "";
			this.dataGrid1.DataSource = this.dsTomarDatosAlumnos1.Alumno;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(24, 32);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.PreferredColumnWidth = 220;
			// Con Mono, una DataGrid de sólo lectura falla al llenarse y deja de cambiar de fila; la
			// tabla no se puede editar por su estilo (FormatearDatagrid).
			this.dataGrid1.ReadOnly = false;
			this.dataGrid1.Size = new System.Drawing.Size(496, 208);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			// 
			// dsTomarDatosAlumnos1
			// 
			this.dsTomarDatosAlumnos1.DataSetName = "dsTomarDatosAlumnos";
			this.dsTomarDatosAlumnos1.Locale = new System.Globalization.CultureInfo("es-ES");
			this.dsTomarDatosAlumnos1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.tabControl1.Controls.Add(this.tabPageAlumnos);
			this.tabControl1.Controls.Add(this.tabPageGrupos);
			this.tabControl1.Location = new System.Drawing.Point(24, 200);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(952, 336);
			this.tabControl1.TabIndex = 6;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPageAlumnos
			// 
			this.tabPageAlumnos.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.tabPageAlumnos.Controls.Add(this.buttonAluAleatorio);
			this.tabPageAlumnos.Controls.Add(this.dataGrid1);
			this.tabPageAlumnos.Controls.Add(this.gbRecogidaA);
			this.tabPageAlumnos.Location = new System.Drawing.Point(4, 22);
			this.tabPageAlumnos.Name = "tabPageAlumnos";
			this.tabPageAlumnos.Size = new System.Drawing.Size(944, 310);
			this.tabPageAlumnos.TabIndex = 0;
			this.tabPageAlumnos.Text = "Alumnos";
			// 
			// buttonAluAleatorio
			// 
			this.buttonAluAleatorio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAluAleatorio.BackColor = System.Drawing.Color.White;
			this.buttonAluAleatorio.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonAluAleatorio.ForeColor = System.Drawing.Color.Black;
			this.buttonAluAleatorio.Image = ((System.Drawing.Image)(resources.GetObject("buttonAluAleatorio.Image")));
			this.buttonAluAleatorio.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAluAleatorio.Location = new System.Drawing.Point(24, 256);
			this.buttonAluAleatorio.Name = "buttonAluAleatorio";
			this.buttonAluAleatorio.Size = new System.Drawing.Size(152, 40);
			this.buttonAluAleatorio.TabIndex = 1;
			this.buttonAluAleatorio.Text = "Alumno aleatorio";
			this.buttonAluAleatorio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonAluAleatorio.UseVisualStyleBackColor = false;
			this.buttonAluAleatorio.Click += new System.EventHandler(this.buttonAluAleatorio_Click);
			// 
			// gbRecogidaA
			// 
			this.gbRecogidaA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbRecogidaA.BackColor = System.Drawing.Color.Blue;
			this.gbRecogidaA.Controls.Add(this.dataGridDatos);
			this.gbRecogidaA.Controls.Add(this.buttonGuardarA);
			this.gbRecogidaA.ForeColor = System.Drawing.Color.White;
			this.gbRecogidaA.Location = new System.Drawing.Point(536, 16);
			this.gbRecogidaA.Name = "gbRecogidaA";
			this.gbRecogidaA.Size = new System.Drawing.Size(376, 280);
			this.gbRecogidaA.TabIndex = 10;
			this.gbRecogidaA.TabStop = false;
			this.gbRecogidaA.Text = "Recogida de datos";
			// 
			// dataGridDatos
			// 
			this.dataGridDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridDatos.BackgroundColor = System.Drawing.Color.Blue;
			this.dataGridDatos.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridDatos.CaptionBackColor = System.Drawing.Color.Blue;
			this.dataGridDatos.DataMember = "";
			this.dataGridDatos.DataSource = this.dsRecogidaDatosAlumno1._Table;
			this.dataGridDatos.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridDatos.Location = new System.Drawing.Point(24, 32);
			this.dataGridDatos.Name = "dataGridDatos";
			this.dataGridDatos.PreferredColumnWidth = 98;
			this.dataGridDatos.Size = new System.Drawing.Size(336, 192);
			this.dataGridDatos.TabIndex = 2;
			this.dataGridDatos.Enter += new System.EventHandler(this.dataGridDatos_Enter);
			// 
			// dsRecogidaDatosAlumno1
			// 
			this.dsRecogidaDatosAlumno1.DataSetName = "dsRecogidaDatosAlumno";
			this.dsRecogidaDatosAlumno1.Locale = new System.Globalization.CultureInfo("es-ES");
			this.dsRecogidaDatosAlumno1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// buttonGuardarA
			// 
			this.buttonGuardarA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.buttonGuardarA.BackColor = System.Drawing.Color.White;
			this.buttonGuardarA.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonGuardarA.ForeColor = System.Drawing.Color.Black;
			this.buttonGuardarA.Image = ((System.Drawing.Image)(resources.GetObject("buttonGuardarA.Image")));
			this.buttonGuardarA.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonGuardarA.Location = new System.Drawing.Point(149, 232);
			this.buttonGuardarA.Name = "buttonGuardarA";
			this.buttonGuardarA.Size = new System.Drawing.Size(97, 42);
			this.buttonGuardarA.TabIndex = 0;
			this.buttonGuardarA.Text = "Guardar";
			this.buttonGuardarA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonGuardarA.UseVisualStyleBackColor = false;
			this.buttonGuardarA.Click += new System.EventHandler(this.buttonGuardar_Click);
			// 
			// tabPageGrupos
			// 
			this.tabPageGrupos.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.tabPageGrupos.Controls.Add(this.gbRecogidaG);
			this.tabPageGrupos.Controls.Add(this.dataGrid2);
			this.tabPageGrupos.Controls.Add(this.buttonGruAleatorio);
			this.tabPageGrupos.Controls.Add(this.label3);
			this.tabPageGrupos.Controls.Add(this.cbNumeroGrupo);
			this.tabPageGrupos.Location = new System.Drawing.Point(4, 22);
			this.tabPageGrupos.Name = "tabPageGrupos";
			this.tabPageGrupos.Size = new System.Drawing.Size(944, 310);
			this.tabPageGrupos.TabIndex = 1;
			this.tabPageGrupos.Text = "Grupos";
			// 
			// gbRecogidaG
			// 
			this.gbRecogidaG.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbRecogidaG.BackColor = System.Drawing.Color.Blue;
			this.gbRecogidaG.Controls.Add(this.dataGridDatos2);
			this.gbRecogidaG.Controls.Add(this.buttonGuardarG);
			this.gbRecogidaG.ForeColor = System.Drawing.Color.White;
			this.gbRecogidaG.Location = new System.Drawing.Point(536, 16);
			this.gbRecogidaG.Name = "gbRecogidaG";
			this.gbRecogidaG.Size = new System.Drawing.Size(376, 280);
			this.gbRecogidaG.TabIndex = 11;
			this.gbRecogidaG.TabStop = false;
			this.gbRecogidaG.Text = "Recogida de datos";
			// 
			// dataGridDatos2
			// 
			this.dataGridDatos2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridDatos2.BackgroundColor = System.Drawing.Color.Blue;
			this.dataGridDatos2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridDatos2.CaptionBackColor = System.Drawing.Color.Blue;
			this.dataGridDatos2.DataMember = "";
			this.dataGridDatos2.DataSource = this.dsRecogidaDatosGrupos1._Table;
			this.dataGridDatos2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridDatos2.Location = new System.Drawing.Point(24, 32);
			this.dataGridDatos2.Name = "dataGridDatos2";
			this.dataGridDatos2.PreferredColumnWidth = 98;
			this.dataGridDatos2.Size = new System.Drawing.Size(333, 192);
			this.dataGridDatos2.TabIndex = 1;
			this.dataGridDatos2.Enter += new System.EventHandler(this.dataGridDatos2_Enter);
			// 
			// dsRecogidaDatosGrupos1
			// 
			this.dsRecogidaDatosGrupos1.DataSetName = "dsRecogidaDatosGrupos";
			this.dsRecogidaDatosGrupos1.Locale = new System.Globalization.CultureInfo("es-ES");
			this.dsRecogidaDatosGrupos1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// buttonGuardarG
			// 
			this.buttonGuardarG.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.buttonGuardarG.BackColor = System.Drawing.Color.White;
			this.buttonGuardarG.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonGuardarG.ForeColor = System.Drawing.Color.Black;
			this.buttonGuardarG.Image = ((System.Drawing.Image)(resources.GetObject("buttonGuardarG.Image")));
			this.buttonGuardarG.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonGuardarG.Location = new System.Drawing.Point(148, 232);
			this.buttonGuardarG.Name = "buttonGuardarG";
			this.buttonGuardarG.Size = new System.Drawing.Size(97, 42);
			this.buttonGuardarG.TabIndex = 0;
			this.buttonGuardarG.Text = "Guardar";
			this.buttonGuardarG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonGuardarG.UseVisualStyleBackColor = false;
			this.buttonGuardarG.Click += new System.EventHandler(this.buttonGuardarG_Click);
			// 
			// dataGrid2
			// 
			this.dataGrid2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid2.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid2.CaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid2.DataMember = "";
			this.dataGrid2.DataSource = this.dsTomarDatosGrupo1.Alumno;
			this.dataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid2.Location = new System.Drawing.Point(24, 72);
			this.dataGrid2.Name = "dataGrid2";
			this.dataGrid2.PreferredColumnWidth = 220;
			this.dataGrid2.ReadOnly = false;
			this.dataGrid2.Size = new System.Drawing.Size(479, 168);
			this.dataGrid2.TabIndex = 6;
			this.dataGrid2.CurrentCellChanged += new System.EventHandler(this.dataGrid2_CurrentCellChanged);
			// 
			// dsTomarDatosGrupo1
			// 
			this.dsTomarDatosGrupo1.DataSetName = "dsTomarDatosGrupo";
			this.dsTomarDatosGrupo1.Locale = new System.Globalization.CultureInfo("es-ES");
			this.dsTomarDatosGrupo1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// buttonGruAleatorio
			// 
			this.buttonGruAleatorio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.buttonGruAleatorio.BackColor = System.Drawing.Color.White;
			this.buttonGruAleatorio.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonGruAleatorio.ForeColor = System.Drawing.Color.Black;
			this.buttonGruAleatorio.Image = ((System.Drawing.Image)(resources.GetObject("buttonGruAleatorio.Image")));
			this.buttonGruAleatorio.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonGruAleatorio.Location = new System.Drawing.Point(24, 254);
			this.buttonGruAleatorio.Name = "buttonGruAleatorio";
			this.buttonGruAleatorio.Size = new System.Drawing.Size(152, 42);
			this.buttonGruAleatorio.TabIndex = 4;
			this.buttonGruAleatorio.Text = "Grupo aleatorio";
			this.buttonGruAleatorio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonGruAleatorio.UseVisualStyleBackColor = false;
			this.buttonGruAleatorio.Click += new System.EventHandler(this.buttonGruAleatorio_Click);
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(48, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "Número de grupo:";
			// 
			// cbNumeroGrupo
			// 
			this.cbNumeroGrupo.Location = new System.Drawing.Point(168, 32);
			this.cbNumeroGrupo.Name = "cbNumeroGrupo";
			this.cbNumeroGrupo.Size = new System.Drawing.Size(121, 21);
			this.cbNumeroGrupo.TabIndex = 1;
			this.cbNumeroGrupo.Enter += new System.EventHandler(this.cbNumeroGrupo_Enter);
			this.cbNumeroGrupo.SelectedIndexChanged += new System.EventHandler(this.cbNumeroGrupo_SelectedIndexChanged);
			// 
			// oleDbDataAdapter1
			// 
			this.oleDbDataAdapter1.InsertCommand = this.oleDbInsertCommand1;
			this.oleDbDataAdapter1.SelectCommand = this.oleDbSelectCommand1;
			this.oleDbDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																										new System.Data.Common.DataTableMapping("Table", "Alumno", new System.Data.Common.DataColumnMapping[] {
																																																				   new System.Data.Common.DataColumnMapping("apellidos", "apellidos"),
																																																				   new System.Data.Common.DataColumnMapping("nombre", "nombre"),
																																																				   new System.Data.Common.DataColumnMapping("dni", "dni")})});
			// 
			// oleDbInsertCommand1
			// 
			this.oleDbInsertCommand1.CommandText = "INSERT INTO Alumno(nombre, dni) VALUES (?, ?)";
			this.oleDbInsertCommand1.Connection = this.oleDbConnection4;
			this.oleDbInsertCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("nombre", System.Data.OleDb.OleDbType.VarWChar, 30, "nombre"),
																									 new System.Data.OleDb.OleDbParameter("dni", System.Data.OleDb.OleDbType.VarWChar, 9, "dni")});
			// 
			// oleDbConnection4
			// 
			this.oleDbConnection4.ConnectionString = resources.GetString("oleDbConnection4.ConnectionString");
			// 
			// oleDbSelectCommand1
			// 
			this.oleDbSelectCommand1.CommandText = "SELECT Alumno.apellidos, Alumno.nombre, Alumno.dni FROM (Alumno INNER JOIN Matric" +
				"ular ON Alumno.dni = Matricular.dni)";
			this.oleDbSelectCommand1.Connection = this.oleDbConnection4;
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = resources.GetString("oleDbConnection1.ConnectionString");
			this.oleDbConnection1.InfoMessage += new System.Data.OleDb.OleDbInfoMessageEventHandler(this.oleDbConnection1_InfoMessage);
			// 
			// oleDbDataAdapter2
			// 
			this.oleDbDataAdapter2.DeleteCommand = this.oleDbDeleteCommand1;
			this.oleDbDataAdapter2.InsertCommand = this.oleDbInsertCommand2;
			this.oleDbDataAdapter2.SelectCommand = this.oleDbSelectCommand2;
			this.oleDbDataAdapter2.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																										new System.Data.Common.DataTableMapping("Table", "Alumno", new System.Data.Common.DataColumnMapping[] {
																																																				   new System.Data.Common.DataColumnMapping("nombre", "nombre"),
																																																				   new System.Data.Common.DataColumnMapping("dni", "dni")})});
			this.oleDbDataAdapter2.UpdateCommand = this.oleDbUpdateCommand1;
			// 
			// oleDbDeleteCommand1
			// 
			this.oleDbDeleteCommand1.CommandText = "DELETE FROM Alumno WHERE (dni = ?) AND (nombre = ? OR ? IS NULL AND nombre IS NUL" +
				"L)";
			this.oleDbDeleteCommand1.Connection = this.oleDbConnection4;
			this.oleDbDeleteCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("Original_dni", System.Data.OleDb.OleDbType.VarWChar, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "dni", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_nombre", System.Data.OleDb.OleDbType.VarWChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "nombre", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_nombre1", System.Data.OleDb.OleDbType.VarWChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "nombre", System.Data.DataRowVersion.Original, null)});
			// 
			// oleDbInsertCommand2
			// 
			this.oleDbInsertCommand2.CommandText = "INSERT INTO Alumno(nombre, dni) VALUES (?, ?)";
			this.oleDbInsertCommand2.Connection = this.oleDbConnection4;
			this.oleDbInsertCommand2.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("nombre", System.Data.OleDb.OleDbType.VarWChar, 30, "nombre"),
																									 new System.Data.OleDb.OleDbParameter("dni", System.Data.OleDb.OleDbType.VarWChar, 9, "dni")});
			// 
			// oleDbSelectCommand2
			// 
			this.oleDbSelectCommand2.CommandText = "SELECT nombre, dni FROM Alumno";
			this.oleDbSelectCommand2.Connection = this.oleDbConnection4;
			// 
			// oleDbUpdateCommand1
			// 
			this.oleDbUpdateCommand1.CommandText = "UPDATE Alumno SET nombre = ?, dni = ? WHERE (dni = ?) AND (nombre = ? OR ? IS NUL" +
				"L AND nombre IS NULL)";
			this.oleDbUpdateCommand1.Connection = this.oleDbConnection4;
			this.oleDbUpdateCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("nombre", System.Data.OleDb.OleDbType.VarWChar, 30, "nombre"),
																									 new System.Data.OleDb.OleDbParameter("dni", System.Data.OleDb.OleDbType.VarWChar, 9, "dni"),
																									 new System.Data.OleDb.OleDbParameter("Original_dni", System.Data.OleDb.OleDbType.VarWChar, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "dni", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_nombre", System.Data.OleDb.OleDbType.VarWChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "nombre", System.Data.DataRowVersion.Original, null),
																									 new System.Data.OleDb.OleDbParameter("Original_nombre1", System.Data.OleDb.OleDbType.VarWChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "nombre", System.Data.DataRowVersion.Original, null)});
			// 
			// gbEstadisticas
			// 
			this.gbEstadisticas.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.gbEstadisticas.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbEstadisticas.Controls.Add(this.label7);
			this.gbEstadisticas.Controls.Add(this.txtFecha);
			this.gbEstadisticas.Controls.Add(this.txtParticipaciones);
			this.gbEstadisticas.Controls.Add(this.label6);
			this.gbEstadisticas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gbEstadisticas.ForeColor = System.Drawing.Color.White;
			this.gbEstadisticas.Location = new System.Drawing.Point(620, 33);
			this.gbEstadisticas.Name = "gbEstadisticas";
			this.gbEstadisticas.Size = new System.Drawing.Size(352, 136);
			this.gbEstadisticas.TabIndex = 11;
			this.gbEstadisticas.TabStop = false;
			this.gbEstadisticas.Text = "Estadísticas";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 32);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(136, 24);
			this.label7.TabIndex = 3;
			this.label7.Text = "Fecha de registro";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtFecha
			// 
			this.txtFecha.Location = new System.Drawing.Point(168, 32);
			this.txtFecha.Name = "txtFecha";
			this.txtFecha.Size = new System.Drawing.Size(152, 20);
			this.txtFecha.TabIndex = 2;
			this.txtFecha.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtParticipaciones
			// 
			this.txtParticipaciones.Location = new System.Drawing.Point(192, 80);
			this.txtParticipaciones.Name = "txtParticipaciones";
			this.txtParticipaciones.Size = new System.Drawing.Size(48, 20);
			this.txtParticipaciones.TabIndex = 1;
			this.txtParticipaciones.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 72);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(144, 40);
			this.label6.TabIndex = 0;
			this.label6.Text = "Total de participaciones registradas en la asignatura";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// oleDbDataAdapter3
			// 
			this.oleDbDataAdapter3.SelectCommand = this.oleDbSelectCommand3;
			// 
			// oleDbSelectCommand3
			// 
			this.oleDbSelectCommand3.CommandText = resources.GetString("oleDbSelectCommand3.CommandText");
			this.oleDbSelectCommand3.Connection = this.oleDbConnection4;
			// 
			// oleDbConnection2
			// 
			this.oleDbConnection2.ConnectionString = resources.GetString("oleDbConnection2.ConnectionString");
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.monthCalendar1.Location = new System.Drawing.Point(550, 18);
			this.monthCalendar1.Name = "monthCalendar1";
			this.monthCalendar1.TabIndex = 16;
			this.monthCalendar1.TitleBackColor = System.Drawing.Color.Blue;
			// 
			// dsAlumno1
			// 
			this.dsAlumno1.DataSetName = "dsAlumno";
			this.dsAlumno1.Locale = new System.Globalization.CultureInfo("es-ES");
			this.dsAlumno1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// oleDbDataAdapter4
			// 
			this.oleDbDataAdapter4.SelectCommand = this.oleDbSelectCommand4;
			// 
			// oleDbSelectCommand4
			// 
			this.oleDbSelectCommand4.CommandText = resources.GetString("oleDbSelectCommand4.CommandText");
			this.oleDbSelectCommand4.Connection = this.oleDbConnection4;
			// 
			// oleDbConnection3
			// 
			this.oleDbConnection3.ConnectionString = resources.GetString("oleDbConnection3.ConnectionString");
			// 
			// FormRecogerDatos
			// 
			// Sin escalado automático: con Mono, el escalado y los anclajes descolocan las tablas.
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(1008, 590);
			this.Controls.Add(this.monthCalendar1);
			this.Controls.Add(this.gbEstadisticas);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.gbAsigs);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormRecogerDatos";
			this.Text = "Tomar Datos";
			this.Load += new System.EventHandler(this.TomarDatos_Load);
			this.gbAsigs.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsTomarDatosAlumnos1)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPageAlumnos.ResumeLayout(false);
			this.gbRecogidaA.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridDatos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsRecogidaDatosAlumno1)).EndInit();
			this.tabPageGrupos.ResumeLayout(false);
			this.gbRecogidaG.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridDatos2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsRecogidaDatosGrupos1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsTomarDatosGrupo1)).EndInit();
			this.gbEstadisticas.ResumeLayout(false);
			this.gbEstadisticas.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsAlumno1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Courses are listed before the grids are styled. FormatearDatagrid only changes column
		/// widths, so it does not depend on loaded rows.
		/// </summary>
		private void TomarDatos_Load(object sender, System.EventArgs e) //Al cargar el formulario, mostramos las asignaturas y formateamos las tablas
		{
			MostrarListaAsignaturas();
			FormatearDatagrid();
		}
		
		// Esta función dá formato a las tablas ( cambiando el ancho de las columnas)
		private void FormatearDatagrid()
		{
			// Each grid needs its own style object, because a DataGridTableStyle can belong to
			// only one grid.
			DataGridTableStyle miTableStyle1st = new DataGridTableStyle();
			DataGridTableStyle miTableStyle2nd = new DataGridTableStyle();
			DataGridTableStyle miTableStyle3SD = new DataGridTableStyle(); 
			DataGridTableStyle miTableStyle4SD = new DataGridTableStyle();

			// MappingName must equal the DataTable name passed to Fill ("Alumno" or "Table").
			// Otherwise the style is not applied and the column lookups below find nothing.
			miTableStyle1st.MappingName = "Alumno"; 
			miTableStyle1st.ReadOnly = true;
			dataGrid1.TableStyles.Add(miTableStyle1st); 
			// Column names are looked up by name in the typed dataset schema. A renamed column
			// makes this indexer fail.
			dataGrid1.TableStyles["Alumno"].GridColumnStyles["nombre"].Width=300;
			dataGrid1.TableStyles["Alumno"].GridColumnStyles["dni"].Width=120;

			miTableStyle2nd.MappingName = "Alumno";
			miTableStyle2nd.ReadOnly = true;
			dataGrid2.TableStyles.Add(miTableStyle2nd);
			dataGrid2.TableStyles["Alumno"].GridColumnStyles["nombre"].Width=300;
			dataGrid2.TableStyles["Alumno"].GridColumnStyles["dni"].Width=120;

			// "Table" is the name used in Fill for the sub-milestone grids.
			miTableStyle3SD.MappingName = "Table";
			dataGridDatos.TableStyles.Add(miTableStyle3SD);
			dataGridDatos.TableStyles["Table"].GridColumnStyles["nombre"].Width=95;
			dataGridDatos.TableStyles["Table"].GridColumnStyles["tipo"].Width=100;
			dataGridDatos.TableStyles["Table"].GridColumnStyles["valor"].Width=100;

			miTableStyle4SD.MappingName = "Table";
			dataGridDatos2.TableStyles.Add(miTableStyle4SD);
			dataGridDatos2.TableStyles["Table"].GridColumnStyles["nombre"].Width=95;
			dataGridDatos2.TableStyles["Table"].GridColumnStyles["tipo"].Width=100;
			dataGridDatos2.TableStyles["Table"].GridColumnStyles["valor"].Width=100;
			
		}

		//Esta función hace aparecer en un combobox las asignaturas de la BD
		private void MostrarListaAsignaturas()
		{
			cbAsignaturas.Items.Clear(); //Se comprueba si está vacía
			
			for(int i=0;i<miListaAsigs.NumAsignaturas();i++)
			{
				cbAsignaturas.Items.Add(miListaAsigs[i].VerNombre());
			}
		}
		

		private void cbAsignaturas_SelectedIndexChanged(object sender, System.EventArgs e)//Cuando se haya selecionado una asignatura debe de actualizarse la interfaz
		{
			// Both tabs depend on the course, so a pending edit on either one triggers the
			// warning.
			if( modificado1 || modificado2)
			{if(MessageBox.Show("Si realiza algún cambio se perderán los datos modificados. ¿Desea continuar?","Atención",MessageBoxButtons.YesNo,
				MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
			/* -----------CÓDIGO CEDIDO POR MEDIO--------------- */
			
				miAsig = miListaAsigs.BuscarAsignatura(cbAsignaturas.Text); //Buscamos la asignatura seleccionada
				
				// Vacía la variable que controla el cambio de datos en ambas pestañas
				modificado1 = false;
				modificado2 = false;
				
				//Llamada a las funciones para mostrar los datos correspondientes a la asignatura seleccionado
				MostrarListaHitos();
				// Students and groups are reloaded for the new course, so an old selection from
				// the previous course never remains.
				MostrarListaAlumnos();
				MostrarListaGrupos();

				dsTomarDatosGrupo1.Clear();
				dsRecogidaDatosAlumno1.Clear();
				dsRecogidaDatosGrupos1.Clear();
			}
			else
				// Devuelve el combobox a su valor actual
				cbAsignaturas.Text = miAsig.VerNombre();
			} // hay modificados
			else
			{
				miAsig = miListaAsigs.BuscarAsignatura(cbAsignaturas.Text); //Buscamos la asignatura seleccionada

				//Llamada a las funciones para mostrar los datos correspondientes a la asignatura seleccionado
				MostrarListaHitos();
				MostrarListaAlumnos();
				MostrarListaGrupos();

				// Limpia las tablas de alumnos y grupos. Se harán visibles cuando se seleccione un hito
				dsTomarDatosGrupo1.Clear();
				dsRecogidaDatosAlumno1.Clear();
				dsRecogidaDatosGrupos1.Clear();
			} // no hay modificados
			/************** LÓGICA PERSONAL *******************/
			if(cbHitos.Text.Equals(""))   // comprueba si hay un hito seleccionado
				Estadistica2();          // No lo hay->la función muestra el total de participaciones
			else						  // Lo hay-> se muestran todos los datos
			{
				Estadistica1();
				Estadistica2();
			}
			/********** FIN DE LÓGICA PERSONAL ****************/
			
		}

		//Esta función muestra todos los hitos y subhitos de la asignatura seleccionado
		private void MostrarListaHitos() 
		{
			
			cbHitos.Items.Clear();	//Borramos cualquier dato anterior de ambos combobox
			// The text is cleared as well, because clearing Items alone leaves the typed text. The
			// rest of the form treats an empty cbHitos.Text as "no milestone".
			cbHitos.Text="";
			int codigo = miAsig.VerCodigo();	//conseguimos el código de la asignatura
			miListaHitos = new ListaHitos(codigo);//Creamos la lista de hitos con ese código
			for (int i=0; i<miListaHitos.NumHitos();i++)//La recorremos
			{
				cbHitos.Items.Add(miListaHitos[i].VerNombre()); //y añadimos los nombres
			}
			
		}
		
		// Esta funcion recoge los datos de los alumnos y los muestra en un datagrid
		private void MostrarListaAlumnos()
		{
			int codigo = miAsig.VerCodigo();	//Recogemos el código de la asignatura seleccionada
			//Creamos lista de alumnos cuya asignatura tenga ese código
			miListaAlumnos=new ListaAlumnos(codigo);	
			dsTomarDatosAlumnos1.Clear();	//Borramos los datos anteriores en el dataset
			//Complementamos la orden de consulta para añadirle que busque los alumnos que sean de esa asignatura
			oleDbSelectCommand1.CommandText = "SELECT Alumno.nombre AS Nombre, Alumno.dni AS DNI FROM Alumno INNER JOIN Matricular " 
				+ "ON Alumno.dni = Matricular.dni WHERE (((Matricular.codigo_asig)=" + codigo + "));";  	// solo los que están MATRICULADOS
			oleDbDataAdapter1.Fill(dsTomarDatosAlumnos1,"Alumno"); //Resultado a una tabla
		}
		
		//Estafuncion recoge los datos de los grupos y mostramoslos en un Combobox
		private void MostrarListaGrupos()
		{
			cbNumeroGrupo.Items.Clear();//Borramos lo que hubiera antes
			cbNumeroGrupo.Text="";
			int codigo = miAsig.VerCodigo();//conseguimos el código de la asignatura seleccionada
			miListaGrupos = new ListaGrupos(codigo);//Creamos una lista de grupos pertenecientes a esa asignatura
			// Se recorren los grupos de la lista, así que también se ofrecen los que siguen a un
			// número que falta (por ejemplo 2 y 4 si se borró el 1).
			int i = 0;
			while(i < miListaGrupos.NumGrupos())
			{
				int gru = miListaGrupos[i].VerNumero();//Lo recorremos y vamos mostrando el número de grupo
				cbNumeroGrupo.Items.Add(gru);
				i++;
			}
		}

		private void cbNumeroGrupo_Enter(object sender, System.EventArgs e)//cuando el combobox ya esté relleno, debemos seleccionar un grupo y guardar en una variable
		{
			if (cbNumeroGrupo.Text.Equals(""))//antes de seleccionar uno, estará vacío, por tanto, comprobamos si hay algún valor
				return;
			// int.Parse throws if the text is not a whole number. The combo is filled only with
			// ints, but it stays editable.
			miGrupo = miListaGrupos.BuscarGrupo(int.Parse(cbNumeroGrupo.Text));//Buscamos el grupo (según el número de grupo mostrado en el combobox) y lo guardamso en una variable
			
		}


		private void cbNumeroGrupo_SelectedIndexChanged(object sender, System.EventArgs e)//Si se selecciona un grupo, debemos mostrar los datos
		{
			// Only pending edits on the Grupos tab matter here. Changing the group reloads only
			// that tab.
			if (modificado2)
			{if(MessageBox.Show("Si realiza algún cambio se perderán los datos modificados. ¿Desea continuar?","Atención",MessageBoxButtons.YesNo,
				MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				// ------------CÓDIGO CEDIDO POR MEDIO ---------------

				miGrupo = miListaGrupos.BuscarGrupo(int.Parse(cbNumeroGrupo.Text));//Buscamos el grupo y lo guardamso en una variable
				MostrarListaAlumnosGrupo();//Mostramos los alumnos del grupo
				
				//*************** LOGICA PERSONAL ********************
				
				// comprueba si hay hito seleccionado. si no lo hay-> no habrá alumnos del hito
				if(cbHitos.Text.Equals(""))	
					Estadistica2();
				else
				{
					MostrarListaSubhitosGrupo();
					Estadistica1();
					Estadistica2();

				}
				// Cleared only after the reload, so the refreshed grid starts unmodified.
				modificado2 = false; // desactivo la variable de control de cambio

				//*************** FIN LOGICA PERSONAL ***************
			}
			else
				cbNumeroGrupo.Text=miGrupo.VerNumero().ToString();
			} // hay modificados
			else
			{
				//*************** CÓDIGO PROPIO FUERA DE LA LÓGICA PERSONAL
				miGrupo = miListaGrupos.BuscarGrupo(int.Parse(cbNumeroGrupo.Text));//Buscamos el grupo y lo guardamso en una variable
				MostrarListaAlumnosGrupo();//Mostramos los alumnos del grupo
				
				//*************** LOGICA PERSONAL ********************
				
				// comprueba si hay hito seleccionado. si no lo hay-> no habrá alumnos del hito
				if(cbHitos.Text.Equals(""))	
					Estadistica2();
				else
				{
					MostrarListaSubhitosGrupo();
					Estadistica1();
					Estadistica2();

				}
				//*************** FIN LOGICA PERSONAL ***************
				
			}

		}

		//Esta función muestra los datos de los alumnos de un grupo
		private void MostrarListaAlumnosGrupo()
		{
			int codigo = miAsig.VerCodigo();	
			dsTomarDatosGrupo1.Clear();			
			//Complementamos la orden de consulta para añadirle que busque los alumnos de ese grupo de esa asignatura
			oleDbSelectCommand2.CommandText = "SELECT Alumno.nombre, Alumno.dni " +
				"FROM Grupo INNER JOIN (Alumno INNER JOIN Formar ON Alumno.dni = Formar.dni) " +
				"ON Grupo.id = Formar.id_grupo WHERE (((Grupo.codigo_asig)=" + codigo + 
				") AND ((Grupo.numero)=" + int.Parse(cbNumeroGrupo.Text)+ "));" ; 
			oleDbDataAdapter2.Fill(dsTomarDatosGrupo1,"Alumno"); //Resultado a una tabla
		}

		/************************* PARTE DE CÓDIGO PARA LA PESTAÑA DE ALUMNOS *****************************/
		
		
		// Esta función se encarga de seleccionar de manera aleatoria un alumno
		private void buttonAluAleatorio_Click(object sender, System.EventArgs e)
		{
			if (cbAsignaturas.Text!="")//para empezar, debemos comprobar que se ha seleccionado una asignatura
				if (modificado1)
					if(MessageBox.Show("Si realiza algún cambio se perderán los datos modificados. ¿Desea continuar?","Atención",MessageBoxButtons.YesNo,
						MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					// ------------CÓDIGO CEDIDO POR MEDIO ---------------
						modificado1 = false; // desactivo la variable de control de cambio en datos
					// Only reached after the user accepts losing edits.
					int acum =  miListaAlumnos.NumAlumnos();
					if (acum.Equals(0))	// si la asignatura no tiene alumnos-> no hacemos nada
					{
						MessageBox.Show("No existen alumnos matriculados en esta asignatura  ","",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						return;
					}
					for (int i = 0; i < acum; i++)	// recorremos los alumnos
						dataGrid1.UnSelect(i);
												
					System.Random Aleat = new System.Random();
					// Random.Next excludes the upper bound. With 5 students, nume is 0 to 4, which
					// are exactly the valid row indexes.
					int nume = Aleat.Next(0,acum);		//sacamos un número entero entre 0 y numalumnos
					
					// CurrentRowIndex moves the cursor, and Select highlights the row. Setting the
					// cursor raises dataGrid1_CurrentCellChanged, which may also reload values.
					dataGrid1.CurrentRowIndex = nume;	// selecciono la fila resaltada
					dataGrid1.Select(nume);				// y activo dicha fila 
					
					//*************** LOGICA PERSONAL ********************
				
					// comprueba si hay hito seleccionado. si no lo hay-> no habrá alumnos del hito
					if(cbHitos.Text.Equals(""))	
						Estadistica2();
					else
					{
						// Habrá que volver a rellenar las tablas y textbox correspondientes
						MostrarListaSubhitosAlumno();			 
						Estadistica1();							
						Estadistica2();

					}
				}
				else 
					return;
				else
				{
				int acum =  miListaAlumnos.NumAlumnos(); //Recogemos el numero de alumnos
				// With no students, Next(0,0) would return 0 and point at a row that does not
				// exist, so an empty course stops here.
				if (acum.Equals(0))	// si hemos seleccionado una asignatura que no tiene alumnos-> no hacemos nada
					MessageBox.Show("No existen alumnos matriculados en esta asignatura  ","",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				else
				{	
					for (int i = 0; i < acum; i++)	// recorremos los alumnos
						dataGrid1.UnSelect(i);
					
					System.Random Aleat = new System.Random();
					int nume = Aleat.Next(0,acum);		//sacamos un número entero entre 0 y numalumnos
					System.Console.Write(nume);
					System.Console.Write("  ");
					dataGrid1.CurrentRowIndex = nume;	// selecciono la fila resaltada
					dataGrid1.Select(nume);				// y activo dicha fila 
					
					//*************** LOGICA PERSONAL ********************
				
					// comprueba si hay hito seleccionado. si no lo hay-> no habrá alumnos del hito
					if(cbHitos.Text.Equals(""))	
						Estadistica2();
					else
					{
						// Habrá que volver a rellenar las tablas y textbox correspondientes
						MostrarListaSubhitosAlumno();			 
						Estadistica1();							
						Estadistica2();

					}
					}
				}
			else //si intentamos seleccionar un alumno sin haber prefijado asignatura...
				MessageBox.Show("Seleccione una asignatura     ","Atencion",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
		}

		// Esta función muestra los datos de los subhitos y los valores recogidos de ellos de un alumno en concreto
		private void MostrarListaSubhitosAlumno()
		{
			Control foco = ActiveControl;
			bool modificado = modificado1;
			int codigo = miAsig.VerCodigo();
			miHito = miListaHitos.BuscarHito(cbHitos.Text);							// busco el objeto hito con el nombre introducido
			miListaSubhitos = new ListaSubhitos(miHito);								// creo la lista de subhitos pertenecientes a dicho hito
			miListaSubhitos.LlenarLista();											// la lleno
			dsRecogidaDatosAlumno1.Clear();											// vacío la tabla de datos recogidos
			// hago la consulta que me presente la información de los subhitos
			oleDbSelectCommand3.CommandText = "SELECT Subhito.nombre, Subhito.tipo "
				+ "FROM (Hito INNER JOIN Plantear ON Hito.id = Plantear.idHito) INNER JOIN Subhito ON Hito.id = Subhito.idHito "
				+ "WHERE (((Plantear.codigoAsig)=" + codigo + ") AND ((Hito.nombre)=?));";
			// The command object is reused on every call, so old parameters are removed first.
			oleDbSelectCommand3.Parameters.Clear();
			// OLE DB parameters are positional. This value fills the single ? for the milestone
			// name.
			oleDbSelectCommand3.Parameters.AddWithValue("nombreHito", miHito.VerNombre());
			oleDbDataAdapter3.Fill(dsRecogidaDatosAlumno1,"Table");					// lleno la tabla
			// Con Mono, llenar la tabla le pasa el foco y dataGridDatos_Enter la daría por modificada:
			// se devuelven el foco y el estado de antes.
			if (foco != null) foco.Focus();
			modificado1 = modificado;
			if(FilaActual(dataGrid1).Equals(-1))										// si no hay ningún alumno-> termina el método
				return;
			filaDatos1 = dataGrid1.CurrentRowIndex;
			
			// Column 1 is the DNI, because of the alias order in MostrarListaAlumnos.
			string alumno =  dataGrid1[dataGrid1.CurrentRowIndex,1].ToString();		// recojo el dni del alumno seleccionado
		
			conexion miconexion = new conexion();									// creo un objeto conexion
	
			// voy sacando los datos y rellenando las celdas para cada uno de los subhitos
			for (int i = 0; i < miListaSubhitos.NumSubhitos(); i++)
			{
				miSubhito = miListaSubhitos[i];										
				try 
				{
					// One connection is opened and closed for each sub-milestone. The finally
					// block closes it even when the query fails.
					miconexion.conn().Open();				// abrimos la conexion

					OleDbCommand Consulta2 = miconexion.conn().CreateCommand();	// creamos el objeto consulta
					
					// hacemos la consulta del valor
					Consulta2.CommandText = ("SELECT Superar.valor FROM ((Hito INNER JOIN Subhito ON Hito.id = Subhito.idHito) INNER JOIN "			
						+ "(Alumno INNER JOIN Superar ON Alumno.dni = Superar.dni_alumno) ON Subhito.id = Superar.id_Subhito) INNER JOIN "
						+ "Plantear ON Hito.id = Plantear.idHito WHERE (((Plantear.codigoAsig)=" + codigo + ") AND ((Hito.nombre)=?) "
						+ "AND ((Alumno.dni)=?) AND ((Subhito.nombre)=?))");
					// Added in the same order as the ? marks: milestone name, DNI, sub-milestone
					// name.
					Consulta2.Parameters.AddWithValue("nombreHito", miHito.VerNombre());
					Consulta2.Parameters.AddWithValue("dni", alumno);
					Consulta2.Parameters.AddWithValue("nombreSubhito", miSubhito.VerNombre());
					
					//ejecutamos el comando de cosulta resultado directamente a un datareader
					OleDbDataReader oleDbResultado = Consulta2.ExecuteReader();
				
					// Row i of the grid gets the value of the i-th sub-milestone in
					// miListaSubhitos, so both must be in the same order. If there are several
					// stored values, the last one read stays in the cell.
					while ( oleDbResultado.Read()) //Recorremos y se guardan en sus celdas
						dataGridDatos[i,2] = oleDbResultado.GetString(0);		// relleno la columna del valor con un siguiente objeto datareader (debo crear otro pues no es rerecorrible)
				}
				catch ( OleDbException e1) //si se han producido errores...
				{
					// A database error is shown and the loop continues with the next
					// sub-milestone, leaving that cell empty.
					MessageBox.Show(e1.ToString()); //…los mostramos
				}
				finally //cerramos la conexion al finalizar
				{
					if (miconexion.conn().State == ConnectionState.Open) miconexion.conn().Close();
				}
			}
			// Con Mono, la tabla se pinta al llenarse, y poner los valores en sus filas no la vuelve
			// a pintar.
			dataGridDatos.Invalidate();
		}


		/*********************************** CÓDGIO DE LA PESTAÑA DE GRUPOS *****************************************/
		
		// esta función selecciona de manera aleatoria un grupo de la asignatura
		private void buttonGruAleatorio_Click(object sender, System.EventArgs e)
		{
			if (cbAsignaturas.Text!="")
				if (modificado2)		//una vez seleccionada la asignatura debemos de comprobar que se ha selecionado algún grupo. Si no-> no pasa nada
					if(MessageBox.Show("Si realiza algún cambio se perderán los datos modificados. ¿Desea continuar?","Atención",MessageBoxButtons.YesNo,
						MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					// ------------CÓDIGO CEDIDO POR MEDIO ---------------
					
					modificado2 = false; // desactivo la variable de control de cambios
	
					// The group count is taken from the combo items, not from miListaGrupos. It
					// always matches what the user can pick.
					int acum =  cbNumeroGrupo.Items.Count; //Recogemos el numero de grupos. El nº de items del combobox
					if (acum.Equals(0)) // si no hay grupos en esa asignatura-> no hacemos nada
					{
						MessageBox.Show("No existen grupos        ","",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						return;
					}
					System.Random Aleat = new System.Random();	// creamos el número aleatorio
					int nume = Aleat.Next(0,acum);			// generamos el número entre 0 y nºdeitems
					// Setting SelectedIndex raises cbNumeroGrupo_SelectedIndexChanged. That
					// handler reloads the group's students before the code below runs.
					cbNumeroGrupo.SelectedIndex = nume;					// el indice seleccionado es el del número generado
					
					//*************** LOGICA PERSONAL ********************
				
					// comprueba si hay hito seleccionado. si no lo hay-> no habrá alumnos del hito
					if(cbHitos.Text.Equals(""))	
						Estadistica2();
					else
					{
						// Habrá que volver a rellenar las tablas y textbox correspondientes
						MostrarListaSubhitosGrupo();			 
						Estadistica1();							
						Estadistica2();

					}
				}
				else
					return;
				else
				{
					int acum =  cbNumeroGrupo.Items.Count; //Recogemos el numero de grupos
					System.Random Aleat = new System.Random();
					int nume = Aleat.Next(0,acum);		//sacamos un número entero entre 0 y numgrupos
					System.Console.Write(nume + " ");
					// With 0 groups, Next(0,0) returns 0, and SelectedIndex = 0 would throw. The
					// check prevents that.
					if (acum.Equals(0)) // si no se han encontrado grupos-> no hay grupos en esa asignatura y no hacemos nada
						MessageBox.Show("No existen grupos        ","",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					else
					{
						cbNumeroGrupo.SelectedIndex = nume;					// el indice seleccionado es el del número generado
					
						//*************** LOGICA PERSONAL ********************
				
						// comprueba si hay hito seleccionado. si no lo hay-> no habrá alumnos del hito
						if(cbHitos.Text.Equals(""))	
							Estadistica2();
						else
						{
							// Habrá que volver a rellenar las tablas y textbox correspondientes
							MostrarListaSubhitosGrupo();			 
							Estadistica1();							
							Estadistica2();

						}
					}
				}
			else	//si intentamos seleccionar un grupo sin haber prefijado asignatura...
				MessageBox.Show("Seleccione una asignatura     ","Atencion",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
		}

		//Recoge los Subhitos (seleccionados en el combobox de Hitos) de los alumnos pertenecientes si el grupo está seleccionado
		// Rellena la tabla dataGridDatos2
		private void MostrarListaSubhitosGrupo()
		{
			Control foco = ActiveControl;
			bool modificado = modificado2;
			int codigo = miAsig.VerCodigo();
			miHito = miListaHitos.BuscarHito(cbHitos.Text);							// busco el objeto hito con el nombre introducido
			miListaSubhitos = new ListaSubhitos(miHito);								// creo la lista de subhitos pertenecientes a dicho hito
			miListaSubhitos.LlenarLista();											// la lleno
			dsRecogidaDatosGrupos1.Clear();											// vacío la tabla de datos recogidos
			// hago la consulta que me presente la información de los subhitos
			oleDbSelectCommand4.CommandText = "SELECT Subhito.nombre, Subhito.tipo "
				+ "FROM (Hito INNER JOIN Plantear ON Hito.id = Plantear.idHito) INNER JOIN Subhito ON Hito.id = Subhito.idHito "
				+ "WHERE (((Plantear.codigoAsig)=" + codigo + ") AND ((Hito.nombre)=?));";
			oleDbSelectCommand4.Parameters.Clear();
			oleDbSelectCommand4.Parameters.AddWithValue("nombreHito", miHito.VerNombre());
			oleDbDataAdapter4.Fill(dsRecogidaDatosGrupos1,"Table");				// lleno la tabla
			// Con Mono, llenar la tabla le pasa el foco y dataGridDatos2_Enter la daría por modificada:
			// se devuelven el foco y el estado de antes.
			if (foco != null) foco.Focus();
			modificado2 = modificado;
			// -1 means no student row is current. The sub-milestone names stay listed but without
			// values.
			int filaseleccionada = FilaActual(dataGrid2);								// recojo el alumno, de la tabla de alumnos, seleccionado
			if(filaseleccionada.Equals(-1))										// si no se ha elegido ningún alumno-> termina el método
				return;
			filaDatos2 = filaseleccionada;
	
			// DNI column, as in MostrarListaAlumnosGrupo.
			string alumno =  dataGrid2[dataGrid2.CurrentRowIndex,1].ToString();	// recojo su dni
			
			conexion miconexion = new conexion();								// creo un obejeto de conexion
	
			// voy recorriendo los subhitos
			for (int i = 0; i < miListaSubhitos.NumSubhitos(); i++)				
			{
				miSubhito = miListaSubhitos[i]; 
				try
				{
					miconexion.conn().Open();		// abrimos la conexion
					
					OleDbCommand Consulta2 = miconexion.conn().CreateCommand();	// creamos el objeto comando(consulta)

					
					// Creamos la consulta del valor del alumno que hemos seleccionado
					Consulta2.CommandText = ("SELECT Superar.valor FROM ((Hito INNER JOIN Subhito ON Hito.id = Subhito.idHito) INNER JOIN "
						+ "(Alumno INNER JOIN Superar ON Alumno.dni = Superar.dni_alumno) ON Subhito.id = Superar.id_Subhito) INNER JOIN "
						+ "Plantear ON Hito.id = Plantear.idHito WHERE (((Plantear.codigoAsig)=" + codigo + ") AND ((Hito.nombre)=?) "
						+ "AND ((Alumno.dni)=?) AND ((Subhito.nombre)=?))");
					Consulta2.Parameters.AddWithValue("nombreHito", miHito.VerNombre());
					Consulta2.Parameters.AddWithValue("dni", alumno);
					Consulta2.Parameters.AddWithValue("nombreSubhito", miSubhito.VerNombre());
					
					//La ejecutamos y recogemos en un datareader
					OleDbDataReader oleDbResultado = Consulta2.ExecuteReader();
				
					// Same rule as the Alumnos tab: row i matches the i-th sub-milestone of
					// miListaSubhitos.
					while ( oleDbResultado.Read()) // Lo recorremos y guardamos los valores en la celda
						dataGridDatos2[i,2] = oleDbResultado.GetString(0);
				}
				catch ( OleDbException e1)	// si hay error al conectar a la BD..
				{
					MessageBox.Show(e1.ToString());	// lo mostramos
				}
				finally						// cerramos la conexion
				{
					if (miconexion.conn().State == ConnectionState.Open) miconexion.conn().Close();
				}
			}
			dataGridDatos2.Invalidate();	// como en MostrarListaSubhitosAlumno
		
		}

		// esta funcion comprueba si hay cambios en los datos cada vez que se selecciona/desselecciona un hito
		private void cbHitos_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(modificado1 || modificado2)
			{
				if(MessageBox.Show("Si realiza algún cambio se perderán los datos modificados. ¿Desea continuar?","Atención",MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
				// ------------CÓDIGO CEDIDO POR MEDIO --------------	
					miHito = miListaHitos.BuscarHito(cbHitos.Text);//Debemos guardar el hito seleccionado para poder consultarlo
					//Mostramos las tablas correpondientes con los datos de los subhitos
					MostrarListaSubhitosAlumno();
					// Both tabs are refreshed, because the milestone drives the value tables on
					// each of them.
					MostrarListaSubhitosGrupo();
					
					modificado1 = false;
					modificado2 = false;

					//*************** LOGICA PERSONAL ********************
					
					// muestra las estadisticas correspondientes
					if(cbHitos.Text.Equals(""))	
						Estadistica2();
					else
					{
						Estadistica1();							
						Estadistica2();

					}
				}
				else
				{
					// Restores the previous milestone held in miHito. miHito is set by
					// cbHitos_Enter or by the last accepted change.
					cbHitos.Text = miHito.VerNombre();
					if(cbHitos.Text.Equals(""))	
						Estadistica2();
					else
					{
						Estadistica1();							
						Estadistica2();

					}
				}
			}
			else
			{ 
				//*************** CÓDIGO PROPIO FUERA DE LA LÓGICA PERSONAL
				miHito = miListaHitos.BuscarHito(cbHitos.Text);//Debemos guardar el hito seleccionado para poder consultarlo
				//Mostramos las tablas correpondientes con los datos de los subhitos
				MostrarListaSubhitosAlumno();
				MostrarListaSubhitosGrupo();
				//*************** LOGICA PERSONAL ********************
				
				if(cbHitos.Text.Equals(""))	
					Estadistica2();
				else
				{
					Estadistica1();							
					Estadistica2();

				}
				//*************** FIN LOGICA PERSONAL ***************
			}
			
		}

		// esta función guarda los datos modificados en la tabla de alumnos a la BD
		private void buttonGuardar_Click(object sender, System.EventArgs e)
		{
			// Without a milestone there is no list of sub-milestones to save, so only the
			// participation count is refreshed.
			if(cbHitos.Text.Equals(""))						// para poder guardar necesitamos seleccionar un hito
			{
				MessageBox.Show("Seleccione un hito        ","Atencion",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				Estadistica2();
			}
			else											// comienzo el proceso de guardado de datos
			{
				GuardarDatosAlumno();
				// Reloading from the database shows what was really stored. Rows refused by
				// GuardarDatosAlumno come back with their stored value.
				MostrarListaSubhitosAlumno();				// y vuelvo a mostrar los datos de la tabla (por si ha habido algún subhitos con errores)
				modificado1 = false;
				Estadistica1();
				Estadistica2();
			}
		}

		// esta funcion guarda los datos de los subhito almacenados en la tabla dataGridDatos (asociados al alumno seleccionado) en la BD
		private void GuardarDatosAlumno()
		{
			for(int i = 0; i < miListaSubhitos.NumSubhitos(); i ++)	//recorremos la tabla
			{
				// Si detectamos valores para subhitos de grupo en la tabla de alumno -> error. Les informamos y no recogemos los datos
				// no guardamos los datos si el campo valor está vacío
				string alcance =  miListaSubhitos.BuscarSubhito(dataGridDatos[i,0].ToString()).VerAlcance();
				
				// Values of scope "grupo" may only be entered from the Grupos tab, where they are
				// copied to every member. Empty cells of that scope are skipped silently.
				if(alcance.Equals("grupo") && dataGridDatos[i,2].ToString() != "")
				{
					MessageBox.Show("                                   El subhito " + dataGridDatos[i,0].ToString() + " tiene valores que afectan a un grupo.\nIntroduzca los datos desde la pestaña Grupos. Los datos nuevos referentes a este subhito no han sido almacenados.",
						"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				else
				{
					string alumno =  dataGrid1[dataGrid1.CurrentRowIndex,1].ToString();						// recogemos el dni del alumno
					miAlumno = miListaAlumnos.BuscarAlumno(alumno);											// cargamos el alumno en un objeto
					string nombre = dataGridDatos[i,0].ToString();											// recogemos el nombre del subhito
					miSubhito = miListaSubhitos.BuscarSubhito(nombre);										// cargamos el subhito en un objeto
					string valor = dataGridDatos[i,2].ToString();											// recogemos el valor
					// ToShortDateString follows the current culture, so the stored text format
					// depends on the machine settings.
					string fecha = monthCalendar1.SelectionStart.ToShortDateString();						// se del monthcalendar seleccionamos una fecha
																											// que será la fecha de registro de datos
					if(valor != "")	// no guardamos los datos si el campo valor está vacío
					{
						AsociacionAlumnoSubhito miAsociacion = new AsociacionAlumnoSubhito(miAlumno,miSubhito,valor,fecha);	// utilizamos la clase asociacionAlumnoSubhito, que posee 
						miAsociacion.GuardarDatos();																	// un método que realiza la consulta de guardado a la BD
					}
				}
			}
		}

		private void buttonGuardarG_Click(object sender, System.EventArgs e)
		{
			if(cbHitos.Text.Equals(""))							// para poder guardar datos de alumno para un grupo
			{													// es necesario seleccionar un hito y un grupo
				MessageBox.Show("Seleccione un hito        ","Atencion",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
			else 
				if(cbNumeroGrupo.Text.Equals(""))
			{
				MessageBox.Show("Seleccione un grupo        ","Atencion",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				Estadistica2();
			}
			else
			{
				GuardarDatosGrupo();
				MostrarListaSubhitosGrupo();		// muestro nuevamente los alumnos y sus valores
				modificado2 = false;
				Estadistica1();
				Estadistica2();

			}
		}

		// esta función guarda los datos recogidos de la tabla de subhitos del grupo, tanto si son de grupo como si son de alumno
		private void GuardarDatosGrupo()
		{
			for(int i = 0; i < miListaSubhitos.NumSubhitos(); i ++)
			{
				// The scope decides the target. "alumno" writes for the selected student only.
				// "grupo" writes the same value for every member of the group. Any other scope is
				// ignored.
				string alcance =  miListaSubhitos.BuscarSubhito(dataGridDatos2[i,0].ToString()).VerAlcance();
				// con la información de la tabla de subhitos obtenenmos el alcance del subhito
				if(alcance.Equals("alumno") && !FilaActual(dataGrid2).Equals(-1))		// entra en el if si el alcance es "alumno" y hay un alumno seleccionado
				{
					string alumno =  dataGrid2[dataGrid2.CurrentRowIndex,1].ToString();// recogemos el dni del alumno seleccionado en la tabla de alumnos
					string nombre = dataGridDatos2[i,0].ToString();	// recogemos el nombre del subhitos
					miSubhito = miListaSubhitos.BuscarSubhito(nombre);	// lo cargamos en un objeto
					
					string valor = dataGridDatos2[i,2].ToString();// recogemos el valor del subhito del alumno seleccionado
					string fecha = monthCalendar1.SelectionStart.ToShortDateString();	// seleccionamos la fecha del calendario que servirá como fecha de registro
					miAlumno = miListaAlumnos.BuscarAlumno(alumno);
					if(valor != "")
					{
						AsociacionAlumnoSubhito miAsociacion = new AsociacionAlumnoSubhito(miAlumno,miSubhito,valor,fecha);	// cargamos los datos en un objeto
						miAsociacion.GuardarDatos();																	// guardamos los datos en la BD
					}
				}

				if(alcance.Equals("grupo"))	// entra en el if si el alcance es "grupo"
				{
					int num = int.Parse(cbNumeroGrupo.Text);							// recogemos el numero del grupo seleccionado en el combobox
					miGrupo = miListaGrupos.BuscarGrupo(num);							// cargamos el grupo en un objeto
					miListaAlumnosGrupo = miGrupo.VerListaAlumnos();					// de dicho grupo recogemos la lista de alumnos
					string nombre = dataGridDatos2[i,0].ToString();	// recogemos el nombre del subhito
					miSubhito = miListaSubhitos.BuscarSubhito(nombre);					// lo cargamos en un objeto
					string valor = dataGridDatos2[i,2].ToString();	// recogemos el valor
					string fecha = monthCalendar1.SelectionStart.ToShortDateString();	// recogemos la fecha de registro
					// For "grupo" scope, a value that is not empty is written for each member.
					// With 4 members, 4 records are saved with the same value and date.
					if(valor != "")
					for (int j = 0; j < miListaAlumnosGrupo.NumAlumnos(); j++)			// recorremos los alumnos 
					{		
						miAlumno = miListaAlumnosGrupo[j];								// cada alumno lo recogemos en un objeto
						AsociacionAlumnoSubhito miAsociacion = new AsociacionAlumnoSubhito(miAlumno,miSubhito,valor,fecha);	// guardamos los datos de ese subhito para 
						miAsociacion.GuardarDatos();																// cada uno de los alumnos
					}
				}
			}
		}
		
		// esta función y la siguiente cambian el valor de las variables de control de cambios en las tablas de los alumnos y grupos
		// para que se sepa con posterioridad si ya se han registrado cambios en la información de las tablas de la pestaña
		private void dataGridDatos_Enter(object sender, System.EventArgs e)
		{
			// Focus alone counts as a change. Entering the grid without typing still triggers the
			// warning later.
			modificado1 = true;
		}

		private void dataGridDatos2_Enter(object sender, System.EventArgs e)
		{
			modificado2 = true;
		}

		// Este método es necesario para controlar que se produce un cambio en los datos de las tablas pero no se ha pulsado sobre el dataGrid de alumnos
		// pues si ha cambiado la información de dicha tabla-> terminará generando nuevamente los datos de esas tablas y perderíamos nuestros datos no guardados
		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Moving to another student reloads the value grid. Pending edits are confirmed first,
			// and if the user says No, the grid goes back to the student whose values are shown.
			if(modificado1)
			{
				if(MessageBox.Show("Si realiza algún cambio se perderán los datos modificados. ¿Desea continuar?","Atención",MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					if(cbHitos.Text.Equals(""))
						Estadistica2();
					else
					{
						MostrarListaSubhitosAlumno();
						Estadistica1();
						Estadistica2();
					}
					// Cleared only after the reload, so the new student's values start unmodified.
					modificado1 = false;
				}
				else
				{
					// Se vuelve al alumno de los datos modificados, que es el que se guarda. Se hace tras
					// este cambio de fila, porque con Mono no se puede cambiar de fila mientras se cambia.
					BeginInvoke(new MethodInvoker(delegate
					{
						dataGrid1.CurrentCellChanged -= new System.EventHandler(this.dataGrid1_CurrentCellChanged);
						dataGrid1.CurrentRowIndex = filaDatos1;
						dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
					}));
				}
			}
			else
			{
				if(cbHitos.Text.Equals(""))
					Estadistica2();
				else
				{
					MostrarListaSubhitosAlumno();
					Estadistica1();
					Estadistica2();
				}
			}
		}

		private void dataGrid2_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if(modificado2)
			{
				if(MessageBox.Show("Si realiza algún cambio se perderán los datos modificados. ¿Desea continuar?","Atención",MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					if(!cbHitos.Text.Equals(""))
						MostrarListaSubhitosGrupo();
					modificado2 = false;
				}
				else	// como en dataGrid1_CurrentCellChanged
				{
					BeginInvoke(new MethodInvoker(delegate
					{
						dataGrid2.CurrentCellChanged -= new System.EventHandler(this.dataGrid2_CurrentCellChanged);
						dataGrid2.CurrentRowIndex = filaDatos2;
						dataGrid2.CurrentCellChanged += new System.EventHandler(this.dataGrid2_CurrentCellChanged);
					}));
				}
			}
			else
			{
				if(!cbHitos.Text.Equals(""))
					MostrarListaSubhitosGrupo();
			}
		}
	
		// Esta función muestra en el cuadro de texto la fecha de registro del subhito seleccionado para el alumno seleccionado
		// en la pestaña activa (alumnos o grupos). Si no hay ningún alumno seleccionado no muestra nada
		private void Estadistica1()
		{
			string alumno;
			string nombre;
			int cod;
			string fecha;

			// Tab index 0 is Alumnos. Any other index is treated as Grupos, so adding tabs changes
			// this test.
			if(tabControl1.SelectedIndex.Equals(0))						// si la pestaña es la de alumnos
			{
				if(!FilaActual(dataGrid1).Equals(-1) )				// si no se ha seleccionado un alumno->el método acaba
				{
					alumno = dataGrid1[dataGrid1.CurrentRowIndex,1].ToString();		// recogemos el dni del alumno
					miAlumno = miListaAlumnos.BuscarAlumno(alumno);					// cargamos el alumno en un objeto
					// Uses the current row of the value grid as the selected sub-milestone.
					nombre = dataGridDatos[dataGridDatos.CurrentRowIndex,0].ToString();// recogemos el nombre del subhito
					miSubhito = miListaSubhitos.BuscarSubhito(nombre);				// lo cargamos en un objeto
					cod = miListaAsigs.BuscarAsignatura(cbAsignaturas.Text).VerCodigo();// recogemos el código de la asignatura seleccionada
					// The date shown is the one recorded for this student and sub-milestone, not
					// the calendar date.
					fecha = miAlumno.VerFecha(miSubhito);								// vemos  en la tabla de alumnos la fecha que corresponde a los subhitos de ese alumno
						txtFecha.Text = fecha;											// la mostramos en el cuadro de texto
				}
			}
			else										// si la pestaña es la de grupos
			{
				if(!FilaActual(dataGrid2).Equals(-1))				// si no se ha seleccionado un alumno->el método acaba
				{
					alumno = dataGrid2[dataGrid2.CurrentRowIndex,1].ToString();	// recogemos el dni del alumno
					// The student is looked up in the course list miListaAlumnos, not in the group
					// list. A group member must also be enrolled in the course.
					miAlumno = miListaAlumnos.BuscarAlumno(alumno);				// carmagos el alumno en un objeto
					nombre = dataGridDatos2[dataGridDatos2.CurrentRowIndex,0].ToString();// recogemos el nombre del subhito
					miSubhito = miListaSubhitos.BuscarSubhito(nombre);			// lo cargamos en un objeto
					cod = miListaAsigs.BuscarAsignatura(cbAsignaturas.Text).VerCodigo();	// recogemos el código de la asignatura seleccionada
					fecha = miAlumno.VerFecha(miSubhito);						// vemos  en la tabla de alumnos la fecha que corresponde a los subhitos de ese alumno
					txtFecha.Text = fecha;										// la mostramos en el cuadro de texto
				}
			}
		}

		// Esta función se encarga de mostrar la información de participaciones registradas del alumno seleccionado
		// en los registros de la asignatura seleccionada, independientemente del hito
		private void Estadistica2()
		{
			string alumno;
			int cod;
			int pas;

			// Same tab rule as Estadistica1. Nothing is written when no student row is current, so
			// the box keeps its old text.
			if(tabControl1.SelectedIndex.Equals(0))								// se seleccionó la pestaña de alumnos
			{
				if(!FilaActual(dataGrid1).Equals(-1) )						// comprueba que se ha seleccionado un alumno
				{
					alumno = dataGrid1[dataGrid1.CurrentRowIndex,1].ToString();	// recoge el dni del alumno
					miAlumno = miListaAlumnos.BuscarAlumno(alumno);				// carga el alumno en un objeto
					cod = miListaAsigs.BuscarAsignatura(cbAsignaturas.Text).VerCodigo();	// recoge el código de la asignatura seleccionada
					// Counts across the whole course, whatever milestone is selected.
					pas = miAlumno.ContarParticipaciones(cod);							// cuenta las participaciones de ese alumno en la asignatura
					txtParticipaciones.Text = pas.ToString();							// la muestra en el cuadro de texto
				}
			}
			else																// se selecciona la pestaña de grupos
			{
				if(!FilaActual(dataGrid2).Equals(-1))						// comprueba que se ha seleccionado un alumno
				{	
					alumno = dataGrid2[dataGrid2.CurrentRowIndex,1].ToString();	// recoge el dni del alumno
					miAlumno = miListaAlumnos.BuscarAlumno(alumno);				// carga el alumno en un objeto
					cod = miListaAsigs.BuscarAsignatura(cbAsignaturas.Text).VerCodigo();	// recoge el código de la asignatura seleccionada
					pas = miAlumno.ContarParticipaciones(cod);							// cuenta las participaciones de ese alumno en la asignatura
					txtParticipaciones.Text = pas.ToString();							// la muestra en el cuadro de texto
				}
			}
		}

		// Fila actual de una tabla, o -1 si no está en una de sus filas: con Mono, CurrentRowIndex vale
		// 0 aunque la tabla esté vacía, y puede estar en la fila nueva del final.
		private int FilaActual(DataGrid tabla)
		{
			return tabla.CurrentRowIndex < ((DataTable)tabla.DataSource).Rows.Count ? tabla.CurrentRowIndex : -1;
		}

		// Esta función se encarga de eliminar los datos mostrados en los cuadros de texto antes de cambiar de pestaña
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Both boxes are cleared because each tab has its own selected student. Old numbers
			// would belong to the other tab.
			txtParticipaciones.Text = "";
			txtFecha.Text="";
		}


		// Esta función almacena en la variable miAsig la asignatura seleccionada en el combobox
		private void cbAsignaturas_Enter(object sender, System.EventArgs e)
		{	
			if (cbAsignaturas.Text.Equals("")) //Compruebo si el combobox esta vacio. Si no está vacío
				return;
			// Runs on focus, before any change, so miAsig still holds the old course when
			// SelectedIndexChanged needs to restore it.
			miAsig = miListaAsigs.BuscarAsignatura(cbAsignaturas.Text); //busco la asignatura dentro de la lista de asignaturas y la guardo en mi variable
		}


		// Esta función almacena en la variable miHito el nombre del combobox seleccionado
		private void cbHitos_Enter(object sender, System.EventArgs e)
		{
			if (cbHitos.Text.Equals(""))
				return;
			// Keeps the milestone active before a change, so cbHitos_SelectedIndexChanged can
			// restore it if the user cancels.
			miHito = miListaHitos.BuscarHito(cbHitos.Text);
		}

		private void oleDbConnection1_InfoMessage(object sender, System.Data.OleDb.OleDbInfoMessageEventArgs e)
		{
		}
	}
}

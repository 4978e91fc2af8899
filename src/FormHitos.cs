/*
 * Manages the hitos of each asignatura and the subhitos of each hito through one form backed by a
 * Jet database. Choosing an asignatura in the combo box sets miAsig and rebuilds miListaHitos,
 * which fills the hito list box. Choosing a hito sets miHito and txtHito, rebuilds miListaSubhitos
 * and runs a parameterized query that fills the typed dataset shown in the grid. Adds and deletes
 * go through the list objects, and then the list box or grid is reloaded. The steps depend on
 * order: an asignatura must be chosen before a hito, and a hito before its subhitos can be shown,
 * added or deleted.
 */
namespace WindowsApplication1
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.OleDb;
	using System.Data;

	/// <summary>
	/// Formulario para gestionar los hitos y subhitos de cada asignatura.
	/// </summary>
	public class FormHitos : System.Windows.Forms.Form
	{
		//CONTROLES
		private System.Windows.Forms.GroupBox gbHitos;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbAsignaturas;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox gbSubhitos;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;	
		/// <summary>
		/// Typed dataset whose Subhito table is the grid's data source; clearing or refilling it is
		/// what changes the grid.
		/// </summary>
		private dsSubhitos dsSubhitos1;
		
		private System.Windows.Forms.TextBox txtNombreHito;
		private System.Windows.Forms.TextBox txtNombreSubhito;
		private System.Windows.Forms.Button buttonGuardar;
		private System.Windows.Forms.Button buttonCancelar;
		private System.Windows.Forms.Button buttonAnadirSubhito;
		private System.Windows.Forms.Button buttonEliminarSubhito;
		
		private System.Windows.Forms.RadioButton rbNumero;
		private System.Windows.Forms.RadioButton rbBoolean;
		private System.Windows.Forms.RadioButton rbTexto;
		private System.Windows.Forms.RadioButton rbAlumno;
		private System.Windows.Forms.RadioButton rbGrupo;	
		
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ListBox listBoxHitosExistentes;
		private System.Windows.Forms.GroupBox gbNuevoHito;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonEliminarHito;
		private System.Windows.Forms.Button buttonAnadirHito;
		private System.Windows.Forms.TextBox txtHito;

		//OBJETOS PARA TRABAJAR
		private Hito miHito;
		/// <summary>
		/// Hitos of the asignatura in miAsig, rebuilt by LlenarListaHitos each time the list box is
		/// refilled.
		/// </summary>
		private ListaHitos miListaHitos;
		private ListaAsignaturas miListaAsigs;
		private Subhito miSubhito;
		/// <summary>
		/// Subhitos of miHito; set to null when a hito is deleted, which
		/// buttonEliminarSubhito_Click checks before deleting.
		/// </summary>
		private ListaSubhitos miListaSubhitos;
		private Asignatura miAsig;
		
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// These three are written by buttonGuardar_Click and read by AnadirSubhito to build the
		/// new Subhito, and they keep their values between saves.
		/// </summary>
		private string nombreSubhito="";
		private string tipoSubhito="";
		private string alumno_grupo="";
		public FormHitos()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
			// Must come after InitializeComponent, which assigns the connection string from
			// resources; this replaces it so the database file is looked for in the application's
			// startup folder.
			oleDbConnection1.ConnectionString="Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\""+Application.StartupPath+"\\bd1.mdb\";Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Mode=Share Deny None;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHitos));
			this.gbHitos = new System.Windows.Forms.GroupBox();
			this.txtHito = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.buttonAnadirSubhito = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dsSubhitos1 = new dsSubhitos();
			this.buttonEliminarSubhito = new System.Windows.Forms.Button();
			this.txtNombreHito = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cbAsignaturas = new System.Windows.Forms.ComboBox();
			this.gbSubhitos = new System.Windows.Forms.GroupBox();
			this.buttonCancelar = new System.Windows.Forms.Button();
			this.buttonGuardar = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.rbGrupo = new System.Windows.Forms.RadioButton();
			this.rbAlumno = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rbTexto = new System.Windows.Forms.RadioButton();
			this.rbBoolean = new System.Windows.Forms.RadioButton();
			this.rbNumero = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.txtNombreSubhito = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.gbNuevoHito = new System.Windows.Forms.GroupBox();
			this.buttonEliminarHito = new System.Windows.Forms.Button();
			this.listBoxHitosExistentes = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.buttonAnadirHito = new System.Windows.Forms.Button();
			this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.gbHitos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSubhitos1)).BeginInit();
			this.gbSubhitos.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.gbNuevoHito.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbHitos
			// 
			this.gbHitos.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.gbHitos.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbHitos.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.txtHito,
																				  this.label6,
																				  this.buttonAnadirSubhito,
																				  this.dataGrid1,
																				  this.buttonEliminarSubhito});
			this.gbHitos.ForeColor = System.Drawing.Color.White;
			this.gbHitos.Location = new System.Drawing.Point(24, 240);
			this.gbHitos.Name = "gbHitos";
			this.gbHitos.Size = new System.Drawing.Size(432, 288);
			this.gbHitos.TabIndex = 0;
			this.gbHitos.TabStop = false;
			this.gbHitos.Text = "Agregar Sub-hitos";
			// 
			// txtHito
			// 
			this.txtHito.Location = new System.Drawing.Point(144, 40);
			this.txtHito.Name = "txtHito";
			this.txtHito.ReadOnly = true;
			this.txtHito.Size = new System.Drawing.Size(256, 20);
			this.txtHito.TabIndex = 7;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(32, 40);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 23);
			this.label6.TabIndex = 6;
			this.label6.Text = "Nombre del hito:";
			// 
			// buttonAnadirSubhito
			// 
			this.buttonAnadirSubhito.BackColor = System.Drawing.Color.White;
			this.buttonAnadirSubhito.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonAnadirSubhito.ForeColor = System.Drawing.Color.Black;
			this.buttonAnadirSubhito.Image = ((System.Drawing.Image)(resources.GetObject("buttonAnadirSubhito.Image")));
			this.buttonAnadirSubhito.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAnadirSubhito.Location = new System.Drawing.Point(96, 232);
			this.buttonAnadirSubhito.Name = "buttonAnadirSubhito";
			this.buttonAnadirSubhito.Size = new System.Drawing.Size(150, 40);
			this.buttonAnadirSubhito.TabIndex = 5;
			this.buttonAnadirSubhito.Text = "Añadir Sub-hito";
			this.buttonAnadirSubhito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonAnadirSubhito.UseVisualStyleBackColor = false;
			this.buttonAnadirSubhito.Click += new System.EventHandler(this.buttonAnadirSubhito_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid1.CaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid1.DataMember = "";
			this.dataGrid1.DataSource = this.dsSubhitos1.Subhito;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(24, 80);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.PreferredColumnWidth = 110;
			// Con Mono, una DataGrid de sólo lectura falla al llenarse o al recibir el foco vacía; la
			// tabla no se puede editar por su estilo (FormatearDatagrid).
			this.dataGrid1.ReadOnly = false;
			this.dataGrid1.Size = new System.Drawing.Size(394, 144);
			this.dataGrid1.TabIndex = 4;
			// 
			// dsSubhitos1
			// 
			this.dsSubhitos1.DataSetName = "dsSubhitos";
			this.dsSubhitos1.Locale = new System.Globalization.CultureInfo("es-ES");
			this.dsSubhitos1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// buttonEliminarSubhito
			// 
			this.buttonEliminarSubhito.BackColor = System.Drawing.Color.White;
			this.buttonEliminarSubhito.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonEliminarSubhito.ForeColor = System.Drawing.Color.Black;
			this.buttonEliminarSubhito.Image = ((System.Drawing.Image)(resources.GetObject("buttonEliminarSubhito.Image")));
			this.buttonEliminarSubhito.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonEliminarSubhito.Location = new System.Drawing.Point(252, 232);
			this.buttonEliminarSubhito.Name = "buttonEliminarSubhito";
			this.buttonEliminarSubhito.Size = new System.Drawing.Size(156, 40);
			this.buttonEliminarSubhito.TabIndex = 8;
			this.buttonEliminarSubhito.Text = "Eliminar Sub-hito";
			this.buttonEliminarSubhito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonEliminarSubhito.UseVisualStyleBackColor = false;
			this.buttonEliminarSubhito.Click += new System.EventHandler(this.buttonEliminarSubhito_Click);
			// 
			// txtNombreHito
			// 
			this.txtNombreHito.Location = new System.Drawing.Point(24, 121);
			this.txtNombreHito.Name = "txtNombreHito";
			this.txtNombreHito.Size = new System.Drawing.Size(248, 20);
			this.txtNombreHito.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 95);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Nombre del nuevo hito:";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.label1.Location = new System.Drawing.Point(24, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Asignaturas:";
			// 
			// cbAsignaturas
			// 
			this.cbAsignaturas.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.cbAsignaturas.Location = new System.Drawing.Point(96, 40);
			this.cbAsignaturas.Name = "cbAsignaturas";
			this.cbAsignaturas.Size = new System.Drawing.Size(248, 21);
			this.cbAsignaturas.TabIndex = 1;
			this.cbAsignaturas.SelectedIndexChanged += new System.EventHandler(this.cbAsignaturas_SelectedIndexChanged);
			// 
			// gbSubhitos
			// 
			this.gbSubhitos.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.gbSubhitos.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbSubhitos.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.buttonCancelar,
																					 this.buttonGuardar,
																					 this.panel2,
																					 this.panel1,
																					 this.label4,
																					 this.txtNombreSubhito,
																					 this.label3});
			this.gbSubhitos.ForeColor = System.Drawing.Color.White;
			this.gbSubhitos.Location = new System.Drawing.Point(480, 240);
			this.gbSubhitos.Name = "gbSubhitos";
			this.gbSubhitos.Size = new System.Drawing.Size(432, 288);
			this.gbSubhitos.TabIndex = 2;
			this.gbSubhitos.TabStop = false;
			this.gbSubhitos.Text = "Sub-Hito nuevo";
			this.gbSubhitos.Visible = false;
			// 
			// buttonCancelar
			// 
			this.buttonCancelar.BackColor = System.Drawing.Color.White;
			this.buttonCancelar.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonCancelar.ForeColor = System.Drawing.Color.Black;
			this.buttonCancelar.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancelar.Image")));
			this.buttonCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonCancelar.Location = new System.Drawing.Point(232, 232);
			this.buttonCancelar.Name = "buttonCancelar";
			this.buttonCancelar.Size = new System.Drawing.Size(90, 40);
			this.buttonCancelar.TabIndex = 6;
			this.buttonCancelar.Text = "Cerrar";
			this.buttonCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonCancelar.UseVisualStyleBackColor = false;
			this.buttonCancelar.Click += new System.EventHandler(this.buttonCancelar_Click);
			// 
			// buttonGuardar
			// 
			this.buttonGuardar.BackColor = System.Drawing.Color.White;
			this.buttonGuardar.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonGuardar.ForeColor = System.Drawing.Color.Black;
			this.buttonGuardar.Image = ((System.Drawing.Image)(resources.GetObject("buttonGuardar.Image")));
			this.buttonGuardar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonGuardar.Location = new System.Drawing.Point(115, 232);
			this.buttonGuardar.Name = "buttonGuardar";
			this.buttonGuardar.Size = new System.Drawing.Size(93, 40);
			this.buttonGuardar.TabIndex = 5;
			this.buttonGuardar.Text = "Guardar";
			this.buttonGuardar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonGuardar.UseVisualStyleBackColor = false;
			this.buttonGuardar.Click += new System.EventHandler(this.buttonGuardar_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.rbGrupo,
																				 this.rbAlumno});
			this.panel2.Location = new System.Drawing.Point(216, 104);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(160, 100);
			this.panel2.TabIndex = 4;
			// 
			// rbGrupo
			// 
			this.rbGrupo.Location = new System.Drawing.Point(32, 48);
			this.rbGrupo.Name = "rbGrupo";
			this.rbGrupo.Size = new System.Drawing.Size(104, 24);
			this.rbGrupo.TabIndex = 1;
			this.rbGrupo.Text = "De grupo";
			// 
			// rbAlumno
			// 
			this.rbAlumno.Location = new System.Drawing.Point(32, 24);
			this.rbAlumno.Name = "rbAlumno";
			this.rbAlumno.Size = new System.Drawing.Size(104, 24);
			this.rbAlumno.TabIndex = 0;
			this.rbAlumno.Text = "De alumno";
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.rbTexto,
																				 this.rbBoolean,
																				 this.rbNumero});
			this.panel1.Location = new System.Drawing.Point(40, 104);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(160, 100);
			this.panel1.TabIndex = 3;
			// 
			// rbTexto
			// 
			this.rbTexto.Location = new System.Drawing.Point(24, 64);
			this.rbTexto.Name = "rbTexto";
			this.rbTexto.Size = new System.Drawing.Size(104, 24);
			this.rbTexto.TabIndex = 2;
			this.rbTexto.Text = "Texto";
			// 
			// rbBoolean
			// 
			this.rbBoolean.Location = new System.Drawing.Point(24, 40);
			this.rbBoolean.Name = "rbBoolean";
			this.rbBoolean.Size = new System.Drawing.Size(120, 24);
			this.rbBoolean.TabIndex = 1;
			this.rbBoolean.Text = "Verdadero / Falso";
			// 
			// rbNumero
			// 
			this.rbNumero.Location = new System.Drawing.Point(24, 16);
			this.rbNumero.Name = "rbNumero";
			this.rbNumero.Size = new System.Drawing.Size(104, 24);
			this.rbNumero.TabIndex = 0;
			this.rbNumero.Text = "Número";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(40, 80);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 23);
			this.label4.TabIndex = 2;
			this.label4.Text = "Tipo:";
			// 
			// txtNombreSubhito
			// 
			this.txtNombreSubhito.Location = new System.Drawing.Point(104, 32);
			this.txtNombreSubhito.Name = "txtNombreSubhito";
			this.txtNombreSubhito.Size = new System.Drawing.Size(272, 20);
			this.txtNombreSubhito.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(40, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 23);
			this.label3.TabIndex = 0;
			this.label3.Text = "Nombre:";
			// 
			// gbNuevoHito
			// 
			this.gbNuevoHito.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.gbNuevoHito.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbNuevoHito.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.buttonEliminarHito,
																					  this.listBoxHitosExistentes,
																					  this.label5,
																					  this.label1,
																					  this.cbAsignaturas,
																					  this.label2,
																					  this.txtNombreHito,
																					  this.buttonAnadirHito});
			this.gbNuevoHito.ForeColor = System.Drawing.Color.White;
			this.gbNuevoHito.Location = new System.Drawing.Point(24, 16);
			this.gbNuevoHito.Name = "gbNuevoHito";
			this.gbNuevoHito.Size = new System.Drawing.Size(648, 208);
			this.gbNuevoHito.TabIndex = 3;
			this.gbNuevoHito.TabStop = false;
			this.gbNuevoHito.Text = "Hitos";
			// 
			// buttonEliminarHito
			// 
			this.buttonEliminarHito.BackColor = System.Drawing.Color.White;
			this.buttonEliminarHito.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonEliminarHito.ForeColor = System.Drawing.Color.Black;
			this.buttonEliminarHito.Image = ((System.Drawing.Image)(resources.GetObject("buttonEliminarHito.Image")));
			this.buttonEliminarHito.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonEliminarHito.Location = new System.Drawing.Point(288, 140);
			this.buttonEliminarHito.Name = "buttonEliminarHito";
			this.buttonEliminarHito.Size = new System.Drawing.Size(130, 39);
			this.buttonEliminarHito.TabIndex = 7;
			this.buttonEliminarHito.Text = "Eliminar hito";
			this.buttonEliminarHito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonEliminarHito.UseVisualStyleBackColor = false;
			this.buttonEliminarHito.Click += new System.EventHandler(this.buttonEliminarHito_Click);
			// 
			// listBoxHitosExistentes
			// 
			this.listBoxHitosExistentes.Location = new System.Drawing.Point(424, 80);
			this.listBoxHitosExistentes.Name = "listBoxHitosExistentes";
			this.listBoxHitosExistentes.Size = new System.Drawing.Size(192, 95);
			this.listBoxHitosExistentes.TabIndex = 3;
			this.listBoxHitosExistentes.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxHitosExistentes_MouseDoubleClick);
			this.listBoxHitosExistentes.SelectedIndexChanged += new System.EventHandler(this.listBoxHitosExistentes_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(432, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 23);
			this.label5.TabIndex = 2;
			this.label5.Text = "Hitos:";
			// 
			// buttonAnadirHito
			// 
			this.buttonAnadirHito.BackColor = System.Drawing.Color.White;
			this.buttonAnadirHito.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonAnadirHito.ForeColor = System.Drawing.Color.Black;
			this.buttonAnadirHito.Image = ((System.Drawing.Image)(resources.GetObject("buttonAnadirHito.Image")));
			this.buttonAnadirHito.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAnadirHito.Location = new System.Drawing.Point(288, 80);
			this.buttonAnadirHito.Name = "buttonAnadirHito";
			this.buttonAnadirHito.Size = new System.Drawing.Size(130, 38);
			this.buttonAnadirHito.TabIndex = 6;
			this.buttonAnadirHito.Text = "Añadir hito    ";
			this.buttonAnadirHito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonAnadirHito.UseVisualStyleBackColor = false;
			this.buttonAnadirHito.Click += new System.EventHandler(this.buttonAnadirHito_Click);
			// 
			// oleDbDataAdapter1
			// 
			this.oleDbDataAdapter1.SelectCommand = this.oleDbSelectCommand1;
			this.oleDbDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																										new System.Data.Common.DataTableMapping("Table", "Subhito", new System.Data.Common.DataColumnMapping[] {
																																																					new System.Data.Common.DataColumnMapping("Nombre", "Nombre"),
																																																					new System.Data.Common.DataColumnMapping("Tipo", "Tipo"),
																																																					new System.Data.Common.DataColumnMapping("Alumno/Grupo", "Alumno/Grupo")})});
			this.oleDbSelectCommand1.CommandText = @"SELECT Subhito.nombre AS Nombre, Subhito.tipo AS Tipo, Subhito.aluGrupo AS [Alumno/Grupo] FROM (Subhito INNER JOIN Hito ON Subhito.id = Hito.id)";
			this.oleDbSelectCommand1.Connection = this.oleDbConnection1;
			this.oleDbConnection1.ConnectionString = resources.GetString("oleDbConnection1.ConnectionString");
			// 
			// FormHitos
			// 
			// Sin escalado automático: con Mono, el escalado y los anclajes descolocan los paneles.
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(936, 542);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gbNuevoHito,
																		  this.gbSubhitos,
																		  this.gbHitos});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormHitos";
			this.Text = "Hitos";
			this.Load += new System.EventHandler(this.FormHitos_Load);
			this.gbHitos.ResumeLayout(false);
			this.gbHitos.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsSubhitos1)).EndInit();
			this.gbSubhitos.ResumeLayout(false);
			this.gbSubhitos.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.gbNuevoHito.ResumeLayout(false);
			this.gbNuevoHito.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void FormHitos_Load(object sender, System.EventArgs e)
		{
			MostrarListaAsignaturas();
			FormatearDatagrid();
		}
		#region intercambiar datos memoria-control
		private void MostrarListaAsignaturas()
		{
			cbAsignaturas.Items.Clear();
			for (int i=0; i<miListaAsigs.NumAsignaturas(); i++)
			{
				cbAsignaturas.Items.Add(miListaAsigs[i].VerNombre());
			}
		}
		

		private void FormatearDatagrid()
		{
			DataGridTableStyle    myTableStyle      = new DataGridTableStyle();
			myTableStyle.MappingName = "Subhito";
			myTableStyle.ReadOnly = true;
			//añadimos a TableStyles la instancia de Datagridtablestyle myTableStyle que acabamos de inicializar 
			dataGrid1.TableStyles.Add(myTableStyle );
			// Widths are in pixels and are set through the style just added to the grid, so these
			// lookups have to run after the Add call.
			dataGrid1.TableStyles["Subhito"].GridColumnStyles["nombre"].Width=150;
			dataGrid1.TableStyles["Subhito"].GridColumnStyles["tipo"].Width=110;
			dataGrid1.TableStyles["Subhito"].GridColumnStyles["Alumno/Grupo"].Width=80;
		}
		#endregion
		
		private void cbAsignaturas_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Looks the asignatura up by the combo text; buttonAnadirHito_Click later checks this
			// result for null and compares its name against the text.
			miAsig= miListaAsigs.BuscarAsignatura(cbAsignaturas.Text);
			LlenarListaHitos();
			gbSubhitos.Visible=false;
		}

		private void BorrarGbSubhitos()
		{
			txtNombreSubhito.Clear();
			rbAlumno.Checked=false;
			rbGrupo.Checked=false;
			rbBoolean.Checked=false;
			rbNumero.Checked=false;
			rbTexto.Checked=false;
		}
		#region LISTA HITOS
		/// <summary>
		/// Rebuilds miListaHitos from the asignatura code every time, so the list box shows
		/// whatever the list object loads rather than a cached copy.
		/// </summary>
		private void LlenarListaHitos()
		{
			listBoxHitosExistentes.Items.Clear();
			int codigoAsig = miAsig.VerCodigo();
			miListaHitos = new ListaHitos(codigoAsig);
			for (int i=0; i<miListaHitos.NumHitos(); i++)
			{
				listBoxHitosExistentes.Items.Add(miListaHitos[i].VerNombre());
			}
		}

		private void buttonAnadirHito_Click(object sender, System.EventArgs e)
		{
			//comprobamos si se ha elegido la asignatura antes de añadir un hito
			if (cbAsignaturas.Text=="")
			{
				MessageBox.Show("Seleccione una asignatura", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				//comprobamos que la asignatura exista
				if (miAsig==null)
				{
					MessageBox.Show("Seleccione una de las asignaturas existentes", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					// The combo box also accepts typed text, and typing does not raise
					// SelectedIndexChanged, so miAsig can belong to an earlier selection; the
					// names must match before adding.
					if(miAsig.VerNombre().Equals(cbAsignaturas.Text))
					{
						//comprobamos que haya escrito algo en el cuadro de texto
						//antes de añadir un nuevo hito
						if(txtNombreHito.Text=="")
						{
							MessageBox.Show("Escriba el nombre del nuevo hito para agregarlo", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						else
						{
							AnadirHito();	
							txtNombreHito.Clear();
							LlenarListaHitos();
						}
					}
					else
					{
						MessageBox.Show("Seleccione una de las asignaturas existentes", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
		}

		private void AnadirHito()
		{
			//primero comprobamos que no haya ningun hito con el mismo nombre
			bool encontrado = false;
			
			int codigoAsig = miAsig.VerCodigo();
			// El hito nuevo no se guarda en miHito, que es el hito con el que trabaja el panel de
			// subhitos.
			Hito nuevoHito = new Hito(txtNombreHito.Text, codigoAsig);
			// The comparison is exact and case-sensitive: with "Parcial" already in the list,
			// "parcial" is not treated as a duplicate. The loop keeps scanning after a match,
			// which leaves the result unchanged.
			for (int i=0; i<miListaHitos.NumHitos(); i++)
			{
				if (nuevoHito.VerNombre()==miListaHitos[i].VerNombre())
				{
					encontrado=true;
				}
			}
			if (!encontrado)
			{
				miListaHitos.AnadirHito(nuevoHito);
			}
			else
			{
				MessageBox.Show("Ya existe un hito con ese nombre", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void buttonEliminarHito_Click(object sender, System.EventArgs e)
		{
			//primero comprobamos que se haya seleccionado un hito
			object o = listBoxHitosExistentes.SelectedItem;
			if (o==null)
			{
				MessageBox.Show("Seleccione el hito que desea eliminar", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				//pedimos confirmacion
				if (MessageBox.Show("¿Está seguro que quiere eliminar este hito? Se perderá toda la información referente a sus subhitos.", "Eliminar hito", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					EliminarHito();
					LlenarListaHitos();
					txtHito.Clear();
					// Empties the grid, because the subhitos shown belonged to the deleted hito.
					dsSubhitos1.Clear();
					// Sin hito no quedan subhitos que borrar ni panel en el que añadirlos
					miListaSubhitos = null;
					gbSubhitos.Visible=false;
				}
			}
		}

		private void EliminarHito()
		{
			// Removes miHito, the hito last loaded through the list box selection handler, rather
			// than re-reading the selected item.
			miListaHitos.EliminarHito(miHito);
		}
		#endregion
		/// <summary>
		/// Refilling the list box clears it, which raises this event with no selection.
		/// </summary>
		private void listBoxHitosExistentes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Al vaciar la lista no queda ningún hito elegido
			if (listBoxHitosExistentes.SelectedItem == null)
				return;
			txtHito.Text=listBoxHitosExistentes.SelectedItem.ToString();
			// Creating the list object and calling LlenarLista prepares miListaSubhitos for the
			// later name lookup in EliminarSubhito; the grid itself is filled separately by the
			// query below.
			miHito = miListaHitos.BuscarHito(txtHito.Text);
			miListaSubhitos = new ListaSubhitos(miHito);
			miListaSubhitos.LlenarLista();
			MostrarListaSubhitos();
		}
		

		#region LISTA SUBHITOS
		private void MostrarListaSubhitos()
		{
			dsSubhitos1.Clear();
			// OleDb binds ? markers by position, not by name, so the parameters below must be
			// added in this order: asignatura code first, then hito name.
			oleDbSelectCommand1.CommandText=("SELECT Subhito.nombre AS Nombre, Subhito.tipo AS Tipo, Subhito.aluGrupo AS [Alumno/Grupo] FROM (Hito INNER JOIN Subhito ON Hito.id = Subhito.idHito) INNER JOIN Plantear ON (Subhito.idHito = Plantear.idHito) AND (Hito.id = Plantear.idHito) WHERE (((Plantear.codigoAsig)= ?) AND ((Hito.nombre)=?));");
			// Without this Clear, each call would append two more parameters to those left from
			// the previous call.
			oleDbSelectCommand1.Parameters.Clear();
			oleDbSelectCommand1.Parameters.AddWithValue("codigoAsig", miAsig.VerCodigo());
			oleDbSelectCommand1.Parameters.AddWithValue("nombre", txtHito.Text);
			// The table mapping renames the result columns to the typed table's columns and fills
			// the Subhito table the grid is bound to.
			oleDbDataAdapter1.Fill(dsSubhitos1,"Subhito");
		}

		private void buttonAnadirSubhito_Click(object sender, System.EventArgs e)
		{
			// txtHito is filled only by choosing a hito in the list and is cleared when a hito is
			// deleted, so an empty value means no hito is chosen.
			if (txtHito.Text=="")
			{
				MessageBox.Show("Seleccione un hito de la lista", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				// Clears the previous entry so the panel opens blank.
				BorrarGbSubhitos();
				gbSubhitos.Visible=true;
			}
		}

		private void buttonGuardar_Click(object sender, System.EventArgs e)
		{
			nombreSubhito = txtNombreSubhito.Text;
			// The two groups of radio buttons sit in separate panels, so at most one button in
			// each group is checked and at most one branch per group runs.
			if (rbNumero.Checked==true)
			{
				tipoSubhito = "Numero";
			}
			if (rbBoolean.Checked==true)
			{
				tipoSubhito = "Verdadero / Falso";
			}
			if (rbTexto.Checked==true)
			{
				tipoSubhito = "Texto";
			}
			if (rbAlumno.Checked==true)
			{
				alumno_grupo =  "alumno";
			}
			if (rbGrupo.Checked==true)
			{
				alumno_grupo = "grupo";
			}
			// Validation reads the Checked states rather than tipoSubhito and alumno_grupo,
			// because those fields still hold values from the previous save.
			if (nombreSubhito=="" || (!(rbAlumno.Checked || rbGrupo.Checked)) || (!(rbNumero.Checked || rbTexto.Checked || rbBoolean.Checked) ))
			{
				MessageBox.Show("Rellene todos los campos", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				AnadirSubhito();
				BorrarGbSubhitos();
				MostrarListaSubhitos();
			}
		}
		
		private void AnadirSubhito()
		{
			bool encontrado=false;
			miSubhito = new Subhito(alumno_grupo, nombreSubhito, tipoSubhito, miHito);
			// Reloads the list before the duplicate check, so the check sees the subhitos stored
			// at this moment. Example: if "Nota" exists, saving "Nota" again shows the error and
			// adds nothing.
			miListaSubhitos = new ListaSubhitos(miHito);
			miListaSubhitos.LlenarLista();
			for (int i=0; i<miListaSubhitos.NumSubhitos(); i++)
			{
				if (miSubhito.VerNombre()==miListaSubhitos[i].VerNombre())
				{
					encontrado=true;
				}
			}
			if (!encontrado)
			{
				miListaSubhitos.AnadirSubhito(miSubhito, miHito);
			}
			else
			{
				MessageBox.Show("Ya existe un subhito con ese nombre", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void buttonCancelar_Click(object sender, System.EventArgs e)
		{
			gbSubhitos.Visible=false;
			BorrarGbSubhitos();
		}

		private void buttonEliminarSubhito_Click(object sender, System.EventArgs e)
		{
			// comprobamos que haya subhitos
			if (miListaSubhitos == null || miListaSubhitos.NumSubhitos().Equals(0))
			{
			}
			else
			{
				EliminarSubhito();
				MostrarListaSubhitos();
			}
		}

		private void EliminarSubhito()
		{
			// Column 0 of the current row is the Nombre column. Because AnadirSubhito rejects
			// duplicate names, the name picks out one subhito of miHito.
			string nombreSubhito = dataGrid1[ dataGrid1.CurrentRowIndex, 0 ].ToString();
			miSubhito = miListaSubhitos.BuscarSubhito(nombreSubhito);
			miListaSubhitos.EliminarSubhito(miSubhito);
		}
		#endregion

		private void listBoxHitosExistentes_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
	

	}
}

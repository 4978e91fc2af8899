/*
 * Edits the subject table and the agenda of one subject, with both halves sharing
 * oleDbConnection1. On the left, the grid is bound to an untyped Asignatura table that adapter1
 * fills and saves with insert, update and delete commands. Saving is followed by a refill and by a
 * new ListaAsignaturas that feeds the agenda combo. On the right, choosing a subject clears the
 * agenda and sets the subject code for new rows; Ver agenda fills the entries between two dates
 * through Agenda.Llenar, and saving goes through Agenda.Modificar and then reloads. Pending grid
 * edits are always ended with TerminarEdicion before data is checked, saved or reloaded.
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
	/// Formulario para gestionar las asignaturas y la agenda de cada asignatura.
	/// </summary>
	public class FormAsignaturas : System.Windows.Forms.Form
	{
		//CONTROLES
		private System.Windows.Forms.GroupBox gbAsignaturas;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.Button buttonGuardar;

		private System.Windows.Forms.GroupBox gbAgenda;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbAsignaturas;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.Button buttonVerAgenda;
		private System.Windows.Forms.DataGrid dataGrid2;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		private System.Windows.Forms.Button buttonGuardarAgenda;

		/// <summary>
		/// Untyped set built in InitializeComponent; its tipo, curso and creditos columns carry
		/// defaults so new rows are never null there.
		/// </summary>
		private System.Data.DataSet dsAsignaturas1;
		private System.Data.DataTable dataTable1;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn3;
		private System.Data.DataColumn dataColumn4;
		private System.Data.DataColumn dataColumn5;
		private dsAgenda dsAgenda1;

		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter2;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand2;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand2;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand2;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand2;

		//OBJETOS PARA TRABAJAR
		private ListaAsignaturas miListaAsigs;
		/// <summary>
		/// Null until a subject is chosen in the agenda combo; both agenda buttons check it.
		/// </summary>
		private Asignatura miAsig;
		/// <summary>
		/// One Agenda object is reused for every agenda fill and save.
		/// </summary>
		private Agenda miAgenda;

		private System.ComponentModel.Container components = null;

		public FormAsignaturas()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
			// La base de datos es siempre bd1.mdb en la carpeta del programa.
			oleDbConnection1.ConnectionString=new conexion().conn().ConnectionString;
			miListaAsigs = new ListaAsignaturas();
			miAgenda = new Agenda();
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
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dsAsignaturas1 = new System.Data.DataSet();
			this.dataTable1 = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.dataColumn5 = new System.Data.DataColumn();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.buttonGuardar = new System.Windows.Forms.Button();
			this.gbAgenda = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbAsignaturas = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.buttonVerAgenda = new System.Windows.Forms.Button();
			this.dataGrid2 = new System.Windows.Forms.DataGrid();
			this.dsAgenda1 = new dsAgenda();
			this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.buttonGuardarAgenda = new System.Windows.Forms.Button();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbDataAdapter2 = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbSelectCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbDeleteCommand2 = new System.Data.OleDb.OleDbCommand();
			this.gbAsignaturas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAsignaturas1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
			this.gbAgenda.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAgenda1)).BeginInit();
			this.SuspendLayout();
			// 
			// gbAsignaturas
			// 
			this.gbAsignaturas.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbAsignaturas.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.dataGrid1,
																						this.buttonGuardar});
			this.gbAsignaturas.ForeColor = System.Drawing.Color.White;
			this.gbAsignaturas.Location = new System.Drawing.Point(24, 24);
			this.gbAsignaturas.Name = "gbAsignaturas";
			this.gbAsignaturas.Size = new System.Drawing.Size(456, 496);
			this.gbAsignaturas.TabIndex = 0;
			this.gbAsignaturas.TabStop = false;
			this.gbAsignaturas.Text = "Asignaturas";
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid1.CaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid1.DataMember = "";
			this.dataGrid1.DataSource = this.dataTable1;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(16, 32);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(424, 384);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle1});
			this.dataGrid1.Enter += new System.EventHandler(this.dataGrid1_Enter);
			// 
			// dsAsignaturas1
			// 
			this.dsAsignaturas1.DataSetName = "dsAsignaturas";
			this.dsAsignaturas1.Locale = new System.Globalization.CultureInfo("es-ES");
			this.dsAsignaturas1.Tables.AddRange(new System.Data.DataTable[] {
																				this.dataTable1});
			// 
			// dataTable1
			// 
			this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
																			  this.dataColumn1,
																			  this.dataColumn2,
																			  this.dataColumn3,
																			  this.dataColumn4,
																			  this.dataColumn5});
			this.dataTable1.TableName = "Asignatura";
			// 
			// dataColumn1
			// 
			this.dataColumn1.ColumnName = "codigo";
			this.dataColumn1.DataType = typeof(int);
			// 
			// dataColumn2
			// 
			this.dataColumn2.ColumnName = "nombre";
			// 
			// dataColumn3
			// 
			// ListaAsignaturas lee tipo, curso y creditos sin admitir nulos: una asignatura nueva
			// los lleva vacíos o a cero si no se escriben.
			this.dataColumn3.ColumnName = "tipo";
			this.dataColumn3.DefaultValue = "";
			// 
			// dataColumn4
			// 
			this.dataColumn4.ColumnName = "curso";
			this.dataColumn4.DataType = typeof(int);
			this.dataColumn4.DefaultValue = 0;
			// 
			// dataColumn5
			// 
			this.dataColumn5.ColumnName = "creditos";
			this.dataColumn5.DataType = typeof(double);
			this.dataColumn5.DefaultValue = 0D;
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn1,
																												  this.dataGridTextBoxColumn2,
																												  this.dataGridTextBoxColumn3,
																												  this.dataGridTextBoxColumn4,
																												  this.dataGridTextBoxColumn5});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "Asignatura";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Código";
			this.dataGridTextBoxColumn1.MappingName = "codigo";
			this.dataGridTextBoxColumn1.Width = 60;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Nombre";
			this.dataGridTextBoxColumn2.MappingName = "nombre";
			this.dataGridTextBoxColumn2.Width = 140;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Tipo";
			this.dataGridTextBoxColumn3.MappingName = "tipo";
			this.dataGridTextBoxColumn3.Width = 80;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "Curso";
			this.dataGridTextBoxColumn4.MappingName = "curso";
			this.dataGridTextBoxColumn4.Width = 50;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Format = "";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "Créditos";
			this.dataGridTextBoxColumn5.MappingName = "creditos";
			this.dataGridTextBoxColumn5.Width = 55;
			// 
			// buttonGuardar
			// 
			this.buttonGuardar.BackColor = System.Drawing.Color.White;
			this.buttonGuardar.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonGuardar.ForeColor = System.Drawing.Color.Black;
			this.buttonGuardar.Location = new System.Drawing.Point(163, 432);
			this.buttonGuardar.Name = "buttonGuardar";
			this.buttonGuardar.Size = new System.Drawing.Size(130, 40);
			this.buttonGuardar.TabIndex = 1;
			this.buttonGuardar.Text = "Guardar";
			this.buttonGuardar.UseVisualStyleBackColor = false;
			this.buttonGuardar.Click += new System.EventHandler(this.buttonGuardar_Click);
			// 
			// gbAgenda
			// 
			this.gbAgenda.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbAgenda.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.label1,
																				   this.cbAsignaturas,
																				   this.label2,
																				   this.dateTimePicker1,
																				   this.label3,
																				   this.dateTimePicker2,
																				   this.buttonVerAgenda,
																				   this.dataGrid2,
																				   this.buttonGuardarAgenda});
			this.gbAgenda.ForeColor = System.Drawing.Color.White;
			this.gbAgenda.Location = new System.Drawing.Point(496, 24);
			this.gbAgenda.Name = "gbAgenda";
			this.gbAgenda.Size = new System.Drawing.Size(416, 496);
			this.gbAgenda.TabIndex = 1;
			this.gbAgenda.TabStop = false;
			this.gbAgenda.Text = "Agenda";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Asignatura:";
			// 
			// cbAsignaturas
			// 
			this.cbAsignaturas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAsignaturas.Location = new System.Drawing.Point(96, 32);
			this.cbAsignaturas.Name = "cbAsignaturas";
			this.cbAsignaturas.Size = new System.Drawing.Size(248, 21);
			this.cbAsignaturas.TabIndex = 1;
			this.cbAsignaturas.SelectedIndexChanged += new System.EventHandler(this.cbAsignaturas_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Desde:";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(96, 72);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(112, 20);
			this.dateTimePicker1.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "Hasta:";
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker2.Location = new System.Drawing.Point(96, 104);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(112, 20);
			this.dateTimePicker2.TabIndex = 5;
			// 
			// buttonVerAgenda
			// 
			this.buttonVerAgenda.BackColor = System.Drawing.Color.White;
			this.buttonVerAgenda.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonVerAgenda.ForeColor = System.Drawing.Color.Black;
			this.buttonVerAgenda.Location = new System.Drawing.Point(248, 80);
			this.buttonVerAgenda.Name = "buttonVerAgenda";
			this.buttonVerAgenda.Size = new System.Drawing.Size(130, 40);
			this.buttonVerAgenda.TabIndex = 6;
			this.buttonVerAgenda.Text = "Ver agenda";
			this.buttonVerAgenda.UseVisualStyleBackColor = false;
			this.buttonVerAgenda.Click += new System.EventHandler(this.buttonVerAgenda_Click);
			// 
			// dataGrid2
			// 
			this.dataGrid2.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid2.CaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid2.DataMember = "";
			this.dataGrid2.DataSource = this.dsAgenda1.Agenda;
			this.dataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid2.Location = new System.Drawing.Point(16, 144);
			this.dataGrid2.Name = "dataGrid2";
			this.dataGrid2.Size = new System.Drawing.Size(384, 272);
			this.dataGrid2.TabIndex = 7;
			this.dataGrid2.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle2});
			this.dataGrid2.Enter += new System.EventHandler(this.dataGrid2_Enter);
			// 
			// dsAgenda1
			// 
			this.dsAgenda1.DataSetName = "dsAgenda";
			this.dsAgenda1.Locale = new System.Globalization.CultureInfo("es-ES");
			// 
			// dataGridTableStyle2
			// 
			this.dataGridTableStyle2.DataGrid = this.dataGrid2;
			this.dataGridTableStyle2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn6,
																												  this.dataGridTextBoxColumn7,
																												  this.dataGridTextBoxColumn8});
			this.dataGridTableStyle2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle2.MappingName = "Agenda";
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Format = "d";
			this.dataGridTextBoxColumn6.FormatInfo = null;
			this.dataGridTextBoxColumn6.HeaderText = "Fecha";
			this.dataGridTextBoxColumn6.MappingName = "fecha";
			this.dataGridTextBoxColumn6.Width = 80;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Format = "";
			this.dataGridTextBoxColumn7.FormatInfo = null;
			this.dataGridTextBoxColumn7.HeaderText = "Hora";
			this.dataGridTextBoxColumn7.MappingName = "hora";
			this.dataGridTextBoxColumn7.Width = 60;
			// 
			// dataGridTextBoxColumn8
			// 
			this.dataGridTextBoxColumn8.Format = "";
			this.dataGridTextBoxColumn8.FormatInfo = null;
			this.dataGridTextBoxColumn8.HeaderText = "Descripción";
			this.dataGridTextBoxColumn8.MappingName = "descripcion";
			this.dataGridTextBoxColumn8.Width = 190;
			// 
			// buttonGuardarAgenda
			// 
			this.buttonGuardarAgenda.BackColor = System.Drawing.Color.White;
			this.buttonGuardarAgenda.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonGuardarAgenda.ForeColor = System.Drawing.Color.Black;
			this.buttonGuardarAgenda.Location = new System.Drawing.Point(133, 432);
			this.buttonGuardarAgenda.Name = "buttonGuardarAgenda";
			this.buttonGuardarAgenda.Size = new System.Drawing.Size(150, 40);
			this.buttonGuardarAgenda.TabIndex = 8;
			this.buttonGuardarAgenda.Text = "Guardar agenda";
			this.buttonGuardarAgenda.UseVisualStyleBackColor = false;
			this.buttonGuardarAgenda.Click += new System.EventHandler(this.buttonGuardarAgenda_Click);
			// 
			// oleDbDataAdapter1
			// 
			this.oleDbDataAdapter1.DeleteCommand = this.oleDbDeleteCommand1;
			this.oleDbDataAdapter1.InsertCommand = this.oleDbInsertCommand1;
			this.oleDbDataAdapter1.SelectCommand = this.oleDbSelectCommand1;
			this.oleDbDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																										new System.Data.Common.DataTableMapping("Table", "Asignatura", new System.Data.Common.DataColumnMapping[] {
																																																					   new System.Data.Common.DataColumnMapping("codigo", "codigo"),
																																																					   new System.Data.Common.DataColumnMapping("nombre", "nombre"),
																																																					   new System.Data.Common.DataColumnMapping("tipo", "tipo"),
																																																					   new System.Data.Common.DataColumnMapping("curso", "curso"),
																																																					   new System.Data.Common.DataColumnMapping("creditos", "creditos")})});
			this.oleDbDataAdapter1.UpdateCommand = this.oleDbUpdateCommand1;
			// 
			// oleDbSelectCommand1
			// 
			this.oleDbSelectCommand1.CommandText = "SELECT codigo, nombre, tipo, curso, creditos FROM Asignatura";
			this.oleDbSelectCommand1.Connection = this.oleDbConnection1;
			// 
			// oleDbInsertCommand1
			// 
			this.oleDbInsertCommand1.CommandText = "INSERT INTO Asignatura(codigo, nombre, tipo, curso, creditos) VALUES (?, ?, ?, ?, ?)";
			this.oleDbInsertCommand1.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("codigo", System.Data.OleDb.OleDbType.Integer, 0, "codigo"),
																									 new System.Data.OleDb.OleDbParameter("nombre", System.Data.OleDb.OleDbType.VarWChar, 50, "nombre"),
																									 new System.Data.OleDb.OleDbParameter("tipo", System.Data.OleDb.OleDbType.VarWChar, 50, "tipo"),
																									 new System.Data.OleDb.OleDbParameter("curso", System.Data.OleDb.OleDbType.Integer, 0, "curso"),
																									 new System.Data.OleDb.OleDbParameter("creditos", System.Data.OleDb.OleDbType.Double, 0, "creditos")});
			// 
			// oleDbUpdateCommand1
			// 
			this.oleDbUpdateCommand1.CommandText = "UPDATE Asignatura SET codigo = ?, nombre = ?, tipo = ?, curso = ?, creditos = ? WHERE (codigo = ?)";
			this.oleDbUpdateCommand1.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("codigo", System.Data.OleDb.OleDbType.Integer, 0, "codigo"),
																									 new System.Data.OleDb.OleDbParameter("nombre", System.Data.OleDb.OleDbType.VarWChar, 50, "nombre"),
																									 new System.Data.OleDb.OleDbParameter("tipo", System.Data.OleDb.OleDbType.VarWChar, 50, "tipo"),
																									 new System.Data.OleDb.OleDbParameter("curso", System.Data.OleDb.OleDbType.Integer, 0, "curso"),
																									 new System.Data.OleDb.OleDbParameter("creditos", System.Data.OleDb.OleDbType.Double, 0, "creditos"),
																									 new System.Data.OleDb.OleDbParameter("Original_codigo", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "codigo", System.Data.DataRowVersion.Original, null)});
			// 
			// oleDbDeleteCommand1
			// 
			this.oleDbDeleteCommand1.CommandText = "DELETE FROM Asignatura WHERE (codigo = ?)";
			this.oleDbDeleteCommand1.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("Original_codigo", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "codigo", System.Data.DataRowVersion.Original, null)});
			// 
			// oleDbDataAdapter2
			// 
			this.oleDbDataAdapter2.DeleteCommand = this.oleDbDeleteCommand2;
			this.oleDbDataAdapter2.InsertCommand = this.oleDbInsertCommand2;
			this.oleDbDataAdapter2.SelectCommand = this.oleDbSelectCommand2;
			this.oleDbDataAdapter2.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																										new System.Data.Common.DataTableMapping("Table", "Agenda", new System.Data.Common.DataColumnMapping[] {
																																																				   new System.Data.Common.DataColumnMapping("id", "id"),
																																																				   new System.Data.Common.DataColumnMapping("codigoAsig", "codigoAsig"),
																																																				   new System.Data.Common.DataColumnMapping("fecha", "fecha"),
																																																				   new System.Data.Common.DataColumnMapping("hora", "hora"),
																																																				   new System.Data.Common.DataColumnMapping("descripcion", "descripcion")})});
			this.oleDbDataAdapter2.UpdateCommand = this.oleDbUpdateCommand2;
			// 
			// oleDbSelectCommand2
			// 
			this.oleDbSelectCommand2.CommandText = "SELECT id, codigoAsig, fecha, hora, descripcion FROM Agenda";
			this.oleDbSelectCommand2.Connection = this.oleDbConnection1;
			// 
			// oleDbInsertCommand2
			// 
			// El id no se inserta: la base de datos le da uno nuevo.
			this.oleDbInsertCommand2.CommandText = "INSERT INTO Agenda(codigoAsig, fecha, hora, descripcion) VALUES (?, ?, ?, ?)";
			this.oleDbInsertCommand2.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand2.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("codigoAsig", System.Data.OleDb.OleDbType.Integer, 0, "codigoAsig"),
																									 new System.Data.OleDb.OleDbParameter("fecha", System.Data.OleDb.OleDbType.Date, 0, "fecha"),
																									 new System.Data.OleDb.OleDbParameter("hora", System.Data.OleDb.OleDbType.VarWChar, 50, "hora"),
																									 new System.Data.OleDb.OleDbParameter("descripcion", System.Data.OleDb.OleDbType.VarWChar, 255, "descripcion")});
			// 
			// oleDbUpdateCommand2
			// 
			this.oleDbUpdateCommand2.CommandText = "UPDATE Agenda SET codigoAsig = ?, fecha = ?, hora = ?, descripcion = ? WHERE (id = ?)";
			this.oleDbUpdateCommand2.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand2.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("codigoAsig", System.Data.OleDb.OleDbType.Integer, 0, "codigoAsig"),
																									 new System.Data.OleDb.OleDbParameter("fecha", System.Data.OleDb.OleDbType.Date, 0, "fecha"),
																									 new System.Data.OleDb.OleDbParameter("hora", System.Data.OleDb.OleDbType.VarWChar, 50, "hora"),
																									 new System.Data.OleDb.OleDbParameter("descripcion", System.Data.OleDb.OleDbType.VarWChar, 255, "descripcion"),
																									 new System.Data.OleDb.OleDbParameter("Original_id", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "id", System.Data.DataRowVersion.Original, null)});
			// 
			// oleDbDeleteCommand2
			// 
			this.oleDbDeleteCommand2.CommandText = "DELETE FROM Agenda WHERE (id = ?)";
			this.oleDbDeleteCommand2.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand2.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("Original_id", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "id", System.Data.DataRowVersion.Original, null)});
			// 
			// FormAsignaturas
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(936, 542);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gbAgenda,
																		  this.gbAsignaturas});
			this.Name = "FormAsignaturas";
			this.Text = "Asignaturas";
			this.Load += new System.EventHandler(this.FormAsignaturas_Load);
			this.gbAsignaturas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAsignaturas1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
			this.gbAgenda.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAgenda1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void FormAsignaturas_Load(object sender, System.EventArgs e)
		{
			// The subject grid is filled before the combo is built.
			LlenarAsignaturas();
			MostrarListaAsignaturas();
		}

		// termina la edición de la celda y la fila actuales del grid, para que lo escrito llegue a
		// la tabla; los cuadros de texto de las columnas quedan sin edición pendiente, porque si no
		// el grid escribe su texto en la fila actual cuando la tabla se vuelve a llenar
		private void TerminarEdicion(DataGrid grid)
		{
			// Each grid has exactly one table style, added in InitializeComponent, so index 0 is
			// it.
			GridColumnStylesCollection columnas = grid.TableStyles[0].GridColumnStyles;
			// Passing false commits the cell's text instead of discarding it.
			grid.EndEdit(columnas[grid.CurrentCell.ColumnNumber], grid.CurrentCell.RowNumber, false);
			// Using the grid's own DataSource and DataMember yields the same currency manager the
			// grid uses, so the row being edited is the one that is ended.
			this.BindingContext[grid.DataSource, grid.DataMember].EndCurrentEdit();
			// Every column style in both grids is a DataGridTextBoxColumn; a column of another
			// kind would make this cast throw.
			foreach (DataGridTextBoxColumn columna in columnas)
			{
				((DataGridTextBox)columna.TextBox).IsInEditOrNavigateMode = true;
			}
		}

		// con la tabla vacía, el grid empieza a editar al recibir el foco una fila que todavía no
		// existe, y se pierde lo escrito en la primera celda: antes se le hace crear la fila nueva
		private void CrearFilaNueva(DataGrid grid)
		{
			// Nothing happens once the bound list has rows or before the grid has a window.
			if (grid.IsHandleCreated && this.BindingContext[grid.DataSource, grid.DataMember].Count == 0)
			{
				grid.CurrentCell = new DataGridCell(0, 0);
			}
		}

		private void dataGrid1_Enter(object sender, System.EventArgs e)
		{
			CrearFilaNueva(dataGrid1);
		}

		private void dataGrid2_Enter(object sender, System.EventArgs e)
		{
			CrearFilaNueva(dataGrid2);
		}

		#region ASIGNATURAS
		private void LlenarAsignaturas()
		{
			// Fill añade filas, así que primero se vacía la tabla
			dsAsignaturas1.Clear();
			oleDbDataAdapter1.Fill(dsAsignaturas1, "Asignatura");
		}

		private void buttonGuardar_Click(object sender, System.EventArgs e)
		{
			// Pending cell text must reach the row before the rows are checked.
			TerminarEdicion(dataGrid1);
			if (!AsignaturasCompletas())
			{
				MessageBox.Show("Todas las asignaturas deben tener código y nombre", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				// On failure nothing is reloaded, so the rows not yet saved keep their pending
				// changes for another try.
				if (GuardarAsignaturas())
				{
					LlenarAsignaturas();
					// la lista de asignaturas de la agenda se vuelve a leer con los cambios
					miListaAsigs = new ListaAsignaturas();
					MostrarListaAsignaturas();
				}
			}
		}

		// comprueba que las asignaturas nuevas o modificadas tengan código y nombre
		private bool AsignaturasCompletas()
		{
			foreach (DataRow fila in dsAsignaturas1.Tables["Asignatura"].Rows)
			{
				// Deleted rows are skipped, because reading their fields would throw, and
				// unchanged rows already came from the database.
				if (fila.RowState == DataRowState.Added || fila.RowState == DataRowState.Modified)
				{
					// A new row with code 7 and an empty name makes this return false, so nothing
					// is saved.
					if (fila["codigo"] == DBNull.Value || fila["nombre"] == DBNull.Value || fila["nombre"].ToString() == "")
					{
						return false;
					}
				}
			}
			return true;
		}

		// guarda las filas añadidas, modificadas y borradas con los comandos del adaptador
		private bool GuardarAsignaturas()
		{
			bool guardado = false;
			try
			{
				// Each row is sent by its state, and the Original_codigo parameters read the
				// original version. If a code is changed from 5 to 8, the update sets codigo = 8
				// where codigo = 5.
				oleDbDataAdapter1.Update(dsAsignaturas1, "Asignatura");
				guardado = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("No se han podido guardar las asignaturas: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Closes the shared connection if it was left open, so later fills and saves begin
				// from a closed connection.
				if (oleDbConnection1.State == ConnectionState.Open) oleDbConnection1.Close();
			}
			return guardado;
		}
		#endregion

		#region AGENDA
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
			miAsig = miListaAsigs.BuscarAsignatura(cbAsignaturas.Text);
			// The Clear below throws away agenda changes that were not saved.
			TerminarEdicion(dataGrid2);
			// la agenda mostrada es siempre la de la asignatura elegida
			dsAgenda1.Clear();
			if (miAsig != null)
			{
				// las entradas nuevas del grid pertenecen a la asignatura elegida
				dsAgenda1.Agenda.Columns["codigoAsig"].DefaultValue = miAsig.VerCodigo();
			}
		}

		private void buttonVerAgenda_Click(object sender, System.EventArgs e)
		{
			if (miAsig == null)
			{
				MessageBox.Show("Seleccione una asignatura", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				TerminarEdicion(dataGrid2);
				VerAgenda();
			}
		}

		// muestra las entradas de la asignatura desde la primera fecha hasta la última, ambas incluidas
		private void VerAgenda()
		{
			// Both dates are passed as text with a four-digit year, month and day separated by
			// dashes; the time part of the pickers is dropped.
			miAgenda.Llenar(oleDbDataAdapter2, oleDbSelectCommand2, dsAgenda1, miAsig.VerCodigo(), dateTimePicker1.Value.ToString("yyyy-MM-dd"), dateTimePicker2.Value.ToString("yyyy-MM-dd"));
		}

		private void buttonGuardarAgenda_Click(object sender, System.EventArgs e)
		{
			if (miAsig == null)
			{
				MessageBox.Show("Seleccione una asignatura", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				TerminarEdicion(dataGrid2);
				try
				{
					// The adapter's insert leaves id to the database, and its update and delete
					// find each row by its original id.
					miAgenda.Modificar(oleDbDataAdapter2, dsAgenda1);
					// se vuelve a leer la agenda para ver lo que ha quedado guardado
					VerAgenda();
				}
				catch (Exception ex)
				{
					MessageBox.Show("No se ha podido guardar la agenda: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					// Closes the shared connection if the save left it open.
					if (oleDbConnection1.State == ConnectionState.Open) oleDbConnection1.Close();
				}
			}
		}
		#endregion
	}
}

/*
 * Enrols students in a subject and edits the enrolled students of the chosen subject. Subjects
 * come from ListaAsignaturas and fill a combo by name. Choosing one resolves it back to an
 * Asignatura and builds a ListaAlumnos for its code. The grid is then refilled through the
 * adapter, whose single select parameter is that code. The Matricular button and the save button
 * both need that selection first; saving hands the adapter and the grid's dataset to
 * ListaAlumnos.Actualizar, whose adapter has only select and update commands.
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
	/// Formulario para gestionar los datos de los alumnos: matricularlos en una asignatura y
	/// modificar su nombre y sus observaciones.
	/// </summary>
	public class FormAlumnos : System.Windows.Forms.Form
	{
		//CONTROLES
		private System.Windows.Forms.GroupBox gbAsignaturas;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbAsignaturas;
		private System.Windows.Forms.GroupBox gbMatricular;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtDni;
		private System.Windows.Forms.TextBox txtNombre;
		private System.Windows.Forms.TextBox txtObservaciones;
		private System.Windows.Forms.Button buttonMatricular;
		private System.Windows.Forms.GroupBox gbAlumnos;
		private System.Windows.Forms.Button buttonGuardar;

		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private dsAlumnoPorAsignatura dsAlumnoPorAsignatura1;

		//OBJETOS PARA TRABAJAR
		private Alumno miAlumno;
		/// <summary>
		/// Stays null until a subject is chosen, which is what the save button checks.
		/// </summary>
		private ListaAlumnos miListaAlumnos;
		private ListaAsignaturas miListaAsigs;
		/// <summary>
		/// Null until a subject is chosen; the Matricular button refuses to work while it is null.
		/// </summary>
		private Asignatura miAsig;

		private System.ComponentModel.Container components = null;

		public FormAlumnos()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
			// La base de datos es siempre bd1.mdb en la carpeta del programa
			oleDbConnection1.ConnectionString=new conexion().conn().ConnectionString;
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
			this.gbMatricular = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDni = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtNombre = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtObservaciones = new System.Windows.Forms.TextBox();
			this.buttonMatricular = new System.Windows.Forms.Button();
			this.gbAlumnos = new System.Windows.Forms.GroupBox();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dsAlumnoPorAsignatura1 = new dsAlumnoPorAsignatura();
			this.buttonGuardar = new System.Windows.Forms.Button();
			this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.gbAsignaturas.SuspendLayout();
			this.gbMatricular.SuspendLayout();
			this.gbAlumnos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAlumnoPorAsignatura1)).BeginInit();
			this.SuspendLayout();
			// 
			// gbAsignaturas
			// 
			this.gbAsignaturas.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.gbAsignaturas.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbAsignaturas.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.label1,
																						this.cbAsignaturas});
			this.gbAsignaturas.ForeColor = System.Drawing.Color.White;
			this.gbAsignaturas.Location = new System.Drawing.Point(24, 24);
			this.gbAsignaturas.Name = "gbAsignaturas";
			this.gbAsignaturas.Size = new System.Drawing.Size(432, 80);
			this.gbAsignaturas.TabIndex = 0;
			this.gbAsignaturas.TabStop = false;
			this.gbAsignaturas.Text = "Asignatura";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Asignaturas:";
			// 
			// cbAsignaturas
			// 
			this.cbAsignaturas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAsignaturas.Location = new System.Drawing.Point(104, 36);
			this.cbAsignaturas.Name = "cbAsignaturas";
			this.cbAsignaturas.Size = new System.Drawing.Size(248, 21);
			this.cbAsignaturas.TabIndex = 1;
			this.cbAsignaturas.SelectedIndexChanged += new System.EventHandler(this.cbAsignaturas_SelectedIndexChanged);
			// 
			// gbMatricular
			// 
			this.gbMatricular.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.gbMatricular.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbMatricular.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.label2,
																					   this.txtDni,
																					   this.label3,
																					   this.txtNombre,
																					   this.label4,
																					   this.txtObservaciones,
																					   this.buttonMatricular});
			this.gbMatricular.ForeColor = System.Drawing.Color.White;
			this.gbMatricular.Location = new System.Drawing.Point(24, 128);
			this.gbMatricular.Name = "gbMatricular";
			this.gbMatricular.Size = new System.Drawing.Size(432, 296);
			this.gbMatricular.TabIndex = 1;
			this.gbMatricular.TabStop = false;
			this.gbMatricular.Text = "Matricular alumno";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "DNI:";
			// 
			// txtDni
			// 
			this.txtDni.Location = new System.Drawing.Point(128, 40);
			this.txtDni.Name = "txtDni";
			this.txtDni.Size = new System.Drawing.Size(120, 20);
			this.txtDni.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "Nombre:";
			// 
			// txtNombre
			// 
			this.txtNombre.Location = new System.Drawing.Point(128, 80);
			this.txtNombre.Name = "txtNombre";
			this.txtNombre.Size = new System.Drawing.Size(272, 20);
			this.txtNombre.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 120);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 23);
			this.label4.TabIndex = 4;
			this.label4.Text = "Observaciones:";
			// 
			// txtObservaciones
			// 
			this.txtObservaciones.Location = new System.Drawing.Point(128, 120);
			this.txtObservaciones.Multiline = true;
			this.txtObservaciones.Name = "txtObservaciones";
			this.txtObservaciones.Size = new System.Drawing.Size(272, 96);
			this.txtObservaciones.TabIndex = 5;
			// 
			// buttonMatricular
			// 
			this.buttonMatricular.BackColor = System.Drawing.Color.White;
			this.buttonMatricular.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonMatricular.ForeColor = System.Drawing.Color.Black;
			this.buttonMatricular.Location = new System.Drawing.Point(150, 236);
			this.buttonMatricular.Name = "buttonMatricular";
			this.buttonMatricular.Size = new System.Drawing.Size(130, 40);
			this.buttonMatricular.TabIndex = 6;
			this.buttonMatricular.Text = "Matricular";
			this.buttonMatricular.UseVisualStyleBackColor = false;
			this.buttonMatricular.Click += new System.EventHandler(this.buttonMatricular_Click);
			// 
			// gbAlumnos
			// 
			this.gbAlumnos.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.gbAlumnos.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbAlumnos.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.dataGrid1,
																					this.buttonGuardar});
			this.gbAlumnos.ForeColor = System.Drawing.Color.White;
			this.gbAlumnos.Location = new System.Drawing.Point(480, 24);
			this.gbAlumnos.Name = "gbAlumnos";
			this.gbAlumnos.Size = new System.Drawing.Size(432, 400);
			this.gbAlumnos.TabIndex = 2;
			this.gbAlumnos.TabStop = false;
			this.gbAlumnos.Text = "Alumnos matriculados";
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid1.CaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid1.DataMember = "";
			this.dataGrid1.DataSource = this.dsAlumnoPorAsignatura1.Alumno;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(24, 32);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.PreferredColumnWidth = 110;
			this.dataGrid1.Size = new System.Drawing.Size(384, 296);
			this.dataGrid1.TabIndex = 0;
			// 
			// dsAlumnoPorAsignatura1
			// 
			this.dsAlumnoPorAsignatura1.DataSetName = "dsAlumnoPorAsignatura";
			this.dsAlumnoPorAsignatura1.Locale = new System.Globalization.CultureInfo("es-ES");
			this.dsAlumnoPorAsignatura1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// buttonGuardar
			// 
			this.buttonGuardar.BackColor = System.Drawing.Color.White;
			this.buttonGuardar.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonGuardar.ForeColor = System.Drawing.Color.Black;
			this.buttonGuardar.Location = new System.Drawing.Point(141, 340);
			this.buttonGuardar.Name = "buttonGuardar";
			this.buttonGuardar.Size = new System.Drawing.Size(150, 40);
			this.buttonGuardar.TabIndex = 1;
			this.buttonGuardar.Text = "Guardar cambios";
			this.buttonGuardar.UseVisualStyleBackColor = false;
			this.buttonGuardar.Click += new System.EventHandler(this.buttonGuardar_Click);
			// 
			// oleDbDataAdapter1
			// 
			this.oleDbDataAdapter1.SelectCommand = this.oleDbSelectCommand1;
			this.oleDbDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																										new System.Data.Common.DataTableMapping("Table", "Alumno", new System.Data.Common.DataColumnMapping[] {
																																																				   new System.Data.Common.DataColumnMapping("dni", "dni"),
																																																				   new System.Data.Common.DataColumnMapping("nombre", "nombre"),
																																																				   new System.Data.Common.DataColumnMapping("observaciones", "observaciones")})});
			this.oleDbDataAdapter1.UpdateCommand = this.oleDbUpdateCommand1;
			// 
			// oleDbSelectCommand1
			// 
			this.oleDbSelectCommand1.CommandText = "SELECT Alumno.dni, Alumno.nombre, Alumno.observaciones FROM Alumno INNER JOIN Mat" +
				"ricular ON Alumno.dni = Matricular.dni WHERE (((Matricular.codigo_asig)=?))";
			this.oleDbSelectCommand1.Connection = this.oleDbConnection1;
			this.oleDbSelectCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("codigo_asig", System.Data.OleDb.OleDbType.Integer, 0, "codigo_asig")});
			// 
			// oleDbUpdateCommand1
			// 
			this.oleDbUpdateCommand1.CommandText = "UPDATE Alumno SET nombre = ?, observaciones = ? WHERE (dni = ?)";
			this.oleDbUpdateCommand1.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
																									 new System.Data.OleDb.OleDbParameter("nombre", System.Data.OleDb.OleDbType.VarWChar, 30, "nombre"),
																									 new System.Data.OleDb.OleDbParameter("observaciones", System.Data.OleDb.OleDbType.VarWChar, 0, "observaciones"),
																									 new System.Data.OleDb.OleDbParameter("Original_dni", System.Data.OleDb.OleDbType.VarWChar, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "dni", System.Data.DataRowVersion.Original, null)});
			// 
			// FormAlumnos
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(936, 448);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gbAlumnos,
																		  this.gbMatricular,
																		  this.gbAsignaturas});
			this.Name = "FormAlumnos";
			this.Text = "Alumnos";
			this.Load += new System.EventHandler(this.FormAlumnos_Load);
			this.gbAsignaturas.ResumeLayout(false);
			this.gbMatricular.ResumeLayout(false);
			this.gbMatricular.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAlumnoPorAsignatura1)).EndInit();
			this.gbAlumnos.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormAlumnos_Load(object sender, System.EventArgs e)
		{
			// Only the combo is filled here; the grid stays empty until a subject is chosen.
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
			// Adding a style whose MappingName is the bound table makes the grid create one column
			// style per column, which the next lines look up by column name.
			DataGridTableStyle myTableStyle = new DataGridTableStyle();
			// MappingName es el nombre de la tabla que se llena ("Alumno")
			myTableStyle.MappingName = "Alumno";
			dataGrid1.TableStyles.Add(myTableStyle);
			// El dni identifica al alumno al guardar, así que no se puede cambiar en la tabla
			dataGrid1.TableStyles["Alumno"].GridColumnStyles["dni"].ReadOnly=true;
			dataGrid1.TableStyles["Alumno"].GridColumnStyles["dni"].Width=80;
			dataGrid1.TableStyles["Alumno"].GridColumnStyles["nombre"].Width=120;
			dataGrid1.TableStyles["Alumno"].GridColumnStyles["observaciones"].Width=160;
		}

		private void MostrarListaAlumnos()
		{
			// Fill añade filas, así que primero se vacía la tabla
			dsAlumnoPorAsignatura1.Clear();
			// The select has one ? parameter; with code 3 it returns only the students that have a
			// Matricular row for subject 3.
			oleDbSelectCommand1.Parameters[0].Value = miAsig.VerCodigo();
			oleDbDataAdapter1.Fill(dsAlumnoPorAsignatura1,"Alumno");
		}

		private void BorrarDatosAlumno()
		{
			txtDni.Clear();
			txtNombre.Clear();
			txtObservaciones.Clear();
		}
		#endregion

		private void cbAsignaturas_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo holds only names, so the subject is found again by its visible text.
			miAsig = miListaAsigs.BuscarAsignatura(cbAsignaturas.Text);
			// La lista de alumnos se vuelve a leer con el código de la asignatura elegida
			miListaAlumnos = new ListaAlumnos(miAsig.VerCodigo());
			MostrarListaAlumnos();
		}

		private void buttonMatricular_Click(object sender, System.EventArgs e)
		{
			//comprobamos si se ha elegido la asignatura antes de matricular
			if (miAsig==null)
			{
				MessageBox.Show("Seleccione una asignatura", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				//comprobamos que se hayan escrito el dni y el nombre
				if (txtDni.Text=="" || txtNombre.Text=="")
				{
					MessageBox.Show("Escriba el DNI y el nombre del alumno para matricularlo", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// The text boxes are cleared and the grid is read again so the newly enrolled
					// student shows up.
					MatricularAlumno();
					BorrarDatosAlumno();
					MostrarListaAlumnos();
				}
			}
		}

		private void MatricularAlumno()
		{
			// The observaciones box may be empty; only dni and nombre were checked by the caller.
			miAlumno = new Alumno(txtDni.Text, txtNombre.Text, txtObservaciones.Text);
			// Matricular sólo crea el alumno si su dni no está en la base de datos, y sólo lo
			// matricula si no lo estaba ya en esta asignatura
			miAlumno.Matricular(miAsig.VerCodigo());
			// Keeps the in-memory list from holding the same dni twice when an enrolled student is
			// enrolled again.
			if (miListaAlumnos.BuscarAlumno(miAlumno.VerDni())==null)
			{
				miListaAlumnos.AnadirAlumno(miAlumno);
			}
		}

		private void buttonGuardar_Click(object sender, System.EventArgs e)
		{
			// sin asignatura elegida no hay alumnos en la tabla
			if (miListaAlumnos==null)
			{
			}
			else
			{
				// se termina la edición de la fila actual para que entre en lo que se guarda
				this.BindingContext[dsAlumnoPorAsignatura1.Alumno].EndCurrentEdit();
				try
				{
					// The update command writes nombre and observaciones to the row whose dni
					// equals the row's original dni.
					miListaAlumnos.Actualizar(oleDbDataAdapter1, dsAlumnoPorAsignatura1);
				}
				catch (InvalidOperationException)
				{
					// el adaptador sólo sabe modificar alumnos: una fila añadida o borrada en la
					// tabla no se puede guardar (los alumnos se matriculan con el botón Matricular)
					MessageBox.Show("En la tabla sólo se pueden cambiar el nombre y las observaciones de los alumnos", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Reading the table again discards the added or deleted rows that could not be
					// saved.
					MostrarListaAlumnos();
				}
			}
		}
	}
}

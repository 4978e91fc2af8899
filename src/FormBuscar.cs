/*
 * A Windows Forms search screen looks up a student by DNI. Pressing Buscar (also the form's accept
 * button) checks the typed text and calls Buscar. Buscar clears the display, then walks every
 * subject from ListaAsignaturas and looks the student up in that subject's ListaAlumnos. The first
 * match fills the name and observations boxes, and each match adds a row to dtAsignaturas, the
 * table bound to the grid.
 */
namespace WindowsApplication1
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	/// <summary>
	/// Formulario para buscar un alumno por su DNI: muestra su nombre, sus observaciones y, por
	/// cada asignatura en la que está matriculado, su grupo y sus participaciones.
	/// </summary>
	public class FormBuscar : System.Windows.Forms.Form
	{
		//CONTROLES
		private System.Windows.Forms.GroupBox gbBuscar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDni;
		private System.Windows.Forms.Button buttonBuscar;
		private System.Windows.Forms.GroupBox gbAlumno;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtNombre;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtObservaciones;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Data.DataTable dtAsignaturas;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn3;

		private System.ComponentModel.Container components = null;

		public FormBuscar()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
			// The style applies only because its MappingName equals dtAsignaturas.TableName; it
			// keeps the grid non-editable even though the grid's own ReadOnly is false.
			DataGridTableStyle estilo = new DataGridTableStyle();
			estilo.MappingName = "Asignaturas";
			estilo.PreferredColumnWidth = dataGrid1.PreferredColumnWidth;
			estilo.ReadOnly = true;
			dataGrid1.TableStyles.Add(estilo);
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
			this.gbBuscar = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtDni = new System.Windows.Forms.TextBox();
			this.buttonBuscar = new System.Windows.Forms.Button();
			this.gbAlumno = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtNombre = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtObservaciones = new System.Windows.Forms.TextBox();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dtAsignaturas = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn3 = new System.Data.DataColumn();
			this.gbBuscar.SuspendLayout();
			this.gbAlumno.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtAsignaturas)).BeginInit();
			this.SuspendLayout();
			// 
			// gbBuscar
			// 
			this.gbBuscar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.gbBuscar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbBuscar.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.label1,
																				   this.txtDni,
																				   this.buttonBuscar});
			this.gbBuscar.ForeColor = System.Drawing.Color.White;
			this.gbBuscar.Location = new System.Drawing.Point(24, 24);
			this.gbBuscar.Name = "gbBuscar";
			this.gbBuscar.Size = new System.Drawing.Size(456, 80);
			this.gbBuscar.TabIndex = 0;
			this.gbBuscar.TabStop = false;
			this.gbBuscar.Text = "Buscar alumno";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "DNI:";
			// 
			// txtDni
			// 
			this.txtDni.Location = new System.Drawing.Point(72, 34);
			this.txtDni.Name = "txtDni";
			this.txtDni.Size = new System.Drawing.Size(200, 20);
			this.txtDni.TabIndex = 1;
			// 
			// buttonBuscar
			// 
			this.buttonBuscar.BackColor = System.Drawing.Color.White;
			this.buttonBuscar.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonBuscar.ForeColor = System.Drawing.Color.Black;
			this.buttonBuscar.Location = new System.Drawing.Point(296, 24);
			this.buttonBuscar.Name = "buttonBuscar";
			this.buttonBuscar.Size = new System.Drawing.Size(130, 40);
			this.buttonBuscar.TabIndex = 2;
			this.buttonBuscar.Text = "Buscar";
			this.buttonBuscar.UseVisualStyleBackColor = false;
			this.buttonBuscar.Click += new System.EventHandler(this.buttonBuscar_Click);
			// 
			// gbAlumno
			// 
			this.gbAlumno.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.gbAlumno.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbAlumno.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.label2,
																				   this.txtNombre,
																				   this.label3,
																				   this.txtObservaciones,
																				   this.dataGrid1});
			this.gbAlumno.ForeColor = System.Drawing.Color.White;
			this.gbAlumno.Location = new System.Drawing.Point(24, 120);
			this.gbAlumno.Name = "gbAlumno";
			this.gbAlumno.Size = new System.Drawing.Size(456, 336);
			this.gbAlumno.TabIndex = 1;
			this.gbAlumno.TabStop = false;
			this.gbAlumno.Text = "Alumno";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "Nombre:";
			// 
			// txtNombre
			// 
			this.txtNombre.Location = new System.Drawing.Point(120, 30);
			this.txtNombre.Name = "txtNombre";
			this.txtNombre.ReadOnly = true;
			this.txtNombre.Size = new System.Drawing.Size(306, 20);
			this.txtNombre.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "Observaciones:";
			// 
			// txtObservaciones
			// 
			this.txtObservaciones.Location = new System.Drawing.Point(120, 62);
			this.txtObservaciones.Multiline = true;
			this.txtObservaciones.Name = "txtObservaciones";
			this.txtObservaciones.ReadOnly = true;
			this.txtObservaciones.Size = new System.Drawing.Size(306, 56);
			this.txtObservaciones.TabIndex = 3;
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid1.CaptionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.dataGrid1.CaptionText = "Asignaturas";
			this.dataGrid1.DataMember = "";
			this.dataGrid1.DataSource = this.dtAsignaturas;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(24, 136);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.PreferredColumnWidth = 120;
			// Con Mono, una DataGrid de sólo lectura no muestra las filas que recibe estando vacía
			// (la primera búsqueda); la tabla no se puede editar por su estilo (constructor).
			this.dataGrid1.ReadOnly = false;
			this.dataGrid1.Size = new System.Drawing.Size(402, 176);
			this.dataGrid1.TabIndex = 4;
			// 
			// dtAsignaturas
			// 
			this.dtAsignaturas.Columns.AddRange(new System.Data.DataColumn[] {
																				 this.dataColumn1,
																				 this.dataColumn2,
																				 this.dataColumn3});
			this.dtAsignaturas.Locale = new System.Globalization.CultureInfo("es-ES");
			this.dtAsignaturas.TableName = "Asignaturas";
			// 
			// dataColumn1
			// 
			this.dataColumn1.ColumnName = "asignatura";
			// 
			// dataColumn2
			// 
			this.dataColumn2.ColumnName = "grupo";
			// 
			// dataColumn3
			// 
			this.dataColumn3.ColumnName = "participaciones";
			this.dataColumn3.DataType = typeof(int);
			// 
			// FormBuscar
			// 
			this.AcceptButton = this.buttonBuscar;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(504, 480);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gbAlumno,
																		  this.gbBuscar});
			this.Name = "FormBuscar";
			this.Text = "Buscar";
			this.gbBuscar.ResumeLayout(false);
			this.gbBuscar.PerformLayout();
			this.gbAlumno.ResumeLayout(false);
			this.gbAlumno.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtAsignaturas)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A blank box clears any earlier result before warning, but text made only of spaces is
		/// not blank and goes on to Buscar.
		/// </summary>
		private void buttonBuscar_Click(object sender, System.EventArgs e)
		{
			//comprobamos que se haya escrito un DNI
			if (txtDni.Text=="")
			{
				Limpiar();
				MessageBox.Show("Escriba el DNI del alumno", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				// Buscar has already cleared the form, so a miss leaves it empty behind the
				// warning.
				if (!Buscar(txtDni.Text))
				{
					MessageBox.Show("No hay ningún alumno con ese DNI", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Busca el alumno en cada asignatura y muestra sus datos. Devuelve false, sin mostrar
		/// nada, si ninguna asignatura tiene ese DNI.
		/// </summary>
		private bool Buscar(string dni)
		{
			Limpiar();
			bool encontrado = false;
			// The subject list is built anew on every search, and so are each subject's student
			// and group lists; the form caches none of them.
			ListaAsignaturas miListaAsigs = new ListaAsignaturas();
			for (int i=0; i<miListaAsigs.NumAsignaturas(); i++)
			{
				int codigo = miListaAsigs[i].VerCodigo();
				Alumno miAlumno = new ListaAlumnos(codigo).BuscarAlumno(dni);
				if (miAlumno!=null)
				{
					// El nombre y las observaciones son los mismos en todas las asignaturas,
					// así que se toman de la primera en la que aparece.
					if (!encontrado)
					{
						txtNombre.Text = miAlumno.VerNombre();
						txtObservaciones.Text = miAlumno.VerObservaciones();
						encontrado = true;
					}
					// buscargrupodealumno devuelve 0 si el alumno no tiene grupo
					int numGrupo = new ListaGrupos(codigo).buscargrupodealumno(dni, codigo);
					DataRow fila = dtAsignaturas.NewRow();
					fila["asignatura"] = miListaAsigs[i].VerNombre();
					// A group number of 3 shows "3", while 0 leaves the cell empty, since the
					// grupo column holds strings.
					fila["grupo"] = numGrupo==0 ? "" : numGrupo.ToString();
					fila["participaciones"] = miAlumno.ContarParticipaciones(codigo);
					dtAsignaturas.Rows.Add(fila);
				}
			}
			// True once the DNI appears in at least one subject, and rows exist only for those
			// subjects.
			return encontrado;
		}

		private void Limpiar()
		{
			txtNombre.Clear();
			txtObservaciones.Clear();
			// Clear removes only the rows and keeps the columns, so the grid binding and its table
			// style stay valid.
			dtAsignaturas.Clear();
		}
	}
}

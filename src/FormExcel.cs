namespace WindowsApplication1
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.OleDb;
	using System.Data;
	using System.IO;
	using System.Text;

	/// <summary>
	/// Formulario para exportar a un fichero .csv los valores recogidos en una asignatura.
	/// </summary>
	public class FormExcel : System.Windows.Forms.Form
	{
		//CONTROLES
		private System.Windows.Forms.GroupBox gbExportar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbAsignaturas;
		private System.Windows.Forms.Button buttonCrear;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		//OBJETOS PARA TRABAJAR
		private ListaAsignaturas miListaAsigs;
		private Asignatura miAsig;
		private conexion con = new conexion();

		private System.ComponentModel.Container components = null;

		public FormExcel()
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
			this.gbExportar = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbAsignaturas = new System.Windows.Forms.ComboBox();
			this.buttonCrear = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.gbExportar.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbExportar
			// 
			this.gbExportar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.gbExportar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbExportar.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.label1,
																					 this.cbAsignaturas,
																					 this.buttonCrear});
			this.gbExportar.ForeColor = System.Drawing.Color.White;
			this.gbExportar.Location = new System.Drawing.Point(24, 16);
			this.gbExportar.Name = "gbExportar";
			this.gbExportar.Size = new System.Drawing.Size(392, 144);
			this.gbExportar.TabIndex = 0;
			this.gbExportar.TabStop = false;
			this.gbExportar.Text = "Exportar los datos a formato .csv";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Asignatura:";
			// 
			// cbAsignaturas
			// 
			this.cbAsignaturas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAsignaturas.ForeColor = System.Drawing.Color.Black;
			this.cbAsignaturas.Location = new System.Drawing.Point(96, 40);
			this.cbAsignaturas.Name = "cbAsignaturas";
			this.cbAsignaturas.Size = new System.Drawing.Size(248, 21);
			this.cbAsignaturas.TabIndex = 1;
			// 
			// buttonCrear
			// 
			this.buttonCrear.BackColor = System.Drawing.Color.White;
			this.buttonCrear.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonCrear.ForeColor = System.Drawing.Color.Black;
			this.buttonCrear.Location = new System.Drawing.Point(128, 88);
			this.buttonCrear.Name = "buttonCrear";
			this.buttonCrear.Size = new System.Drawing.Size(130, 38);
			this.buttonCrear.TabIndex = 2;
			this.buttonCrear.Text = "Crear .csv";
			this.buttonCrear.UseVisualStyleBackColor = false;
			this.buttonCrear.Click += new System.EventHandler(this.buttonCrear_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "csv";
			this.saveFileDialog1.Filter = "Ficheros CSV (*.csv)|*.csv";
			this.saveFileDialog1.Title = "Crear .csv";
			// 
			// FormExcel
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(440, 184);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gbExportar});
			this.Name = "FormExcel";
			this.Text = "Crear .csv";
			this.Load += new System.EventHandler(this.FormExcel_Load);
			this.gbExportar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormExcel_Load(object sender, System.EventArgs e)
		{
			MostrarListaAsignaturas();
		}

		private void MostrarListaAsignaturas()
		{
			cbAsignaturas.Items.Clear();
			for (int i=0; i<miListaAsigs.NumAsignaturas(); i++)
			{
				cbAsignaturas.Items.Add(miListaAsigs[i].VerNombre());
			}
		}

		private void buttonCrear_Click(object sender, System.EventArgs e)
		{
			//comprobamos si se ha elegido la asignatura antes de crear el fichero
			if (cbAsignaturas.Text=="")
			{
				MessageBox.Show("Seleccione una asignatura", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				// The combo is a drop-down list, so its text is always the name of a subject in
				// miListaAsigs and the lookup finds it.
				miAsig = miListaAsigs.BuscarAsignatura(cbAsignaturas.Text);
				saveFileDialog1.FileName = miAsig.VerNombre() + ".csv";
				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					if (CrearCsv(miAsig.VerCodigo(), saveFileDialog1.FileName))
					{
						MessageBox.Show("Se ha creado el fichero " + saveFileDialog1.FileName, "Crear .csv", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show("No se ha podido crear el fichero " + saveFileDialog1.FileName, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Escribe en el fichero una cabecera y una línea por cada valor recogido en la asignatura:
		/// alumno;dni;hito;subhito;valor;fecha. Devuelve false si no se ha podido crear.
		/// </summary>
		private bool CrearCsv(int codigo, string fichero)
		{
			bool creado = false;
			StreamWriter escritor = null;
			try
			{
				con.conn().Open();
				OleDbCommand com = con.conn().CreateCommand();
				// Each Superar row is one value of one student in one subhito. The subject is
				// reached through the subhito's hito and Plantear.
				com.CommandText = "SELECT Alumno.nombre, Alumno.dni, Hito.nombre, Subhito.nombre, Superar.valor, Superar.fecha " +
					"FROM (((Superar INNER JOIN Alumno ON Superar.dni_alumno = Alumno.dni) " +
					"INNER JOIN Subhito ON Superar.id_Subhito = Subhito.id) " +
					"INNER JOIN Hito ON Subhito.idHito = Hito.id) " +
					"INNER JOIN Plantear ON Hito.id = Plantear.idHito " +
					"WHERE (((Plantear.codigoAsig)=?))";
				com.Parameters.AddWithValue("?", codigo);
				OleDbDataReader lector = com.ExecuteReader();
				escritor = new StreamWriter(fichero, false, Encoding.UTF8);
				escritor.WriteLine("alumno;dni;hito;subhito;valor;fecha");
				while (lector.Read())
				{
					// Convert.ToString gives "" for a null column, so every line keeps its six
					// fields.
					escritor.WriteLine(Convert.ToString(lector.GetValue(0)) + ";" +
						Convert.ToString(lector.GetValue(1)) + ";" +
						Convert.ToString(lector.GetValue(2)) + ";" +
						Convert.ToString(lector.GetValue(3)) + ";" +
						Convert.ToString(lector.GetValue(4)) + ";" +
						Convert.ToString(lector.GetValue(5)));
				}
				creado = true;
			}
			catch { }
			finally
			{
				if (escritor != null)
					escritor.Close();
				if (con.conn().State == ConnectionState.Open)
					con.conn().Close();
			}
			return creado;
		}
	}
}

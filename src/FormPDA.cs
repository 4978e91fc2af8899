namespace WindowsApplication1
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.OleDb;
	using System.Data;

	/// <summary>
	/// Formulario para exportar los datos de bd1.mdb a un fichero .xml que lee el programa del
	/// Pocket PC.
	/// </summary>
	public class FormPDA : System.Windows.Forms.Form
	{
		//CONTROLES
		private System.Windows.Forms.GroupBox gbExportar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonExportar;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		//TABLAS QUE SE EXPORTAN (las que comprueba FormPrincipal.ComprobarBD)
		private string[] tablas = {"Agenda", "Alumno", "Asignatura", "Formar", "Grupo", "Hito", "Matricular", "Plantear", "Superar", "Subhito"};

		private System.ComponentModel.Container components = null;

		public FormPDA()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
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
			this.buttonExportar = new System.Windows.Forms.Button();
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
																					 this.buttonExportar});
			this.gbExportar.ForeColor = System.Drawing.Color.White;
			this.gbExportar.Location = new System.Drawing.Point(24, 24);
			this.gbExportar.Name = "gbExportar";
			this.gbExportar.Size = new System.Drawing.Size(408, 160);
			this.gbExportar.TabIndex = 0;
			this.gbExportar.TabStop = false;
			this.gbExportar.Text = "Exportar datos al Pocket PC";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(360, 56);
			this.label1.TabIndex = 0;
			this.label1.Text = "Pulse Exportar y elija dónde guardar el fichero .xml. En él se guardan todas las tablas de la base de datos, para copiarlo al Pocket PC y abrirlo allí con el programa.";
			// 
			// buttonExportar
			// 
			this.buttonExportar.BackColor = System.Drawing.Color.White;
			this.buttonExportar.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonExportar.ForeColor = System.Drawing.Color.Black;
			this.buttonExportar.Location = new System.Drawing.Point(144, 100);
			this.buttonExportar.Name = "buttonExportar";
			this.buttonExportar.Size = new System.Drawing.Size(120, 40);
			this.buttonExportar.TabIndex = 1;
			this.buttonExportar.Text = "Exportar";
			this.buttonExportar.UseVisualStyleBackColor = false;
			this.buttonExportar.Click += new System.EventHandler(this.buttonExportar_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xml";
			this.saveFileDialog1.Filter = "Ficheros XML (*.xml)|*.xml";
			// 
			// FormPDA
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(456, 208);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gbExportar});
			this.Name = "FormPDA";
			this.Text = "Pocket PC";
			this.gbExportar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonExportar_Click(object sender, System.EventArgs e)
		{
			// si ha cancelado no se escribe nada
			if (saveFileDialog1.ShowDialog() != DialogResult.OK || saveFileDialog1.FileName.Equals(""))
			{
				return;
			}

			string fichero = saveFileDialog1.FileName;
			if (Exportar(fichero))
			{
				MessageBox.Show("Los datos se han exportado en " + fichero, "Pocket PC", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show("No se han podido exportar los datos a " + fichero, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Lee todas las tablas de la base de datos en un DataSet y lo escribe en el fichero con
		/// su esquema, como lo lee el Pocket PC con DataSet.ReadXml.
		/// </summary>
		/// <param name="fichero">Ruta del fichero .xml</param>
		/// <returns>true si se ha escrito el fichero</returns>
		private bool Exportar(string fichero)
		{
			conexion con = new conexion();
			DataSet ds = new DataSet("bd1");
			try
			{
				con.conn().Open();
				// cada tabla se guarda en el DataSet con su mismo nombre
				for (int i=0; i<tablas.Length; i++)
				{
					OleDbCommand comando = con.conn().CreateCommand();
					comando.CommandText = "SELECT * FROM " + tablas[i];
					OleDbDataAdapter adaptador = new OleDbDataAdapter();
					adaptador.SelectCommand = comando;
					adaptador.Fill(ds, tablas[i]);
				}
				// con el esquema, los tipos de las columnas se conservan al leerlo
				ds.WriteXml(fichero, XmlWriteMode.WriteSchema);
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				if (con.conn().State == ConnectionState.Open)
					con.conn().Close();
			}
		}
	}
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;

using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;


using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

using System.IO;

using System.Diagnostics;


using Process = System.Diagnostics.Process;

/*
 * Clase: FormPrincipal.cs
 * 
 * Descripción: Clase de inicio de la aplicación.
 * 
 */

namespace WindowsApplication1
{	
	public class FormPrincipal : System.Windows.Forms.Form
	{
		
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.Button buttonAlumnos;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button buttonInforme;
		private System.Windows.Forms.Button buttonAsignaturas;
		private System.Windows.Forms.Button buttonGrupos;
		private System.Windows.Forms.Button buttonHitos;
		private System.Windows.Forms.Button buttonRecogerDatos;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.MenuItem menuItem8;
		
		/// <summary>
        /// Indica si la base de datos es correcta
		/// </summary>
		private bool bdCorrecta = true;
		
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Button buttonBuscar;
		private System.Windows.Forms.Button buttonExcel;
		private System.Windows.Forms.Button buttonPDA;

		/// <summary>
		/// Constructor de la clase.
		/// </summary>
		public FormPrincipal()
		{
			//
			// Necesario para el Diseñador de Windows Forms
			//
			InitializeComponent();

			// comprobar que si la base de datos existe o no
			// deshabilitará la opción de copia
			string nombreBD = System.Windows.Forms.Application.StartupPath + "\\bd1.mdb";
			if (File.Exists(nombreBD))
			{
				// menuItem4.Enabled doubles as the "database file exists" flag, and every main
				// button checks it before opening a window.
				menuItem4.Enabled = true;
			}
			else
			{
				// With no bd1.mdb the backup option is disabled and all main buttons refuse to
				// open their windows until a database is imported or created.
				menuItem4.Enabled = false;
			}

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
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(FormPrincipal) );
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonPDA = new System.Windows.Forms.Button();
			this.buttonExcel = new System.Windows.Forms.Button();
			this.buttonBuscar = new System.Windows.Forms.Button();
			this.buttonInforme = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.buttonAsignaturas = new System.Windows.Forms.Button();
			this.buttonGrupos = new System.Windows.Forms.Button();
			this.buttonHitos = new System.Windows.Forms.Button();
			this.buttonRecogerDatos = new System.Windows.Forms.Button();
			this.buttonAlumnos = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.buttonPDA,
																				 this.buttonExcel,
																				 this.buttonBuscar,
																				 this.buttonInforme,
																				 this.pictureBox1,
																				 this.buttonAsignaturas,
																				 this.buttonGrupos,
																				 this.buttonHitos,
																				 this.buttonRecogerDatos,
																				 this.buttonAlumnos});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1000, 88);
			this.panel1.TabIndex = 5;
			// 
			// buttonPDA
			// 
			this.buttonPDA.BackColor = System.Drawing.Color.White;
			this.buttonPDA.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonPDA.Image = global::WindowsApplication1.Properties.Resources.ppc;
			this.buttonPDA.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonPDA.Location = new System.Drawing.Point(804, 8);
			this.buttonPDA.Name = "buttonPDA";
			this.buttonPDA.Size = new System.Drawing.Size(93, 63);
			this.buttonPDA.TabIndex = 9;
			this.buttonPDA.Text = "Pocket PC";
			this.buttonPDA.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonPDA.UseVisualStyleBackColor = false;
			this.buttonPDA.Click += new System.EventHandler(this.buttonPDA_Click);
			// 
			// buttonExcel
			// 
			this.buttonExcel.BackColor = System.Drawing.Color.White;
			this.buttonExcel.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonExcel.Image = ((System.Drawing.Image)(resources.GetObject("buttonExcel.Image")));
			this.buttonExcel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonExcel.Location = new System.Drawing.Point(705, 7);
			this.buttonExcel.Name = "buttonExcel";
			this.buttonExcel.Size = new System.Drawing.Size(93, 64);
			this.buttonExcel.TabIndex = 8;
			this.buttonExcel.Text = "Crear .csv";
			this.buttonExcel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonExcel.UseVisualStyleBackColor = false;
			this.buttonExcel.Click += new System.EventHandler(this.buttonExcel_Click);
			// 
			// buttonBuscar
			// 
			this.buttonBuscar.BackColor = System.Drawing.Color.White;
			this.buttonBuscar.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonBuscar.Image = ((System.Drawing.Image)(resources.GetObject("buttonBuscar.Image")));
			this.buttonBuscar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonBuscar.Location = new System.Drawing.Point(507, 8);
			this.buttonBuscar.Name = "buttonBuscar";
			this.buttonBuscar.Size = new System.Drawing.Size(93, 64);
			this.buttonBuscar.TabIndex = 7;
			this.buttonBuscar.Text = "Buscar";
			this.buttonBuscar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonBuscar.UseVisualStyleBackColor = false;
			this.buttonBuscar.Click += new System.EventHandler(this.buttonBuscar_Click);
			// 
			// buttonInforme
			// 
			this.buttonInforme.BackColor = System.Drawing.Color.White;
			this.buttonInforme.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonInforme.ForeColor = System.Drawing.Color.Black;
			this.buttonInforme.Image = ((System.Drawing.Image)(resources.GetObject("buttonInforme.Image")));
			this.buttonInforme.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonInforme.Location = new System.Drawing.Point(606, 8);
			this.buttonInforme.Name = "buttonInforme";
			this.buttonInforme.Size = new System.Drawing.Size(93, 64);
			this.buttonInforme.TabIndex = 6;
			this.buttonInforme.Text = "Informe";
			this.buttonInforme.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonInforme.UseVisualStyleBackColor = false;
			this.buttonInforme.Click += new System.EventHandler(this.buttonInforme_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(921, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(67, 64);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// buttonAsignaturas
			// 
			this.buttonAsignaturas.BackColor = System.Drawing.Color.White;
			this.buttonAsignaturas.FlatAppearance.BorderSize = 0;
			this.buttonAsignaturas.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonAsignaturas.ForeColor = System.Drawing.Color.Black;
			this.buttonAsignaturas.Image = ((System.Drawing.Image)(resources.GetObject("buttonAsignaturas.Image")));
			this.buttonAsignaturas.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonAsignaturas.Location = new System.Drawing.Point(12, 8);
			this.buttonAsignaturas.Name = "buttonAsignaturas";
			this.buttonAsignaturas.Size = new System.Drawing.Size(93, 64);
			this.buttonAsignaturas.TabIndex = 1;
			this.buttonAsignaturas.Text = "Asignaturas";
			this.buttonAsignaturas.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonAsignaturas.UseVisualStyleBackColor = false;
			this.buttonAsignaturas.Click += new System.EventHandler(this.buttonAsignaturas_Click);
			// 
			// buttonGrupos
			// 
			this.buttonGrupos.BackColor = System.Drawing.Color.White;
			this.buttonGrupos.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonGrupos.ForeColor = System.Drawing.Color.Black;
			this.buttonGrupos.Image = ((System.Drawing.Image)(resources.GetObject("buttonGrupos.Image")));
			this.buttonGrupos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonGrupos.Location = new System.Drawing.Point(210, 8);
			this.buttonGrupos.Name = "buttonGrupos";
			this.buttonGrupos.Size = new System.Drawing.Size(93, 64);
			this.buttonGrupos.TabIndex = 3;
			this.buttonGrupos.Text = "Grupos";
			this.buttonGrupos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonGrupos.UseVisualStyleBackColor = false;
			this.buttonGrupos.Click += new System.EventHandler(this.buttonGrupos_Click);
			// 
			// buttonHitos
			// 
			this.buttonHitos.BackColor = System.Drawing.Color.White;
			this.buttonHitos.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonHitos.ForeColor = System.Drawing.Color.Black;
			this.buttonHitos.Image = ((System.Drawing.Image)(resources.GetObject("buttonHitos.Image")));
			this.buttonHitos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonHitos.Location = new System.Drawing.Point(309, 8);
			this.buttonHitos.Name = "buttonHitos";
			this.buttonHitos.Size = new System.Drawing.Size(93, 64);
			this.buttonHitos.TabIndex = 4;
			this.buttonHitos.Text = "Hitos";
			this.buttonHitos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonHitos.UseVisualStyleBackColor = false;
			this.buttonHitos.Click += new System.EventHandler(this.buttonHitos_Click);
			// 
			// buttonRecogerDatos
			// 
			this.buttonRecogerDatos.BackColor = System.Drawing.Color.White;
			this.buttonRecogerDatos.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonRecogerDatos.ForeColor = System.Drawing.Color.Black;
			this.buttonRecogerDatos.Image = ((System.Drawing.Image)(resources.GetObject("buttonRecogerDatos.Image")));
			this.buttonRecogerDatos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonRecogerDatos.Location = new System.Drawing.Point(408, 8);
			this.buttonRecogerDatos.Name = "buttonRecogerDatos";
			this.buttonRecogerDatos.Size = new System.Drawing.Size(93, 64);
			this.buttonRecogerDatos.TabIndex = 5;
			this.buttonRecogerDatos.Text = "Tomar datos";
			this.buttonRecogerDatos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonRecogerDatos.UseVisualStyleBackColor = false;
			this.buttonRecogerDatos.Click += new System.EventHandler(this.buttonRecogerDatos_Click);
			// 
			// buttonAlumnos
			// 
			this.buttonAlumnos.BackColor = System.Drawing.Color.White;
			this.buttonAlumnos.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonAlumnos.ForeColor = System.Drawing.Color.Black;
			this.buttonAlumnos.Image = ((System.Drawing.Image)(resources.GetObject("buttonAlumnos.Image")));
			this.buttonAlumnos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonAlumnos.Location = new System.Drawing.Point(111, 8);
			this.buttonAlumnos.Name = "buttonAlumnos";
			this.buttonAlumnos.Size = new System.Drawing.Size(93, 64);
			this.buttonAlumnos.TabIndex = 2;
			this.buttonAlumnos.Text = "Alumnos";
			this.buttonAlumnos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonAlumnos.UseVisualStyleBackColor = false;
			this.buttonAlumnos.Click += new System.EventHandler(this.buttonAlumnos_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem2,
																					  this.menuItem5});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem3,
																					  this.menuItem4,
																					  this.menuItem8});
			this.menuItem1.Text = "&Archivo";
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.Text = "Importar base de datos";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.Text = "Hacer copia de la base de datos";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 2;
			this.menuItem8.Text = "Crear base de datos vacia";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MdiList = true;
			this.menuItem2.Text = "Ve&ntana";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem7});
			this.menuItem5.Text = "Ay&uda";
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 0;
			this.menuItem7.Text = "Acerca &de";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "mdb";
			// 
			// FormPrincipal
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(36)), ((System.Byte)(33)), ((System.Byte)(163)));
			this.ClientSize = new System.Drawing.Size(1000, 387);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "FormPrincipal";
			this.Text = "GTC 2.0 - Herramienta para la gestión del trabajo colaborativo";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormPrincipal_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
        /// Método principal de la clase. Punto de entrada de la aplicación.
        /// El programa comienza aquí.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The main form is the MDI container for every other window; closing it ends the
			// application.
			Application.Run(new FormPrincipal());
		}

		/// <summary>
        /// Mostrar la ventana de asignaturas
		/// </summary>
		private void buttonAsignaturas_Click(object sender, System.EventArgs e)
		{
			// si no existe base de datos
			if (!menuItem4.Enabled)
			{
				// The existence check comes before the correctness check, so a missing database
				// always gets this message, even when bdCorrecta is still true by default.
				MessageBox.Show("No existe base de datos en el sistema. Importela, o cree una nueva para comenzar", "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			else
			{
				// si no es correcta la base de datos
				if (!bdCorrecta)
				{
					MessageBox.Show("La base de datos es errónea","Error", MessageBoxButtons.OK , MessageBoxIcon.Error);
				}
				else
				{
					// sino crear ventana
					CrearVentanaAsignaturas();

				}
			}
			
		}
		/// <summary>
        /// Método para mostrar la ventana de gestionar los datos de los alumnos
		/// </summary>
		private void buttonAlumnos_Click(object sender, System.EventArgs e)
		{
			// si no existe base de datos
			if (!menuItem4.Enabled)
			{
				MessageBox.Show("No existe base de datos en el sistema. Importela, o cree una nueva para comenzar", "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			else
			{
				// si no es correcta la base de datos
				if (!bdCorrecta)
				{
					MessageBox.Show("La base de datos es errónea","Error", MessageBoxButtons.OK , MessageBoxIcon.Error);
				}
				else
				{
					// sino crear ventana
					CrearVentanaAlumnos();
				}
			}
		}
		/// <summary>
        /// Método para mostrar la ventana de gestionar todo lo relacionado con los grupos
		/// </summary>
		private void buttonGrupos_Click(object sender, System.EventArgs e)
		{
			// si no existe base de datos
			if (!menuItem4.Enabled)
			{
				MessageBox.Show("No existe base de datos en el sistema. Importela, o cree una nueva para comenzar", "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			else
			{
				// si no es correcta la base de datos
				if (!bdCorrecta)
				{
					MessageBox.Show("La base de datos es errónea","Error", MessageBoxButtons.OK , MessageBoxIcon.Error);
				}
				else
				{
					// sino crear ventana
					CrearVentanaGrupos();
				}
			}
		}
		/// <summary>
        /// Método para mostrar la ventana de gestionar los hitos de las asignaturas
		/// </summary>
		private void buttonHitos_Click(object sender, System.EventArgs e)
		{
			// si no existe base de datos
			if (!menuItem4.Enabled)
			{
				MessageBox.Show("No existe base de datos en el sistema. Importela, o cree una nueva para comenzar", "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			else
			{
				// si no es correcta la base de datos
				if (!bdCorrecta)
				{
					MessageBox.Show("La base de datos es errónea","Error", MessageBoxButtons.OK , MessageBoxIcon.Error);
				}
				else
				{
					// sino crear ventana
					CrearVentanaHitos();

				}
			}
		}
		/// <summary>
        /// Método para mostrar la ventana de recoger datos de los alumnos
		/// </summary>
		private void buttonRecogerDatos_Click(object sender, System.EventArgs e)
		{
			// si no existe base de datos
			if (!menuItem4.Enabled)
			{
				MessageBox.Show("No existe base de datos en el sistema. Importela, o cree una nueva para comenzar", "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			else
			{
				// si no es correcta la base de datos
				if (!bdCorrecta)
				{
					MessageBox.Show("La base de datos es errónea","Error", MessageBoxButtons.OK , MessageBoxIcon.Error);
				}
				else
				{
					// sino crear ventana
					CrearVentanaTomarDatos();
				}
			}
		}
		/// <summary>
        /// Método para mostrar la ventana de visualización del informe
		/// </summary>
		private void buttonInforme_Click(object sender, System.EventArgs e)
		{
			// si no existe base de datos
			if (!menuItem4.Enabled)
			{
				MessageBox.Show("No existe base de datos en el sistema. Importela, o cree una nueva para comenzar", "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			else 
			{
				// si no es correcta la base de datos
				if (!bdCorrecta) 
				{
					MessageBox.Show("La base de datos es errónea", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else 
				{
					// sino crear ventana
					CrearVentanaVisuInforme();
				}
			}
		}
		/// <summary>
        /// Método para mostrar la ventana para buscar un alumno
		/// </summary>
		private void buttonBuscar_Click(object sender, System.EventArgs e)
		{
			// si no existe base de datos
			if (!menuItem4.Enabled)
			{
				MessageBox.Show("No existe base de datos en el sistema. Importela, o cree una nueva para comenzar", "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			else 
			{
				// si no es correcta la base de datos
				if (!bdCorrecta) 
				{
					MessageBox.Show("La base de datos es errónea", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else 
				{
					// sino crear ventana
					CrearVentanaBuscar();
				}
			}
		}
		/// <summary>
        /// Método para mostrar la ventana para exportar los datos a formato .csv
		/// </summary>
		private void buttonExcel_Click(object sender, System.EventArgs e)
		{
			// si no existe base de datos
			if (!menuItem4.Enabled)
			{
				MessageBox.Show("No existe base de datos en el sistema. Importela, o cree una nueva para comenzar", "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			else 
			{
				// si no es correcta la base de datos
				if (!bdCorrecta) 
				{
					MessageBox.Show("La base de datos es errónea", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else 
				{
					// sino crear ventana
					CrearVentanaExcel();
				}
			}
		}
		/// <summary>
        /// Método para mostrar la ventana para exportar los datos a formato PDA (Pocket PC)
		/// </summary>
		private void buttonPDA_Click(object sender, System.EventArgs e)
		{
			// si no existe base de datos
			if (!menuItem4.Enabled)
			{
				MessageBox.Show("No existe base de datos en el sistema. Importela, o cree una nueva para comenzar", "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			else 
			{
				// si no es correcta la base de datos
				if (!bdCorrecta) 
				{
					MessageBox.Show("La base de datos es errónea", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else 
				{
					// sino crear ventana
					CrearVentanaPDA();
				}
			}
		}
		/// <summary>
        /// Método para crear la ventana de buscar alumnos
		/// </summary>
		private void CrearVentanaBuscar()
		{
			FormBuscar nuevaF = new FormBuscar();

			// Each click opens a new child window with no check for one already open, so several
			// copies of the same window can exist at once.
			nuevaF.MdiParent = this;
			nuevaF.WindowState = FormWindowState.Maximized;

			nuevaF.Show();
		}
		/// <summary>
        /// Método para crear la ventana de exportar los datos en formato PDA (Pocket PC)
		/// </summary>
		private void CrearVentanaPDA()
		{
			FormPDA nuevaF = new FormPDA();

			nuevaF.MdiParent = this;
			nuevaF.WindowState = FormWindowState.Maximized;
			nuevaF.Show();
		}
		/// <summary>
        /// Método para crear la ventana de exportar los datos en formato .csv
		/// </summary>
		private void CrearVentanaExcel()
		{
			FormExcel nuevaF = new FormExcel();

			nuevaF.MdiParent = this;
			nuevaF.WindowState = FormWindowState.Maximized;

			nuevaF.Show();
		}
		/// <summary>
        /// Método para crear la ventana de gestionar las asignaturas
		/// </summary>
		private void CrearVentanaAsignaturas()
		{
			FormAsignaturas nuevaF = new FormAsignaturas();

			nuevaF.MdiParent = this;
			nuevaF.WindowState = FormWindowState.Maximized;

			nuevaF.Show();
		}
		/// <summary>
        /// Método para crear la ventana de gestionar los datos de los alumnos
		/// </summary>
		private void CrearVentanaAlumnos()
		{
			FormAlumnos nuevaF = new FormAlumnos();

			nuevaF.MdiParent = this;
			nuevaF.WindowState = FormWindowState.Maximized;

			nuevaF.Show();
		}
		/// <summary>
        /// Método para crear la ventana de gestionar lo relacionado con los grupos
		/// </summary>
		private void CrearVentanaGrupos()
		{
			FormGrupos nuevaF = new FormGrupos();

			nuevaF.MdiParent = this;
			nuevaF.WindowState = FormWindowState.Maximized;

			nuevaF.Show();
		}
		/// <summary>
        /// Método para crear la ventana de gestionar los hitos de las asignaturas
		/// </summary>
		private void CrearVentanaHitos()
		{
			FormHitos nuevaF = new FormHitos();

			nuevaF.MdiParent = this;
			nuevaF.WindowState = FormWindowState.Maximized;

			nuevaF.Show();
		}
		/// <summary>
        /// Método para crear la ventana de recoger los datos de los alumnos
		/// </summary>
		private void CrearVentanaTomarDatos()
		{
			FormRecogerDatos nuevaF = new FormRecogerDatos();

			nuevaF.MdiParent = this;
			nuevaF.WindowState = FormWindowState.Maximized;

			nuevaF.Show();
		}
		/// <summary>
        /// Método para crear la ventana de visualización del informe
		/// </summary>
		private void CrearVentanaVisuInforme()
		{
			FormInforme nuevaF = new FormInforme();

			nuevaF.MdiParent = this;
			nuevaF.WindowState = FormWindowState.Maximized;

			nuevaF.Show();
		}
		/// <summary>
        /// Observador de evento para el menú desplegable para la
        /// opción de hacer copia de seguridad de la base de datos actual.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			// Enabled only while bd1.mdb exists, so the copy always has a source file.
			CopiarBD();
		}
		/// <summary>
        /// Método para copiar la base de dato a otra dirección que 
        /// el usuario especificará en una ventana que aparecerá.
		/// </summary>
		private void CopiarBD()
		{
			saveFileDialog1 = new SaveFileDialog();

			// si ha cancelado no se copia nada
			if (saveFileDialog1.ShowDialog() != DialogResult.OK || saveFileDialog1.FileName.Equals(""))
			{
				return;
			}

			string actual = Application.StartupPath + "\\bd1.mdb";

			// ".mdb" is appended to the chosen name unless it already ends in it, and an existing
			// file of that name is overwritten.
			string copia = saveFileDialog1.FileName;
			if (!copia.ToLower().EndsWith(".mdb"))
				copia += ".mdb";
			File.Copy(actual, copia, true);
				

		}
		/// <summary>
        /// Observador de evento para el menú desplegable para la
        /// opción de importar base de datos.
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// A warning is shown only when a database already exists, because importing overwrites
			// bd1.mdb and loses its data unless a copy was made.
			if (menuItem4.Enabled)
			{
				string mensaje = "Si no ha realizado una copia de la base de datos actual, se perderá la ";
				mensaje += "información almacenada. ¿Desea continuar?";
				if(MessageBox.Show(mensaje, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)     
				{
					ImportarBD();
				}
			}
			else
			{
				ImportarBD();
			}
		}

        /// <summary>
        /// Método que recupera una base de datos de mdb a partir de la ruta indicada por
        /// el usuario
        /// </summary>
		private void ImportarBD()
		{
			// cerrar todas las ventanas
			int cantidad = this.MdiChildren.Length;
			// Closing a child removes it from MdiChildren, so index 0 is always the next open
			// child; the count is taken before the loop because the array shrinks as windows
			// close.
			for (int i=0; i<cantidad; i++)
			{
				// cerrar ventana actual
				this.MdiChildren[0].Close();
			}

			// nombre de la base de datos
			string nombreBD = Application.StartupPath + "\\bd1.mdb";
			
			// buscar un destino
			openFileDialog1 = new OpenFileDialog();
			// The dialog result is not checked; a cancel is detected by the empty FileName below.
			openFileDialog1.ShowDialog();
			string bd = openFileDialog1.FileName;

			// si no ha cancelado
			if (!bd.Equals(""))
			{
				// si es un fichero .mdb
				if (bd.ToLower().EndsWith(".mdb"))
				{
                    // copiar fichero
					try
					{
						File.Copy(bd, nombreBD, true);
					}
					catch (IOException ex)
					{
						MessageBox.Show("No se ha podido importar la base de datos: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

                    // habilitar acceso a menú
					menuItem4.Enabled = true;
					
					// comprobar si la base de datos es correcta
					ComprobarBD();
				}
				else
				{
					MessageBox.Show("Elija un fichero con formato .mdb", "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}
		/// <summary>
        /// Observador de evento para el menú desplegable para la
        /// opción de crear base de datos nueva a partir de la base de datos que tiene
        /// todas las tablas vacias con la estructura creada
		/// </summary>
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			// A warning is shown only when a database already exists, because creating a new one
			// overwrites bd1.mdb with the empty template.
			if (menuItem4.Enabled)
			{
				string mensaje = "Si no ha realizado una copia de la base de datos actual, se perderá la ";
				mensaje += "información almacenada. ¿Desea continuar?";

				if(MessageBox.Show(mensaje, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)     
				{
					CrearBD();
				}
			}
			else
			{
				CrearBD();
			}
		}
		/// <summary>
        /// Método para crear una base de datos nueva copiando la base de datos vacía.
		/// </summary>
		private void CrearBD()
		{
			// cerrar todas las ventanas
			int cantidad = this.MdiChildren.Length;
			// Closing a child removes it from MdiChildren, so index 0 is always the next open
			// child; the count is taken before the loop because the array shrinks as windows
			// close.
			for (int i=0; i<cantidad; i++)
			{
				// cerrar ventana actual
				this.MdiChildren[0].Close();
			}

			// nombre de la base de datos
			string nombreBDVacia = Application.StartupPath + "\\bd1Vacia.mdb";
			// bd1Vacia.mdb is the template holding every table empty; if it is missing, File.Copy
			// throws and the current database stays as it was.
			string nombreBD = Application.StartupPath + "\\bd1.mdb";
			

			//copiar fichero
			File.Copy(nombreBDVacia, nombreBD, true);
					
			// habilitar acceso a menú
			menuItem4.Enabled = true;

			// The template is taken to have the right tables, so the table check is skipped and
			// the database is marked correct straight away.
			bdCorrecta = true;
					

		}
		/// <summary>
        /// Observador de evento para mostrar los datos de la aplicación
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			FormAcercaDe nuevoFormAcercaDe = new FormAcercaDe();

			// Shown modally, not as an MDI child, so the main window is blocked until it is
			// closed.
			nuevoFormAcercaDe.ShowDialog();
			nuevoFormAcercaDe.Dispose();
		}
		/// <summary>
        /// Método para comprobar si la base de datos es correcta armando
        /// una consulta en todas sus tablas.
		/// </summary>
		private void ComprobarBD()
		{
			conexion conex = new conexion();
			try
			{
				// Each table gets its own open, query and close; only whether the query throws
				// counts, since no rows are read.
				conex.conn().Open();
				OleDbCommand cmd = conex.conn().CreateCommand();

				cmd.CommandText = "SELECT * FROM Agenda";
				OleDbDataReader drdc = cmd.ExecuteReader();
				conex.conn().Close();

				conex.conn().Open();
				cmd.CommandText = "SELECT * FROM Alumno";
				drdc = cmd.ExecuteReader();
				conex.conn().Close();

				conex.conn().Open();
				cmd.CommandText = "SELECT * FROM Asignatura";
				drdc = cmd.ExecuteReader();
				conex.conn().Close();

				conex.conn().Open();
				cmd.CommandText = "SELECT * FROM Formar";
				drdc = cmd.ExecuteReader();
				conex.conn().Close();

				conex.conn().Open();
				cmd.CommandText = "SELECT * FROM Grupo";
				drdc = cmd.ExecuteReader();
				conex.conn().Close();

				conex.conn().Open();
				cmd.CommandText = "SELECT * FROM Hito";
				drdc = cmd.ExecuteReader();
				conex.conn().Close();

				conex.conn().Open();
				cmd.CommandText = "SELECT * FROM Matricular";
				drdc = cmd.ExecuteReader();
				conex.conn().Close();

				conex.conn().Open();
				cmd.CommandText = "SELECT * FROM Plantear";
				drdc = cmd.ExecuteReader();
				conex.conn().Close();
				
				conex.conn().Open();
				cmd.CommandText = "SELECT * FROM Superar";
				drdc = cmd.ExecuteReader();
				conex.conn().Close();

				conex.conn().Open();
				cmd.CommandText = "SELECT * FROM Subhito";
				drdc = cmd.ExecuteReader();
				conex.conn().Close();

                //si llega hasta aqui tiene estructura correcta de las tablas
				bdCorrecta=true;

			}
			catch
			{
                //si da error es que la base de datos tiene malas las tablas
				bdCorrecta=false;
			}
			finally
			{
				 // When a query throws, the connection is still open, so it is closed here to
				 // release the file.
				 if (conex.conn().State == ConnectionState.Open) conex.conn().Close();
			}

		}
		/// <summary>
        /// Observador de evento para comprobar al cargar si la BD es correcta
		/// </summary>
		private void FormPrincipal_Load(object sender, System.EventArgs e)
		{
            //comprobarBD
			ComprobarBD();
		}
		}
	}

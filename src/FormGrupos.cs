/*
 * Lets the user pick a subject, see its groups and their students, and build or delete groups.
 * Choosing a subject sets miAsig and calls LlenarListas, which reloads the subject's groups and
 * the enrolled students who have no group, and empties the new group. The ">>" and "<<" buttons
 * move one student at a time between miListaLibres and miListaNueva and redraw both boxes.
 * Creating or deleting a group goes through miListaGrupos and then calls LlenarListas again, so
 * every list is rebuilt from scratch. The group buttons only do something after a subject has been
 * chosen, because the lists they use are filled from miAsig.
 */
namespace WindowsApplication1
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Formulario para formar y eliminar los grupos de cada asignatura.
	/// </summary>
	public class FormGrupos : System.Windows.Forms.Form
	{
		//CONTROLES
		private System.Windows.Forms.GroupBox gbGrupos;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbAsignaturas;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox listBoxGrupos;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox listBoxAlumnosGrupo;
		private System.Windows.Forms.Button buttonEliminarGrupo;

		private System.Windows.Forms.GroupBox gbNuevoGrupo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox listBoxAlumnosLibres;
		private System.Windows.Forms.Button buttonAnadirAlumno;
		private System.Windows.Forms.Button buttonQuitarAlumno;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ListBox listBoxGrupoNuevo;
		private System.Windows.Forms.Button buttonCrearGrupo;

		//OBJETOS PARA TRABAJAR
		private ListaAsignaturas miListaAsigs;
		/// <summary>
		/// Subject chosen in the combo box. It is set by cbAsignaturas_SelectedIndexChanged and
		/// read by LlenarListas and CrearGrupo.
		/// </summary>
		private Asignatura miAsig;
		private ListaGrupos miListaGrupos;
		/// <summary>
		/// Group selected in listBoxGrupos, or null when none is selected. buttonEliminarGrupo
		/// treats null as no selection.
		/// </summary>
		private Grupo miGrupo;
		private ListaAlumnos miListaAlumnos;
		/// <summary>
		/// Students of the subject who are in no group. The list box shows their names in this
		/// list's order.
		/// </summary>
		private ListaAlumnosGrupo miListaLibres;
		/// <summary>
		/// Students picked for the group that Crear grupo will save.
		/// </summary>
		private ListaAlumnosGrupo miListaNueva;

		private System.ComponentModel.Container components = null;

		public FormGrupos()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
			miListaAsigs = new ListaAsignaturas();
			miListaLibres = new ListaAlumnosGrupo();
			miListaNueva = new ListaAlumnosGrupo();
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
			this.gbGrupos = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbAsignaturas = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.listBoxGrupos = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.listBoxAlumnosGrupo = new System.Windows.Forms.ListBox();
			this.buttonEliminarGrupo = new System.Windows.Forms.Button();
			this.gbNuevoGrupo = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.listBoxAlumnosLibres = new System.Windows.Forms.ListBox();
			this.buttonAnadirAlumno = new System.Windows.Forms.Button();
			this.buttonQuitarAlumno = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.listBoxGrupoNuevo = new System.Windows.Forms.ListBox();
			this.buttonCrearGrupo = new System.Windows.Forms.Button();
			this.gbGrupos.SuspendLayout();
			this.gbNuevoGrupo.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbGrupos
			// 
			this.gbGrupos.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbGrupos.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.label1,
																				   this.cbAsignaturas,
																				   this.label2,
																				   this.listBoxGrupos,
																				   this.label3,
																				   this.listBoxAlumnosGrupo,
																				   this.buttonEliminarGrupo});
			this.gbGrupos.ForeColor = System.Drawing.Color.White;
			this.gbGrupos.Location = new System.Drawing.Point(24, 24);
			this.gbGrupos.Name = "gbGrupos";
			this.gbGrupos.Size = new System.Drawing.Size(432, 400);
			this.gbGrupos.TabIndex = 0;
			this.gbGrupos.TabStop = false;
			this.gbGrupos.Text = "Grupos de la asignatura";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Asignaturas:";
			// 
			// cbAsignaturas
			// 
			this.cbAsignaturas.Location = new System.Drawing.Point(96, 40);
			this.cbAsignaturas.Name = "cbAsignaturas";
			this.cbAsignaturas.Size = new System.Drawing.Size(248, 21);
			this.cbAsignaturas.TabIndex = 1;
			this.cbAsignaturas.SelectedIndexChanged += new System.EventHandler(this.cbAsignaturas_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Grupos:";
			// 
			// listBoxGrupos
			// 
			this.listBoxGrupos.Location = new System.Drawing.Point(24, 104);
			this.listBoxGrupos.Name = "listBoxGrupos";
			this.listBoxGrupos.Size = new System.Drawing.Size(120, 225);
			this.listBoxGrupos.TabIndex = 3;
			this.listBoxGrupos.SelectedIndexChanged += new System.EventHandler(this.listBoxGrupos_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(168, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(150, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "Alumnos del grupo:";
			// 
			// listBoxAlumnosGrupo
			// 
			this.listBoxAlumnosGrupo.Location = new System.Drawing.Point(168, 104);
			this.listBoxAlumnosGrupo.Name = "listBoxAlumnosGrupo";
			this.listBoxAlumnosGrupo.Size = new System.Drawing.Size(240, 225);
			this.listBoxAlumnosGrupo.TabIndex = 5;
			// 
			// buttonEliminarGrupo
			// 
			this.buttonEliminarGrupo.BackColor = System.Drawing.Color.White;
			this.buttonEliminarGrupo.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonEliminarGrupo.ForeColor = System.Drawing.Color.Black;
			this.buttonEliminarGrupo.Location = new System.Drawing.Point(24, 344);
			this.buttonEliminarGrupo.Name = "buttonEliminarGrupo";
			this.buttonEliminarGrupo.Size = new System.Drawing.Size(150, 40);
			this.buttonEliminarGrupo.TabIndex = 6;
			this.buttonEliminarGrupo.Text = "Eliminar grupo";
			this.buttonEliminarGrupo.UseVisualStyleBackColor = false;
			this.buttonEliminarGrupo.Click += new System.EventHandler(this.buttonEliminarGrupo_Click);
			// 
			// gbNuevoGrupo
			// 
			this.gbNuevoGrupo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.gbNuevoGrupo.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.label4,
																					   this.listBoxAlumnosLibres,
																					   this.buttonAnadirAlumno,
																					   this.buttonQuitarAlumno,
																					   this.label5,
																					   this.listBoxGrupoNuevo,
																					   this.buttonCrearGrupo});
			this.gbNuevoGrupo.ForeColor = System.Drawing.Color.White;
			this.gbNuevoGrupo.Location = new System.Drawing.Point(480, 24);
			this.gbNuevoGrupo.Name = "gbNuevoGrupo";
			this.gbNuevoGrupo.Size = new System.Drawing.Size(432, 400);
			this.gbNuevoGrupo.TabIndex = 1;
			this.gbNuevoGrupo.TabStop = false;
			this.gbNuevoGrupo.Text = "Grupo nuevo";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 40);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(160, 23);
			this.label4.TabIndex = 0;
			this.label4.Text = "Alumnos sin grupo:";
			// 
			// listBoxAlumnosLibres
			// 
			this.listBoxAlumnosLibres.Location = new System.Drawing.Point(16, 64);
			this.listBoxAlumnosLibres.Name = "listBoxAlumnosLibres";
			this.listBoxAlumnosLibres.Size = new System.Drawing.Size(160, 264);
			this.listBoxAlumnosLibres.TabIndex = 1;
			// 
			// buttonAnadirAlumno
			// 
			this.buttonAnadirAlumno.BackColor = System.Drawing.Color.White;
			this.buttonAnadirAlumno.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonAnadirAlumno.ForeColor = System.Drawing.Color.Black;
			this.buttonAnadirAlumno.Location = new System.Drawing.Point(186, 136);
			this.buttonAnadirAlumno.Name = "buttonAnadirAlumno";
			this.buttonAnadirAlumno.Size = new System.Drawing.Size(60, 40);
			this.buttonAnadirAlumno.TabIndex = 2;
			this.buttonAnadirAlumno.Text = ">>";
			this.buttonAnadirAlumno.UseVisualStyleBackColor = false;
			this.buttonAnadirAlumno.Click += new System.EventHandler(this.buttonAnadirAlumno_Click);
			// 
			// buttonQuitarAlumno
			// 
			this.buttonQuitarAlumno.BackColor = System.Drawing.Color.White;
			this.buttonQuitarAlumno.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonQuitarAlumno.ForeColor = System.Drawing.Color.Black;
			this.buttonQuitarAlumno.Location = new System.Drawing.Point(186, 192);
			this.buttonQuitarAlumno.Name = "buttonQuitarAlumno";
			this.buttonQuitarAlumno.Size = new System.Drawing.Size(60, 40);
			this.buttonQuitarAlumno.TabIndex = 3;
			this.buttonQuitarAlumno.Text = "<<";
			this.buttonQuitarAlumno.UseVisualStyleBackColor = false;
			this.buttonQuitarAlumno.Click += new System.EventHandler(this.buttonQuitarAlumno_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(256, 40);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(160, 23);
			this.label5.TabIndex = 4;
			this.label5.Text = "Alumnos del grupo nuevo:";
			// 
			// listBoxGrupoNuevo
			// 
			this.listBoxGrupoNuevo.Location = new System.Drawing.Point(256, 64);
			this.listBoxGrupoNuevo.Name = "listBoxGrupoNuevo";
			this.listBoxGrupoNuevo.Size = new System.Drawing.Size(160, 264);
			this.listBoxGrupoNuevo.TabIndex = 5;
			// 
			// buttonCrearGrupo
			// 
			this.buttonCrearGrupo.BackColor = System.Drawing.Color.White;
			this.buttonCrearGrupo.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonCrearGrupo.ForeColor = System.Drawing.Color.Black;
			this.buttonCrearGrupo.Location = new System.Drawing.Point(141, 344);
			this.buttonCrearGrupo.Name = "buttonCrearGrupo";
			this.buttonCrearGrupo.Size = new System.Drawing.Size(150, 40);
			this.buttonCrearGrupo.TabIndex = 6;
			this.buttonCrearGrupo.Text = "Crear grupo";
			this.buttonCrearGrupo.UseVisualStyleBackColor = false;
			this.buttonCrearGrupo.Click += new System.EventHandler(this.buttonCrearGrupo_Click);
			// 
			// FormGrupos
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(936, 448);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gbNuevoGrupo,
																		  this.gbGrupos});
			this.Name = "FormGrupos";
			this.Text = "Grupos";
			this.Load += new System.EventHandler(this.FormGrupos_Load);
			this.gbGrupos.ResumeLayout(false);
			this.gbNuevoGrupo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormGrupos_Load(object sender, System.EventArgs e)
		{
			MostrarListaAsignaturas();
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

		//Vuelve a leer de la base de datos los grupos de la asignatura y los alumnos sin grupo,
		//y deja vacío el grupo nuevo
		private void LlenarListas()
		{
			int codigoAsig = miAsig.VerCodigo();
			miListaGrupos = new ListaGrupos(codigoAsig);
			// The group list is rebuilt below, so the old selection is dropped. This stops
			// Eliminar grupo from acting on a group from the previous subject.
			miGrupo = null;
			listBoxGrupos.Items.Clear();
			listBoxAlumnosGrupo.Items.Clear();
			for (int i=0; i<miListaGrupos.NumGrupos(); i++)
			{
				// The items are the group numbers as ints. listBoxGrupos_SelectedIndexChanged
				// casts the selected item back with (int).
				listBoxGrupos.Items.Add(miListaGrupos[i].VerNumero());
			}
			//los alumnos libres son los matriculados que no están en ningún grupo de la asignatura
			miListaAlumnos = new ListaAlumnos(codigoAsig);
			miListaLibres = new ListaAlumnosGrupo();
			for (int i=0; i<miListaAlumnos.NumAlumnos(); i++)
			{
				// A result of 0 means the student is in no group of this subject. For example,
				// with three enrolled students and one of them in group 2, the other two go to the
				// free list.
				if (miListaGrupos.buscargrupodealumno(miListaAlumnos[i].VerDni(), codigoAsig)==0)
				{
					miListaLibres.AnadirAlumno(miListaAlumnos[i]);
				}
			}
			miListaNueva = new ListaAlumnosGrupo();
			MostrarListasGrupoNuevo();
		}

		private void MostrarListasGrupoNuevo()
		{
			listBoxAlumnosLibres.Items.Clear();
			for (int i=0; i<miListaLibres.NumAlumnos(); i++)
			{
				listBoxAlumnosLibres.Items.Add(miListaLibres[i].VerNombre());
			}
			listBoxGrupoNuevo.Items.Clear();
			for (int i=0; i<miListaNueva.NumAlumnos(); i++)
			{
				listBoxGrupoNuevo.Items.Add(miListaNueva[i].VerNombre());
			}
		}
		#endregion

		private void cbAsignaturas_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			miAsig = miListaAsigs.BuscarAsignatura(cbAsignaturas.Text);
			LlenarListas();
		}

		private void listBoxGrupos_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			listBoxAlumnosGrupo.Items.Clear();
			//al vaciar la lista de grupos no queda ninguno seleccionado
			if (listBoxGrupos.SelectedItem==null)
			{
				miGrupo = null;
			}
			else
			{
				// The unboxing cast works because only int group numbers are added to this list
				// box.
				miGrupo = miListaGrupos.BuscarGrupo((int)listBoxGrupos.SelectedItem);
				ListaAlumnosGrupo alumnos = miGrupo.VerListaAlumnos();
				for (int i=0; i<alumnos.NumAlumnos(); i++)
				{
					listBoxAlumnosGrupo.Items.Add(alumnos[i].VerNombre());
				}
			}
		}

		#region GRUPO NUEVO
		private void buttonAnadirAlumno_Click(object sender, System.EventArgs e)
		{
			object o = listBoxAlumnosLibres.SelectedItem;
			if (o!=null)
			{
				// The item is the displayed name, so the student is found again by name in the
				// same list.
				Alumno alu = miListaLibres.BuscarAlumnoPorNombre(o.ToString());
				miListaLibres.EliminarAlumno(alu);
				// The student is removed from one list before being added to the other, so each
				// student sits in only one of the two lists.
				miListaNueva.AnadirAlumno(alu);
				MostrarListasGrupoNuevo();
			}
		}

		private void buttonQuitarAlumno_Click(object sender, System.EventArgs e)
		{
			object o = listBoxGrupoNuevo.SelectedItem;
			if (o!=null)
			{
				Alumno alu = miListaNueva.BuscarAlumnoPorNombre(o.ToString());
				miListaNueva.EliminarAlumno(alu);
				miListaLibres.AnadirAlumno(alu);
				MostrarListasGrupoNuevo();
			}
		}

		private void buttonCrearGrupo_Click(object sender, System.EventArgs e)
		{
			//un grupo sin alumnos no se guarda
			if (miListaNueva.NumAlumnos()==0)
			{
				MessageBox.Show("Añada algún alumno al grupo nuevo", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				CrearGrupo();
			}
		}

		private void CrearGrupo()
		{
			//el grupo nuevo toma el menor número que no use ningún grupo de la asignatura
			int numero = 1;
			// Finds the smallest group number not in use. With groups 1, 2 and 4 the loop stops at
			// 3; with no groups it stays at 1.
			while (miListaGrupos.BuscarGrupo(numero)!=null)
			{
				numero++;
			}
			miListaGrupos.AnadirGrupo(new Grupo(numero, miAsig.VerCodigo(), miListaNueva));
			// LlenarListas assigns a new, empty object to miListaNueva rather than clearing the
			// list handed to the Grupo. The reload also removes the group's students from the free
			// list.
			LlenarListas();
		}
		#endregion

		private void buttonEliminarGrupo_Click(object sender, System.EventArgs e)
		{
			//primero comprobamos que se haya seleccionado un grupo
			if (miGrupo==null)
			{
				MessageBox.Show("Seleccione el grupo que desea eliminar", "Atencion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				//pedimos confirmacion
				if (MessageBox.Show("¿Está seguro que quiere eliminar el grupo " + miGrupo.VerNumero() + "? Sus alumnos quedarán sin grupo.", "Eliminar grupo", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					EliminarGrupo();
				}
			}
		}

		private void EliminarGrupo()
		{
			//se borran el grupo y sus filas de Formar, y sus alumnos vuelven a estar libres
			miListaGrupos.EliminarGrupo(miGrupo);
			// Reloading lists the deleted group's students as free again and clears the selection.
			LlenarListas();
		}
	}
}

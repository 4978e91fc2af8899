/*
 * Drives the data-collection window the way a user would. Abrir seeds one subject and opens the
 * window, Escribir types into the value grids, and Valores reads back what Superar holds for a
 * student. Tests cover saving per student on the first tab and per group on the second tab (index
 * 1). They answer the window's prompts in advance through Ayuda.Responder. They also change the
 * database while the window is open and check that it notices.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	[Collection("bd")]
	public class FormRecogerDatosTests
	{
		/// <summary>
		/// Una asignatura con cuatro alumnos, los grupos 1 (A, B) y 2 (C, D) y el hito "Practica 1"
		/// con los subhitos Nota y Memoria (de alumno) y Entrega (de grupo); la ventana abierta
		/// con la asignatura y el hito elegidos.
		/// </summary>
		private static FormRecogerDatos Abrir()
		{
			Ayuda.BDVacia();
			// Columns are listed without names, so values follow each table's column order. The
			// second subject lets tests switch away and back to force a reload.
			Ayuda.Sql("INSERT INTO Asignatura VALUES (1, 'Redes', 'Troncal', 3, 6), (2, 'Bases', 'Optativa', 2, 4.5)");
			Ayuda.Sql("INSERT INTO Alumno VALUES ('A', 'Ana', ''), ('B', 'Berta', ''), ('C', 'Carlos', ''), ('D', 'Dario', '')");
			Ayuda.Sql("INSERT INTO Matricular VALUES (1, 'A', 1), (2, 'B', 1), (3, 'C', 1), (4, 'D', 1)");
			Ayuda.Sql("INSERT INTO Grupo VALUES (1, 1, 1), (2, 2, 1)");
			Ayuda.Sql("INSERT INTO Formar VALUES (1, 1, 'A'), (2, 1, 'B'), (3, 2, 'C'), (4, 2, 'D')");
			Ayuda.Sql("INSERT INTO Hito VALUES (1, 'Practica 1')");
			Ayuda.Sql("INSERT INTO Plantear VALUES (1, 1)");
			Ayuda.Sql("INSERT INTO Subhito VALUES (1, 'Nota', 'Numero', 'alumno', 1), (2, 'Memoria', 'Texto', 'alumno', 1), (3, 'Entrega', 'Numero', 'grupo', 1)");
			FormRecogerDatos ventana = new FormRecogerDatos();
			// The window is shown before the combos are set, so the selections happen on a form
			// whose controls exist.
			ventana.Show();
			Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas").SelectedIndex = 0;
			Ayuda.Campo<ComboBox>(ventana, "cbHitos").SelectedIndex = 0;
			return ventana;
		}

		/// <summary>
		/// Escribe un valor en la celda del subhito de una tabla de recogida de datos, como el
		/// usuario: se pone en la celda, teclea y pasa a otra.
		/// </summary>
		private static void Escribir(FormRecogerDatos ventana, string tabla, string subhito, string valor)
		{
			DataGrid datos = Ayuda.Campo<DataGrid>(ventana, tabla);
			// Only three rows are scanned, matching the three seeded sub-milestones. Column 0
			// holds the sub-milestone name and column 2 its value.
			for (int i = 0; i < 3; i++)
			{
				if (datos[i, 0].ToString() == subhito)
				{
					// Making the value cell current opens its edit box. Typing into it and then
					// moving to column 0 commits the edit, as leaving a cell does for a user.
					datos.CurrentCell = new DataGridCell(i, 2);
					((DataGridTextBoxColumn)datos.TableStyles["Table"].GridColumnStyles["valor"]).TextBox.Text = valor;
					datos.CurrentCell = new DataGridCell(i, 0);
				}
			}
		}

		private static string Valores(string dni)
		{
			// Produces space-separated "id=valor" pairs, and the expected strings rely on the
			// inner ORDER BY. For example, Nota 9 and Memoria Bien read as "1=9 2=Bien".
			return Ayuda.Valor("SELECT group_concat(id_Subhito || '=' || valor, ' ') FROM (SELECT * FROM Superar WHERE dni_alumno = ? ORDER BY id_Subhito)", dni);
		}

		/// <summary>
		/// Devuelve lo que había en la columna valor de la tabla la última vez que se mandó
		/// volver a pintarla, que es lo que la tabla muestra.
		/// </summary>
		private static System.Func<string> Pintado(DataGrid datos)
		{
			string pintado = null;
			// Empty cells add nothing between the spaces, so "  4" means the first two rows are
			// blank and the third holds 4.
			datos.Invalidated += delegate { pintado = datos[0, 2] + " " + datos[1, 2] + " " + datos[2, 2]; };
			return delegate { return pintado; };
		}

		[Fact]
		public void AlumnosGuardaLosValoresDelAlumnoElegidoYLosMuestraDeNuevo()
		{
			using (FormRecogerDatos ventana = Abrir())
			{
				DataGrid alumnos = Ayuda.Campo<DataGrid>(ventana, "dataGrid1");
				// The second student is chosen so the save must follow the current row rather than
				// a default first row.
				alumnos.CurrentRowIndex = 1;
				string dni = alumnos[1, 1].ToString();
				System.Func<string> pintado = Pintado(Ayuda.Campo<DataGrid>(ventana, "dataGridDatos"));
				Escribir(ventana, "dataGridDatos", "Nota", "7");
				Escribir(ventana, "dataGridDatos", "Memoria", "Bien");
				Ayuda.Click(ventana, "buttonGuardar");
				// Saving Nota again must replace the earlier value, not add a row: the result
				// keeps one pair per sub-milestone, with 9 and Bien.
				Escribir(ventana, "dataGridDatos", "Nota", "9");
				Ayuda.Click(ventana, "buttonGuardar");
				Assert.Equal("1=9 2=Bien", Valores(dni));
				Assert.Equal(Ayuda.Campo<MonthCalendar>(ventana, "monthCalendar1").SelectionStart.ToShortDateString(), Ayuda.Campo<TextBox>(ventana, "txtFecha").Text);
				Assert.Equal("1", Ayuda.Campo<TextBox>(ventana, "txtParticipaciones").Text);
				// La tabla muestra lo guardado en cuanto se guarda
				Assert.Equal("9 Bien ", pintado());
			}
		}

		[Fact]
		public void GruposGuardaElValorDeAlumnoParaElMiembroYElDeGrupoParaTodos()
		{
			using (FormRecogerDatos ventana = Abrir())
			{
				// Entrega is pre-saved as 4 for both members of group 2 so that selecting the
				// group has something to show.
				Ayuda.Sql("INSERT INTO Superar VALUES (1, 'C', 3, '4', '2024-01-10'), (2, 'D', 3, '4', '2024-01-10')");
				Ayuda.Campo<TabControl>(ventana, "tabControl1").SelectedIndex = 1;
				System.Func<string> pintado = Pintado(Ayuda.Campo<DataGrid>(ventana, "dataGridDatos2"));
				ComboBox grupos = Ayuda.Campo<ComboBox>(ventana, "cbNumeroGrupo");
				// Items holds group numbers, so IndexOf finds group 2 by number rather than by
				// position.
				grupos.SelectedIndex = grupos.Items.IndexOf(2);
				// Al elegir el grupo, la tabla muestra lo guardado del primer miembro
				Assert.Equal("  4", pintado());
				DataGrid miembros = Ayuda.Campo<DataGrid>(ventana, "dataGrid2");
				miembros.CurrentRowIndex = 0;
				string dni = miembros[0, 1].ToString();
				Escribir(ventana, "dataGridDatos2", "Nota", "6");
				Escribir(ventana, "dataGridDatos2", "Entrega", "10");
				Ayuda.Click(ventana, "buttonGuardarG");
				Assert.Equal("1=6 3=10", Valores(dni));
				Assert.Equal("6  10", pintado());
				// The other member of group 2 gets only the group value, not the Nota typed for
				// the chosen member.
				Assert.Equal("3=10", Valores(dni == "C" ? "D" : "C"));
				// Group 1 student A must stay untouched.
				Assert.Equal("", Valores("A"));
			}
		}

		[Fact]
		public void UnValorDeGrupoVacioNoSeGuardaParaElGrupo()
		{
			using (FormRecogerDatos ventana = Abrir())
			{
				Ayuda.Campo<TabControl>(ventana, "tabControl1").SelectedIndex = 1;
				ComboBox grupos = Ayuda.Campo<ComboBox>(ventana, "cbNumeroGrupo");
				grupos.SelectedIndex = grupos.Items.IndexOf(1);
				Ayuda.Campo<DataGrid>(ventana, "dataGrid2").CurrentRowIndex = 0;
				Escribir(ventana, "dataGridDatos2", "Nota", "5");
				Ayuda.Click(ventana, "buttonGuardarG");
				// Only Nota was written, so the single row shows that the blank Entrega cell was
				// not saved for the group.
				Assert.Equal("1", Ayuda.Valor("SELECT Count(*) FROM Superar"));
			}
		}

		[Fact]
		public void SeOfrecenLosGruposQueQuedanTrasBorrarElPrimero()
		{
			using (FormRecogerDatos ventana = Abrir())
			{
				// Group 1 is removed outside the window. Switching subject away and back makes the
				// window reload its group list.
				ListaGrupos lista = new ListaGrupos(1);
				lista.EliminarGrupo(lista.BuscarGrupo(1));
				Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas").SelectedIndex = 1;
				Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas").SelectedIndex = 0;
				Assert.Equal(new object[] { 2 }, new System.Collections.ArrayList(Ayuda.Campo<ComboBox>(ventana, "cbNumeroGrupo").Items).ToArray());
			}
		}

		[Fact]
		public void AlumnoAleatorioEligeUnAlumnoYMuestraSusDatos()
		{
			using (FormRecogerDatos ventana = Abrir())
			{
				Ayuda.Click(ventana, "buttonAluAleatorio");
				// Four students are enrolled, so the chosen row must be between 0 and 3.
				Assert.InRange(Ayuda.Campo<DataGrid>(ventana, "dataGrid1").CurrentRowIndex, 0, 3);
				// Nothing has been saved yet, so the count shown is zero.
				Assert.Equal("0", Ayuda.Campo<TextBox>(ventana, "txtParticipaciones").Text);
			}
		}

		[Fact]
		public void AlCambiarDeAsignaturaConCambiosSeVacianLosGrupos()
		{
			using (FormRecogerDatos ventana = Abrir())
			{
				Ayuda.Campo<TabControl>(ventana, "tabControl1").SelectedIndex = 1;
				ComboBox grupos = Ayuda.Campo<ComboBox>(ventana, "cbNumeroGrupo");
				grupos.SelectedIndex = 0;
				// Marking the group tab as modified and answering Yes takes the branch that
				// discards the changes, so the group's student table must end up empty.
				Ayuda.Poner(ventana, "modificado2", true);
				Ayuda.Responder(DialogResult.Yes);
				Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas").SelectedIndex = 1;
				Assert.Equal(0, Ayuda.Campo<dsTomarDatosGrupo>(ventana, "dsTomarDatosGrupo1").Alumno.Rows.Count);
			}
		}

		/// <summary>
		/// Escribe un valor de Nota para el primer alumno de una tabla, pasa al segundo contestando
		/// que no a perder los cambios y guarda; devuelve lo guardado del primero.
		/// </summary>
		private static string GuardarSinCambiarDeAlumno(FormRecogerDatos ventana, string alumnos, string datos, string modificado, string guardar, string valor)
		{
			DataGrid tabla = Ayuda.Campo<DataGrid>(ventana, alumnos);
			// The first student's dni is read before the row moves, since saving must still apply
			// to them.
			string dni = tabla[0, 1].ToString();
			Escribir(ventana, datos, "Nota", valor);
			Ayuda.Poner(ventana, modificado, true);
			Ayuda.Responder(DialogResult.No);
			tabla.CurrentRowIndex = 1;
			// DoEvents lets pending window messages run before the save button is clicked.
			Application.DoEvents();
			Ayuda.Click(ventana, guardar);
			return Valores(dni);
		}

		[Fact]
		public void SiNoSeCambiaDeAlumnoLosValoresSeGuardanParaElSuyo()
		{
			using (FormRecogerDatos ventana = Abrir())
			{
				Assert.Equal("1=7", GuardarSinCambiarDeAlumno(ventana, "dataGrid1", "dataGridDatos", "modificado1", "buttonGuardar", "7"));
				// Lo mismo en la pestaña Grupos
				Ayuda.Campo<TabControl>(ventana, "tabControl1").SelectedIndex = 1;
				ComboBox grupos = Ayuda.Campo<ComboBox>(ventana, "cbNumeroGrupo");
				grupos.SelectedIndex = grupos.Items.IndexOf(2);
				// The first member of group 2 receives only 6. The earlier 7 was saved for the
				// first student of the subject, who is in group 1.
				Assert.Equal("1=6", GuardarSinCambiarDeAlumno(ventana, "dataGrid2", "dataGridDatos2", "modificado2", "buttonGuardarG", "6"));
			}
		}

		[Fact]
		public void UnSubhitoBorradoMientrasTantoNoGuardaValores()
		{
			using (FormRecogerDatos ventana = Abrir())
			{
				// Borrado desde la ventana de hitos, con esta abierta
				Ayuda.Sql("DELETE FROM Subhito WHERE id = 2");
				Escribir(ventana, "dataGridDatos", "Memoria", "Bien");
				Ayuda.Responder(DialogResult.OK);
				Ayuda.Click(ventana, "buttonGuardar");
				Assert.Equal("0", Ayuda.Valor("SELECT Count(*) FROM Superar"));
			}
		}

		[Fact]
		public void UnMiembroSinNombreRecibeElValorDeGrupo()
		{
			using (FormRecogerDatos ventana = Abrir())
			{
				// The subject is reselected, then the milestone, so the window reloads group
				// members after C's name becomes NULL.
				Ayuda.Sql("UPDATE Alumno SET nombre = NULL WHERE dni = 'C'");
				Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas").SelectedIndex = 1;
				Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas").SelectedIndex = 0;
				Ayuda.Campo<ComboBox>(ventana, "cbHitos").SelectedIndex = 0;
				Ayuda.Campo<TabControl>(ventana, "tabControl1").SelectedIndex = 1;
				ComboBox grupos = Ayuda.Campo<ComboBox>(ventana, "cbNumeroGrupo");
				grupos.SelectedIndex = grupos.Items.IndexOf(2);
				Escribir(ventana, "dataGridDatos2", "Entrega", "10");
				Ayuda.Click(ventana, "buttonGuardarG");
				Assert.Equal("3=10", Valores("C"));
				Assert.Equal("3=10", Valores("D"));
			}
		}
	}
}

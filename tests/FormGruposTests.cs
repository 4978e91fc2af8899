/*
 * Tests FormGrupos for subject 1 with four enrolled students. A group is built either in the
 * window, by moving names from the free list and creating the group, or directly through
 * ListaGrupos. Results are checked through ListaGrupos, the Formar and Grupo tables and the
 * window's lists.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	[Collection("bd")]
	public class FormGruposTests
	{
		// Asignatura 1 con cuatro alumnos matriculados: Ana, Berta, Carlos y Dora.
		private static void Preparar()
		{
			Ayuda.BDVacia();
			Ayuda.Sql("INSERT INTO Asignatura VALUES (1, 'Redes', 'Troncal', 2, 6)");
			new Alumno("1A", "Ana").Matricular(1);
			new Alumno("2B", "Berta").Matricular(1);
			new Alumno("3C", "Carlos").Matricular(1);
			new Alumno("4D", "Dora").Matricular(1);
		}

		private static void GuardarGrupo(int numero, params string[] dnis)
		{
			// Members are given by DNI only, with empty names, and the group is stored under
			// subject 1 with the given number.
			ListaAlumnosGrupo lista = new ListaAlumnosGrupo();
			foreach (string dni in dnis)
				lista.AnadirAlumno(new Alumno(dni, ""));
			new ListaGrupos(1).AnadirGrupo(new Grupo(numero, 1, lista));
		}

		private static FormGrupos Abrir()
		{
			FormGrupos ventana = new FormGrupos();
			ventana.Show();
			Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas").SelectedIndex = 0;
			return ventana;
		}

		private static void Mover(FormGrupos ventana, string nombre)
		{
			// The free list holds student names, so the item is chosen by name before the add
			// handler runs.
			Ayuda.Campo<ListBox>(ventana, "listBoxAlumnosLibres").SelectedItem = nombre;
			Ayuda.Click(ventana, "buttonAnadirAlumno");
		}

		[Fact]
		public void CrearGrupoGuardaSusAlumnos()
		{
			Preparar();
			using (FormGrupos ventana = Abrir())
			{
				Mover(ventana, "Ana");
				Mover(ventana, "Carlos");
				Ayuda.Click(ventana, "buttonCrearGrupo");
				Grupo grupo = new ListaGrupos(1).BuscarGrupo(1);
				Assert.Equal(2, grupo.VerListaAlumnos().NumAlumnos());
				Assert.Equal("Ana", grupo.VerListaAlumnos()[0].VerNombre());
				Assert.Equal("Carlos", grupo.VerListaAlumnos()[1].VerNombre());
				// Two of the four students went into the group, which leaves Berta and Dora free.
				Assert.Equal(2, Ayuda.Campo<ListBox>(ventana, "listBoxAlumnosLibres").Items.Count);
			}
		}

		[Fact]
		public void EliminarGrupoBorraSusFilasYLiberaASusAlumnos()
		{
			Preparar();
			GuardarGrupo(1, "1A", "2B");
			GuardarGrupo(2, "3C");
			using (FormGrupos ventana = Abrir())
			{
				// 1A and 2B are in group 1 and 3C is in group 2, so only Dora starts free.
				Assert.Single(Ayuda.Campo<ListBox>(ventana, "listBoxAlumnosLibres").Items.Cast<object>());
				Ayuda.Campo<ListBox>(ventana, "listBoxGrupos").SelectedItem = 1;
				Ayuda.Llamar(ventana, "EliminarGrupo");
				Assert.Equal("1", Ayuda.Valor("SELECT Count(*) FROM Formar"));
				// Group 1 and its two Formar rows are gone, so group 2 with its one member
				// remains, and Ana and Berta return to the free list beside Dora.
				Assert.Equal("2", Ayuda.Valor("SELECT numero FROM Grupo"));
				Assert.Equal(new object[] { "Ana", "Berta", "Dora" }, Ayuda.Campo<ListBox>(ventana, "listBoxAlumnosLibres").Items.Cast<object>());
			}
		}

		[Fact]
		public void GrupoNuevoTomaElMenorNumeroLibre()
		{
			Preparar();
			GuardarGrupo(1, "1A");
			GuardarGrupo(2, "2B");
			// Deleting group 1 leaves a gap below group 2, so the new group must take number 1
			// rather than 3.
			new ListaGrupos(1).EliminarGrupo(new Grupo(1, 1, null));
			using (FormGrupos ventana = Abrir())
			{
				Mover(ventana, "Dora");
				Ayuda.Click(ventana, "buttonCrearGrupo");
				Assert.Equal("4D", new ListaGrupos(1).BuscarGrupo(1).VerListaAlumnos()[0].VerDni());
			}
		}
	}
}

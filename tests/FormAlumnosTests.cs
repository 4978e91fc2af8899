/*
 * Drives FormAlumnos on an emptied database through its private controls and click handlers, which
 * Ayuda reaches by reflection. The tests then check that enrolments and edited observations reach
 * the window's dataset and the Alumno and Matricular tables.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	[Collection("bd")]
	public class FormAlumnosTests
	{
		/// <summary>
		/// Fills the DNI and name boxes and calls the enrol handler directly, as a button click
		/// would.
		/// </summary>
		private static void Matricular(FormAlumnos ventana, string dni, string nombre)
		{
			Ayuda.Campo<TextBox>(ventana, "txtDni").Text = dni;
			Ayuda.Campo<TextBox>(ventana, "txtNombre").Text = nombre;
			Ayuda.Click(ventana, "buttonMatricular");
		}

		[Fact]
		public void MatricularUnAlumnoEnDosAsignaturasNoLoDuplica()
		{
			Ayuda.BDVacia();
			Ayuda.Sql("INSERT INTO Asignatura VALUES (1, 'Redes', 'Troncal', 3, 6)");
			Ayuda.Sql("INSERT INTO Asignatura VALUES (2, 'Compiladores', 'Optativa', 4, 4.5)");
			using (FormAlumnos ventana = new FormAlumnos())
			{
				ventana.Show();
				ComboBox cb = Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas");
				cb.SelectedIndex = 0;
				Matricular(ventana, "111A", "Ana");
				Matricular(ventana, "222B", "Luis");
				// Repeating 111A in the same subject must add nothing, and enrolling 111A in the
				// second subject must reuse its Alumno row, so the test expects one 111A row and
				// three Matricular rows.
				Matricular(ventana, "111A", "Ana");
				cb.SelectedIndex = 1;
				Matricular(ventana, "111A", "Ana");

				DataTable tabla = Ayuda.Campo<dsAlumnoPorAsignatura>(ventana, "dsAlumnoPorAsignatura1").Alumno;
				// Subject index 1 is selected at this point, so the table is expected to hold only
				// that subject's single student.
				Assert.Equal(1, tabla.Rows.Count);
				Assert.Equal("111A", tabla.Rows[0]["dni"]);
				Assert.NotNull(Ayuda.Campo<ListaAlumnos>(ventana, "miListaAlumnos").BuscarAlumno("111A"));
			}
			Assert.Equal(2, new ListaAlumnos(1).NumAlumnos());
			Assert.NotNull(new ListaAlumnos(2).BuscarAlumno("111A"));
			Assert.Equal("1", Ayuda.Valor("SELECT COUNT(*) FROM Alumno WHERE dni = '111A'"));
			Assert.Equal("3", Ayuda.Valor("SELECT COUNT(*) FROM Matricular"));
		}

		[Fact]
		public void GuardarCambiosEscribeLasObservaciones()
		{
			Ayuda.BDVacia();
			Ayuda.Sql("INSERT INTO Asignatura VALUES (1, 'Redes', 'Troncal', 3, 6)");
			new Alumno("111A", "Ana", "").Matricular(1);
			using (FormAlumnos ventana = new FormAlumnos())
			{
				ventana.Show();
				Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas").SelectedIndex = 0;
				DataTable tabla = Ayuda.Campo<dsAlumnoPorAsignatura>(ventana, "dsAlumnoPorAsignatura1").Alumno;
				// The edit is made only in the dataset row, so it is buttonGuardar that must write
				// it to the Alumno table.
				tabla.Rows[0]["observaciones"] = "Participa mucho";
				Ayuda.Click(ventana, "buttonGuardar");
			}
			Assert.Equal("Participa mucho", Ayuda.Valor("SELECT observaciones FROM Alumno WHERE dni = '111A'"));
			Assert.Equal("Participa mucho", new ListaAlumnos(1).BuscarAlumno("111A").VerObservaciones());
		}
	}
}

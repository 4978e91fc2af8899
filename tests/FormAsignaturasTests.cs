/*
 * Exercises FormAsignaturas on an emptied database. One test edits the subjects dataset and saves
 * it twice. The other saves agenda entries and filters them by a date range, reading the results
 * back through ListaAsignaturas, Ayuda.Valor and the window's datasets.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	[Collection("bd")]
	public class FormAsignaturasTests
	{
		[Fact]
		public void GuardarEscribeLasAsignaturasAnadidasModificadasYBorradas()
		{
			Ayuda.BDVacia();
			using (FormAsignaturas ventana = new FormAsignaturas())
			{
				ventana.Show();
				DataTable tabla = Ayuda.Campo<DataSet>(ventana, "dsAsignaturas1").Tables["Asignatura"];
				tabla.Rows.Add(new object[] { 1, "Redes", "Troncal", 2, 6.0 });
				tabla.Rows.Add(new object[] { 2, "Bases de datos", "Optativa", 3, 4.5 });
				Ayuda.Click(ventana, "buttonGuardar");
				// This is checked inside the window, so the second save has to write a change and
				// a deletion to rows that are already stored.
				Assert.Equal(2, new ListaAsignaturas().NumAsignaturas());

				tabla.Select("codigo = 1")[0]["nombre"] = "Redes II";
				tabla.Select("codigo = 2")[0].Delete();
				Ayuda.Click(ventana, "buttonGuardar");
			}
			ListaAsignaturas lista = new ListaAsignaturas();
			Assert.Equal(1, lista.NumAsignaturas());
			Assert.Equal(1, lista.BuscarAsignatura("Redes II").VerCodigo());
			// Only the name was edited, so the type must keep the value it was stored with.
			Assert.Equal("Troncal", Ayuda.Valor("SELECT tipo FROM Asignatura WHERE codigo = 1"));
		}

		[Fact]
		public void VerAgendaMuestraElRangoConAmbosExtremosYSoloDeLaAsignatura()
		{
			Ayuda.BDVacia();
			Ayuda.Sql("INSERT INTO Asignatura VALUES (1, 'Redes', 'Troncal', 2, 6)");
			Ayuda.Sql("INSERT INTO Asignatura VALUES (2, 'Bases de datos', 'Optativa', 3, 4.5)");
			Ayuda.Sql("INSERT INTO Agenda (codigoAsig, fecha, hora, descripcion) VALUES (2, '2024-03-10', '10:00', 'Otra')");
			using (FormAsignaturas ventana = new FormAsignaturas())
			{
				ventana.Show();
				// Selecting by text picks subject 1; the three new rows carry no codigoAsig, so
				// the save must take it from this selection, as the last assertion checks.
				Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas").SelectedItem = "Redes";
				// las entradas nuevas se guardan con la ventana, sin indicar la asignatura
				dsAgenda agenda = Ayuda.Campo<dsAgenda>(ventana, "dsAgenda1");
				foreach (int dia in new int[] { 1, 10, 20 })
				{
					DataRow fila = agenda.Agenda.NewRow();
					fila["fecha"] = new DateTime(2024, 3, dia);
					fila["descripcion"] = "Entrada " + dia;
					agenda.Agenda.Rows.Add(fila);
				}
				Ayuda.Click(ventana, "buttonGuardarAgenda");

				Ayuda.Campo<DateTimePicker>(ventana, "dateTimePicker1").Value = new DateTime(2024, 3, 1);
				Ayuda.Campo<DateTimePicker>(ventana, "dateTimePicker2").Value = new DateTime(2024, 3, 10);
				// The range from day 1 to day 10 keeps both ends, so days 1 and 10 show and day 20
				// does not, and subject 2's day-10 entry is left out: two rows.
				Ayuda.Click(ventana, "buttonVerAgenda");

				Assert.Equal(2, agenda.Agenda.Rows.Count);
				Assert.Equal("Entrada 1", agenda.Agenda.Rows[0]["descripcion"]);
				Assert.Equal("Entrada 10", agenda.Agenda.Rows[1]["descripcion"]);
				Assert.Equal(1, agenda.Agenda.Rows[1]["codigoAsig"]);
			}
		}
	}
}

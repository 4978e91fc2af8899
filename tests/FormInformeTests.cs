using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	[Collection("bd")]
	public class FormInformeTests
	{
		[Fact]
		public void ElegirAsignaturaMuestraAlumnosConGrupoYParticipaciones()
		{
			Ayuda.BDVacia();
			Ayuda.Sql("INSERT INTO Asignatura VALUES (1, 'Redes', 'Troncal', 3, 6.0)");
			Ayuda.Sql("INSERT INTO Asignatura VALUES (2, 'Compiladores', 'Optativa', 4, 4.5)");
			Ayuda.Sql("INSERT INTO Alumno VALUES ('111A', 'Ana', ''), ('222B', 'Blas', ''), ('333C', 'Carla', '')");
			Ayuda.Sql("INSERT INTO Matricular VALUES (1, '111A', 1), (2, '222B', 1), (3, '333C', 1), (4, '111A', 2)");
			// Ana y Blas en el grupo 1, Carla en el 2; Ana está en el grupo 5 de la otra asignatura
			Ayuda.Sql("INSERT INTO Grupo VALUES (1, 1, 1), (2, 2, 1), (3, 5, 2)");
			Ayuda.Sql("INSERT INTO Formar VALUES (1, 1, '111A'), (2, 1, '222B'), (3, 2, '333C'), (4, 3, '111A')");
			// Dos hitos de Redes y uno de Compiladores, con un subhito cada uno
			Ayuda.Sql("INSERT INTO Hito VALUES (1, 'Practica 1'), (2, 'Practica 2'), (3, 'Examen')");
			Ayuda.Sql("INSERT INTO Plantear VALUES (1, 1), (2, 1), (3, 2)");
			Ayuda.Sql("INSERT INTO Subhito VALUES (1, 'Nota', 'Numero', 'alumno', 1), (2, 'Nota', 'Numero', 'alumno', 2), (3, 'Nota', 'Numero', 'alumno', 3)");
			// Valores de Ana (dos hitos de Redes y uno de Compiladores) y de Carla (un hito)
			Ayuda.Sql("INSERT INTO Superar VALUES (1, '111A', 1, '7', '2024-03-01'), (2, '111A', 2, '8', '2024-03-08'), (3, '333C', 1, '5', '2024-03-01'), (4, '111A', 3, '9', '2024-03-15')");

			using (FormInforme ventana = new FormInforme())
			{
				ventana.Show();
				Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas").SelectedItem = "Redes";

				CrystalReportViewer visor = Ayuda.Campo<CrystalReportViewer>(ventana, "crystalReportViewer1");
				DataTable tabla = ((DataSet)((ReportDocument)visor.ReportSource).DataSource).Tables[0];
				Assert.Equal(3, tabla.Rows.Count);
				AssertFila(tabla, "111A", "Ana", 1, 2);
				AssertFila(tabla, "222B", "Blas", 1, 0);
				AssertFila(tabla, "333C", "Carla", 2, 1);
			}
		}

		private static void AssertFila(DataTable tabla, string dni, string nombre, int grupo, int participaciones)
		{
			DataRow fila = tabla.Select("dni = '" + dni + "'")[0];
			Assert.Equal(nombre, fila["nombre"]);
			Assert.Equal(grupo, fila["grupo"]);
			Assert.Equal(participaciones, fila["participaciones"]);
		}
	}
}

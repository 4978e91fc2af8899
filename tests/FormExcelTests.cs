/*
 * Calls FormExcel's private CrearCsv with a subject code and a temporary path. It then reads the
 * file back and compares its lines with the values expected for that subject alone.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	[Collection("bd")]
	public class FormExcelTests
	{
		[Fact]
		public void CrearCsvEscribeSoloLosValoresDeLaAsignatura()
		{
			Ayuda.BDVacia();
			Ayuda.Sql("INSERT INTO Asignatura VALUES (1, 'Redes', 'Troncal', 3, 6)");
			Ayuda.Sql("INSERT INTO Asignatura VALUES (2, 'Bases de datos', 'Troncal', 2, 6)");
			Ayuda.Sql("INSERT INTO Alumno VALUES ('111A', 'Ana', ''), ('222B', 'Luis', ''), ('333C', 'Eva', '')");
			Ayuda.Sql("INSERT INTO Hito VALUES (1, 'Practica 1'), (2, 'Examen')");
			Ayuda.Sql("INSERT INTO Plantear VALUES (1, 1), (2, 2)");
			Ayuda.Sql("INSERT INTO Subhito VALUES (1, 'Entrega', 'Numero', 'alumno', 1), (2, 'Memoria', 'Texto', 'alumno', 1), (3, 'Nota', 'Numero', 'alumno', 2)");
			// Subject 1's hito has two subhitos with three values each; subhito 3 belongs to
			// subject 2's hito, so its two values must not reach the file.
			Ayuda.Sql("INSERT INTO Superar (dni_alumno, id_Subhito, valor, fecha) VALUES "
				+ "('111A', 1, '7', '2024-03-01'), ('222B', 1, '5', '2024-03-01'), ('333C', 1, '9', '2024-03-02'), "
				+ "('111A', 2, 'bien', '2024-03-05'), ('222B', 2, 'mal', '2024-03-05'), ('333C', 2, 'regular', '2024-03-06'), "
				+ "('111A', 3, '4', '2024-04-01'), ('222B', 3, '8', '2024-04-01')");
			string fichero = Path.Combine(Path.GetTempPath(), "FormExcelTests.csv");

			using (FormExcel ventana = new FormExcel())
			{
				Assert.True((bool)Ayuda.Llamar(ventana, "CrearCsv", 1, fichero));
			}

			string[] lineas = File.ReadAllLines(fichero);
			File.Delete(fichero);
			Assert.Equal("alumno;dni;hito;subhito;valor;fecha", lineas[0]);
			// Every line, the header included, must split into exactly six fields on the
			// semicolon.
			Assert.All(lineas, l => Assert.Equal(6, l.Split(';').Length));
			string[] esperadas = {
				"Ana;111A;Practica 1;Entrega;7;2024-03-01", "Luis;222B;Practica 1;Entrega;5;2024-03-01",
				"Eva;333C;Practica 1;Entrega;9;2024-03-02", "Ana;111A;Practica 1;Memoria;bien;2024-03-05",
				"Luis;222B;Practica 1;Memoria;mal;2024-03-05", "Eva;333C;Practica 1;Memoria;regular;2024-03-06" };
			// Both sides are sorted before comparing, so the test does not depend on the order in
			// which the file writes its rows.
			Assert.Equal(esperadas.OrderBy(l => l), lineas.Skip(1).OrderBy(l => l));
		}
	}
}

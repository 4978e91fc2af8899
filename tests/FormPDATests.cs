/*
 * Exports the whole database through FormPDA and checks the XML it writes. The test seeds every
 * table with at least one row, so an empty table cannot hide a missing export. It then reads the
 * file back into a DataSet and compares each table's row count with the database. Finally it
 * spot-checks text, numeric-as-text and date values.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace WindowsApplication1.Tests
{
	/// <summary>
	/// Tests in the "bd" collection share one database, and xUnit does not run tests of the same
	/// collection in parallel.
	/// </summary>
	[Collection("bd")]
	public class FormPDATests
	{
		[Fact]
		public void ExportarEscribeLasDiezTablasConSusFilas()
		{
			Ayuda.BDVacia();
			Ayuda.Sql("INSERT INTO Asignatura (codigo, nombre, tipo, curso, creditos) VALUES (1, 'Redes', 'Troncal', 2, 6)");
			Ayuda.Sql("INSERT INTO Alumno (dni, nombre, observaciones) VALUES ('111A', 'Ana', ''), ('222B', 'Luis', 'nuevo')");
			Ayuda.Sql("INSERT INTO Matricular (id, dni, codigo_asig) VALUES (1, '111A', 1), (2, '222B', 1)");
			Ayuda.Sql("INSERT INTO Grupo (id, numero, codigo_asig) VALUES (1, 1, 1)");
			Ayuda.Sql("INSERT INTO Formar (id, id_grupo, dni) VALUES (1, 1, '111A'), (2, 1, '222B')");
			Ayuda.Sql("INSERT INTO Hito (id, nombre) VALUES (1, 'Practica 1')");
			Ayuda.Sql("INSERT INTO Plantear (idHito, codigoAsig) VALUES (1, 1)");
			Ayuda.Sql("INSERT INTO Subhito (id, nombre, tipo, aluGrupo, idHito) VALUES (1, 'Nota', 'Numero', 'alumno', 1)");
			Ayuda.Sql("INSERT INTO Superar (id, dni_alumno, id_Subhito, valor, fecha) VALUES (1, '111A', 1, '7', '2024-03-01')");
			Ayuda.Sql("INSERT INTO Agenda (id, codigoAsig, fecha, hora, descripcion) VALUES (1, 1, '2024-03-05', '10:00', 'Examen')");
			// A GUID in "N" format gives the file a unique name, so parallel runs or leftover
			// files cannot collide.
			string fichero = Path.Combine(Path.GetTempPath(), "pda_" + Guid.NewGuid().ToString("N") + ".xml");

			using (FormPDA ventana = new FormPDA())
			{
				Assert.True((bool)Ayuda.Llamar(ventana, "Exportar", fichero));
			}

			DataSet ds = new DataSet();
			ds.ReadXml(fichero);
			// The file is deleted as soon as it has been read, so a failing assertion below does
			// not leave it in the temp folder.
			File.Delete(fichero);
			string[] tablas = {"Agenda", "Alumno", "Asignatura", "Formar", "Grupo", "Hito", "Matricular", "Plantear", "Superar", "Subhito"};
			Assert.Equal(10, ds.Tables.Count);
			foreach (string tabla in tablas)
			{
				// Ayuda.Valor yields text, so the row count is turned into a string before
				// comparing.
				Assert.Equal(Ayuda.Valor("SELECT COUNT(*) FROM " + tabla), ds.Tables[tabla].Rows.Count.ToString());
			}
			Assert.Equal("Luis", ds.Tables["Alumno"].Select("dni = '222B'")[0]["nombre"]);
			Assert.Equal("7", ds.Tables["Superar"].Rows[0]["valor"]);
			Assert.Equal("Examen", ds.Tables["Agenda"].Rows[0]["descripcion"]);
			// Without a schema, ReadXml infers every column as text, so this only passes if the
			// written XML types fecha as a date.
			Assert.Equal(new DateTime(2024, 3, 5), ds.Tables["Agenda"].Rows[0]["fecha"]);
			Assert.Equal("Redes", ds.Tables["Asignatura"].Rows[0]["nombre"]);
		}
	}
}

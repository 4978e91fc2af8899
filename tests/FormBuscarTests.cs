/*
 * Checks FormBuscar's private Buscar, called by reflection. It takes a DNI and returns whether the
 * student exists. For a found student it fills the name and observation boxes and fills
 * dtAsignaturas with one row per enrolled subject, holding the subject name, the group number as
 * text and a participation count.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	[Collection("bd")]
	public class FormBuscarTests
	{
		[Fact]
		public void BuscarMuestraCadaAsignaturaConSuGrupoYSusParticipaciones()
		{
			Ayuda.BDVacia();
			Ayuda.Sql("INSERT INTO Asignatura (codigo, nombre, tipo, curso, creditos) VALUES (1, 'Algebra', 'Troncal', 1, 6)");
			Ayuda.Sql("INSERT INTO Asignatura (codigo, nombre, tipo, curso, creditos) VALUES (2, 'Fisica', 'Troncal', 1, 6)");
			Alumno ana = new Alumno("111A", "Ana Ruiz", "Repetidora");
			ana.Matricular(1);
			ana.Matricular(2);
			new Alumno("222B", "Luis Gil", "").Matricular(1);
			// Ana está en el grupo 2 de Algebra y no tiene grupo en Fisica
			Ayuda.Sql("INSERT INTO Grupo (id, numero, codigo_asig) VALUES (1, 2, 1)");
			Ayuda.Sql("INSERT INTO Formar (id, id_grupo, dni) VALUES (1, 1, '111A')");
			// Tiene valores de dos subhitos de un hito de Fisica: cuentan como una participación
			Ayuda.Sql("INSERT INTO Hito (id, nombre) VALUES (1, 'Practica 1')");
			Ayuda.Sql("INSERT INTO Plantear (idHito, codigoAsig) VALUES (1, 2)");
			Ayuda.Sql("INSERT INTO Subhito (id, nombre, tipo, aluGrupo, idHito) VALUES (1, 'Nota', 'Numero', 'alumno', 1)");
			Ayuda.Sql("INSERT INTO Subhito (id, nombre, tipo, aluGrupo, idHito) VALUES (2, 'Entregada', 'Texto', 'alumno', 1)");
			Ayuda.Sql("INSERT INTO Superar (id, dni_alumno, id_Subhito, valor, fecha) VALUES (1, '111A', 1, '7', '2024-01-10')");
			Ayuda.Sql("INSERT INTO Superar (id, dni_alumno, id_Subhito, valor, fecha) VALUES (2, '111A', 2, 'si', '2024-01-10')");

			using (FormBuscar ventana = new FormBuscar())
			{
				// La primera búsqueda de la ventana se ve en la tabla
				ventana.Show();
				// This first search runs right after Show, and the visible row count checks that
				// the grid shows its result.
				Assert.True((bool)Ayuda.Llamar(ventana, "Buscar", "222B"));
				Assert.True(Ayuda.Campo<DataGrid>(ventana, "dataGrid1").VisibleRowCount >= 1);

				Assert.True((bool)Ayuda.Llamar(ventana, "Buscar", "111A"));
				Assert.Equal("Ana Ruiz", Ayuda.Campo<TextBox>(ventana, "txtNombre").Text);
				Assert.Equal("Repetidora", Ayuda.Campo<TextBox>(ventana, "txtObservaciones").Text);
				DataTable tabla = Ayuda.Campo<DataTable>(ventana, "dtAsignaturas");
				Assert.Equal(2, tabla.Rows.Count);
				// Algebra shows Grupo.numero 2, not Grupo id 1, and no participations. Fisica has
				// no group, so its group is an empty string, and the two subhito values of hito 1
				// count as one participation.
				Assert.Equal(new object[] { "Algebra", "2", 0 }, tabla.Rows[0].ItemArray);
				Assert.Equal(new object[] { "Fisica", "", 1 }, tabla.Rows[1].ItemArray);

				// Un alumno sin observaciones en una asignatura sin créditos
				Ayuda.Sql("INSERT INTO Asignatura (codigo, nombre, tipo, curso, creditos) VALUES (3, 'Quimica', 'Optativa', 2, NULL)");
				Ayuda.Sql("INSERT INTO Alumno (dni, nombre, observaciones) VALUES ('333C', 'Eva Sanz', NULL)");
				Ayuda.Sql("INSERT INTO Matricular (id, dni, codigo_asig) VALUES (9, '333C', 3)");
				Assert.True((bool)Ayuda.Llamar(ventana, "Buscar", "333C"));
				// NULL credits and NULL observations must not break the search; the same table now
				// holds only Quimica, with no group and zero participations.
				Assert.Equal(new object[] { "Quimica", "", 0 }, tabla.Rows[0].ItemArray);

				// An unknown DNI returns false and clears both the name box and the rows left by
				// the previous search.
				Assert.False((bool)Ayuda.Llamar(ventana, "Buscar", "999Z"));
				Assert.Equal("", Ayuda.Campo<TextBox>(ventana, "txtNombre").Text);
				Assert.Equal(0, tabla.Rows.Count);
			}
		}
	}
}

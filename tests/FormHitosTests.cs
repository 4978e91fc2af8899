/*
 * Drives FormHitos on a database with two subjects, with the window opened on the first. Hitos are
 * added through the name box and its button. Subhitos go through the add button, the name box, the
 * type and scope radio buttons and the save button. Results are read from the hito list, the
 * dsSubhitos table and the database. The helpers call the same handlers a user would, so the order
 * of choosing and adding hitos matters.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	[Collection("bd")]
	public class FormHitosTests
	{
		/// <summary>
		/// Base vacía con dos asignaturas y la ventana abierta sobre la primera.
		/// </summary>
		private static FormHitos Abrir()
		{
			Ayuda.BDVacia();
			Ayuda.Sql("INSERT INTO Asignatura VALUES (1, 'Redes', 'Troncal', 3, 6), (2, 'Bases', 'Optativa', 2, 4.5)");
			FormHitos ventana = new FormHitos();
			ventana.Show();
			Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas").SelectedIndex = 0;
			return ventana;
		}

		private static void AnadirHito(FormHitos ventana, string nombre)
		{
			Ayuda.Campo<TextBox>(ventana, "txtNombreHito").Text = nombre;
			Ayuda.Click(ventana, "buttonAnadirHito");
		}

		private static void ElegirHito(FormHitos ventana, string nombre)
		{
			ListBox lista = Ayuda.Campo<ListBox>(ventana, "listBoxHitosExistentes");
			lista.SelectedIndex = lista.Items.IndexOf(nombre);
		}

		/// <summary>
		/// The add button is clicked before the fields are filled and the save button after them,
		/// the same sequence a user follows.
		/// </summary>
		private static void AnadirSubhito(FormHitos ventana, string nombre, string tipo, string alcance)
		{
			Ayuda.Click(ventana, "buttonAnadirSubhito");
			Ayuda.Campo<TextBox>(ventana, "txtNombreSubhito").Text = nombre;
			Ayuda.Campo<RadioButton>(ventana, tipo).Checked = true;
			Ayuda.Campo<RadioButton>(ventana, alcance).Checked = true;
			Ayuda.Click(ventana, "buttonGuardar");
		}

		/// <summary>
		/// Flattens each dsSubhitos row into name/type/scope; text, so the tests can check rows
		/// with Contains.
		/// </summary>
		private static string Subhitos(FormHitos ventana)
		{
			string texto = "";
			foreach (DataRow fila in Ayuda.Campo<dsSubhitos>(ventana, "dsSubhitos1").Subhito.Rows)
				texto += fila[0] + "/" + fila[1] + "/" + fila[2] + ";";
			return texto;
		}

		[Fact]
		public void LosHitosDeCadaAsignaturaQuedanAparte()
		{
			using (FormHitos ventana = Abrir())
			{
				AnadirHito(ventana, "Practica 1");
				AnadirHito(ventana, "Practica 2");
				Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas").SelectedIndex = 1;
				AnadirHito(ventana, "Practica 1");
				// After switching to subject 2 only its own Practica 1 is listed, and switching
				// back shows subject 1's two hitos, so one name can exist in both subjects.
				Assert.Equal(new object[] { "Practica 1" }, Ayuda.Campo<ListBox>(ventana, "listBoxHitosExistentes").Items.Cast());
				Ayuda.Campo<ComboBox>(ventana, "cbAsignaturas").SelectedIndex = 0;
				Assert.Equal(new object[] { "Practica 1", "Practica 2" }, Ayuda.Campo<ListBox>(ventana, "listBoxHitosExistentes").Items.Cast());
			}
		}

		[Fact]
		public void LosSubhitosSeGuardanYSeVenEnLaTabla()
		{
			using (FormHitos ventana = Abrir())
			{
				AnadirHito(ventana, "Practica 1");
				ElegirHito(ventana, "Practica 1");
				AnadirSubhito(ventana, "Nota", "rbNumero", "rbAlumno");
				AnadirSubhito(ventana, "Entregada", "rbBoolean", "rbGrupo");
				Assert.Contains("Nota/Numero/alumno;", Subhitos(ventana));
				// The boolean type appears as the text Verdadero / Falso, which contains spaces
				// and a slash of its own.
				Assert.Contains("Entregada/Verdadero / Falso/grupo;", Subhitos(ventana));
				ListaSubhitos lista = new ListaSubhitos(new ListaHitos(1).BuscarHito("Practica 1"));
				lista.LlenarLista();
				Assert.Equal("grupo", lista.BuscarSubhito("Entregada").VerAlcance());
			}
		}

		[Fact]
		public void TrasAnadirUnHitoElSubhitoVaAlHitoQueSeMuestra()
		{
			using (FormHitos ventana = Abrir())
			{
				AnadirHito(ventana, "Practica 1");
				ElegirHito(ventana, "Practica 1");
				// Adding a second hito refills the list while Practica 1 is still shown, so the
				// subhito must go to Practica 1 and Practica 2 must stay empty.
				AnadirHito(ventana, "Practica 2");
				AnadirSubhito(ventana, "Nota", "rbNumero", "rbAlumno");
				Assert.Equal("Nota/Numero/alumno;", Subhitos(ventana));
				ListaSubhitos lista = new ListaSubhitos(new ListaHitos(1).BuscarHito("Practica 2"));
				lista.LlenarLista();
				Assert.Equal(0, lista.NumSubhitos());
			}
		}

		[Fact]
		public void SeBorraElSubhitoElegidoEnLaTabla()
		{
			using (FormHitos ventana = Abrir())
			{
				AnadirHito(ventana, "Practica 1");
				ElegirHito(ventana, "Practica 1");
				AnadirSubhito(ventana, "Nota", "rbNumero", "rbAlumno");
				AnadirSubhito(ventana, "Memoria", "rbTexto", "rbGrupo");
				DataGrid tabla = Ayuda.Campo<DataGrid>(ventana, "dataGrid1");
				// The name in row 1 is captured before row 0 is deleted, so after the delete it
				// must have moved up to row 0.
				string otro = tabla[1, 0].ToString();
				tabla.CurrentRowIndex = 0;
				string borrado = tabla[0, 0].ToString();
				Ayuda.Click(ventana, "buttonEliminarSubhito");
				Assert.Equal(otro, tabla[0, 0].ToString());
				Assert.DoesNotContain(borrado, Subhitos(ventana));
			}
		}

		[Fact]
		public void AlBorrarUnHitoSeVanSusSubhitosYSusValores()
		{
			using (FormHitos ventana = Abrir())
			{
				AnadirHito(ventana, "Practica 1");
				AnadirHito(ventana, "Practica 2");
				ElegirHito(ventana, "Practica 1");
				AnadirSubhito(ventana, "Nota", "rbNumero", "rbAlumno");
				// This value assumes the first subhito got id 1; it shows the delete also removes
				// Superar rows, while the Plantear count of 1 shows only Practica 1's link goes.
				Ayuda.Sql("INSERT INTO Superar VALUES (1, '111A', 1, '7', '01/03/2026')");
				// Lo que hace el botón tras la confirmación.
				Ayuda.Llamar(ventana, "EliminarHito");
				// The list is refilled separately so the check sees it as it stands after the
				// delete.
				Ayuda.Llamar(ventana, "LlenarListaHitos");
				Assert.Equal(new object[] { "Practica 2" }, Ayuda.Campo<ListBox>(ventana, "listBoxHitosExistentes").Items.Cast());
				Assert.Equal("0", Ayuda.Valor("SELECT Count(*) FROM Subhito"));
				Assert.Equal("0", Ayuda.Valor("SELECT Count(*) FROM Superar"));
				Assert.Equal("1", Ayuda.Valor("SELECT Count(*) FROM Plantear"));
			}
		}

		[Fact]
		public void TrasBorrarUnHitoNoSeBorraNingunSubhito()
		{
			using (FormHitos ventana = Abrir())
			{
				AnadirHito(ventana, "Practica 1");
				ElegirHito(ventana, "Practica 1");
				AnadirSubhito(ventana, "Nota", "rbNumero", "rbAlumno");
				// Añadir un hito vuelve a llenar la lista, y la vacía con un hito elegido
				AnadirHito(ventana, "Practica 2");
				ElegirHito(ventana, "Practica 1");
				// The timer is set before the click, so it answers Yes to the confirmation box
				// that would otherwise block the handler.
				Ayuda.Responder(DialogResult.Yes);
				Ayuda.Click(ventana, "buttonEliminarHito");
				// The hito is gone and the subhito list is emptied, so this click must delete
				// nothing and must not fail.
				Ayuda.Click(ventana, "buttonEliminarSubhito");
				Assert.Equal(new object[] { "Practica 2" }, Ayuda.Campo<ListBox>(ventana, "listBoxHitosExistentes").Items.Cast());
			}
		}
	}

	static class Extensiones
	{
		/// <summary>
		/// Copies a ListBox's items into an array so xUnit can compare them with an expected object
		/// array.
		/// </summary>
		public static object[] Cast(this ListBox.ObjectCollection elementos)
		{
			object[] lista = new object[elementos.Count];
			elementos.CopyTo(lista, 0);
			return lista;
		}
	}
}

/*
 * Tests the model classes directly on the shared database. Each test first resets bd1.mdb to an
 * empty copy with Ayuda.BDVacia, builds hitos and subhitos through ListaHitos and ListaSubhitos,
 * and checks the outcome through those lists and through SQL read back with Ayuda.Valor.
 */
using Xunit;

namespace WindowsApplication1.Tests
{
	[Collection("bd")]
	public class ClasesTests
	{
		[Fact]
		public void UnHitoNuevoConElIdDeUnoBorradoEmpiezaVacio()
		{
			Ayuda.BDVacia();
			ListaHitos hitos = new ListaHitos(1);
			Hito hito = new Hito("Practica 1", 1);
			hitos.AnadirHito(hito);
			ListaSubhitos subhitos = new ListaSubhitos(hito);
			subhitos.AnadirSubhito(new Subhito("alumno", "Nota", "Numero", hito), hito);
			Ayuda.Sql("INSERT INTO Superar VALUES (1, '111A', 1, '7', '01/03/2026')");
			hitos.EliminarHito(hito);
			Assert.Null(new ListaHitos(1).BuscarHito("Practica 1"));

			Hito otro = new Hito("Practica 2", 1);
			hitos.AnadirHito(otro);
			// The only hito was deleted, so a Max(id) of 1 shows the new hito reused its id; the
			// checks below then prove none of the old subhitos or Superar values come with it.
			Assert.Equal("1", Ayuda.Valor("SELECT Max(id) FROM Hito"));
			ListaSubhitos nuevos = new ListaSubhitos(otro);
			nuevos.LlenarLista();
			Assert.Equal(0, nuevos.NumSubhitos());
			Assert.Equal("0", Ayuda.Valor("SELECT Count(*) FROM Superar"));
		}

		[Fact]
		public void LosSubhitosSeBuscanDentroDeSuHitoYSuAsignatura()
		{
			Ayuda.BDVacia();
			Hito hito = new Hito("Practica 1", 1);
			Hito mismoNombre = new Hito("Practica 1", 2);
			new ListaHitos(1).AnadirHito(hito);
			new ListaHitos(2).AnadirHito(mismoNombre);
			new ListaSubhitos(hito).AnadirSubhito(new Subhito("grupo", "Memoria", "Texto", hito), hito);
			// Both hitos are named Practica 1 but belong to subjects 1 and 2, so a null result
			// shows the search does not match on the name alone.
			ListaSubhitos lista = new ListaSubhitos(mismoNombre);
			lista.LlenarLista();
			Assert.Null(lista.BuscarSubhito("Memoria"));
			lista = new ListaSubhitos(hito);
			lista.LlenarLista();
			Assert.Equal("grupo", lista.BuscarSubhito("Memoria").VerAlcance());
		}
	}
}

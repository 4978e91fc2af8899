/*
 * Checks how FormPrincipal handles bd1.mdb in the startup folder. CrearBD must produce a file that
 * ComprobarBD accepts, and a plain text file must be rejected.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
	[Collection("bd")]
	public class FormPrincipalTests
	{
		[Fact]
		public void CrearBDCopiaLaBaseVaciaConSusTablas()
		{
			Ayuda.BDVacia();
			string bd = Path.Combine(Application.StartupPath, "bd1.mdb");
			// Deleting first makes the Exists check prove that CrearBD wrote the file.
			File.Delete(bd);
			using (FormPrincipal ventana = new FormPrincipal())
			{
				Ayuda.Llamar(ventana, "CrearBD");
				Assert.True(File.Exists(bd));
				Ayuda.Llamar(ventana, "ComprobarBD");
				Assert.True(Ayuda.Campo<bool>(ventana, "bdCorrecta"));
			}
		}

		[Fact]
		public void ComprobarBDRechazaUnFicheroQueNoEsBaseDeDatos()
		{
			File.WriteAllText(Path.Combine(Application.StartupPath, "bd1.mdb"), "esto no es una base de datos");
			using (FormPrincipal ventana = new FormPrincipal())
			{
				Ayuda.Llamar(ventana, "ComprobarBD");
				Assert.False(Ayuda.Campo<bool>(ventana, "bdCorrecta"));
			}
			// The empty database is restored afterwards, so later tests in the collection find a
			// usable file.
			Ayuda.BDVacia();
		}
	}
}

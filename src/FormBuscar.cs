using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
	public class FormBuscar : System.Windows.Forms.Form
	{
		public FormBuscar()
		{
			this.Text = "Buscar";
		}
	}
}

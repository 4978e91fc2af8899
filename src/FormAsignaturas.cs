using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
	public class FormAsignaturas : System.Windows.Forms.Form
	{
		public FormAsignaturas()
		{
			this.Text = "Asignaturas";
		}
	}
}

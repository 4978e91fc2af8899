using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
	public class FormAlumnos : System.Windows.Forms.Form
	{
		public FormAlumnos()
		{
			this.Text = "Alumnos";
		}
	}
}

using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
	public class FormInforme : System.Windows.Forms.Form
	{
		public FormInforme()
		{
			this.Text = "Informe";
		}
	}
}

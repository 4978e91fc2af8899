using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
	public class FormExcel : System.Windows.Forms.Form
	{
		public FormExcel()
		{
			this.Text = "Crear .csv";
		}
	}
}

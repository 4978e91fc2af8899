using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
	public class FormGrupos : System.Windows.Forms.Form
	{
		public FormGrupos()
		{
			this.Text = "Grupos";
		}
	}
}

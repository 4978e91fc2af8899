using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
	public class FormPDA : System.Windows.Forms.Form
	{
		public FormPDA()
		{
			this.Text = "Pocket PC";
		}
	}
}

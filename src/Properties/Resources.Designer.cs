namespace WindowsApplication1.Properties
{
	/// <summary>
	/// Clase de recursos fuertemente tipados (Properties/Resources.resx).
	/// </summary>
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new System.Resources.ResourceManager("WindowsApplication1.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static System.Drawing.Bitmap ppc
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ppc"); }
		}
	}
}

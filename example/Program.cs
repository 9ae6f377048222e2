using System;
using System.Windows.Forms;

namespace NeoLocalizer.Example
{
	/// <summary>
	/// Starts the example form, which reads Dictionaries.xml beside the program.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new FormCustomer());
		}
	} //End of the class NeoLocalizer.Example.Program
} //End of the namespace NeoLocalizer.Example

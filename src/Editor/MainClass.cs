using System.IO;
using System.Windows.Forms;

namespace NeoLocalizer.Editor
{
	/// <summary>
	/// Settings shared by the forms and the editor.
	/// </summary>
	public static class MainClass
	{
		#region Members

		private static string _dictionariesFullPath = Path.Combine(Application.StartupPath, "Dictionaries.xml");

		#endregion Members

		#region Properties

		/// <summary>
		/// The dictionaries file, by default Dictionaries.xml beside the program. A program that
		/// keeps it elsewhere sets this before it creates its forms.
		/// </summary>
		public static string DictionariesFullPath
		{
			get { return _dictionariesFullPath; }
			set { _dictionariesFullPath = value; }
		}

		#endregion Properties
	} //End of the class NeoLocalizer.Editor.MainClass
} //End of the namespace NeoLocalizer.Editor

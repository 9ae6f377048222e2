using System.Data;
using System.Globalization;

namespace NeoLocalizer
{
	/// <summary>
	/// Reads the dictionaries file: one table keyed by Code, with one column for each language
	/// named after CultureInfo.Name. Translates a code for the current culture and reads and
	/// writes the rows that the editor changes.
	/// </summary>
	public class Localizer
	{
		#region Members

		private string _dictionariesFullPath = Editor.MainClass.DictionariesFullPath;
		private CultureInfo _currentCulture = CultureInfo.CurrentCulture;

		/// <summary>
		/// Read from the file at first use and again on Refresh.
		/// </summary>
		private DataSet _dictionaries = null;

		#endregion Members

		#region Properties

		/// <summary>
		/// Starts as Editor.MainClass.DictionariesFullPath, so the editor reads and writes the same
		/// file as the forms. Setting it makes the next lookup read the new file.
		/// </summary>
		public string DictionariesFullPath
		{
			get { return _dictionariesFullPath; }
			set
			{
				_dictionariesFullPath = value;
				_dictionaries = null;
			}
		}

		/// <summary>
		/// Picks the language column that GetTranslatedText reads.
		/// </summary>
		public CultureInfo CurrentCulture
		{
			get { return _currentCulture; }
			set { _currentCulture = value; }
		}

		#endregion Properties

		#region Implementations

		/// <summary>
		/// The current culture's value in the row of the code; the code itself where there is no
		/// such row, no column for the culture or an empty value.
		/// </summary>
		public string GetTranslatedText(string code)
		{
			DataTable dictionary = this.getDictionary();
			DataRow row = dictionary.Rows.Find(code);

			if (row == null || !dictionary.Columns.Contains(_currentCulture.Name))
			{
				return code;
			}

			string translatedText = row[_currentCulture.Name] as string;
			return string.IsNullOrEmpty(translatedText) ? code : translatedText;
		}

		/// <summary>
		/// Rereads the dictionaries file, so that what the editor saved shows.
		/// </summary>
		public void Refresh()
		{
			_dictionaries = new DataSet();
			_dictionaries.ReadXml(this.DictionariesFullPath, XmlReadMode.ReadSchema);
		}

		/// <summary>
		/// The row of the code or, where there is none, a new detached row of the dictionary with
		/// only its Code set, which the editor adds when it saves.
		/// </summary>
		public DataRow GetRecordDictionary(string code)
		{
			DataTable dictionary = this.getDictionary();
			DataRow row = dictionary.Rows.Find(code);

			if (row == null)
			{
				row = dictionary.NewRow();
				row[dictionary.PrimaryKey[0]] = code;
			}

			return row;
		}

		/// <summary>
		/// Writes the dictionaries with their schema, so the key and the language columns are
		/// there at the next read.
		/// </summary>
		public void UpdateRecordDictionary(DataSet dictionaries)
		{
			dictionaries.WriteXml(this.DictionariesFullPath, XmlWriteMode.WriteSchema);
		}

		private DataTable getDictionary()
		{
			if (_dictionaries == null)
			{
				this.Refresh();
			}

			return _dictionaries.Tables[0];
		}

		#endregion Implementations
	} //End of the class NeoLocalizer.Localizer
} //End of the namespace NeoLocalizer

/*
 * Runs the example form and the editor end to end against a dictionaries file that each test
 * rebuilds from the file beside the test assembly. The tests check translation on load, the
 * fallback to the code, which code Alt and right-click hand to the editor, and how a save inserts,
 * updates or refuses a row. Protected event methods are invoked through reflection instead of real
 * input. Modal dialogs are reached from a WinForms timer, which the modal message loop runs while
 * the triggering call blocks. The static dictionaries path and the process culture are shared, so
 * parallel runs are disabled.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NeoLocalizer.Editor;
using NeoLocalizer.Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NeoLocalizer.Tests
{
	/// <summary>
	/// Drives the example form and the editor on a dictionaries file in a temporary folder, in
	/// it-IT. A modal editor is used and closed by a timer, so no dialog is left open.
	/// </summary>
	public class LocalizationTests : IDisposable
	{
		#region Members

		/// <summary>
		/// xUnit creates a new instance for each test, so each test gets its own random folder,
		/// which Dispose removes.
		/// </summary>
		private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		/// <summary>
		/// Captured before the constructor switches the culture, so Dispose can restore it.
		/// </summary>
		private readonly CultureInfo _culture = CultureInfo.CurrentCulture;
		/// <summary>
		/// Right button, one click, at (5,5), with no wheel delta; every simulated right-click
		/// reuses it.
		/// </summary>
		private static readonly MouseEventArgs _rightClick = new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0);

		#endregion Members

		#region Constructors

		public LocalizationTests()
		{
			Directory.CreateDirectory(_folder);
			// Must be set before any Localizer is created, because Localizer copies this path in
			// its field initializer.
			MainClass.DictionariesFullPath = Path.Combine(_folder, "Dictionaries.xml");
			// Localizer takes CultureInfo.CurrentCulture when constructed, so one made after this
			// reads the it-IT column.
			CultureInfo.CurrentCulture = new CultureInfo("it-IT");
		}

		public void Dispose()
		{
			CultureInfo.CurrentCulture = _culture;
			Directory.Delete(_folder, true);
		}

		#endregion Constructors

		#region Tests

		[Fact]
		public void Load_ShowsEachCaptionTranslatedAndKeepsTheColon()
		{
			// The empty middle value leaves en-US blank; only the it-IT values are expected on
			// screen.
			this.writeDictionaries(new[] { "Customer", "", "Cliente" }, new[] { "Name", "", "Nome" },
				new[] { "File", "", "Archivio" }, new[] { "Open", "", "Apri" }, new[] { "Recent", "", "Recenti" }, new[] { "New", "", "Nuovo" },
				new[] { "New customer", "", "Nuovo cliente" }, new[] { "Ready", "", "Pronto" },
				new[] { "Description", "", "Descrizione" });

			using (FormCustomer form = this.showForm())
			{
				ToolStripMenuItem mnuFile = (ToolStripMenuItem)this.findItem(form, "menuStrip", "mnuFile");
				ToolStripItem tsbNew = this.findItem(form, "toolStrip", "tsbNew");

				Assert.Equal("Cliente", form.Text);
				// The dictionary holds Name, not Name:, and the colon still shows after
				// translation.
				Assert.Equal("Nome:", form.Controls["lblName"].Text);
				Assert.Equal("Archivio", mnuFile.Text);
				Assert.Equal("Apri", mnuFile.DropDownItems["mnuFileOpen"].Text);
				Assert.Equal("Recenti", ((ToolStripMenuItem)mnuFile.DropDownItems["mnuFileOpen"]).DropDownItems["mnuFileOpenRecent"].Text);
				Assert.Equal("Nuovo", tsbNew.Text);
				Assert.Equal("Nuovo cliente", tsbNew.ToolTipText);
				Assert.Equal("Pronto", this.findItem(form, "statusStrip", "tsslReady").Text);
				Assert.Equal("Descrizione", ((DataGridView)form.Controls["dgvOrders"]).Columns["colDescription"].HeaderText);
			}
		}

		[Fact]
		public void GetTranslatedText_KeepsTheCodeWithoutATranslation()
		{
			// Name has an empty it-IT value, the file has no fr-FR column, and Missing has no row
			// at all.
			this.writeDictionaries(new[] { "Name", "Name", "" }, new[] { "Open", "Open", "Apri" });
			Localizer localizer = new Localizer();

			localizer.CurrentCulture = new CultureInfo("it-IT");
			// The row is found but its it-IT value is empty, so IsNullOrEmpty sends back the code.
			Assert.Equal("Name", localizer.GetTranslatedText("Name"));
			Assert.Equal("Missing", localizer.GetTranslatedText("Missing"));

			localizer.CurrentCulture = new CultureInfo("fr-FR");
			// The Columns.Contains check fails for fr-FR, so the code comes back before the row is
			// read.
			Assert.Equal("Open", localizer.GetTranslatedText("Open"));
		}

		[Fact]
		public void AltRightClick_OpensTheEditorForTheOriginalCaption()
		{
			this.writeDictionaries(new[] { "Name", "", "Nome" });

			using (FormCustomer form = this.showForm())
			{
				Control lblName = form.Controls["lblName"];
				DataGridView dgvOrders = (DataGridView)form.Controls["dgvOrders"];
				ToolStripItem tsslReady = this.findItem(form, "statusStrip", "tsslReady");
				// Column 0 at row -1 is the header row, so this is a right-click on the
				// Description header.
				DataGridViewCellMouseEventArgs headerRightClick = new DataGridViewCellMouseEventArgs(0, -1, 5, 5, _rightClick);

				// Without Alt, a right-click opens no editor, so openEditor returns null.
				Assert.Null(this.openEditor(() => this.raise(tsslReady, "OnMouseDown", _rightClick), editor => editor.Close()));

				this.pressAlt(form);
				// The label shows Nome:, yet the editor gets the code Name, with neither the
				// translation nor the colon.
				Assert.Equal("Name", this.rightClickWithCapture(lblName, editor => editor.Close()));
				this.pressAlt(form);
				Assert.Equal("Customer", this.rightClickWithCapture(form, editor => editor.Close()));
				this.pressAlt(form);
				Assert.Equal("Ready", this.openEditor(() => this.raise(tsslReady, "OnMouseDown", _rightClick), editor => editor.Close()));
				this.pressAlt(form);
				// Column headers are reached through OnColumnHeaderMouseClick rather than through
				// a mouse-down on the grid.
				Assert.Equal("Description", this.openEditor(() => this.raise(dgvOrders, "OnColumnHeaderMouseClick", headerRightClick), editor => editor.Close()));
			}
		}

		[Fact]
		public void Save_InsertsANewCodeAndUpdatesAKnownOne()
		{
			this.writeDictionaries(new[] { "Open", "", "Apri" });

			Assert.Equal(DialogResult.OK, this.saveInEditor("Name", "Nome"));
			Assert.Equal(DialogResult.OK, this.saveInEditor("Name", "Nome proprio"));

			DataTable dictionary = this.readDictionaries(MainClass.DictionariesFullPath).Tables[0];
			// One Open row plus one Name row: the second save changed the Name row rather than
			// adding another.
			Assert.Equal(2, dictionary.Rows.Count);
			// Rows.Find needs the primary key, which ReadSchema restores from the schema written
			// into the file.
			Assert.Equal("Nome proprio", dictionary.Rows.Find("Name")["it-IT"]);
			Assert.Equal("Apri", dictionary.Rows.Find("Open")["it-IT"]);
		}

		[Fact]
		public void Save_WithAnEmptyCodeWarnsAndKeepsTheEditorOpen()
		{
			// No rows, only the schema, so the editor has a file to read.
			this.writeDictionaries();

			using (FormDictionaryItemNew editor = new FormDictionaryItemNew())
			{
				editor.DictionaryItemCode = "";
				editor.Show();

				string warning = null;
				// Any visible Form other than the editor is taken as the warning box, which the
				// timer closes so that PerformClick can return.
				this.useModalForm<Form>(() => ((Button)editor.Controls["btnSave"]).PerformClick(), editor, messageBox =>
				{
					warning = messageBox.Text;
					messageBox.Close();
				});

				// The warning's caption is the editor's title.
				Assert.Equal(editor.Text, warning);
				Assert.True(editor.Visible);
				Assert.NotEqual(DialogResult.OK, editor.DialogResult);
				// Nothing was written, so the file still has zero rows.
				Assert.Equal(0, this.readDictionaries(MainClass.DictionariesFullPath).Tables[0].Rows.Count);
			}
		}

		[Fact]
		public void SavedTranslation_ShowsOnTheFormAtOnce()
		{
			this.writeDictionaries();

			using (FormCustomer form = this.showForm())
			{
				this.pressAlt(form);
				this.rightClickWithCapture(form.Controls["lblName"], editor =>
				{
					// The translation box is found by the culture name it-IT.
					editor.Controls["it-IT"].Text = "Nome";
					((Button)editor.Controls["btnSave"]).PerformClick();
				});

				// Checked right after the modal editor closes, without reloading the form, so the
				// saved text has to reach the form at save time.
				Assert.Equal("Nome:", form.Controls["lblName"].Text);
			}
		}

		#endregion Tests

		#region Implementations

		/// <summary>
		/// Writes the shipped empty dictionaries file with the given rows (Code, en-US, it-IT) to
		/// the temporary folder.
		/// </summary>
		private void writeDictionaries(params string[][] rows)
		{
			// The file beside the test assembly supplies the schema, with the Code key and the
			// language columns.
			DataSet dictionaries = this.readDictionaries(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dictionaries.xml"));
			foreach (string[] row in rows)
			{
				// Rows.Add with a string array fills the columns in order.
				dictionaries.Tables[0].Rows.Add(row);
			}
			// WriteSchema keeps the key, so a ReadSchema read can Find rows by Code.
			dictionaries.WriteXml(MainClass.DictionariesFullPath, XmlWriteMode.WriteSchema);
		}

		private DataSet readDictionaries(string path)
		{
			DataSet dictionaries = new DataSet();
			dictionaries.ReadXml(path, XmlReadMode.ReadSchema);
			return dictionaries;
		}

		private FormCustomer showForm()
		{
			FormCustomer form = new FormCustomer();
			// Show rather than ShowDialog, so the test keeps running; Load has already run by the
			// time Show returns.
			form.Show();
			return form;
		}

		private ToolStripItem findItem(Form form, string stripName, string itemName)
		{
			// Strips and items are found by the Name values set in the designer code.
			return ((ToolStrip)form.Controls[stripName]).Items[itemName];
		}

		private DialogResult saveInEditor(string code, string translation)
		{
			using (FormDictionaryItemNew editor = new FormDictionaryItemNew())
			{
				editor.DictionaryItemCode = code;
				editor.Show();
				editor.Controls["it-IT"].Text = translation;
				((Button)editor.Controls["btnSave"]).PerformClick();
				// Read inside the using, before Dispose.
				return editor.DialogResult;
			}
		}

		/// <summary>
		/// Alt reaches the form through the KeyDown of the control that has the focus.
		/// </summary>
		private void pressAlt(Form form)
		{
			// Keys.Menu is the Alt key itself, sent with the Alt modifier flag set as well.
			this.raise(form.Controls["txtName"], "OnKeyDown", new KeyEventArgs(Keys.Menu | Keys.Alt));
		}

		/// <summary>
		/// A right button held down on a control captures the mouse, which the handlers check.
		/// </summary>
		private string rightClickWithCapture(Control control, Action<FormDictionaryItemNew> useEditor)
		{
			// Set before the click and cleared in finally, even when useEditor throws.
			control.Capture = true;
			try
			{
				return this.openEditor(() => this.raise(control, "OnMouseDown", _rightClick), useEditor);
			}
			finally
			{
				control.Capture = false;
			}
		}

		/// <summary>
		/// Runs the click, hands the editor that it opens modally to useEditor, and returns the
		/// editor's code, or null when no editor opened.
		/// </summary>
		private string openEditor(Action click, Action<FormDictionaryItemNew> useEditor)
		{
			string code = null;
			// A null shownForm lets any visible editor match.
			this.useModalForm<FormDictionaryItemNew>(click, null, editor =>
			{
				// Read before useEditor, which may close or save the editor.
				code = editor.DictionaryItemCode;
				useEditor(editor);
			});
			return code;
		}

		/// <summary>
		/// Runs the click and hands the first form of type T, other than shownForm, that shows
		/// while the click runs to useForm, from a timer that the modal loop runs.
		/// </summary>
		private void useModalForm<T>(Action click, Form shownForm, Action<T> useForm) where T : Form
		{
			// This is the System.Windows.Forms timer, which ticks on the UI thread only while a
			// message loop runs; here that loop is the modal loop started inside click.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				// Visible filters out forms that are closed or not yet shown; shownForm excludes a
				// form the test opened itself.
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(open => open.Visible && open != shownForm);
				// Keep polling every 50 ms until the dialog appears.
				if (form == null)
					return;
				// Stopped before useForm, so a later tick cannot hand the same form over again
				// while useForm runs.
				timer.Stop();
				useForm(form);
			};
			timer.Start();
			// Blocks until the modal form closes; when nothing modal opens, click returns before
			// any tick and useForm is never called.
			click();
			timer.Dispose();
		}

		private void raise(object target, string method, EventArgs e)
		{
			// Finds the non-public instance overload that takes exactly this event-args type, for
			// example OnMouseDown(MouseEventArgs), and calls it as if the event had happened.
			target.GetType()
				.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
				.Invoke(target, new object[] { e });
		}

		#endregion Implementations
	} //End of the class NeoLocalizer.Tests.LocalizationTests
} //End of the namespace NeoLocalizer.Tests

/*
 * A base form that translates its own captions on Load and lets a user edit the translation of any
 * caption with Alt and a right-click. Load walks the control tree three times in a fixed order: it
 * records each named control's original caption and tooltip in a cache, hooks key and mouse
 * handlers, then translates captions from the cached originals. A KeyDown stores its arguments,
 * and a later right mouse-down while that stored event had Alt opens FormDictionaryItemNew for the
 * original caption. If that dialog returns OK, DictionaryItemSaved fires, the localizer is
 * refreshed and every caption is translated again from the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NeoLocalizer
{
	public class FormLocalizable : Form
	{
		#region Events

		/// <summary>
		/// Raised by editDictionaryItem when the dialog returns OK. The constructor subscribes
		/// Form_DictionaryItemSaved so that the form retranslates itself.
		/// </summary>
		public event EventHandler DictionaryItemSaved;

		#endregion events

		#region Members

		protected Localizer _localizer = null;
		/// <summary>
		/// Holds the last KeyDown arguments from the form or any hooked control. Its Alt flag gates
		/// every mouse handler, and it is set back to null only after an edit dialog has opened.
		/// </summary>
		protected KeyEventArgs _keyEventArgs = null;

		/// <summary>
		/// Keys are control Names, plus Name + "_ToolTipText" for tool strip items and grid columns.
		/// Values are the untranslated captions, so retranslating always starts from the original
		/// text and not from an earlier translation.
		/// </summary>
		private System.Collections.Hashtable _cacheDefaultTexts = new System.Collections.Hashtable();

		#endregion Members

		#region Constructors

		protected FormLocalizable()
		{
		  _localizer = new Localizer();
		  // The dictionary location is set before any lookup runs.
		  _localizer.DictionariesFullPath = Editor.MainClass.DictionariesFullPath; 

		  this.Load += new EventHandler(FormLocalizable_Load);
		  this.DictionaryItemSaved += new EventHandler(this.Form_DictionaryItemSaved);
	  }

		#endregion Constructors

		#region Events Implementations

		/// <summary>
		/// Order matters here. Caching must run before translateControls overwrites Text; otherwise
		/// the cache would record translated captions instead of originals, and later retranslation
		/// would start from a translation.
		/// </summary>
		private void FormLocalizable_Load(object sender, EventArgs e)
		{
		  //cache default texts
		  this.addCacheDefaultTexts(this);

		  //attach localizatoin events to controls
		  this.setControlsEvents(this);

		  //load localized texts
		  _localizer.CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;
		  // Every caption is looked up from its cached original, so running this again gives the
		  // same result for the same dictionary.
		  this.translateControls(this);
	  }


		#endregion Event Implementation
 
		#region Implementations

		/// <summary>
		/// The form's own title is cached under the form's Name, then its whole control tree is
		/// walked.
		/// </summary>
		protected void addCacheDefaultTexts(Form form)
		{
		  //any key the most for the current form
		  if (!_cacheDefaultTexts.ContainsKey(form.Name))
		  {
		    _cacheDefaultTexts.Add(form.Name, form.Text);
		  }

		  this.addCacheDefaultTexts(form.Controls);
		}

		/// <summary>
		/// Dispatches by control type. MenuStrip is tested before ToolStrip because MenuStrip
		/// derives from ToolStrip and would otherwise be taken by the toolbar branch.
		/// </summary>
		protected void addCacheDefaultTexts(Control.ControlCollection controls)
		{
		  foreach (Control control in controls)
		  {
		    if (control is MenuStrip)
		    {
		      //cache menu and sub menus
		      this.addCacheDefaultTexts((MenuStrip)control);
		    }
		    else if (control is ToolStrip)
		    {
		      //cache toolbar
		      this.addCacheDefaultTexts((ToolStrip)control);
		    }
		    else if (control is StatusStrip)
		    {
		      //cache status bar
		      this.addCacheDefaultTexts((((StatusStrip)control).Items));
		    }
		    else if (control is DataGridView)
		    {
		      //cache grid columns
		      this.addCacheDefaultTexts((DataGridView)control);
		    }
		    else
		    {
		      //any key the most for the current control
		      if (_cacheDefaultTexts.ContainsKey(control.Name))
		      {
		        // A Name that is already cached keeps its first caption, but that control's
		        // children are still cached.
		        this.addCacheDefaultTexts(control.Controls);
		        continue;
		      }

		      //Cache current text
		      _cacheDefaultTexts.Add(control.Name, control.Text);
		    
		      this.addCacheDefaultTexts(control.Controls);
		    }
		  }
		}

		protected void addCacheDefaultTexts(ToolStrip control)
		{
		  // Only buttons and labels are cached; separators, drop-down buttons and other item kinds
		  // are skipped. ToolStripStatusLabel derives from ToolStripLabel, so it is taken by the
		  // second branch.
		  for (int i = 0; i <= control.Items.Count-1; i++ )
		  {
		    if (control.Items[i] is ToolStripButton)
		    {
		      ToolStripButton toolStripItem = (ToolStripButton)control.Items[i];

		      //any key the most for the current control
		      if (_cacheDefaultTexts.ContainsKey(toolStripItem.Name))
		      {
		        // A duplicate Name keeps the first item's caption and tooltip; a second Add with
		        // the same Hashtable key would throw.
		        continue;
		      }

		      //Cache current text
		      _cacheDefaultTexts.Add(toolStripItem.Name, toolStripItem.Text);
		      // The tooltip key is always written, as "" when there is no tooltip, so
		      // translateControls finds the key instead of falling back to the item Text.
		      _cacheDefaultTexts.Add(toolStripItem.Name + "_ToolTipText", string.IsNullOrEmpty(toolStripItem.ToolTipText)?"": toolStripItem.ToolTipText);

		    }
		    else if (control.Items[i] is ToolStripLabel)
		    {
		      ToolStripLabel toolStripItem = (ToolStripLabel)control.Items[i];

		      //any key the most for the current control
		      if (_cacheDefaultTexts.ContainsKey(toolStripItem.Name))
		      {
		        continue;
		      }

		      //Cache current text
		      _cacheDefaultTexts.Add(toolStripItem.Name, toolStripItem.Text);
		      _cacheDefaultTexts.Add(toolStripItem.Name + "_ToolTipText", string.IsNullOrEmpty(toolStripItem.ToolTipText)?"": toolStripItem.ToolTipText);
		    }
		  }
		}

		protected void addCacheDefaultTexts(MenuStrip control)
		{
		  // Top-level text boxes, combo boxes and separators have no caption to cache.
		  foreach (ToolStripMenuItem menuItem in control.Items.OfType<ToolStripMenuItem>())
		  {
		    //any key the most for the current control
		    if (_cacheDefaultTexts.ContainsKey(menuItem.Name))
		    {
		      // Skipping an item with a duplicate Name also skips caching of all its drop-down
		      // items.
		      continue;
		    }

		    _cacheDefaultTexts.Add(menuItem.Name, menuItem.Text);
		    _cacheDefaultTexts.Add(menuItem.Name + "_ToolTipText", menuItem.ToolTipText);
		    this.addCacheDefaultTexts(menuItem.DropDownItems);
		  }
		}

		/// <summary>
		/// Used for menu drop-downs and status strip items; a menu item's own drop-down items are
		/// cached too, at every level.
		/// </summary>
		protected void addCacheDefaultTexts(ToolStripItemCollection controls)
		{
		  foreach (ToolStripItem control in controls)
		  {
		    //any key the most for the current control
		    if (_cacheDefaultTexts.ContainsKey(control.Name))
		    {
		      continue;
		    }

		    _cacheDefaultTexts.Add(control.Name, control.Text);
		    // Menu tooltips are stored as they are, so a missing tooltip may be stored as null
		    // rather than "".
		    _cacheDefaultTexts.Add(control.Name+"_ToolTipText", control.ToolTipText);

		    if (control is ToolStripMenuItem)
		      this.addCacheDefaultTexts(((ToolStripMenuItem)control).DropDownItems);
		  }
		}

		/// <summary>
		/// Headers are cached by column Name in the same table as controls, so a column and a
		/// control with the same Name share one entry and the first one cached wins.
		/// </summary>
		protected void addCacheDefaultTexts(DataGridView control)
		{
		  foreach (DataGridViewColumn column in control.Columns)
		  {
		    //any key the most for the current control
		    if (_cacheDefaultTexts.ContainsKey(column.Name))
		    {
		      continue;
		    }

		    _cacheDefaultTexts.Add(column.Name, column.HeaderText);
		    _cacheDefaultTexts.Add(column.Name + "_ToolTipText", column.ToolTipText);
		  }
		}

		/// <summary>
		/// The form gets its own MouseDown handler, which casts the sender to Form. KeyDown on the
		/// form and on every hooked control feeds the same _keyEventArgs.
		/// </summary>
		protected void setControlsEvents(Form form)
		{
		  form.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown_ForLocalization);
		  form.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown_ForLocalization);

		  this.setControlsEvents(form.Controls);
		}

		protected void setControlsEvents(Control.ControlCollection controls)
		{
		  foreach (Control control in controls)
		  {
		    if (control is StatusStrip)
		    {
		      // Status strip items are hooked one by one so that the handler receives the clicked
		      // item itself.
		      this.setControlsEvents(((StatusStrip)control).Items);
		    }
		    else if (control is DataGridView)
		    {
		      // Grids get only a header-click hook, so the handler receives the clicked column's
		      // index.
		      this.setControlsEvents((DataGridView)control);
		    }
		    else
		    {
		      // Every other control, including MenuStrip and ToolStrip, gets the generic handlers,
		      // and its children are hooked recursively.
		      control.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown_ForLocalization);
		      control.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown_ForLocalization);

		      this.setControlsEvents(control.Controls);
		    }
		  }
		}

		protected void setControlsEvents(ToolStripItemCollection controls)
		{
		  foreach (ToolStripItem control in controls)
		  {
		    control.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripStatusLabel_MouseDown_ForLocalization);
		  }
		}

		protected void setControlsEvents(DataGridView control)
		{
		  control.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView_ColumnHeaderMouseClick_ForLocalization);
		}

		/// <summary>
		/// The whole arguments object is kept. A single Alt key press therefore arms later
		/// right-clicks until another KeyDown replaces it or an edit dialog clears it.
		/// </summary>
		protected void KeyDown_ForLocalization(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		  _keyEventArgs = e;
		}

		protected void Form_MouseDown_ForLocalization(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		  // No key has been pressed yet, so there is no Alt and the click is ignored.
		  if (_keyEventArgs == null)
		  {
		    return;
		  }

		  try
		  {
		    Form control = (Form)sender;

		    // Needs the right button, Alt on the stored key event, and Capture set on the form.
		    if (control.Capture && e.Button == System.Windows.Forms.MouseButtons.Right && _keyEventArgs.Alt)
		    {
		      // The original caption from the cache is edited, not the translated Text now on
		      // screen; the current Text is used only when the Name was never cached.
		      string cachedText = (_cacheDefaultTexts.ContainsKey(control.Name))? _cacheDefaultTexts[control.Name].ToString() : control.Text;
          if (string.IsNullOrEmpty(cachedText))
            return;

		      this.editDictionaryItem(cachedText);
		      // Clearing disarms Alt, so the next edit needs a fresh Alt key press.
		      _keyEventArgs = null;
		    }
		  }
		  catch //Internal control throw exception
		  {

		  }
		}

		protected void Control_MouseDown_ForLocalization(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		  if (_keyEventArgs == null)
		  {
		    return;
		  }

		  try
		  {
		    Control control = (Control)sender;

        if (string.IsNullOrEmpty(control.Name))
          return;

		    if (control.Capture && e.Button == System.Windows.Forms.MouseButtons.Right && _keyEventArgs.Alt)
		    {
		      // Uses the same cache-first lookup as the form handler, with the control's current
		      // Text as the fallback.
		      string cachedText = (_cacheDefaultTexts.ContainsKey(control.Name)) ? _cacheDefaultTexts[control.Name].ToString() : control.Text;
          if (string.IsNullOrEmpty(cachedText))
            return;
          
          this.editDictionaryItem(cachedText);
		      _keyEventArgs = null;
		    }
		  }
		  catch //Internal control throw exception
		  {

		  }
		}

		protected void ToolStripStatusLabel_MouseDown_ForLocalization(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		  if (_keyEventArgs == null)
		  {
		    return;
		  }

		  try
		  {
        ToolStripStatusLabel control = (ToolStripStatusLabel)sender;

        if (string.IsNullOrEmpty(control.Name))
          return;

        // There is no Capture test here; ToolStripItem has no Capture property.
        if (e.Button == System.Windows.Forms.MouseButtons.Right && _keyEventArgs.Alt)
		    {
          string cachedText = (_cacheDefaultTexts.ContainsKey(control.Name)) ? _cacheDefaultTexts[control.Name].ToString() : control.Text;
          if (string.IsNullOrEmpty(cachedText))
            return;

		      this.editDictionaryItem(cachedText);
		      _keyEventArgs = null;
		    }
		  }
		  catch //Internal control throw exception
		  {

		  }
		}

		protected void DataGridView_ColumnHeaderMouseClick_ForLocalization(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
		{
		  if (_keyEventArgs == null)
		  {
		    return;
		  }

		  try
		  {
		    DataGridView control = (DataGridView)sender;

        if (string.IsNullOrEmpty(control.Columns[e.ColumnIndex].Name))
          return;

		    if (e.Button == System.Windows.Forms.MouseButtons.Right && _keyEventArgs.Alt)
		    {
		      // The clicked column is chosen by e.ColumnIndex, and its HeaderText is the fallback
		      // when the column's Name was never cached.
		      string cachedText = (_cacheDefaultTexts.ContainsKey(control.Columns[e.ColumnIndex].Name)) ? _cacheDefaultTexts[control.Columns[e.ColumnIndex].Name].ToString() : control.Columns[e.ColumnIndex].HeaderText;
          if (string.IsNullOrEmpty(cachedText))
            return;

          this.editDictionaryItem(cachedText);
		      _keyEventArgs = null;
		    }
		  }
		  catch //Internal control throw exception
		  {

		  }
		}

		/// <summary>
		/// Opens the editor modally for the given original caption and, on OK, raises
		/// DictionaryItemSaved so the form retranslates.
		/// </summary>
		protected void editDictionaryItem(string cachedText)
		{
		  NeoLocalizer.Editor.FormDictionaryItemNew frm = new NeoLocalizer.Editor.FormDictionaryItemNew();
		  
      //Check ending text and remove : if exist
		  if (cachedText.EndsWith(":"))
		    cachedText = cachedText.Trim(':');

		  // Trim strips colons from both ends, so "Name:" becomes "Name", the same key that
		  // translateControls looks up for that caption.
		  frm.DictionaryItemCode = cachedText;
		  frm.ShowDialog(this);

		  // Only an OK result, which the dialog sets after a successful save, triggers the
		  // refresh.
		  if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
		  {
		    if (DictionaryItemSaved != null)
		      DictionaryItemSaved(this, EventArgs.Empty);
		  }

		  // ShowDialog does not dispose the form when it closes, so it is released here after
		  // DialogResult has been read.
		  frm.Dispose();
		}
    	
		protected void translateControls(Form form)
		{
		  // For example, a cached title "Settings:" is trimmed to "Settings", translated, and the
		  // colon is added back; an empty title is left unchanged.
		  string cachedText = (_cacheDefaultTexts.ContainsKey(form.Name)) ? _cacheDefaultTexts[form.Name].ToString() : form.Text;

		  //Localized text
		  if (cachedText.EndsWith(":"))
		  {
		    cachedText = cachedText.Trim(':');
		    form.Text = _localizer.GetTranslatedText(cachedText) + ":";
		  }
		  else if (!string.IsNullOrEmpty(cachedText))
		  {
		    form.Text = _localizer.GetTranslatedText(cachedText);
		  }

		  this.translateControls(form.Controls);
		}  

		/// <summary>
		/// Named plain controls get their caption translated in place, and then their children are
		/// walked. Strips and grids go to the typed overloads instead, and their child controls are
		/// not walked.
		/// </summary>
		protected void translateControls(Control.ControlCollection controls)
		{
		  foreach (Control control in controls)
		  {
		    if (control is MenuStrip)
		    {
		      //localize menu and sub menus
		      this.translateControls((MenuStrip)control);
		    }
		    else if (control is ToolStrip)
		    {
		      //localize toolbar
		      this.translateControls((ToolStrip)control);
		    }
		    else if (control is StatusStrip)
		    {
		      //localize status bar
		      this.translateControls((StatusStrip)control);
		    }
		    else if (control is DataGridView)
		    {
		      this.translateControls((DataGridView)control);
		    }
		    else
		    {
		      if (!string.IsNullOrEmpty(control.Name))
		      {
		        //Default text
		        string cachedText = (_cacheDefaultTexts.ContainsKey(control.Name)) ? _cacheDefaultTexts[control.Name].ToString() : control.Text;

		        //Localized text
		        if (cachedText.EndsWith(":"))
		        {
		          cachedText = cachedText.Trim(':');
		          control.Text = _localizer.GetTranslatedText(cachedText) + ":";
		        }
            else if (!string.IsNullOrEmpty(cachedText))
		        {
		          control.Text = _localizer.GetTranslatedText(cachedText);
		        }
		      }

		      this.translateControls(control.Controls);
		    }
		  }
		}

		/// <summary>
		/// Tooltips are translated from their cached originals too, so a refresh does not translate
		/// an earlier translation again.
		/// </summary>
		protected void translateControls(MenuStrip control)
		{
		  // Only menu items are translated at the top level. Each item's drop-down list is still
		  // walked when the item has no Name or no cache entry.
		  foreach (ToolStripMenuItem menuItem in control.Items.OfType<ToolStripMenuItem>())
		  {
		    if (!string.IsNullOrEmpty(menuItem.Name))
		    {
		      //any key the most for the current control
		      if (_cacheDefaultTexts.ContainsKey(menuItem.Name))
		      {
		        //Default text
		        string cachedText = (_cacheDefaultTexts.ContainsKey(menuItem.Name)) ? _cacheDefaultTexts[menuItem.Name].ToString() : menuItem.Text;
		        // A missing tooltip key yields null from the Hashtable, and a null or empty
		        // tooltip is left unchanged.
		        string cachedToolTipText = (string)_cacheDefaultTexts[menuItem.Name + "_ToolTipText"];
		        
            //Localized text
		        if (cachedText.EndsWith(":"))
		        {
		          cachedText = cachedText.Trim(':');
		          menuItem.Text = _localizer.GetTranslatedText(cachedText) + ":";

              // When the caption ends in ":", the translated tooltip also gets ":" added.
              if (!string.IsNullOrEmpty(cachedToolTipText))
                menuItem.ToolTipText = _localizer.GetTranslatedText(cachedToolTipText) + ":";
		        }
            else if (!string.IsNullOrEmpty(cachedText))
		        {
		          menuItem.Text = _localizer.GetTranslatedText(cachedText);

              if (!string.IsNullOrEmpty(cachedToolTipText))
                menuItem.ToolTipText = _localizer.GetTranslatedText(cachedToolTipText);
		        }
		      }
		    }

		    this.translateControls(menuItem.DropDownItems);
		  }
		}

		protected void translateControls(ToolStrip control)
		{
		  // Only buttons and labels, the same item kinds the cache holds, are translated; an item
		  // whose Name has no cache entry keeps its text.
		  for (int i = 0; i <= control.Items.Count-1; i++)
		  {
		    if (control.Items[i] is ToolStripButton)
		    {
		      ToolStripButton toolStripItem = (ToolStripButton)control.Items[i];

		      if (!string.IsNullOrEmpty(toolStripItem.Name))
		      {
		        //any key the most for the current control
		        if (_cacheDefaultTexts.ContainsKey((toolStripItem.Name)))
		        {
		          //Default text
		          string cachedText = (_cacheDefaultTexts.ContainsKey(toolStripItem.Name)) ? _cacheDefaultTexts[toolStripItem.Name].ToString() : toolStripItem.Text;
		          // Falls back to the item Text if no tooltip key exists. Tooltips here never get
		          // ":" added, unlike menu tooltips.
		          string cachedToolTipText = (_cacheDefaultTexts.ContainsKey(toolStripItem.Name + "_ToolTipText")) ? _cacheDefaultTexts[toolStripItem.Name + "_ToolTipText"].ToString() : toolStripItem.Text;

		          //Localized text
		          if (cachedText.EndsWith(":"))
		          {
		            cachedText = cachedText.Trim(':');
		            toolStripItem.Text = _localizer.GetTranslatedText(cachedText) + ":";
		          }
		          else if (!string.IsNullOrEmpty(cachedText))
		          {
		            toolStripItem.Text = _localizer.GetTranslatedText(cachedText);
		          }

		          if (!string.IsNullOrEmpty(cachedToolTipText))
		          {
		            toolStripItem.ToolTipText = _localizer.GetTranslatedText(cachedToolTipText);
		          }
		        }
		      }
		    }
		    else if (control.Items[i] is ToolStripLabel)
		    {
		      ToolStripLabel toolStripItem = (ToolStripLabel)control.Items[i];

		      if (!string.IsNullOrEmpty(toolStripItem.Name))
		      {
		        //any key the most for the current control
		        if (_cacheDefaultTexts.ContainsKey((toolStripItem.Name)))
		        {
		          //Default text
		          string cachedText = (_cacheDefaultTexts.ContainsKey(toolStripItem.Name)) ? _cacheDefaultTexts[toolStripItem.Name].ToString() : toolStripItem.Text;
		          string cachedToolTipText = (_cacheDefaultTexts.ContainsKey(toolStripItem.Name + "_ToolTipText")) ? _cacheDefaultTexts[toolStripItem.Name + "_ToolTipText"].ToString() : toolStripItem.Text;

		          //Localized text
		          if (cachedText.EndsWith(":"))
		          {
		            cachedText = cachedText.Trim(':');
		            toolStripItem.Text = _localizer.GetTranslatedText(cachedText) + ":";
		          }
		          else if (!string.IsNullOrEmpty(cachedText))
		          {
		            toolStripItem.Text = _localizer.GetTranslatedText(cachedText);
		          }

		          if (!string.IsNullOrEmpty(cachedToolTipText))
		          {
		            toolStripItem.ToolTipText = _localizer.GetTranslatedText(cachedToolTipText);
		          }
		        }
		      }
		    }
		  }
		}

		protected void translateControls(ToolStripItemCollection controls)
		{
			// Any exception in this list's own items is swallowed and stops the rest of this list.
			// Nested lists run through their own try, so they stop only themselves.
			try 
			{	        
        for (int i = 0; i <= controls.Count-1; i++)
        {
          // Separators and other non-menu entries in a drop-down list are skipped.
          if (controls[i] is ToolStripMenuItem)
          {
            ToolStripMenuItem control = (ToolStripMenuItem)controls[i];

            if (!string.IsNullOrEmpty(control.Name))
            {
              //any key the most for the current control
              if (_cacheDefaultTexts.ContainsKey(control.Name))
              {
                //Default text
                string cachedText = (_cacheDefaultTexts.ContainsKey(control.Name)) ? _cacheDefaultTexts[control.Name].ToString() : control.Text;
                string cachedToolTipText = (string)_cacheDefaultTexts[control.Name + "_ToolTipText"];

                //Localized text
                if (cachedText.EndsWith(":"))
                {
                  cachedText = cachedText.Trim(':');
                  control.Text = _localizer.GetTranslatedText(cachedText) + ":";

                  if (!string.IsNullOrEmpty(cachedToolTipText))
                    control.ToolTipText = _localizer.GetTranslatedText(cachedToolTipText) + ":";
                }
                else if (!string.IsNullOrEmpty(cachedText))
                {
                  control.Text = _localizer.GetTranslatedText(cachedText);

                  if (!string.IsNullOrEmpty(cachedToolTipText))
                    control.ToolTipText = _localizer.GetTranslatedText(cachedToolTipText);
                }
              }
            }

            this.translateControls(control.DropDownItems);
          }
        }
      }
      catch //Internal control throw exception
      {
      }
		}

		protected void translateControls(StatusStrip control)
		{
		  // Translates an item only if its Name has a cache entry.
		  foreach (ToolStripItem toolStripItem in control.Items)
		  {
		    if (!string.IsNullOrEmpty(toolStripItem.Name))
		    {
		      //any key the most for the current control
		      if (_cacheDefaultTexts.ContainsKey(toolStripItem.Name))
		      {
		        //Default text
		        string cachedText = (_cacheDefaultTexts.ContainsKey(toolStripItem.Name)) ? _cacheDefaultTexts[toolStripItem.Name].ToString() : toolStripItem.Text;
		    
            //Localized text
		        if (cachedText.EndsWith(":"))
		        {
		          // Remove drops only the last character, so "Ready::" becomes "Ready:" here,
		          // whereas Trim in the other overloads would give "Ready".
		          cachedText = cachedText.Remove(cachedText.Length-1, 1);
		          toolStripItem.Text = _localizer.GetTranslatedText(cachedText) + ":";

              // Status strip tooltips are translated from their current ToolTipText, not from a
              // cached original.
              if (!string.IsNullOrEmpty(toolStripItem.ToolTipText))
                toolStripItem.ToolTipText = _localizer.GetTranslatedText(toolStripItem.ToolTipText) + ":";
		        }
            else if (!string.IsNullOrEmpty(cachedText))
		        {
		          toolStripItem.Text = _localizer.GetTranslatedText(cachedText);

              if (!string.IsNullOrEmpty(toolStripItem.ToolTipText))
                toolStripItem.ToolTipText = _localizer.GetTranslatedText(toolStripItem.ToolTipText);
		        }
		      }
		    }
		  }
		}

		protected void translateControls(DataGridView control)
		{
		  foreach (DataGridViewColumn column in control.Columns)
		  {
		    if (!string.IsNullOrEmpty(column.Name))
		    {
		      //any key the most for the current control
		      if (_cacheDefaultTexts.ContainsKey(column.Name))
		      {
		        //Default text
		        string cachedText = (_cacheDefaultTexts.ContainsKey(column.Name)) ? _cacheDefaultTexts[column.Name].ToString() : column.HeaderText;
		        // Header tooltips come from the cache; a missing key yields null, and a null
		        // tooltip is left unchanged.
		        string cachedToolTipText = (string)_cacheDefaultTexts[column.Name + "_ToolTipText"];
		    
            //Localized text
		        if (cachedText.EndsWith(":"))
		        {
		          // As with status items, only one trailing colon is removed before lookup.
		          cachedText = cachedText.Remove(cachedText.Length-1, 1);
		          column.HeaderText = _localizer.GetTranslatedText(cachedText) + ":"; 
		    
              if (!string.IsNullOrEmpty(cachedToolTipText))
                column.ToolTipText = _localizer.GetTranslatedText(cachedToolTipText) + ":";
		        }
            else if (!string.IsNullOrEmpty(cachedText))
		        {
		          column.HeaderText = _localizer.GetTranslatedText(cachedText);

              if (!string.IsNullOrEmpty(cachedToolTipText))
                column.ToolTipText = _localizer.GetTranslatedText(cachedToolTipText);
		        }
		      }
		    }
		  }
		} 

    /// <summary>
    /// Reloads the localizer's data, then retranslates every caption from the cached originals. An
    /// override that skips this base call leaves the old translations on screen.
    /// </summary>
    protected virtual void Form_DictionaryItemSaved(object sender, EventArgs e)
		{
      _localizer.Refresh();
      this.translateControls(this);
		}

		#endregion Implementations
	} //End of the class NeoLocalizer.FormLocalizable
} //End of the namespace NeoLocalizer

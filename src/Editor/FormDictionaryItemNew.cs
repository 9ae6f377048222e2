/*
 * Shows one dictionary record as a column of label and text-box pairs and writes the edited values
 * back. The caller must set DictionaryItemCode before the form loads, because Load fetches the
 * record through a Localizer using that code. Load builds one read-only box for the first
 * primary-key column and an editable box for each other column. Save copies every box's text into
 * the row, adds the row to its table if it is detached, and passes the row's DataSet to the
 * Localizer. It then closes with DialogResult.OK; a rejected or failed save leaves the form open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NeoLocalizer.Editor
{
  public class FormDictionaryItemNew : System.Windows.Forms.Form
  {
    #region Members

    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Created with defaults; this class never sets its DictionariesFullPath.
    /// </summary>
    private Localizer _localizer = new Localizer();
    /// <summary>
    /// Set in loadDictionaryItem and reused by saveDictionaryItem, so a save depends on Load having
    /// run first.
    /// </summary>
    private System.Data.DataRow _currentDictionaryItem = null;
      private string _dictionaryItemCode;
      private System.Windows.Forms.Button btnSave;


    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
      #endregion Members

    #region Constructors

    public FormDictionaryItemNew()
    {
      this.InitializeComponent();
    }

    #endregion Constructors

    #region Implementations

    private void FormDictionaryItemNew_Load(object sender, EventArgs e)
    {
      // Starts as None; only btnSave_Click sets OK, after a successful save.
      this.DialogResult = System.Windows.Forms.DialogResult.None;
      this.loadDictionaryItem();
    }

    private void loadDictionaryItem()
    {
      _currentDictionaryItem = _localizer.GetRecordDictionary(this.DictionaryItemCode);

      // Rows start below the Save button: the first pair sits at 40, the second at 70, and each
      // later one 30 pixels lower.
      int top = 10;
      foreach (DataColumn column in _currentDictionaryItem.Table.Columns)
      {
        top += 30; 

        Label lblFieldName = new Label();
        lblFieldName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        lblFieldName.Top = top;
        lblFieldName.Left = 50;
        lblFieldName.Width = 50;
        lblFieldName.Text = column.ColumnName + ":";
        this.Controls.Add(lblFieldName);

        TextBox txtValueField = new TextBox();
        txtValueField.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtValueField.Top = top;
        txtValueField.Left = 100;
        // The box stops 30 pixels short of the form's current width and then stretches with the
        // form through its Right anchor.
        txtValueField.Width = this.Width - 130;
        // The box is named after its column so that saveDictionaryItem can find it again with
        // Controls[column.ColumnName].
        txtValueField.Name = column.ColumnName;
        txtValueField.Text = _currentDictionaryItem[column].ToString();
        // Only the first primary-key column is locked; if the table has no primary key, PrimaryKey
        // is empty and indexing it throws.
        txtValueField.ReadOnly = column == _currentDictionaryItem.Table.PrimaryKey[0];
        this.Controls.Add(txtValueField);
      }
    }

    private bool saveDictionaryItem()
    {
      try
      {
        foreach (DataColumn column in _currentDictionaryItem.Table.Columns)
        {
          //verify Code not null
          if((column == _currentDictionaryItem.Table.PrimaryKey[0]) && (string.IsNullOrEmpty(this.Controls[column.ColumnName].Text)))
          {
            MessageBox.Show("Field Code Cannot be null."
                      ,this.Text
                      ,System.Windows.Forms.MessageBoxButtons.OK
                      ,System.Windows.Forms.MessageBoxIcon.Warning);
          
            return false;
          }
            
          // Each column is assigned the box's text as a string, so the column's type must accept
          // that assignment.
          _currentDictionaryItem[column] = this.Controls[column.ColumnName].Text;
        }

        // A row that is not yet in its table is added before the update call.
        if (_currentDictionaryItem.RowState == DataRowState.Detached)
        {
          _currentDictionaryItem.Table.Rows.Add(_currentDictionaryItem);
        }

        _localizer.UpdateRecordDictionary(_currentDictionaryItem.Table.DataSet);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString()
                       , string.Empty
                      , System.Windows.Forms.MessageBoxButtons.OK
                      , System.Windows.Forms.MessageBoxIcon.Warning);
      
        return false;
      }

      return true;
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
	      // A failed save has already shown its message, so the dialog stays open for correction.
	      if (!this.saveDictionaryItem())
	        return;
	      this.DialogResult = System.Windows.Forms.DialogResult.OK;
	      this.Close();
    }

    #endregion Implementations

    #region Windows Form Designer generated code

    private void InitializeComponent()
    { 
        this.btnSave = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // btnSave
        // 
        this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSave.Location = new System.Drawing.Point(339, 3);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new System.Drawing.Size(75, 23);
        this.btnSave.TabIndex = 0;
        this.btnSave.Text = "Save";
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // FormDictionaryItemNew
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(426, 256);
        this.Controls.Add(this.btnSave);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Name = "FormDictionaryItemNew";
        this.Text = "Edit dictionary item";
        this.Load += new System.EventHandler(this.FormDictionaryItemNew_Load);
        this.ResumeLayout(false);

    }

      public string DictionaryItemCode
      {
          get { return _dictionaryItemCode; }
          set { _dictionaryItemCode = value; }
      }

    #endregion control generated code
  } //End of the class NeoLocalizer.Editor.FormDictionaryItemNew
} //End of the namespace NeoLocalizer.Editor

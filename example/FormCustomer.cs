/*
 * Builds a small customer form whose designer code gives English captions to the title, a label,
 * nested menu items, a toolbar button and its tooltip, a grid column header and a status label.
 * The tests treat these texts as the codes looked up in the dictionaries, and expect the label's
 * trailing colon to survive translation.
 */
using System.Windows.Forms;

namespace NeoLocalizer.Example
{
	/// <summary>
	/// Example form with one named caption of each kind that FormLocalizable translates. Hold Alt
	/// and right-click a caption to edit its translation.
	/// </summary>
	public class FormCustomer : FormLocalizable
	{
		#region Members

		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
		private System.Windows.Forms.ToolStripMenuItem mnuFileOpenRecent;
		private System.Windows.Forms.ToolStripTextBox mnuSearch;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton tsbNew;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.DataGridView dgvOrders;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel tsslReady;

		#endregion Members

		#region Constructors

		public FormCustomer()
		{
			this.InitializeComponent();
		}

		#endregion Constructors

		#region Windows Form Designer generated code

		/// <summary>
		/// The Name values set here are the keys the tests use to find each control and item, so
		/// renaming one breaks those lookups.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileOpenRecent = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSearch = new System.Windows.Forms.ToolStripTextBox();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.tsbNew = new System.Windows.Forms.ToolStripButton();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.dgvOrders = new System.Windows.Forms.DataGridView();
			this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.tsslReady = new System.Windows.Forms.ToolStripStatusLabel();
			this.menuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuFile,
			this.mnuSearch});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(384, 24);
			this.menuStrip.TabIndex = 0;
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuFileOpen});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(37, 20);
			this.mnuFile.Text = "File";
			// 
			// mnuFileOpen
			// 
			this.mnuFileOpen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuFileOpenRecent});
			this.mnuFileOpen.Name = "mnuFileOpen";
			this.mnuFileOpen.Size = new System.Drawing.Size(103, 22);
			this.mnuFileOpen.Text = "Open";
			// 
			// mnuFileOpenRecent
			// 
			this.mnuFileOpenRecent.Name = "mnuFileOpenRecent";
			this.mnuFileOpenRecent.Size = new System.Drawing.Size(110, 22);
			this.mnuFileOpenRecent.Text = "Recent";
			// 
			// mnuSearch
			// 
			this.mnuSearch.Name = "mnuSearch";
			this.mnuSearch.Size = new System.Drawing.Size(100, 20);
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbNew});
			this.toolStrip.Location = new System.Drawing.Point(0, 24);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(384, 25);
			this.toolStrip.TabIndex = 1;
			// 
			// tsbNew
			// 
			this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbNew.Name = "tsbNew";
			this.tsbNew.Size = new System.Drawing.Size(35, 22);
			this.tsbNew.Text = "New";
			this.tsbNew.ToolTipText = "New customer";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(12, 60);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(80, 57);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(292, 20);
			this.txtName.TabIndex = 3;
			// 
			// dgvOrders
			// 
			this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colDescription});
			this.dgvOrders.Location = new System.Drawing.Point(12, 90);
			this.dgvOrders.Name = "dgvOrders";
			this.dgvOrders.Size = new System.Drawing.Size(360, 130);
			this.dgvOrders.TabIndex = 4;
			// 
			// colDescription
			// 
			this.colDescription.HeaderText = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.Width = 200;
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsslReady});
			this.statusStrip.Location = new System.Drawing.Point(0, 239);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(384, 22);
			this.statusStrip.TabIndex = 5;
			// 
			// tsslReady
			// 
			this.tsslReady.Name = "tsslReady";
			this.tsslReady.Size = new System.Drawing.Size(39, 17);
			this.tsslReady.Text = "Ready";
			// 
			// FormCustomer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 261);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.dgvOrders);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "FormCustomer";
			this.Text = "Customer";
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Windows Form Designer generated code
	} //End of the class NeoLocalizer.Example.FormCustomer
} //End of the namespace NeoLocalizer.Example

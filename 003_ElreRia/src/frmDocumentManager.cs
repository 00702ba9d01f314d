/*
 * Maps a card number to a folder and works on the files in it. PopulateList rebuilds the list from
 * the folder after every add or delete, and SelectedFile turns the selected name back into a full
 * path for Open and Delete. The folder is only created on the first add, so a member with no
 * documents has no folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Keeps a member's scanned or saved documents as files in a folder named after the card
	/// number under the documents directory: list, add a copy, open and delete.
	/// </summary>
	public class frmDocumentManager : System.Windows.Forms.Form
	{
		private GradientLabel lblDocuments;
		private System.Windows.Forms.ListBox lstDocuments;
		private CSButton btnAdd;
		private CSButton btnOpen;
		private CSButton btnDelete;
		private CSButton btnDone;
		private System.ComponentModel.Container components = null;
		private string _Folder;

		public frmDocumentManager(int memberID, string cardNumber)
		{
			InitializeComponent();
			string docs = CSGlobals.DocsDir;
			// Paths are built with '/', so 'docs' and card 12345 give 'docs/12345'.
			if (!docs.EndsWith("/")) docs += "/";
			_Folder = docs + cardNumber;
			lblDocuments.Text = "Documents for " + CSUtilities.GetMembersName(memberID);
			PopulateList();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblDocuments = new GradientLabel();
			this.lstDocuments = new System.Windows.Forms.ListBox();
			this.btnAdd = new CSButton();
			this.btnOpen = new CSButton();
			this.btnDelete = new CSButton();
			this.btnDone = new CSButton();
			this.SuspendLayout();
			// 
			// lblDocuments
			// 
			this.lblDocuments.Location = new System.Drawing.Point(0, 0);
			this.lblDocuments.Name = "lblDocuments";
			this.lblDocuments.Size = new System.Drawing.Size(520, 32);
			this.lblDocuments.TabIndex = 0;
			this.lblDocuments.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstDocuments
			// 
			this.lstDocuments.Location = new System.Drawing.Point(16, 44);
			this.lstDocuments.Name = "lstDocuments";
			this.lstDocuments.Size = new System.Drawing.Size(352, 264);
			this.lstDocuments.TabIndex = 1;
			this.lstDocuments.DoubleClick += new System.EventHandler(this.btnOpen_Click);
			// 
			// buttons
			// 
			CSButton[] buttons = { btnAdd, btnOpen, btnDelete, btnDone };
			string[] captions = { "Add Document", "Open", "Delete", "Done" };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Location = new System.Drawing.Point(384, 44 + i * 60);
				buttons[i].Size = new System.Drawing.Size(120, 46);
				buttons[i].TabIndex = 2 + i;
				buttons[i].Text = captions[i];
				this.Controls.Add(buttons[i]);
			}
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			// 
			// frmDocumentManager
			// 
			this.CancelButton = this.btnDone;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(520, 324);
			this.ControlBox = false;
			this.Controls.Add(this.lstDocuments);
			this.Controls.Add(this.lblDocuments);
			this.Name = "frmDocumentManager";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Document Manager";
			this.ResumeLayout(false);
		}
		#endregion

		private void PopulateList()
		{
			lstDocuments.Items.Clear();
			// A missing folder just means no documents yet; the list stays empty.
			if (!Directory.Exists(_Folder))
				return;
			// Only files directly in the folder are listed, by name only.
			foreach (string file in Directory.GetFiles(_Folder))
			{
				lstDocuments.Items.Add(Path.GetFileName(file));
			}
		}

		private string SelectedFile()
		{
			if (lstDocuments.SelectedItem == null)
			{
				MessageBox.Show(this, "You must select a document first", "Select a document", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// Callers treat null as nothing selected and stop.
				return null;
			}
			return _Folder + "/" + lstDocuments.SelectedItem.ToString();
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			if (dlg.ShowDialog(this) != DialogResult.OK)
				return;
			try
			{
				Directory.CreateDirectory(_Folder);
				// Overwrite is on: adding a file with a name already in the folder replaces the
				// earlier copy.
				File.Copy(dlg.FileName, _Folder + "/" + Path.GetFileName(dlg.FileName), true);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			// The list is refreshed even after an error, so it matches the folder.
			PopulateList();
		}

		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			string file = SelectedFile();
			if (file == null)
				return;
			try
			{
				CSUtilities.OpenWithDesktop(file);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			string file = SelectedFile();
			if (file == null)
				return;
			if (MessageBox.Show(this, "Delete " + lstDocuments.SelectedItem.ToString() + "?", "Delete document", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;
			try
			{
				File.Delete(file);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			PopulateList();
		}
	}
}

/*
 * Lets the user view and change the external text compare utility path kept in AppSettings. The
 * text box is loaded from the setting on open; OK writes it back, Cancel closes without saving.
 */
namespace dbAnalyst {
	using System;
	using System.Windows.Forms;

	public class frmOptions : Form {

		#region windows-generated-code
		private Label lblCompareUtility;
		private TextBox txtCompareUtility;
		private Button btnBrowse;
		private Button btnOK;
		private Button btnCancel;
		#endregion

		public frmOptions() {
			InitializeComponent();
			txtCompareUtility.Text = AppSettings.Application_CompareUtility;
		}

		// --------------------------------------------------------
		private void Handle_btnBrowse_Click(object sender, EventArgs e) {
			using (OpenFileDialog dlg = new OpenFileDialog()) {
				dlg.Title = "External Text Compare Utility";
				dlg.FileName = txtCompareUtility.Text;
				// Leaves the text box unchanged if the file dialog is cancelled.
				if (dlg.ShowDialog(this) != DialogResult.OK) return;
				txtCompareUtility.Text = dlg.FileName;
			}
		}

		// --------------------------------------------------------
		private void Handle_btnOK_Click(object sender, EventArgs e) {
			// Trimming drops stray spaces typed around the path.
			AppSettings.Application_CompareUtility = txtCompareUtility.Text.Trim();
		}

		#region windows-code
		// --------------------------------------------------------
		private void InitializeComponent() {
			this.lblCompareUtility = new System.Windows.Forms.Label();
			this.txtCompareUtility = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCompareUtility
			// 
			this.lblCompareUtility.AutoSize = true;
			this.lblCompareUtility.Location = new System.Drawing.Point(9, 12);
			this.lblCompareUtility.Name = "lblCompareUtility";
			this.lblCompareUtility.TabIndex = 0;
			this.lblCompareUtility.Text = "external text compare utility";
			// 
			// txtCompareUtility
			// 
			this.txtCompareUtility.Location = new System.Drawing.Point(12, 32);
			this.txtCompareUtility.Name = "txtCompareUtility";
			this.txtCompareUtility.Size = new System.Drawing.Size(420, 22);
			this.txtCompareUtility.TabIndex = 1;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(438, 31);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(30, 24);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "...";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.Handle_btnBrowse_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(312, 70);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.Handle_btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(393, 70);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmOptions
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 106);
			this.Controls.Add(this.lblCompareUtility);
			this.Controls.Add(this.txtCompareUtility);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

/*
 * Runs a structure comparison behind a small progress dialog. The constructor subscribes to the
 * comparison's statistics event, which updates the progress label; when the form is shown a
 * one-shot timer runs Execute, passes any exception message to Error, then closes the form.
 */
namespace dbAnalyst {
	using System;
	using System.Windows.Forms;

	public class frmCancelStructure : Form {

		private clsStructureComparison _objStructureComparison;
		/// <summary>
		/// Incremented on each statistics event and shown as the count of files read.
		/// </summary>
		private int _filesRead = 0;

		#region windows-generated-code
		private Label lblProgress;
		private Button btnCancel;
		private System.Windows.Forms.Timer tmrExecute;
		#endregion

		public frmCancelStructure(clsStructureComparison objStructureComparison) {
			InitializeComponent();
			_objStructureComparison = objStructureComparison;
			_objStructureComparison.UpdateUIStatistics += new UpdateUIStatisticsDelegate(Handle_UpdateUIStatistics);
			lblProgress.Text = string.Format("reading {0} file(s) ...", _objStructureComparison.Files.Count);
		}

		// --------------------------------------------------------
		private void Handle_frmCancelStructure_Shown(object sender, EventArgs e) {
			// Deferring Execute to a timer lets the dialog paint before the long run starts.
			tmrExecute.Enabled = true;
		}

		// --------------------------------------------------------
		private void Handle_tmrExecute_Tick(object sender, EventArgs e) {
			// Disabled first so the tick runs only once.
			tmrExecute.Enabled = false;
			try {
				_objStructureComparison.Execute();
			} catch (Exception ex) {
				_objStructureComparison.Error(ex.Message);
			}
			this.Close();
		}

		// --------------------------------------------------------
		private void Handle_UpdateUIStatistics() {
			_filesRead++;
			lblProgress.Text = string.Format("{0} of {1} files read, {2} tables and views found", _filesRead, _objStructureComparison.Files.Count, _objStructureComparison.Tables.Count);
			// Refresh repaints at once, since Execute blocks the message loop.
			lblProgress.Refresh();
		}

		// --------------------------------------------------------
		private void Handle_btnCancel_Click(object sender, EventArgs e) {
			_objStructureComparison.Cancel();
		}

		#region windows-code
		// --------------------------------------------------------
		private void InitializeComponent() {
			this.lblProgress = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tmrExecute = new System.Windows.Forms.Timer();
			this.SuspendLayout();
			// 
			// lblProgress
			// 
			this.lblProgress.Location = new System.Drawing.Point(12, 20);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(376, 20);
			this.lblProgress.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(162, 56);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.Handle_btnCancel_Click);
			// 
			// tmrExecute
			// 
			this.tmrExecute.Interval = 100;
			this.tmrExecute.Tick += new System.EventHandler(this.Handle_tmrExecute_Tick);
			// 
			// frmCancelStructure
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(400, 92);
			this.ControlBox = false;
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmCancelStructure";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Comparing structure";
			this.Shown += new System.EventHandler(this.Handle_frmCancelStructure_Shown);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

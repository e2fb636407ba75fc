/*
 * A Windows Forms main window that compares database definition files and shows where their
 * tables, views and columns differ. The user lists file paths in rtbFiles and presses start.
 * usrStructureCompareStart then fills a new clsStructureComparison with the paths and runs it
 * behind the modal frmCancelStructure dialog. On success, usrResultsLoadTables builds a master
 * grid with one row per table or view, and usrResultsLoadTableColumns builds a detail grid with
 * the columns of the selected row. The shared fields _isLoadingStructure and _lastRowStructure
 * control how the two grids stay in step, and a 300 ms timer delays detail reloads while the user
 * moves through the master grid.
 */
namespace dbAnalyst {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Data.OleDb;
	using System.Data.SqlClient;
	using System.Data.SQLite;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Reflection;
	using System.Security.Cryptography;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	
	using DataGrid = DaldaTra.DotNet.ApplicationBase.DataGrid;

	
	/// <summary>
	/// Holds one comparison result at a time in _objStructureComparison; each start replaces it,
	/// and every grid is rebuilt from that object.
	/// </summary>
	public class frmMain : Form {
		
		/// <summary>
		/// Column positions in the master grid's DataTable. usrResultsLoadTables adds its columns
		/// in this same order, so changing an index means changing the Columns.Add order there too.
		/// The per-file columns follow at index 9 onward.
		/// </summary>
		private const int COL_RESULTS_TB_OBJECT =			0; // clsTable
		private const int COL_RESULTS_TB_TYPE =				1;
		private const int COL_RESULTS_TB_NAME =				2;
		private const int COL_RESULTS_TB_MATCH_TABLE =		3; // do they all have a table (db)
		private const int COL_RESULTS_TB_MATCH_DATATYPE =	4; // do all cols have the same data type
		private const int COL_RESULTS_TB_MATCH_NULLABLE =	5; // do all cols have same nullable
		private const int COL_RESULTS_TB_MATCH_DEFAULT =	6; // do all cols have same default
		private const int COL_RESULTS_TB_MATCH_ORPHAN =		7; // do we have any orphan columns
		private const int COL_RESULTS_TB_MATCH_ORDER =		8; // are all the columns in the same (order)

		private const int COL_RESULTS_IX_TABLE =						0;
		private const int COL_RESULTS_IX_COLUMNS =						1;
		private const int COL_RESULTS_IX_MATCH_NAME =					2;
		private const int COL_RESULTS_IX_MATCH_PROPERTIES =				3;
		private const int COL_RESULTS_IX_MATCH_ORPHAN =					4; // do we have any orphan columns
		
		private const int COL_RESULTS_FK_CONSTRAINED =					0;
		private const int COL_RESULTS_FK_REFERENCED =					1;
		private const int COL_RESULTS_FK_MATCH_NAME =					2;
		private const int COL_RESULTS_FK_MATCH_ORPHAN =					3; // unutilized orphan
		
		private const int COL_RESULTS_SP_NAME =							0;
		private const int COL_RESULTS_SP_MATCH_TEXT1 =					1;
		private const int COL_RESULTS_SP_MATCH_TEXT2 =					2;
		private const int COL_RESULTS_SP_MATCH_ORPHAN =					3; // unutilized orphan
		
		private const int COL_RESULTS_VW_NAME =							0;
		private const int COL_RESULTS_VW_MATCH_TEXT1 =					1;
		private const int COL_RESULTS_VW_MATCH_TEXT2 =					2;
		private const int COL_RESULTS_VW_MATCH_ORPHAN =					3; // unutilized orphan

		private const int COL_RESULTS_RW_NAME =							0;
		private const int COL_RESULTS_RW_MATCH_ROWS =					1;
		private const int COL_RESULTS_RW_MATCH_ORPHAN =					2; // unutilized orphan
		

		/// <summary>
		/// Null until the first start, and usrResultsLoadTables and usrResultsLoadTableColumns
		/// check for that, so checkbox events before any run do nothing.
		/// </summary>
		private clsStructureComparison 				_objStructureComparison;

		private List<string>						_connections = new List<string>();
		
		/// <summary>
		/// The master grid of tables and views and the detail grid of its columns are the only two
		/// created in the constructor; both are docked into pnlColumnsMaster and pnlColumnsDetail
		/// in code.
		/// </summary>
		private DataGrid.sbDataGridView				_dgvStructureResultsTables;
		private DataGrid.sbDataGridView				_dgvStructureResultsTableColumns;
		private DataGrid.sbDataGridView				_dgvStructureResultsForeignKeys;
		private DataGrid.sbDataGridView				_dgvStructureResultsIndexes;
		private DataGrid.sbDataGridView				_dgvStructureResultsStoredProcedures;
		private DataGrid.sbDataGridView				_dgvStructureResultsViewDef;
		private DataGrid.sbDataGridView				_dgvStructureResultsRowCount;
		/// <summary>
		/// True while a grid's DataSource is being reset or rebound, so the master grid's
		/// CurrentCellChanged handler ignores the cell moves that binding causes and does not start
		/// the detail timer.
		/// </summary>
		private bool            					_isLoadingStructure = false;

		/// <summary>
		/// Row index of the master grid whose columns the detail grid is showing. The value -1
		/// means none, which makes the next usrResultsLoadTableColumns call rebuild the detail.
		/// </summary>
		private int									_lastRowStructure = -1;
		
		
		/// <summary>
		/// _tmrClearStatusBar clears the status text once after a delay; _tmrStructureDetail delays
		/// the detail rebuild until the master grid's current cell has stayed on one row for the
		/// interval.
		/// </summary>
		private System.Windows.Forms.Timer _tmrClearStatusBar;
		private System.Windows.Forms.Timer _tmrStructureDetail;

		#region windows-generated-code
		private IContainer components;
		private StatusStrip sbrApp;
		private ToolStripStatusLabel tsslStatus;
		private ToolStripMenuItem tsmiFile;
		private MenuStrip mnuApp;
		private Panel pnlColumnsDetail;
		private Panel pnlColumnsMaster;
		private Panel pnlColumnsDetailHeader;
		private Label lblColumnsDetailHeader;
		private CheckBox chkImportantDiffColumn2;
		private Panel pnlColumnsHeader;
		private CheckBox chkImportantDiffColumn;
		private TextBox txtFilterColumn;
		private Button btnFilterColumn;
		private Button btnFilterColumnClear;
		private Panel pnlStructureConfigureDbsRight;
		private Panel pnlStructureConfigureDbsRightTop;
		private ToolStripMenuItem tsmiFileExit;
		private CheckBox chkColumnsIncludeTables;
		private CheckBox chkColumnsIncludeViews;
		private CheckBox chkImptDiffColumnNullable;
		private CheckBox chkImptDiffColumnColOrder;
		private CheckBox chkImptDiffColumnDefault;
		private CheckBox chkImptDiffColumnDataType;
		private CheckBox chkImptDiffColumnOrphan;
		private Label label2;
		private ToolStripMenuItem tsmiHelp;
		private ToolStripMenuItem tsmiHelpAbout;
		private TabControl tabMain;
		private TabPage tpgColumns;
		private Splitter splStructureResultsMaster;
		private GroupBox grpImptDiffColumn;
		private Button btnStart;
		private TabPage tpgSelectDbs;
		private Splitter splitter1;
		private ToolStripMenuItem tsmiTools;
		private ToolStripMenuItem tsmiToolsOptions;
		private CheckBox chkImptDiffTableOrphan;
		private RichTextBox rtbFiles;
		private TabPage tpgInstructions;
		private RichTextBox rtbInstructions;
		private Button btnSelectFiles;
		private Label lblNote;

		#endregion

		public frmMain() {
			InitializeComponent();

			// Replaces the placeholder caption that InitializeComponent sets.
			this.Text = AppMain.AppTitle;
			
			// Starts disabled; usrSetStatus(message, ms) sets the interval and enables it, and its
			// tick disables it again, so it clears the text only once.
			_tmrClearStatusBar 			= new System.Windows.Forms.Timer();
			_tmrClearStatusBar.Enabled	= false;
			_tmrClearStatusBar.Interval = 3000;
			_tmrClearStatusBar.Tick 	+= new EventHandler(Handle_tmrClearStatusBar_Tick);
			
			// 300 ms delay that each master-grid cell change restarts. For example, holding the
			// down arrow across 10 rows loads the detail only for the row where the cursor stops.
			_tmrStructureDetail 		= new System.Windows.Forms.Timer();
			_tmrStructureDetail.Enabled = false;
			_tmrStructureDetail.Interval = 300;
			_tmrStructureDetail.Tick 	+= new EventHandler(Handle_tmrStructureDetail_Tick);

			lblColumnsDetailHeader.Text = string.Empty;

			// The grids are added after InitializeComponent. BringToFront makes each one dock last
			// in its panel, so with Dock Fill it takes only the space left below the header panel
			// docked at the top.
			_dgvStructureResultsTables = new DataGrid.sbDataGridView();
			usrInitializeDataGridView(_dgvStructureResultsTables);
			// A cell change in the master grid drives the detail grid through the timer, and a
			// sort re-applies the row colours.
			_dgvStructureResultsTables.CurrentCellChanged += new EventHandler(Handle_dgvStructureResultsMaster_CurrentCellChanged);
			_dgvStructureResultsTables.Sorted += new EventHandler(Handle_dgvStructureResultsTables_Sorted);
			pnlColumnsMaster.Controls.Add(_dgvStructureResultsTables);
			_dgvStructureResultsTables.BringToFront();

			_dgvStructureResultsTableColumns = new DataGrid.sbDataGridView();
			usrInitializeDataGridView(_dgvStructureResultsTableColumns);
			_dgvStructureResultsTableColumns.Sorted += new EventHandler(Handle_dgvStructureResultsTableColumns_Sorted);
			pnlColumnsDetail.Controls.Add(_dgvStructureResultsTableColumns);
			_dgvStructureResultsTableColumns.BringToFront();
		}

		// --------------------------------------------------------
		private void Handle_frmMain_Load(object sender, EventArgs e) {
			// Settings load first, because the saved file list is read from them a few lines
			// below.
			AppSettings.Initialize();
			// Reads the embedded instructions text. If the resource name does not match,
			// GetManifestResourceStream returns null and the StreamReader constructor throws.
			using (Stream objStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("dbAnalyst.instructions.txt")) {
				using (StreamReader objStreamReader = new StreamReader(objStream)) {
					rtbInstructions.Text = objStreamReader.ReadToEnd();
				}
			}
			rtbFiles.Text = AppSettings.Application_LastFiles;
			// Opens on the file list tab, not on the instructions tab that comes first in tabMain.
			tabMain.SelectedTab = tpgSelectDbs;
			
		}

		// --------------------------------------------------------
		private void Handle_frmMain_Shown(object sender, EventArgs e) {
			// Shows the About dialog modally once, when the window first appears.
			this.Handle_tsmiHelpAbout_Click(null, null);
		}

		// --------------------------------------------------------
		private void usrInitializeDataGridView(DataGrid.sbDataGridView dgv) {
			dgv.AllowUserToOrderColumns = false;
			dgv.AllowUserToAddRows = false;
			dgv.AllowUserToDeleteRows = false;
			dgv.AllowUserToResizeRows = true;
			dgv.ReadOnly = true;
			dgv.SelectionMode = DataGridViewSelectionMode.CellSelect;
			dgv.Dock = DockStyle.Fill;
			dgv.RowHeadersWidth = dgv.ColumnHeadersHeight + 3;
			dgv.TabStop = false;
			dgv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
			// Cells wrap, so a long column definition makes the row taller instead of being cut
			// off; AllowUserToResizeRows lets the user change that height.
			dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			dgv.BorderStyle = BorderStyle.None;
		}

		// --------------------------------------------------------
		private void Handle_frmMain_FormClosing(object sender, FormClosingEventArgs e) {
			// Saves the trimmed list, including lines commented out with // or --, so the next
			// Load restores it as it was.
			AppSettings.Application_LastFiles = rtbFiles.Text.Trim();
		}

		#region statusbar
		// --------------------------------------------------------
		private void usrSetStatus(string message) {
			// DoEvents lets the status strip repaint at once, even while the caller keeps the UI
			// thread busy.
			tsslStatus.Text = string.Format("{0} ...", message);
			Application.DoEvents();
		}

		// --------------------------------------------------------
		private void usrSetStatus(string message, int displayPeriodMS) {
			tsslStatus.Text = string.Format("{0} ...", message);
			_tmrClearStatusBar.Interval = displayPeriodMS;
			_tmrClearStatusBar.Enabled = true;
			Application.DoEvents();
		}

		// --------------------------------------------------------
		private void usrClearStatus() {
			tsslStatus.Text = string.Empty;
			Application.DoEvents();
		}

		// --------------------------------------------------------
		private void Handle_tmrClearStatusBar_Tick(object sender, EventArgs e) {
			// Disabled first, so the clear happens once instead of on every interval.
			_tmrClearStatusBar.Enabled = false;
			usrClearStatus();
		}
		#endregion		

		#region menus
		// -------------------------------------------------
		private void tsmiFileExit_Click(object sender, EventArgs e) {
			this.Close();
		}
		
		// --------------------------------------------------------
		private void Handle_tsmiHelpHelp_Click(object sender, EventArgs e) {
			// Looks for dbAnalyst.pdf beside the executable; if it is missing, shows the expected
			// full path and stops.
			FileInfo fileinfo = new FileInfo(new FileInfo(System.Windows.Forms.Application.ExecutablePath).Directory.FullName + @"\dbAnalyst.pdf");
			if (!fileinfo.Exists) {
				AppUtility.AppMessageBoxInfo("dbAnalyst Help File Does Not Exist.\n\n" + fileinfo.FullName);
				return;
			}
			ProcessStartInfo psi = new ProcessStartInfo();	// import system.Diagnostics
			// With UseShellExecute the shell opens the PDF in the program associated with that
			// file type.
			psi.UseShellExecute = true;
			psi.WindowStyle = ProcessWindowStyle.Normal;
			psi.FileName = fileinfo.FullName;
			
			Process proc = new Process();
			proc.StartInfo = psi;
			proc.Start();
		}
		
		// --------------------------------------------------------
		private void Handle_tsmiHelpAbout_Click(object sender, EventArgs e) {
			// The using block disposes the modal dialog after it closes.
			using (frmAbout frm = new frmAbout()) { frm.ShowDialog(this); }
		}

		// --------------------------------------------------------
		private void Handle_tsmiToolsOptions_Click(object sender, EventArgs e) {
			this.usrShowToolsOptionsDialog();
		}

		// --------------------------------------------------------
		public void usrShowToolsOptionsDialog() {
			using (frmOptions frm = new frmOptions()) { frm.ShowDialog(this); }
		}
		#endregion

		// ------------------------------------------------------------------
		private void btnSelectFiles_Click(object sender, EventArgs e) {
			using (OpenFileDialog dlg = new OpenFileDialog()) {
				// Opens in the last folder used; after OK, the folder of the first selected file
				// is saved for next time.
				dlg.InitialDirectory = AppSettings.Application_LastFileSelectionFolder;
				dlg.Title = "Open Database Definition File(s)";
				dlg.CheckFileExists = true;
				dlg.CheckPathExists = true;
				dlg.Multiselect = true;
				dlg.Filter = @"Text File ((*.txt)|*.txt|All files (*.*)|*.*"; 
				dlg.RestoreDirectory = true;
				if (dlg.ShowDialog(this) != DialogResult.OK) return;
				// Appends each selected path on its own line after the text already there, so
				// repeated selections add up and duplicates are kept.
				foreach (string fileName in dlg.FileNames) {
					rtbFiles.AppendText(fileName);
					rtbFiles.AppendText(Environment.NewLine);
				}
				AppSettings.Application_LastFileSelectionFolder = new FileInfo(dlg.FileName).DirectoryName;
			}
		}

		// ------------------------------------------------------------------
		private void Handle_btnStart_Click(object sender, EventArgs e) {
			this.usrStructureCompareStart();
		}

		// ------------------------------------------------------------------
		private void usrStructureCompareStart() {
			// Clears both grids and the detail header before the run. The flag keeps the
			// DataSource resets from starting the detail timer, and -1 forces a fresh detail load
			// later.
			_isLoadingStructure = true;
			_lastRowStructure = -1;
			_dgvStructureResultsTables.DataSource = null;
			_dgvStructureResultsTableColumns.DataSource = null;
			lblColumnsDetailHeader.Text = string.Empty;
			_isLoadingStructure = false;

			_objStructureComparison = new clsStructureComparison();

			// Each line that is not blank and does not start with // or -- is taken as a trimmed
			// file path. The first path that does not exist stops the whole start with a message.
			// For example, the lines "a.txt", "", "-- b.txt", "c.txt" give Files = [a.txt, c.txt]
			// when both exist.
			foreach (string p in rtbFiles.Lines) {
				if (p.Trim().Length == 0) continue; // ignore blank lines
				if (p.Trim().StartsWith("//")) continue; // ignore comments
				if (p.Trim().StartsWith("--")) continue; // ignore comments
				if (!File.Exists(p.Trim())) {
					AppUtility.AppMessageBoxInfo("INVALID FILE: " + p.Trim());
					return;
				}
				// Each file's position in Files is the index used for its per-file grid column and
				// for the IsPresent, Definition and Order lookups.
				_objStructureComparison.Files.Add(p.Trim());
			}
			if (_objStructureComparison.Files.Count == 0) {
				AppUtility.AppMessageBoxInfo("At least one database file must be selected") ;
				return;
			}
			// The comparison runs while this modal dialog is open. Afterwards the error is checked
			// before the cancel, and results load only when the run is neither in error nor
			// canceled.
			using (frmCancelStructure frm = new frmCancelStructure(_objStructureComparison)) { frm.ShowDialog(this); }
			if (_objStructureComparison.IsError) {
				AppUtility.AppMessageBoxError(_objStructureComparison.ErrorMessage);
				return;
			}
			if (_objStructureComparison.IsCanceled) { 
				AppUtility.AppMessageBoxInfo("Comparison was canceled");
				return;
			}
			this.usrResultsLoadAll();
		}

		#region results
		private void Handle_ResultsLoadTables(object sender, EventArgs e) {
			this.usrResultsLoadTables();
		}

		// ------------------------------------------------------------------
		private void usrResultsLoadAll() {
			// Loading all results means loading the table list, which in turn loads the column
			// detail.
			this.usrResultsLoadTables();
		}

		// ------------------------------------------------------------------
		private void usrResultsLoadTables() {
			// Checkbox and filter events can arrive before any comparison; with none, there is
			// nothing to list.
			if (_objStructureComparison == null) return;
			
			_isLoadingStructure = true;
			_lastRowStructure = -1;
			_dgvStructureResultsTables.DataSource = null;
			_dgvStructureResultsTableColumns.DataSource = null;
			lblColumnsDetailHeader.Text = string.Empty;
			_isLoadingStructure = false;
			
			// Nine fixed columns (indexes 0 to 8, matching the COL_RESULTS_TB_ constants) plus one
			// per file, named by its path. With 3 files the table has 12 columns, and the third
			// file (index 2) uses column 11.
			DataTable objTable = new DataTable(); 
			objTable.Columns.Add("object", 	Type.GetType("System.Object"));	//  0 clsTable reference
			objTable.Columns.Add("type", 	Type.GetType("System.String"));	//  1
			objTable.Columns.Add("name", 	Type.GetType("System.String"));	//  2
			objTable.Columns.Add("p", 		Type.GetType("System.String"));	//  3
			objTable.Columns.Add("t", 		Type.GetType("System.String"));	//  4
			objTable.Columns.Add("n", 		Type.GetType("System.String"));	//  5
			objTable.Columns.Add("d", 		Type.GetType("System.String"));	//  6
			objTable.Columns.Add("o", 		Type.GetType("System.String"));	//  7
			objTable.Columns.Add("#", 		Type.GetType("System.String"));	//  8
			for (int i = 0; i < _objStructureComparison.Files.Count; i++) { objTable.Columns.Add(_objStructureComparison.Files[i]);} // cached connection file names
			
			// The filter comes from the text box as it is now, so when a checkbox triggers a
			// reload, a valid pattern typed but never applied with the filter button is used too.
			string strFilter = txtFilterColumn.Text.Trim();
			bool boolFilter = strFilter.Length > 0;
			bool boolResult;
			Regex objRegex = null;
			try {
			if (boolFilter) { objRegex = new Regex(strFilter, RegexOptions.IgnoreCase); } // regex will throw exception if invalid
			} catch (ArgumentException ex) { // typed but not applied with the filter button: list without the name filter
				AppUtility.AppMessageBoxError(string.Format("Invalid Reqular Expression Pattern: {0}\n\n{1}", strFilter, ex.Message));
				boolFilter = false;
			}
			
			foreach (clsTable tbl in _objStructureComparison.Tables.Values) {
				boolResult = true;
				// A row is kept only if its kind, view or table, is included and its name passes
				// any filter. When only important differences are requested, IsImportantDifference
				// must also report one for the categories checked now.
				if (tbl.IsView && !chkColumnsIncludeViews.Checked) { boolResult = false;}
				else if (!tbl.IsView && !chkColumnsIncludeTables.Checked) { boolResult = false;}
				// Match searches anywhere in FullName and ignores case, so "order" also matches a
				// name such as dbo.OrderLines unless the pattern is anchored with ^ or $.
				if (boolResult && boolFilter && !objRegex.Match(tbl.FullName).Success) { boolResult = false;}
				if (boolResult) {
					if (!chkImportantDiffColumn.Checked // show all
					     || tbl.IsImportantDifference(
					     	chkImptDiffTableOrphan.Checked, 
	        				chkImptDiffColumnDataType.Checked, 
	        				chkImptDiffColumnNullable.Checked, 
	        				chkImptDiffColumnDefault.Checked, 
	        				chkImptDiffColumnOrphan.Checked,
	        				chkImptDiffColumnColOrder.Checked
					     )) {
						DataRow objRow = objTable.NewRow();
						// The clsTable itself goes into hidden column 0, so the detail loader can
						// read it back from the current row.
						objRow[COL_RESULTS_TB_OBJECT] = tbl;
						objRow[COL_RESULTS_TB_TYPE] = tbl.IsView ? "View" : "Table";
						objRow[COL_RESULTS_TB_NAME] = tbl.FullName;
						// Each marker is stored as text from tbl; the colouring code treats any
						// non-blank marker as a difference in that category.
						objRow[COL_RESULTS_TB_MATCH_TABLE] = 	tbl.AnyOrphanTable;
						objRow[COL_RESULTS_TB_MATCH_DATATYPE] = tbl.MatchAnyMismatchDatatype;
						objRow[COL_RESULTS_TB_MATCH_NULLABLE] = tbl.MatchAnyMismatchNullable;
						objRow[COL_RESULTS_TB_MATCH_DEFAULT] = 	tbl.MatchAnyMismatchDefault;
						objRow[COL_RESULTS_TB_MATCH_ORPHAN] =	tbl.MatchAnyOrphan;
						objRow[COL_RESULTS_TB_MATCH_ORDER] = 	tbl.MatchAnyMisalign;
						for (int i = 0; i < _objStructureComparison.Files.Count; i++) {
							// For a file where the table is not present, the cell stays DBNull and
							// shows blank.
							if (tbl.IsPresent[i])	objRow[9 + i] = "present";
						}
						objTable.Rows.Add(objRow);
					}
				}
			}
			
			tabMain.SelectedTab = tpgColumns;
			
			// Rebinding moves the current cell. The flag stops that move from starting the delayed
			// detail load, because the detail is loaded directly at the end of this method.
			_isLoadingStructure = true;
			_dgvStructureResultsTables.SelectionMode = DataGridViewSelectionMode.CellSelect;
			_dgvStructureResultsTables.DataSource = objTable;
			_isLoadingStructure = false;

			// Fixed widths are applied after auto sizing, so the narrow marker columns end up 18
			// pixels wide.
			_dgvStructureResultsTables.AutoSizeCols(50);
			_dgvStructureResultsTables.AutoResizeColumnHeadersHeight();
			
			// The table-presence marker is hidden, but usrResultsRefreshTables still reads it for
			// colouring.
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_TABLE].Visible			= false;
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_DATATYPE].Width = 		18;
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_NULLABLE].Width = 		18;
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_DEFAULT].Width = 		18;
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_ORPHAN].Width = 		18;
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_ORDER].Width = 	18;
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_OBJECT].Visible = false;
			// Sorting is turned off for every column.
			foreach (DataGridViewColumn dgvc in _dgvStructureResultsTables.Columns) dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
			
			this.usrResultsRefreshTables();

			// Loads the detail for the row that binding made current. Because _lastRowStructure
			// was reset to -1 above, the detail is always rebuilt when a current cell exists.
			this.usrResultsLoadTableColumns();
			
		}

		// ------------------------------------------------------------------
		private void usrResultsLoadTableColumns() {
			if (_objStructureComparison == null) return;
			// With no current cell, for example when no rows passed the filters, the detail grid
			// stays cleared.
			if (_dgvStructureResultsTables.CurrentCell == null) return;
			// Rebuilds only when the row has changed, so timer ticks or cell moves within the same
			// row do nothing. Callers that change what the detail should show set
			// _lastRowStructure to -1 first.
			if (_dgvStructureResultsTables.CurrentCell.RowIndex != _lastRowStructure) {
				_lastRowStructure = _dgvStructureResultsTables.CurrentCell.RowIndex;
				_dgvStructureResultsTableColumns.DataSource = null;
				clsTable objTable = (clsTable)_dgvStructureResultsTables.CurrentRow.Cells[COL_RESULTS_TB_OBJECT].Value;
				lblColumnsDetailHeader.Text = string.Format("{0}: {1}.{2}", (objTable.IsView ? "VIEW" : "TABLE"), objTable.Schema, objTable.Name);
				// Six fixed columns plus one per file, so file i's definition goes in column 6 +
				// i.
				DataTable objTable2 = new DataTable(); 
				objTable2.Columns.Add("column", Type.GetType("System.String"));		//  0
				objTable2.Columns.Add("t", Type.GetType("System.String")); 	//  1
				objTable2.Columns.Add("n", Type.GetType("System.String"));	//  2
				objTable2.Columns.Add("d", Type.GetType("System.String"));	//  3
				objTable2.Columns.Add("o", Type.GetType("System.String"));	//  4
				objTable2.Columns.Add("#", Type.GetType("System.String"));	//  5
				for (int i = 0; i < _objStructureComparison.Files.Count; i++) {
					objTable2.Columns.Add(_objStructureComparison.Files[i]); // cached connection file names
				}
				foreach (clsColumn objColumn in objTable.Columns.Values) {
					// The column-level check takes the same category checkboxes as the table list,
					// except table presence.
					if (!chkImportantDiffColumn2.Checked // show all
					     || objColumn.IsImportantDifference(
					     	chkImptDiffColumnDataType.Checked, 
	        				chkImptDiffColumnNullable.Checked, 
	        				chkImptDiffColumnDefault.Checked, 
	        				chkImptDiffColumnOrphan.Checked,
	        				chkImptDiffColumnColOrder.Checked
					     )) {
						DataRow objRow = objTable2.NewRow();
						objRow[0] = objColumn.Name;
						objRow[1] = objColumn.MatchAnyMismatchDatatype;
						objRow[2] = objColumn.MatchAnyMismatchNullable;
						objRow[3] = objColumn.MatchAnyMismatchDefault;
						objRow[4] = objColumn.MatchAnyOrphan;
						objRow[5] = objColumn.MatchAnyMisalign;
						for (int i = 0; i < _objStructureComparison.Files.Count; i++) {
							// An empty definition means the column is absent in that file, so the
							// cell is left blank.
							if (!objColumn.Definition[i].Equals(string.Empty)) { 
								// Prefixes the column's position, zero-padded to the number of
								// digits in the table's column count. With 12 columns the format
								// is "00", so position 3 shows as "[#03]" followed by the
								// definition.
								objRow[6 + i] = string.Format("[#{0}] {1}", objColumn.Order[i].ToString(new string('0', objTable.Columns.Count.ToString().Length)), objColumn.Definition[i]);
							}
						}
						objTable2.Rows.Add(objRow);
					}
				}

				_dgvStructureResultsTableColumns.SelectionMode = DataGridViewSelectionMode.CellSelect;
				_dgvStructureResultsTableColumns.DataSource = objTable2;
				
				_dgvStructureResultsTableColumns.AutoSizeCols(50);
				_dgvStructureResultsTableColumns.AutoResizeColumnHeadersHeight();
				
				// The five marker columns are narrowed after auto sizing.
				_dgvStructureResultsTableColumns.Columns[1].Width = 		18;
				_dgvStructureResultsTableColumns.Columns[2].Width = 		18;
				_dgvStructureResultsTableColumns.Columns[3].Width = 		18;
				_dgvStructureResultsTableColumns.Columns[4].Width = 		18;
				_dgvStructureResultsTableColumns.Columns[5].Width = 		18;

				this.usrResultsRefreshTableColumns();
			}
		}

		// ------------------------------------------------------------------
		private void usrResultsRefreshTables() {
			// A row turns red when any marker is set in a category the user marks important.
			// Otherwise it turns blue when markers are set only in unchecked categories, and rows
			// without markers keep the default colour. For example, a table that differs only in
			// nullable is red with nullable checked and blue with it unchecked.
			Color colorGood = Color.Blue;
			Color colorBad = Color.Red;
			foreach (DataGridViewRow dgvrStructureResultsTables in _dgvStructureResultsTables.Rows) {
				if((dgvrStructureResultsTables.Cells[COL_RESULTS_TB_MATCH_TABLE].Value.ToString().Trim() != string.Empty && chkImptDiffTableOrphan.Checked)
					|| (dgvrStructureResultsTables.Cells[COL_RESULTS_TB_MATCH_DATATYPE].Value.ToString().Trim() != string.Empty && chkImptDiffColumnDataType.Checked)
					|| (dgvrStructureResultsTables.Cells[COL_RESULTS_TB_MATCH_NULLABLE].Value.ToString().Trim() != string.Empty && chkImptDiffColumnNullable.Checked)
					|| (dgvrStructureResultsTables.Cells[COL_RESULTS_TB_MATCH_DEFAULT].Value.ToString().Trim() != string.Empty && chkImptDiffColumnDefault.Checked)
					|| (dgvrStructureResultsTables.Cells[COL_RESULTS_TB_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty && chkImptDiffColumnOrphan.Checked)
					|| (dgvrStructureResultsTables.Cells[COL_RESULTS_TB_MATCH_ORDER].Value.ToString().Trim() != string.Empty && chkImptDiffColumnColOrder.Checked)) {
					dgvrStructureResultsTables.DefaultCellStyle.ForeColor = colorBad;
				}
				else if((dgvrStructureResultsTables.Cells[COL_RESULTS_TB_MATCH_TABLE].Value.ToString().Trim() != string.Empty && !chkImptDiffTableOrphan.Checked)
					|| (dgvrStructureResultsTables.Cells[COL_RESULTS_TB_MATCH_DATATYPE].Value.ToString().Trim() != string.Empty && !chkImptDiffColumnDataType.Checked)
					|| (dgvrStructureResultsTables.Cells[COL_RESULTS_TB_MATCH_NULLABLE].Value.ToString().Trim() != string.Empty && !chkImptDiffColumnNullable.Checked)
					|| (dgvrStructureResultsTables.Cells[COL_RESULTS_TB_MATCH_DEFAULT].Value.ToString().Trim() != string.Empty && !chkImptDiffColumnDefault.Checked)
					|| (dgvrStructureResultsTables.Cells[COL_RESULTS_TB_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty && !chkImptDiffColumnOrphan.Checked)
					|| (dgvrStructureResultsTables.Cells[COL_RESULTS_TB_MATCH_ORDER].Value.ToString().Trim() != string.Empty && !chkImptDiffColumnColOrder.Checked)) {
					
					dgvrStructureResultsTables.DefaultCellStyle.ForeColor = colorGood;
				}
			}
			
		}

		// ------------------------------------------------------------------
		private void usrResultsRefreshTableColumns() {
			// Same red and blue rule as the table list, over the five column-level markers; table
			// presence is not a category here.
			Color colorGood = Color.Blue;
			Color colorBad = Color.Red;
			foreach (DataGridViewRow dgvrStructureResultsTableColumns in _dgvStructureResultsTableColumns.Rows) {
				if((dgvrStructureResultsTableColumns.Cells[1].Value.ToString() != string.Empty && chkImptDiffColumnDataType.Checked)
					|| (dgvrStructureResultsTableColumns.Cells[2].Value.ToString() != string.Empty && chkImptDiffColumnNullable.Checked)
					|| (dgvrStructureResultsTableColumns.Cells[3].Value.ToString() != string.Empty && chkImptDiffColumnDefault.Checked)
					|| (dgvrStructureResultsTableColumns.Cells[4].Value.ToString() != string.Empty && chkImptDiffColumnOrphan.Checked)
				    || (dgvrStructureResultsTableColumns.Cells[5].Value.ToString() != string.Empty && chkImptDiffColumnColOrder.Checked)) {
					dgvrStructureResultsTableColumns.DefaultCellStyle.ForeColor = colorBad;
				}
				else if((dgvrStructureResultsTableColumns.Cells[1].Value.ToString() != string.Empty && !chkImptDiffColumnDataType.Checked)
					|| (dgvrStructureResultsTableColumns.Cells[2].Value.ToString() != string.Empty && !chkImptDiffColumnNullable.Checked)
					|| (dgvrStructureResultsTableColumns.Cells[3].Value.ToString() != string.Empty && !chkImptDiffColumnDefault.Checked)
					|| (dgvrStructureResultsTableColumns.Cells[4].Value.ToString() != string.Empty && !chkImptDiffColumnOrphan.Checked)
				    || (dgvrStructureResultsTableColumns.Cells[5].Value.ToString() != string.Empty && !chkImptDiffColumnColOrder.Checked)) {
					dgvrStructureResultsTableColumns.DefaultCellStyle.ForeColor = colorGood;
				}
			}
		}

		// ------------------------------------------------------------------
		private void Handle_btnFilterColumn_Click(object sender, EventArgs e) {
			// An empty filter just clears leftover whitespace. Otherwise the pattern is checked
			// first, and an invalid one leaves the current list as it is.
			string strFilter = txtFilterColumn.Text.Trim();
			if (strFilter.Length == 0) {
				txtFilterColumn.Clear();
			} else {
				try {
					new Regex(strFilter, RegexOptions.IgnoreCase); // ignore output ... regex will throw exception if invalid
				} catch (Exception ex) {
					AppUtility.AppMessageBoxError(string.Format("Invalid Reqular Expression Pattern: {0}\n\n{1}", strFilter, ex.Message));
					return;
				}
			}
			this.usrResultsLoadTables();
		}
		// ------------------------------------------------------------------
		private void Handle_btnFilterColumnClear_Click(object sender, EventArgs e) {
			// Clearing the text and reloading lists every table and view the checkboxes allow.
			txtFilterColumn.Clear();
			this.usrResultsLoadTables();
		}

		// ------------------------------------------------------------------
		private void Handle_dgvStructureResultsTables_Sorted(object sender, EventArgs e) {
			this.usrResultsRefreshTables();
		}

		// ------------------------------------------------------------------
		private void Handle_dgvStructureResultsTableColumns_Sorted(object sender, EventArgs e) {
			this.usrResultsRefreshTableColumns();
		}
		
		// ------------------------------------------------------------------
		private void Handle_dgvStructureResultsMaster_CurrentCellChanged(object sender, EventArgs e) {
			if (_isLoadingStructure) return; // ignore change when building list
			if (_dgvStructureResultsTables.DataSource == null) return;
			if (_dgvStructureResultsTables.Rows.Count == 0) return; // prevent calls during AddRange
			_tmrStructureDetail.Enabled = false; // restart delay
			_tmrStructureDetail.Enabled = true;
		}
		
		// ------------------------------------------------------------------
		private void Handle_tmrStructureDetail_Tick(object sender, EventArgs e) {
			// Disabled first, so the detail loads once per pause in navigation.
			_tmrStructureDetail.Enabled = false;
			this.usrResultsLoadTableColumns();
		}

		// ------------------------------------------------------------------
		private void Handle_chkImportantDiffColumn2_CheckedChanged(object sender, EventArgs e) {
			// Setting -1 makes the loader rebuild the same row's detail under the new checkbox
			// state.
			_lastRowStructure = -1;
			this.usrResultsLoadTableColumns();
		}
		#endregion

		#region windows-code
		// --------------------------------------------------------
		protected override void Dispose(bool disposing) {
			// Disposes the components container that the designer code uses.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// --------------------------------------------------------
		private void InitializeComponent() {
		 	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.sbrApp = new System.Windows.Forms.StatusStrip();
			this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuApp = new System.Windows.Forms.MenuStrip();
			this.tsmiTools = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlStructureConfigureDbsRight = new System.Windows.Forms.Panel();
			this.rtbFiles = new System.Windows.Forms.RichTextBox();
			this.pnlStructureConfigureDbsRightTop = new System.Windows.Forms.Panel();
			this.btnStart = new System.Windows.Forms.Button();
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tpgInstructions = new System.Windows.Forms.TabPage();
			this.rtbInstructions = new System.Windows.Forms.RichTextBox();
			this.tpgSelectDbs = new System.Windows.Forms.TabPage();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.tpgColumns = new System.Windows.Forms.TabPage();
			this.pnlColumnsDetail = new System.Windows.Forms.Panel();
			this.pnlColumnsDetailHeader = new System.Windows.Forms.Panel();
			this.chkImportantDiffColumn2 = new System.Windows.Forms.CheckBox();
			this.lblColumnsDetailHeader = new System.Windows.Forms.Label();
			this.splStructureResultsMaster = new System.Windows.Forms.Splitter();
			this.pnlColumnsMaster = new System.Windows.Forms.Panel();
			this.pnlColumnsHeader = new System.Windows.Forms.Panel();
			this.grpImptDiffColumn = new System.Windows.Forms.GroupBox();
			this.chkImptDiffTableOrphan = new System.Windows.Forms.CheckBox();
			this.chkImptDiffColumnDataType = new System.Windows.Forms.CheckBox();
			this.chkImptDiffColumnDefault = new System.Windows.Forms.CheckBox();
			this.chkImptDiffColumnColOrder = new System.Windows.Forms.CheckBox();
			this.chkImptDiffColumnNullable = new System.Windows.Forms.CheckBox();
			this.chkImptDiffColumnOrphan = new System.Windows.Forms.CheckBox();
			this.btnFilterColumnClear = new System.Windows.Forms.Button();
			this.chkColumnsIncludeViews = new System.Windows.Forms.CheckBox();
			this.txtFilterColumn = new System.Windows.Forms.TextBox();
			this.btnFilterColumn = new System.Windows.Forms.Button();
			this.chkColumnsIncludeTables = new System.Windows.Forms.CheckBox();
			this.chkImportantDiffColumn = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnSelectFiles = new System.Windows.Forms.Button();
			this.lblNote = new System.Windows.Forms.Label();
			this.sbrApp.SuspendLayout();
			this.mnuApp.SuspendLayout();
			this.pnlStructureConfigureDbsRight.SuspendLayout();
			this.pnlStructureConfigureDbsRightTop.SuspendLayout();
			this.tabMain.SuspendLayout();
			this.tpgInstructions.SuspendLayout();
			this.tpgSelectDbs.SuspendLayout();
			this.tpgColumns.SuspendLayout();
			this.pnlColumnsDetail.SuspendLayout();
			this.pnlColumnsDetailHeader.SuspendLayout();
			this.pnlColumnsMaster.SuspendLayout();
			this.pnlColumnsHeader.SuspendLayout();
			this.grpImptDiffColumn.SuspendLayout();
			this.SuspendLayout();
			// 
			// sbrApp
			// 
			this.sbrApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus});
			this.sbrApp.Location = new System.Drawing.Point(0, 688);
			this.sbrApp.Name = "sbrApp";
			this.sbrApp.Size = new System.Drawing.Size(1009, 22);
			this.sbrApp.TabIndex = 3;
			this.sbrApp.Text = "statusStrip1";
			// 
			// tsslStatus
			// 
			this.tsslStatus.Name = "tsslStatus";
			this.tsslStatus.Size = new System.Drawing.Size(994, 17);
			this.tsslStatus.Spring = true;
			this.tsslStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tsmiFile
			// 
			this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFileExit});
			this.tsmiFile.Name = "tsmiFile";
			this.tsmiFile.Size = new System.Drawing.Size(40, 20);
			this.tsmiFile.Text = "&File";
			// 
			// tsmiFileExit
			// 
			this.tsmiFileExit.Name = "tsmiFileExit";
			this.tsmiFileExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
			this.tsmiFileExit.Size = new System.Drawing.Size(144, 22);
			this.tsmiFileExit.Text = "E&xit";
			this.tsmiFileExit.Click += new System.EventHandler(this.tsmiFileExit_Click);
			// 
			// mnuApp
			// 
			this.mnuApp.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mnuApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiTools,
            this.tsmiHelp});
			this.mnuApp.Location = new System.Drawing.Point(0, 0);
			this.mnuApp.Name = "mnuApp";
			this.mnuApp.Size = new System.Drawing.Size(1009, 24);
			this.mnuApp.TabIndex = 0;
			this.mnuApp.Text = "mbrApp";
			// 
			// tsmiTools
			// 
			this.tsmiTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiToolsOptions});
			this.tsmiTools.Name = "tsmiTools";
			this.tsmiTools.Size = new System.Drawing.Size(51, 20);
			this.tsmiTools.Text = "&Tools";
			// 
			// tsmiToolsOptions
			// 
			this.tsmiToolsOptions.Name = "tsmiToolsOptions";
			this.tsmiToolsOptions.Size = new System.Drawing.Size(139, 22);
			this.tsmiToolsOptions.Text = "&Options ...";
			this.tsmiToolsOptions.Click += new System.EventHandler(this.Handle_tsmiToolsOptions_Click);
			// 
			// tsmiHelp
			// 
			this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHelpAbout});
			this.tsmiHelp.Name = "tsmiHelp";
			this.tsmiHelp.Size = new System.Drawing.Size(47, 20);
			this.tsmiHelp.Text = "&Help";
			// 
			// tsmiHelpAbout
			// 
			this.tsmiHelpAbout.Name = "tsmiHelpAbout";
			this.tsmiHelpAbout.Size = new System.Drawing.Size(193, 22);
			this.tsmiHelpAbout.Text = "&About dbAnalyst ...";
			this.tsmiHelpAbout.Click += new System.EventHandler(this.Handle_tsmiHelpAbout_Click);
			// 
			// pnlStructureConfigureDbsRight
			// 
			this.pnlStructureConfigureDbsRight.Controls.Add(this.rtbFiles);
			this.pnlStructureConfigureDbsRight.Controls.Add(this.pnlStructureConfigureDbsRightTop);
			this.pnlStructureConfigureDbsRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlStructureConfigureDbsRight.Location = new System.Drawing.Point(9, 3);
			this.pnlStructureConfigureDbsRight.Name = "pnlStructureConfigureDbsRight";
			this.pnlStructureConfigureDbsRight.Size = new System.Drawing.Size(989, 631);
			this.pnlStructureConfigureDbsRight.TabIndex = 1;
			// 
			// rtbFiles
			// 
			this.rtbFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbFiles.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtbFiles.Location = new System.Drawing.Point(0, 39);
			this.rtbFiles.Name = "rtbFiles";
			this.rtbFiles.Size = new System.Drawing.Size(989, 592);
			this.rtbFiles.TabIndex = 37;
			this.rtbFiles.Text = "";
			// 
			// pnlStructureConfigureDbsRightTop
			// 
			this.pnlStructureConfigureDbsRightTop.BackColor = System.Drawing.SystemColors.Control;
			this.pnlStructureConfigureDbsRightTop.Controls.Add(this.lblNote);
			this.pnlStructureConfigureDbsRightTop.Controls.Add(this.btnSelectFiles);
			this.pnlStructureConfigureDbsRightTop.Controls.Add(this.btnStart);
			this.pnlStructureConfigureDbsRightTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlStructureConfigureDbsRightTop.Location = new System.Drawing.Point(0, 0);
			this.pnlStructureConfigureDbsRightTop.Name = "pnlStructureConfigureDbsRightTop";
			this.pnlStructureConfigureDbsRightTop.Size = new System.Drawing.Size(989, 39);
			this.pnlStructureConfigureDbsRightTop.TabIndex = 36;
			// 
			// btnStart
			// 
			this.btnStart.Image = global::dbAnalyst.Properties.Resources.Run;
			this.btnStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnStart.Location = new System.Drawing.Point(4, 7);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(115, 24);
			this.btnStart.TabIndex = 1;
			this.btnStart.Text = "start analysis";
			this.btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.Handle_btnStart_Click);
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tpgInstructions);
			this.tabMain.Controls.Add(this.tpgSelectDbs);
			this.tabMain.Controls.Add(this.tpgColumns);
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMain.Location = new System.Drawing.Point(0, 24);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(1009, 664);
			this.tabMain.TabIndex = 3;
			// 
			// tpgInstructions
			// 
			this.tpgInstructions.Controls.Add(this.rtbInstructions);
			this.tpgInstructions.Location = new System.Drawing.Point(4, 23);
			this.tpgInstructions.Name = "tpgInstructions";
			this.tpgInstructions.Size = new System.Drawing.Size(1001, 637);
			this.tpgInstructions.TabIndex = 6;
			this.tpgInstructions.Text = "instructions";
			this.tpgInstructions.UseVisualStyleBackColor = true;
			// 
			// rtbInstructions
			// 
			this.rtbInstructions.BackColor = System.Drawing.SystemColors.Window;
			this.rtbInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbInstructions.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtbInstructions.Location = new System.Drawing.Point(0, 0);
			this.rtbInstructions.Name = "rtbInstructions";
			this.rtbInstructions.ReadOnly = true;
			this.rtbInstructions.ShowSelectionMargin = true;
			this.rtbInstructions.Size = new System.Drawing.Size(1001, 637);
			this.rtbInstructions.TabIndex = 0;
			this.rtbInstructions.Text = "";
			// 
			// tpgSelectDbs
			// 
			this.tpgSelectDbs.Controls.Add(this.pnlStructureConfigureDbsRight);
			this.tpgSelectDbs.Controls.Add(this.splitter1);
			this.tpgSelectDbs.Location = new System.Drawing.Point(4, 23);
			this.tpgSelectDbs.Name = "tpgSelectDbs";
			this.tpgSelectDbs.Padding = new System.Windows.Forms.Padding(3);
			this.tpgSelectDbs.Size = new System.Drawing.Size(1001, 637);
			this.tpgSelectDbs.TabIndex = 5;
			this.tpgSelectDbs.Text = "database files";
			this.tpgSelectDbs.UseVisualStyleBackColor = true;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(3, 3);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(6, 631);
			this.splitter1.TabIndex = 3;
			this.splitter1.TabStop = false;
			// 
			// tpgColumns
			// 
			this.tpgColumns.Controls.Add(this.pnlColumnsDetail);
			this.tpgColumns.Controls.Add(this.splStructureResultsMaster);
			this.tpgColumns.Controls.Add(this.pnlColumnsMaster);
			this.tpgColumns.Location = new System.Drawing.Point(4, 23);
			this.tpgColumns.Name = "tpgColumns";
			this.tpgColumns.Size = new System.Drawing.Size(1001, 637);
			this.tpgColumns.TabIndex = 0;
			this.tpgColumns.Text = "tables & views";
			this.tpgColumns.ToolTipText = "table and view column comparison results";
			this.tpgColumns.UseVisualStyleBackColor = true;
			// 
			// pnlColumnsDetail
			// 
			this.pnlColumnsDetail.Controls.Add(this.pnlColumnsDetailHeader);
			this.pnlColumnsDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlColumnsDetail.Location = new System.Drawing.Point(0, 360);
			this.pnlColumnsDetail.Name = "pnlColumnsDetail";
			this.pnlColumnsDetail.Size = new System.Drawing.Size(1001, 277);
			this.pnlColumnsDetail.TabIndex = 2;
			// 
			// pnlColumnsDetailHeader
			// 
			this.pnlColumnsDetailHeader.Controls.Add(this.chkImportantDiffColumn2);
			this.pnlColumnsDetailHeader.Controls.Add(this.lblColumnsDetailHeader);
			this.pnlColumnsDetailHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlColumnsDetailHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlColumnsDetailHeader.Name = "pnlColumnsDetailHeader";
			this.pnlColumnsDetailHeader.Size = new System.Drawing.Size(1001, 47);
			this.pnlColumnsDetailHeader.TabIndex = 0;
			// 
			// chkImportantDiffColumn2
			// 
			this.chkImportantDiffColumn2.AutoSize = true;
			this.chkImportantDiffColumn2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkImportantDiffColumn2.Location = new System.Drawing.Point(10, 22);
			this.chkImportantDiffColumn2.Name = "chkImportantDiffColumn2";
			this.chkImportantDiffColumn2.Size = new System.Drawing.Size(190, 18);
			this.chkImportantDiffColumn2.TabIndex = 3;
			this.chkImportantDiffColumn2.Text = "only important differences";
			this.chkImportantDiffColumn2.UseVisualStyleBackColor = true;
			this.chkImportantDiffColumn2.CheckedChanged += new System.EventHandler(this.Handle_chkImportantDiffColumn2_CheckedChanged);
			// 
			// lblColumnsDetailHeader
			// 
			this.lblColumnsDetailHeader.AutoSize = true;
			this.lblColumnsDetailHeader.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblColumnsDetailHeader.Location = new System.Drawing.Point(7, 4);
			this.lblColumnsDetailHeader.Name = "lblColumnsDetailHeader";
			this.lblColumnsDetailHeader.Size = new System.Drawing.Size(240, 14);
			this.lblColumnsDetailHeader.TabIndex = 0;
			this.lblColumnsDetailHeader.Text = "<lblStructureResultsDetailHeader>";
			// 
			// splStructureResultsMaster
			// 
			this.splStructureResultsMaster.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splStructureResultsMaster.Dock = System.Windows.Forms.DockStyle.Top;
			this.splStructureResultsMaster.Location = new System.Drawing.Point(0, 354);
			this.splStructureResultsMaster.Name = "splStructureResultsMaster";
			this.splStructureResultsMaster.Size = new System.Drawing.Size(1001, 6);
			this.splStructureResultsMaster.TabIndex = 3;
			this.splStructureResultsMaster.TabStop = false;
			// 
			// pnlColumnsMaster
			// 
			this.pnlColumnsMaster.Controls.Add(this.pnlColumnsHeader);
			this.pnlColumnsMaster.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlColumnsMaster.Location = new System.Drawing.Point(0, 0);
			this.pnlColumnsMaster.Name = "pnlColumnsMaster";
			this.pnlColumnsMaster.Size = new System.Drawing.Size(1001, 354);
			this.pnlColumnsMaster.TabIndex = 0;
			// 
			// pnlColumnsHeader
			// 
			this.pnlColumnsHeader.Controls.Add(this.grpImptDiffColumn);
			this.pnlColumnsHeader.Controls.Add(this.btnFilterColumnClear);
			this.pnlColumnsHeader.Controls.Add(this.chkColumnsIncludeViews);
			this.pnlColumnsHeader.Controls.Add(this.txtFilterColumn);
			this.pnlColumnsHeader.Controls.Add(this.btnFilterColumn);
			this.pnlColumnsHeader.Controls.Add(this.chkColumnsIncludeTables);
			this.pnlColumnsHeader.Controls.Add(this.chkImportantDiffColumn);
			this.pnlColumnsHeader.Controls.Add(this.label2);
			this.pnlColumnsHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlColumnsHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlColumnsHeader.Name = "pnlColumnsHeader";
			this.pnlColumnsHeader.Size = new System.Drawing.Size(1001, 107);
			this.pnlColumnsHeader.TabIndex = 0;
			// 
			// grpImptDiffColumn
			// 
			this.grpImptDiffColumn.Controls.Add(this.chkImptDiffTableOrphan);
			this.grpImptDiffColumn.Controls.Add(this.chkImptDiffColumnDataType);
			this.grpImptDiffColumn.Controls.Add(this.chkImptDiffColumnDefault);
			this.grpImptDiffColumn.Controls.Add(this.chkImptDiffColumnColOrder);
			this.grpImptDiffColumn.Controls.Add(this.chkImptDiffColumnNullable);
			this.grpImptDiffColumn.Controls.Add(this.chkImptDiffColumnOrphan);
			this.grpImptDiffColumn.Location = new System.Drawing.Point(320, 10);
			this.grpImptDiffColumn.Name = "grpImptDiffColumn";
			this.grpImptDiffColumn.Size = new System.Drawing.Size(300, 88);
			this.grpImptDiffColumn.TabIndex = 13;
			this.grpImptDiffColumn.TabStop = false;
			this.grpImptDiffColumn.Text = " important table differences";
			// 
			// chkImptDiffTableOrphan
			// 
			this.chkImptDiffTableOrphan.AutoSize = true;
			this.chkImptDiffTableOrphan.Location = new System.Drawing.Point(17, 21);
			this.chkImptDiffTableOrphan.Name = "chkImptDiffTableOrphan";
			this.chkImptDiffTableOrphan.Size = new System.Drawing.Size(111, 18);
			this.chkImptDiffTableOrphan.TabIndex = 0;
			this.chkImptDiffTableOrphan.Text = "table present";
			this.chkImptDiffTableOrphan.UseVisualStyleBackColor = true;
			this.chkImptDiffTableOrphan.CheckedChanged += new System.EventHandler(this.Handle_ResultsLoadTables);
			// 
			// chkImptDiffColumnDataType
			// 
			this.chkImptDiffColumnDataType.AutoSize = true;
			this.chkImptDiffColumnDataType.Checked = true;
			this.chkImptDiffColumnDataType.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkImptDiffColumnDataType.Location = new System.Drawing.Point(17, 41);
			this.chkImptDiffColumnDataType.Name = "chkImptDiffColumnDataType";
			this.chkImptDiffColumnDataType.Size = new System.Drawing.Size(102, 18);
			this.chkImptDiffColumnDataType.TabIndex = 1;
			this.chkImptDiffColumnDataType.Text = "datatype (t)";
			this.chkImptDiffColumnDataType.UseVisualStyleBackColor = true;
			this.chkImptDiffColumnDataType.CheckedChanged += new System.EventHandler(this.Handle_ResultsLoadTables);
			// 
			// chkImptDiffColumnDefault
			// 
			this.chkImptDiffColumnDefault.AutoSize = true;
			this.chkImptDiffColumnDefault.Checked = true;
			this.chkImptDiffColumnDefault.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkImptDiffColumnDefault.Location = new System.Drawing.Point(156, 21);
			this.chkImptDiffColumnDefault.Name = "chkImptDiffColumnDefault";
			this.chkImptDiffColumnDefault.Size = new System.Drawing.Size(130, 18);
			this.chkImptDiffColumnDefault.TabIndex = 3;
			this.chkImptDiffColumnDefault.Text = "default value (d)";
			this.chkImptDiffColumnDefault.UseVisualStyleBackColor = true;
			this.chkImptDiffColumnDefault.CheckedChanged += new System.EventHandler(this.Handle_ResultsLoadTables);
			// 
			// chkImptDiffColumnColOrder
			// 
			this.chkImptDiffColumnColOrder.AutoSize = true;
			this.chkImptDiffColumnColOrder.Checked = true;
			this.chkImptDiffColumnColOrder.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkImptDiffColumnColOrder.Location = new System.Drawing.Point(156, 61);
			this.chkImptDiffColumnColOrder.Name = "chkImptDiffColumnColOrder";
			this.chkImptDiffColumnColOrder.Size = new System.Drawing.Size(84, 18);
			this.chkImptDiffColumnColOrder.TabIndex = 5;
			this.chkImptDiffColumnColOrder.Text = "order (#)";
			this.chkImptDiffColumnColOrder.UseVisualStyleBackColor = true;
			this.chkImptDiffColumnColOrder.CheckedChanged += new System.EventHandler(this.Handle_ResultsLoadTables);
			// 
			// chkImptDiffColumnNullable
			// 
			this.chkImptDiffColumnNullable.AutoSize = true;
			this.chkImptDiffColumnNullable.Checked = true;
			this.chkImptDiffColumnNullable.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkImptDiffColumnNullable.Location = new System.Drawing.Point(17, 61);
			this.chkImptDiffColumnNullable.Name = "chkImptDiffColumnNullable";
			this.chkImptDiffColumnNullable.Size = new System.Drawing.Size(97, 18);
			this.chkImptDiffColumnNullable.TabIndex = 2;
			this.chkImptDiffColumnNullable.Text = "nullable (n)";
			this.chkImptDiffColumnNullable.UseVisualStyleBackColor = true;
			this.chkImptDiffColumnNullable.CheckedChanged += new System.EventHandler(this.Handle_ResultsLoadTables);
			// 
			// chkImptDiffColumnOrphan
			// 
			this.chkImptDiffColumnOrphan.AutoSize = true;
			this.chkImptDiffColumnOrphan.Checked = true;
			this.chkImptDiffColumnOrphan.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkImptDiffColumnOrphan.Location = new System.Drawing.Point(156, 41);
			this.chkImptDiffColumnOrphan.Name = "chkImptDiffColumnOrphan";
			this.chkImptDiffColumnOrphan.Size = new System.Drawing.Size(141, 18);
			this.chkImptDiffColumnOrphan.TabIndex = 4;
			this.chkImptDiffColumnOrphan.Text = "orphan column (o)";
			this.chkImptDiffColumnOrphan.UseVisualStyleBackColor = true;
			this.chkImptDiffColumnOrphan.CheckedChanged += new System.EventHandler(this.Handle_ResultsLoadTables);
			// 
			// btnFilterColumnClear
			// 
			this.btnFilterColumnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterColumnClear.Image")));
			this.btnFilterColumnClear.Location = new System.Drawing.Point(253, 74);
			this.btnFilterColumnClear.Name = "btnFilterColumnClear";
			this.btnFilterColumnClear.Size = new System.Drawing.Size(23, 23);
			this.btnFilterColumnClear.TabIndex = 6;
			this.btnFilterColumnClear.UseVisualStyleBackColor = true;
			this.btnFilterColumnClear.Click += new System.EventHandler(this.Handle_btnFilterColumnClear_Click);
			// 
			// chkColumnsIncludeViews
			// 
			this.chkColumnsIncludeViews.AutoSize = true;
			this.chkColumnsIncludeViews.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkColumnsIncludeViews.Location = new System.Drawing.Point(134, 34);
			this.chkColumnsIncludeViews.Name = "chkColumnsIncludeViews";
			this.chkColumnsIncludeViews.Size = new System.Drawing.Size(110, 18);
			this.chkColumnsIncludeViews.TabIndex = 2;
			this.chkColumnsIncludeViews.Text = "include views";
			this.chkColumnsIncludeViews.UseVisualStyleBackColor = true;
			this.chkColumnsIncludeViews.CheckedChanged += new System.EventHandler(this.Handle_ResultsLoadTables);
			// 
			// txtFilterColumn
			// 
			this.txtFilterColumn.Location = new System.Drawing.Point(10, 75);
			this.txtFilterColumn.Name = "txtFilterColumn";
			this.txtFilterColumn.Size = new System.Drawing.Size(220, 22);
			this.txtFilterColumn.TabIndex = 4;
			// 
			// btnFilterColumn
			// 
			this.btnFilterColumn.Image = ((System.Drawing.Image)(resources.GetObject("btnFilterColumn.Image")));
			this.btnFilterColumn.Location = new System.Drawing.Point(229, 74);
			this.btnFilterColumn.Name = "btnFilterColumn";
			this.btnFilterColumn.Size = new System.Drawing.Size(23, 23);
			this.btnFilterColumn.TabIndex = 5;
			this.btnFilterColumn.UseVisualStyleBackColor = true;
			this.btnFilterColumn.Click += new System.EventHandler(this.Handle_btnFilterColumn_Click);
			// 
			// chkColumnsIncludeTables
			// 
			this.chkColumnsIncludeTables.AutoSize = true;
			this.chkColumnsIncludeTables.Checked = true;
			this.chkColumnsIncludeTables.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkColumnsIncludeTables.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkColumnsIncludeTables.Location = new System.Drawing.Point(10, 34);
			this.chkColumnsIncludeTables.Name = "chkColumnsIncludeTables";
			this.chkColumnsIncludeTables.Size = new System.Drawing.Size(113, 18);
			this.chkColumnsIncludeTables.TabIndex = 1;
			this.chkColumnsIncludeTables.Text = "include tables";
			this.chkColumnsIncludeTables.UseVisualStyleBackColor = true;
			this.chkColumnsIncludeTables.CheckedChanged += new System.EventHandler(this.Handle_ResultsLoadTables);
			// 
			// chkImportantDiffColumn
			// 
			this.chkImportantDiffColumn.AutoSize = true;
			this.chkImportantDiffColumn.Location = new System.Drawing.Point(10, 10);
			this.chkImportantDiffColumn.Name = "chkImportantDiffColumn";
			this.chkImportantDiffColumn.Size = new System.Drawing.Size(190, 18);
			this.chkImportantDiffColumn.TabIndex = 0;
			this.chkImportantDiffColumn.Text = "only important differences";
			this.chkImportantDiffColumn.UseVisualStyleBackColor = true;
			this.chkImportantDiffColumn.CheckedChanged += new System.EventHandler(this.Handle_ResultsLoadTables);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 58);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(144, 14);
			this.label2.TabIndex = 3;
			this.label2.Text = "table/view name filter";
			// 
			// btnSelectFiles
			// 
			this.btnSelectFiles.Location = new System.Drawing.Point(125, 7);
			this.btnSelectFiles.Name = "btnSelectFiles";
			this.btnSelectFiles.Size = new System.Drawing.Size(91, 24);
			this.btnSelectFiles.TabIndex = 2;
			this.btnSelectFiles.Text = "select files";
			this.btnSelectFiles.UseVisualStyleBackColor = true;
			this.btnSelectFiles.Click += new System.EventHandler(this.btnSelectFiles_Click);
			// 
			// lblNote
			// 
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new System.Drawing.Point(238, 12);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(459, 14);
			this.lblNote.TabIndex = 3;
			this.lblNote.Text = "Note - individual lines can be commented-out with either a -- or // prefix";
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1009, 710);
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.sbrApp);
			this.Controls.Add(this.mnuApp);
			this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "frmMain";
			this.Text = "dbAnalystText";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Handle_frmMain_FormClosing);
			this.Load += new System.EventHandler(this.Handle_frmMain_Load);
			this.Shown += new System.EventHandler(this.Handle_frmMain_Shown);
			this.sbrApp.ResumeLayout(false);
			this.sbrApp.PerformLayout();
			this.mnuApp.ResumeLayout(false);
			this.mnuApp.PerformLayout();
			this.pnlStructureConfigureDbsRight.ResumeLayout(false);
			this.pnlStructureConfigureDbsRightTop.ResumeLayout(false);
			this.pnlStructureConfigureDbsRightTop.PerformLayout();
			this.tabMain.ResumeLayout(false);
			this.tpgInstructions.ResumeLayout(false);
			this.tpgSelectDbs.ResumeLayout(false);
			this.tpgColumns.ResumeLayout(false);
			this.pnlColumnsDetail.ResumeLayout(false);
			this.pnlColumnsDetailHeader.ResumeLayout(false);
			this.pnlColumnsDetailHeader.PerformLayout();
			this.pnlColumnsMaster.ResumeLayout(false);
			this.pnlColumnsHeader.ResumeLayout(false);
			this.pnlColumnsHeader.PerformLayout();
			this.grpImptDiffColumn.ResumeLayout(false);
			this.grpImptDiffColumn.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

/*
 * Compares table and column structure across several schema extract files. Execute reads each file
 * in Files in order. It loads the file's tab-separated rows into a DataTable, then folds them into
 * one sorted map of tables, where each table and column keeps one slot per file for presence,
 * type, nullability, default and order. After each file it raises UpdateUIStatistics, and after
 * the last file it copies table presence down to the columns. Files must be filled before Execute
 * runs. Status goes from Pending to Executing to Succeeded, unless Cancel or Error is called
 * during the run.
 */
namespace dbAnalyst
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.IO;

    public delegate void CompareExtractEvent();
    public delegate void UpdateUIStatisticsDelegate();
    public delegate void UpdateUIStatusDelegate();
    public enum CompareStatusEnum { Pending, Executing, Succeeded, Error, Canceled }

    public class clsStructureComparison
    {        
        public event UpdateUIStatisticsDelegate UpdateUIStatistics;
        public event UpdateUIStatusDelegate UpdateUIStatus;
    
        public List<string> Files { get { return _files; } }

        public SortedDictionary<string, clsTable> Tables { get { return _tables; } }

        /// <summary>
        /// Public field written by Execute, Error and Cancel; IsError and IsCanceled read it.
        /// </summary>
        public CompareStatusEnum Status = CompareStatusEnum.Pending;

        // Entry point for timed (background) comparison
        public void Execute()
        {
            Status = CompareStatusEnum.Executing;
            // _tables is replaced on each run, so a second Execute starts from an empty map.
            _tables = new SortedDictionary<string, clsTable>();
            
            // Walk the extract files
            for (int fileIndex = 0; fileIndex <= Files.Count - 1; fileIndex++)
            {
                // Lets the UI process pending messages, such as a Cancel click, between files; a
                // cancel is only noticed at this point.
                System.Windows.Forms.Application.DoEvents();
                if (IsCanceled)
                    return;

                // Read the contents of the schema extract file into a DataTable
                DataTable dt = new DataTable();
                dt.Columns.Add("EXTRACT_TS");                   // [0] 
                dt.Columns.Add("TABLE_CATALOG");                // [1]
                dt.Columns.Add("TABLE_TYPE");                   // [2]
                dt.Columns.Add("TABLE_SCHEMA");                 // [3]
                dt.Columns.Add("TABLE_NAME");                   // [4]
                dt.Columns.Add("COLUMN_ORDINAL_POSITION");      // [5]
                dt.Columns.Add("COLUMN_NAME");                  // [6]
                dt.Columns.Add("COLUMN_DATATYPE");              // [7]
                dt.Columns.Add("COLUMN_CHARACTER_MAX_LENGTH");  // [8]
                dt.Columns.Add("COLUMN_NUMERIC_PRECISION");     // [9]
                dt.Columns.Add("COLUMN_NUMERIC_SCALE");         // [10]
                dt.Columns.Add("COLUMN_DATETIME_PRECISION");    // [11]
                dt.Columns.Add("COLUMN_DEFAULT");               // [12]
                dt.Columns.Add("COLUMN_IS_NULLABLE");           // [13]
                using (StreamReader sr = new StreamReader(Files[fileIndex]))
                {
                    dt.BeginLoadData();
                    int line = 0;
                    string l;
                    while ((l = sr.ReadLine()) != null)
                    {
                        line++;
                        // The first line is a header and is skipped. line counts from 1, so error
                        // messages give the actual line number in the file.
                        if (line == 1)
                            continue;
                        string[] a = l.Split('\t');
                        // A record without exactly 14 tab-separated fields throws out of Execute,
                        // reporting its line number.
                        if (a.Length != 14)
                            throw new System.Exception(string.Format("Invalid record (expected 14 fields): line {0}", line));

                        for (int i=0;i<a.Length;i++)
                            if (a[i]=="NULL")
                                a[i]=string.Empty;
                        
                        // YES and NO nullability values become SQL wording; any other value passes
                        // through unchanged.
                        if (a[13]=="NO")
                            a[13]="NOT NULL";
                        else if (a[13]=="YES")
                            a[13]="NULL";

                        dt.Rows.Add(a);
                    }
                    dt.EndLoadData();
                }

                // Walk the DataTable (from the extract file)
                string lastTableKey = string.Empty;
                string tableKey;
                clsTable tbl;
                string columnKey;
                clsColumn col;        
                bool isView;
                // Column order is counted here, not read from COLUMN_ORDINAL_POSITION. The count
                // restarts at 1 whenever the table key changes, so a file must list each table's
                // columns together and in order. Rows a.x, a.y, b.z give orders 1, 2, 1.
                int ordinalPosition = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    // A TABLE_TYPE of VIEW, ignoring case and trailing spaces, produces a V key,
                    // so a view and a table with the same name stay separate.
                    isView = dr[2].ToString().TrimEnd().ToUpper().Equals("VIEW");                    
                    tableKey = clsTable.BuildKey(isView, dr[3].ToString(), dr[4].ToString());

                    if (!tableKey.Equals(lastTableKey))
                        ordinalPosition = 0;
                    ordinalPosition++;
                    
                    if (!_tables.ContainsKey(tableKey))
                    {
                        // Sized with the file count, so IsPresent and the column arrays have one
                        // slot per file, indexed by fileIndex.
                        _tables.Add(tableKey, new clsTable(isView,dr[3].ToString(), dr[4].ToString(), _files.Count));
                    }
                    tbl = _tables[tableKey];
                    tbl.IsPresent[fileIndex] = true;

                    columnKey = clsColumn.BuildKey(dr[6].ToString());
                    if (!tbl.Columns.ContainsKey(columnKey))
                    {
                        tbl.Columns.Add(columnKey, new clsColumn(dr[6].ToString(), _files.Count));
                    }
                    col = tbl.Columns[columnKey];

                    string datatypeDefinition = string.Empty;
                    // Builds the type text for this file. varchar with length 50 gives
                    // varchar(50), decimal with precision 10 and scale 2 gives decimal(10,2), and
                    // datetime with precision 3 gives datetime(3). Integer, floating and unknown
                    // types keep just the name. Matching ignores case, but the output keeps the
                    // file's spelling.
                    switch (dr[7].ToString().ToLower())
                    { 
                        case "varchar":
                        case "char":
                        case "character":
                        case "string":
                        case "text":
                            datatypeDefinition = string.Format("{0}({1})",dr[7].ToString(),dr[8].ToString());
                            break;

                        case "int":
                        case "integer":
                        case "bigint":
                        case "smallint":
                        case "tinyint":
                        case "byteint":
                            datatypeDefinition = dr[7].ToString();
                            break;
                        
                        case "decimal":
                        case "number":
                        case "numeric":
                            datatypeDefinition = string.Format("{0}({1},{2})", dr[7].ToString(), dr[9].ToString(), dr[10].ToString());
                            break;
                        
                        case "float":
                        case "float4":
                        case "float8":
                        case "double":
                        case "double precision":
                        case "real":
                            datatypeDefinition = dr[7].ToString();
                            break;

                        case "date":
                        case "datetime":
                        case "time":
                        case "timestamp":
                        case "timestamp_ltz":
                        case "timestamp_ntz":
                        case "timestamp_tz":
                            datatypeDefinition = string.Format("{0}({1})", dr[7].ToString(),dr[11].ToString());
                            break;

                        default:
                            datatypeDefinition = dr[7].ToString();
                            break;
                    }
                    // Joins type, nullability and default with --, for example int--NOT NULL--
                    // when there is no default.
                    col.Definition[fileIndex] = string.Format("{0}--{1}--{2}",datatypeDefinition, dr[13].ToString(),dr[12].ToString());
                    col.Datatype[fileIndex] = datatypeDefinition;
                    col.Nullable[fileIndex] = dr[13].ToString();
                    string defaultValue = dr[12].ToString().Trim();
                    col.Default[fileIndex] = (defaultValue.Length == 0) ? "<none>" : defaultValue;
                    // If the same column appears twice for one table in one file, the values from
                    // its last row are kept.
                    col.Order[fileIndex] = ordinalPosition;

                    lastTableKey = tableKey;
                
                } // Record

                // Raised without a null check, so a handler must be attached before Execute runs.
                UpdateUIStatistics();

            }  // File
            
            // The presence copy runs only when no error was recorded. A cancel that arrives after
            // the last file's check still leaves Status as Canceled.
            if (!(Status == CompareStatusEnum.Error))
            {
                foreach (clsTable tbl in _tables.Values)
                {
                    tbl.SetColumnTablePresent();
                }
                if (!IsCanceled)
                    Status = CompareStatusEnum.Succeeded;
            }

        }

        
        /// <summary>
        /// If called while Execute is running, Execute skips the final presence copy and does not
        /// mark the run as succeeded.
        /// </summary>
        public void Error(string error)
        {
            Status = CompareStatusEnum.Error;
            _errorMessage = error;
        }
        public bool IsError { get { return (Status == CompareStatusEnum.Error); } }

        public string ErrorMessage { get { return _errorMessage;} }

        /// <summary>
        /// Takes effect at the next file boundary in Execute, not in the middle of a file.
        /// </summary>
        public void Cancel()
        {
            Status = CompareStatusEnum.Canceled;
        }

        public bool IsCanceled {  get { return (Status == CompareStatusEnum.Canceled); }  }

        // PRIVATE
        private List<string> _files = new List<string>();
        private SortedDictionary<string, clsTable> _tables;

        private string _errorMessage = string.Empty;
 

    }   // class

}

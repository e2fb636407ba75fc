/*
 * Runs one SQL query against one OLE DB connection on its own thread and keeps the filled DataSet.
 * The caller creates the object, calls SpinUp, then polls Status and IsDone. When IsDone becomes
 * true, DataSet holds the result. A failure is not thrown back to the caller; it is recorded in
 * the clsConnection's IsError and ErrorMessage, so those must be checked as well.
 */
namespace dbAnalyst
{
    using System;
    using System.Data;
    using System.Threading;
    using System.Data.OleDb;

    public class clsDataSetThread
    {
        private Thread _thread;
        private clsConnection _connection;
        private string _sql;
        private DataSet _ds;
        private string _status;
        private bool _isDone;

        public clsDataSetThread(clsConnection connection, string sql)
        {
            _isDone = false;
            _status = string.Empty;
            _connection = connection;
            _sql = sql;
            _ds = null;
        }

        public void SpinUp()
        {
            ThreadStart ts = new ThreadStart(Execute);
            _thread = new Thread(ts);
            _thread.Start();
        }

        // Entry Point for Thread
        private void Execute()
        {
            bool isOpen = false;
            OleDbConnection conn=null;
            try
            {
                conn = new OleDbConnection(_connection.Connection);
                using (OleDbDataAdapter ad = new OleDbDataAdapter(_sql, conn))
                {
                    // Status moves from Opening Connection to Executing Query to Done, so a poller
                    // can show progress.
                    _status = "Opening Connection";
                    conn.Open();
                    // isOpen tells the finally block whether Close is needed; if Open fails, it
                    // stays false.
                    isOpen = true;

            _status = "Executing Query";
            _ds = new DataSet();
                    ad.Fill(_ds);
                }
            }
            catch (Exception x)
            {
                // After a failure, DataSet is null if the error came before it was created, or
                // partly filled if Fill itself failed.
                _connection.IsError = true;
                _connection.ErrorMessage = x.Message;
            }
            finally
            {
                if (isOpen)
                    conn.Close();
                // This runs on success and failure alike, so IsDone being true does not mean the
                // query worked.
                _status = "Done";
                _isDone = true;
            }
        }

        /// <summary>
        /// Valid only after SpinUp, because _thread is null before that. Aborting raises
        /// ThreadAbortException inside Execute, and its finally block still marks the run as done.
        /// </summary>
        public void Cancel()
        {
            _thread.Abort();
        }

        public DataSet DataSet
        {
            get { return _ds; }
        }

        public string Status
        {
            get { return _status; }
        }

        public bool IsDone
        {
            get { return _isDone; }
        }

    }
}

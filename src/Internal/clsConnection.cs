/*
 * Holds one named connection string and the result of its last use. IsError, ErrorMessage and
 * Status can be written so that a query runner can report back; clsDataSetThread sets the two
 * error fields when it fails.
 */
using System;

namespace dbAnalyst
{
    public class clsConnection
    {
        private string _name;
        private string _connection;
        private string _status = string.Empty;
        private bool _isError = false;
        private string _errorMessage = string.Empty;

        public clsConnection(string name, string connection)
        {
            _name = name;
            // Keeps only the text after the first "::", trimmed. For example, "Sales ::
            // Provider=X" gives "Provider=X".
            _connection = connection.Substring(connection.IndexOf("::") + 2).Trim();
        }

        public string Name { get { return _name; } }

        public string Connection { get { return _connection; } }

        public string Status { get { return _status; } set { _status = value; } }

        public bool IsError { get { return _isError; } set { _isError = value; } }

        public string ErrorMessage { get { return _errorMessage; } set { _errorMessage = value; } }

    }
}

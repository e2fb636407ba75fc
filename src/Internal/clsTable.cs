/*
 * Represents one table or view across all compared extract files: its case-insensitive key, which
 * files contain it, and its columns sorted by column key. The comparison fills in presence while
 * it reads the files, and SetColumnTablePresent then copies that presence to every column. The
 * remaining members roll column-level checks from clsColumn up to the table level. Two of them are
 * boolean tests driven by importance flags. The others are properties that return a one-character
 * marker when any column reports that kind of mismatch, or an empty string otherwise.
 */
namespace dbAnalyst
{   
    using System;
    using System.Collections.Generic;

    public class clsTable
    {
        private string _key;
        private string _schema;
        private string _name;
        private bool _isView;
        private bool[] _isPresent;
        private SortedList<string, clsColumn> _columns;
        
        public clsTable(bool isView,string schema, string name, int dbInstanceCount)
        {
            _isView = isView;
            _key = BuildKey(isView,schema, name);
            _schema = schema;
            _name = name;
            // One slot per extract file, indexed the same way as the comparison's file list.
            _isPresent = new bool[dbInstanceCount];
            _columns = new SortedList<string, clsColumn>();
            for (int i = 0; i < dbInstanceCount; i++ )
            {
                _isPresent[i] = false;
            }
        }


        /// <summary>
        /// Builds the key as T or V followed by the lowercased schema and name: (false, DBO,
        /// Orders) gives T.dbo.orders. Names therefore match regardless of case, and a view never
        /// shares a key with a table.
        /// </summary>
        public static string BuildKey(bool isView, string schema, string name)
        {
            return string.Format("{0}.{1}.{2}", isView ? "V" : "T", schema.ToLower(), name.ToLower());
        }
        public string Key { get { return _key; } }
        public string Schema { get { return _schema; } } 
        public string Name { get { return _name; } }
        public string FullName { get { return _schema + "." + _name; } }
        public bool[] IsPresent { get { return _isPresent; } }        
        public bool IsView { get { return _isView; } }
        public SortedList<string, clsColumn> Columns { get { return _columns; } }

        
        /// <summary>
        /// Must run after all files have been read. Each column's IsTablePresent needs at least as
        /// many slots as _isPresent.
        /// </summary>
        public void SetColumnTablePresent()
        {
            foreach (clsColumn col in _columns.Values)
            {
                for (int i = 0; i <= _isPresent.GetUpperBound(0); i++)
                {
                    col.IsTablePresent[i] = _isPresent[i];
                }
            }
        }


        /// <summary>
        /// Returns true when the table is missing from some file and table orphans are important,
        /// or when any column reports an important difference under the same flags. The column
        /// check stops at the first column that returns true.
        /// </summary>
        public bool IsImportantDifference(
            bool isTableOrphanImportant,
            bool isDatatypeImportant,
            bool isNullableImportant,
            bool isDefaultImportant,
            bool isOrphanImportant,
            bool isOrderImportant
            )
        {
            bool rc = false;

            bool anyOrphanTable = false;
            if (isTableOrphanImportant)
                anyOrphanTable = IsAnyOrphanTable;
            
            bool anyColumnDifference = false;
            foreach (clsColumn col in Columns.Values)
            {
                anyColumnDifference = col.IsImportantDifference(
                    isDatatypeImportant,
                    isNullableImportant,
                    isDefaultImportant,
                    isOrphanImportant,
                    isOrderImportant
                    );
                if (anyColumnDifference)
                    break;
            }

            rc = anyOrphanTable | anyColumnDifference;

            return rc;
        }


        /// <summary>
        /// Mirrors IsImportantDifference. Here a missing table counts only when table orphans are
        /// not important, and each column is asked for unimportant differences instead.
        /// </summary>
        public bool IsUnimportantDifference(
            bool isTableOrphanImportant,
            bool isDatatypeImportant,
            bool isNullableImportant,
            bool isDefaultImportant,
            bool isOrphanImportant,
            bool isOrderImportant
            )
        {
            bool rc = false;

            bool anyOrphanTable = false;
            if (!isTableOrphanImportant)
                anyOrphanTable = IsAnyOrphanTable;
            
            bool anyColumnDifference = false;
            foreach (clsColumn col in Columns.Values)
            {
                anyColumnDifference = col.IsUnimportantDifference(
                    isDatatypeImportant,
                    isNullableImportant,
                    isDefaultImportant,
                    isOrphanImportant,
                    isOrderImportant
                    );
                if (anyColumnDifference)
                    break;
            }

            rc = anyOrphanTable | anyColumnDifference;

            return rc;
        }


        /// <summary>
        /// True when at least one file lacks the table; with no files, it is false.
        /// </summary>
        public bool IsAnyOrphanTable
        {
            get
            {
                foreach (bool isPresent in _isPresent)
                {
                    if (!isPresent)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns p when the table is missing from any file. The Match properties below follow the
        /// same pattern, returning t, n, d, o and # from clsColumn's IsAnyMismatchDataType,
        /// IsAnyMismatchNullable, IsAnyMismatchDefault, IsAnyOrphan and IsAnyMisalign.
        /// </summary>
        public string AnyOrphanTable { get { return (IsAnyOrphanTable ? "p" : string.Empty); } }

        public string MatchAnyMismatchDatatype
        {
            get
            {
                // Returns at the first column that reports a mismatch; a table with no columns
                // gives an empty string.
                foreach (clsColumn col in Columns.Values)
                {
                    if (col.IsAnyMismatchDataType)
                        return "t";
                }
                return string.Empty;
            }
        }

        public string MatchAnyMismatchNullable
        {
            get
            {
                foreach (clsColumn col in Columns.Values)
                {
                    if (col.IsAnyMismatchNullable)
                        return "n";
                }
                return string.Empty;
            }
        }

        public string MatchAnyMismatchDefault
        {
            get
            {
                foreach (clsColumn col in Columns.Values)
                {
                    if (col.IsAnyMismatchDefault)
                        return "d";
                }
                return string.Empty;
            }
        }

        public string MatchAnyOrphan
        {
            get
            {
                foreach (clsColumn col in Columns.Values)
                {
                    if (col.IsAnyOrphan)
                        return "o";
                }
                return string.Empty;
            }
        }

        public string MatchAnyMisalign
        {
            get
            {
                foreach (clsColumn col in Columns.Values)
                {
                    if (col.IsAnyMisalign)
                        return "#";
                }
                return string.Empty;
            }
        }
    }





}

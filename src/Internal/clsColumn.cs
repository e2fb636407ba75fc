/*
 * Holds one column's attributes across several extract files, with slot i of each array belonging
 * to file i. An empty Definition slot means that file lacks the column. The mismatch checks skip
 * such slots, while the orphan check looks for them where the table itself is present. Both
 * difference methods combine these checks under the user's choices, and the Match properties turn
 * each check into a one-character code.
 */
namespace dbAnalyst
{
    using System;

    public class clsColumn
    {
        private string _name;
        private string[] _definition;
        private string[] _datatype;
        private string[] _nullable;
        private string[] _default;
        private int[] _order;
        private bool[] _isTablePresent;

        /// <summary>
        /// Every array gets one slot per file. String slots start empty, so a file counts as
        /// lacking the column until its definition is written; Order and IsTablePresent keep their
        /// defaults of 0 and false. The properties hand out these arrays themselves, so callers
        /// fill the slots in place.
        /// </summary>
        public clsColumn(string name, int dbInstanceCount)
        {
            _name = name;
            _definition = new string[dbInstanceCount];
            _datatype = new string[dbInstanceCount];
            _nullable = new string[dbInstanceCount];
            _default = new string[dbInstanceCount];
            _order = new int[dbInstanceCount];
            _isTablePresent = new bool[dbInstanceCount];
            for (int i = 0; i < dbInstanceCount; i++)
            {
                _definition[i] = string.Empty;
                _datatype[i] = string.Empty;
                _nullable[i] = string.Empty;
                _default[i] = string.Empty;
            }
        }


        public static string BuildKey(string name)
        {
            // Lower-casing lets spellings such as Email and EMAIL share one key.
            return name.ToLower();
        }
        public string Name { get { return _name; } }
        public string[] Definition { get { return _definition; } }
        public string[] Datatype { get { return _datatype; } }
        public string[] Nullable { get { return _nullable; } }
        public string[] Default { get { return _default; } }
        public int[] Order { get { return _order; } }
        public bool[] IsTablePresent { get { return _isTablePresent; } }


        public bool IsImportantDifference(
            bool isDatatypeImportant,
            bool isNullableImportant,
            bool isDefaultImportant,
            bool isOrphanImportant,
            bool isOrderImportant
            )
        {
            // The non-short-circuit | evaluates every term; the result is true when any category
            // whose flag is set has a difference.
            return (isDatatypeImportant && IsAnyMismatchDataType)
                | (isNullableImportant && IsAnyMismatchNullable)
                | (isDefaultImportant && IsAnyMismatchDefault)
                | (isOrphanImportant && IsAnyOrphan)
                | (isOrderImportant && IsAnyMisalign);
        }


        public bool IsUnimportantDifference(
            bool isDatatypeImportant,
            bool isNullableImportant,
            bool isDefaultImportant,
            bool isOrphanImportant,
            bool isOrderImportant
            )
        {
            // Negating each flag asks about the categories not marked important. For a column that
            // differs only as an orphan, flags (true, true, true, false, true) give true here and
            // false from IsImportantDifference.
            return IsImportantDifference(
                !isDatatypeImportant,
                !isNullableImportant,
                !isDefaultImportant,
                !isOrphanImportant,
                !isOrderImportant
                );
        }


        // do the files that hold the column disagree on these values
        private bool IsAnyMismatch<T>(T[] values)
        {
            // first holds the index of the first file holding the column, and each later holding
            // file is compared with it, so a column held by one file never mismatches. For Code's
            // order {3, 2}, first becomes 0 and 2 differs from 3, giving true.
            int first = -1;
            for (int i = 0; i < values.Length; i++)
            {
                if (_definition[i].Equals(string.Empty))
                    continue;
                if (first < 0)
                    first = i;
                else if (!values[i].Equals(values[first]))
                    return true;
            }
            return false;
        }

        public bool IsAnyMismatchDataType { get { return IsAnyMismatch(_datatype); } }
        public bool IsAnyMismatchNullable { get { return IsAnyMismatch(_nullable); } }
        public bool IsAnyMismatchDefault { get { return IsAnyMismatch(_default); } }
        public bool IsAnyMisalign { get { return IsAnyMismatch(_order); } }

        // the table is in a file that does not hold the column
        public bool IsAnyOrphan
        {
            get
            {
                for (int i = 0; i < _definition.Length; i++)
                {
                    if (_isTablePresent[i] && _definition[i].Equals(string.Empty))
                        return true;
                }
                return false;
            }
        }

        public string MatchAnyMismatchDatatype { get { return (IsAnyMismatchDataType ? "t" : string.Empty); } }
        public string MatchAnyMismatchNullable { get { return (IsAnyMismatchNullable ? "n" : string.Empty); } }
        public string MatchAnyMismatchDefault { get { return (IsAnyMismatchDefault ? "d" : string.Empty); } }
        public string MatchAnyOrphan { get { return (IsAnyOrphan ? "o" : string.Empty); } }
        public string MatchAnyMisalign { get { return (IsAnyMisalign ? "#" : string.Empty); } }
    }
}

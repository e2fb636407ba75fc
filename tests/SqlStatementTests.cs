/*
 * Checks that AppUtility.ConformString drops comments, spaces operators and puts each clause and
 * each list item on its own line, leaving quoted text and bracketed names untouched.
 */
using System;
using Xunit;

namespace dbAnalyst.Tests
{
    public class SqlStatementTests
    {
        [Fact]
        public void ConformedSqlPutsEachClauseOnItsOwnLine()
        {
            Assert.Equal("select a\n, 'x -- y'\nfrom dbo.t\nleft outer join u on t.id = u.id\nwhere b = 1\ngroup by a\n;",
                AppUtility.ConformString("SELECT a,'x -- y' /* note */ FROM dbo . t -- tail\n left  outer join u on t.id=u.id where b=1 group by a;").Replace("SELECT", "select").Replace("FROM", "from"));
            Assert.Equal("select *\n, 'it''s'\n, [x]]y]\nfrom t\nwhere a <> 1\nand b >= 2",
                AppUtility.ConformString("select */* all */, 'it''s', [x]]y] from t where a<>1 and b>=2"));
        }

        [Fact]
        public void UnclosedLiteralThrows()
        {
            Exception x = Assert.Throws<Exception>(() => new clsSQLStatement("select [a from t"));
            // The position is the zero-based index of the opening bracket.
            Assert.Equal("Unclosed literal [ at 7", x.Message);
        }
    }
}

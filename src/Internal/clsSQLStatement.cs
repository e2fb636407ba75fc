/*
 * Reformats a SQL statement into a fixed layout. The constructor hides comments and quoted or
 * bracketed text behind unique placeholder words and splits the rest into word tokens and
 * single-symbol tokens. It drops the comments, puts the literals back unchanged, then merges
 * multi-word keywords, two-character operators and dotted names into single tokens. ConformedSQL
 * rebuilds the text from these tokens. It starts a new line before clause keywords, commas, AND
 * and OR, and gives ; and GO a line of their own. Tokens keep their original letter case, while
 * keyword matching ignores case.
 */
namespace dbAnalyst
{
    using System;
    using System.Text;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Security.Cryptography;

    public class clsSQLStatement
    {
        // PUBLIC METHODS
        public clsSQLStatement(string sql)
        {
            _originalSQL = sql;
    
            BuildLineTokenList();
            BuildLineBreakTokenList();
            
            // Literals and comments are replaced first, so symbols inside them are never split
            // into tokens.
            string s = TokenizeLiteralsAndComments(_originalSQL);

            _tokens = ParseStringIntoTokens(s);

            // Example: the tokens LEFT, OUTER, JOIN, dbo, ., t become LEFT OUTER JOIN and dbo.t.
            _tokens = RecombineKeyWordTokens(_tokens);
            _tokens = RecombineDotTokens(_tokens);

        }

        // PUBLIC PROPERTIES
        public string OriginalSQL { get { return _originalSQL; } }

        public string ConformedSQL {
            get
            {
                StringBuilder sb = new StringBuilder(_originalSQL.Length);
                string lastToken = string.Empty;
                foreach (string token in _tokens)
                {
                    // Lookups lowercase the token, so SELECT and select both break. Merged tokens
                    // such as LEFT OUTER JOIN also match, because their words are joined by single
                    // spaces.
                    if (_lineTokens.Contains(token.ToLower()))
                    {
                        sb.Append('\n');
                        sb.Append(token);
                        sb.Append('\n');
                    }
                    else
                    {
                        if (_linebreakTokens.Contains(token.ToLower()))
                        {
                           sb.Append('\n');
                           sb.Append(token);
                        }
                        else
                        {
                            if (!lastToken.Equals("@"))
                                sb.Append(' ');
                            sb.Append(token);
                        }
                    }
                    lastToken = token;
                }
                // Trim removes the newline that was added before a leading keyword.
                return sb.ToString().Trim();
            }

        }

        // PRIVATE VARIABLES
        private string _originalSQL = string.Empty;
        private List<string> _tokens = null;
        /// <summary>
        /// Maps each placeholder word to the original text it replaced. The placeholders are built
        /// from GUIDs, so each one is unique within the statement.
        /// </summary>
        private Dictionary<string, string> _literalTokens = new Dictionary<string, string>();
        private Dictionary<string, string> _commentTokens = new Dictionary<string, string>();

        /// <summary>
        /// Tokens that get a line of their own (_lineTokens) and tokens that start a new line
        /// (_linebreakTokens); both are compared in lower case.
        /// </summary>
        private List<string> _lineTokens = new List<string>();
        private List<string> _linebreakTokens = new List<string>();


        // PRIVATE METHODS
        private string StripComments(string s)
        {
            // Cuts the text after -- on every line, rejoins the lines with \n and trims whitespace
            // at the end; block comments are left in place.
            StringBuilder sb = new StringBuilder(s.Length);
            using (System.IO.StringReader reader = new System.IO.StringReader(s))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int ci = line.IndexOf("--");
                    if (ci >= 0)
                    {
                        sb.Append(line.Substring(0, ci));
                    }
                    else
                    {
                        sb.Append(line);
                    }
                    sb.Append('\n');
                }
            }
            return sb.ToString().TrimEnd();
        }

        public string TokenizeLiteralsAndComments(string s)
        {  
            // Makes one pass over the text. It copies ordinary characters and replaces each block
            // comment, line comment and quoted or bracketed literal with a placeholder word
            // surrounded by spaces. The original text goes into _commentTokens or _literalTokens.
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                Char c = s[i];
                if (i < (s.Length - 1) && c == '/' && s[i + 1] == '*')
                {
                    StringBuilder comment = new StringBuilder();
                    while (i < s.Length)
                    {
                        comment.Append(s[i]);
                        if (comment.Length > 3 && s[i] == '/' && s[i - 1] == '*')
                        {
                            break;
                        }
                        i++;
                    }
                    // Dashes in the GUID become underscores, so the tokenizer reads the whole
                    // placeholder as a single \w+ match.
                    string sh = "comment_" + Guid.NewGuid().ToString().Replace('-', '_').ToLower();
                    _commentTokens.Add(sh, comment.ToString());
                    sb.Append(" " + sh + " ");
                }
                else if (i < s.Length - 1 && c == '-' && s[i + 1] == '-')
                {
                    StringBuilder comment = new StringBuilder();
                    // A line comment stops before \r or \n. Stepping i back one lets the for
                    // loop's i++ land on that line break, which is then copied as ordinary text.
                    while (i < s.Length && !(s[i] == '\r' || s[i] == '\n'))
                    {
                        comment.Append(s[i]);
                        i++;
                    }
                    if (i < s.Length)
                    {
                        if (s[i] == '\r' || s[i] == '\n')
                        {
                            i--;
                        }
                    }
                    string sh = "comment_" + Guid.NewGuid().ToString().Replace('-', '_').ToLower();
                    _commentTokens.Add(sh, comment.ToString());
                    sb.Append(" " + sh + " ");
                }
                else if (c == '\'' || c == '"' || c == '[')
                {
                    // The closing character is the same quote, or ] when the opener is [.
                    Char d = c;
                    if (d.Equals('['))
                        d = ']';
                    StringBuilder literal = new StringBuilder();
                    literal.Append(c);
                    int startPos = i;
                    bool isClosed = false;
                    i++;
                    while (i < s.Length)
                    {
                        literal.Append(s[i]);
                        // A doubled closer is kept as text, so 'it''s' is read as one literal and
                        // [a]]b] as one bracketed name.
                        if (s[i].Equals(d) && i < (s.Length - 1) && s[i + 1].Equals(d))
                        {
                            literal.Append(s[++i]);   // a doubled closing character is an escaped one
                            i++;
                            continue;
                        }
                        if (s[i].Equals(d))
                        {
                            isClosed = true;
                            break;
                        }                        
                        i++;
                    }
                    // Reaching the end without a closer throws, reporting the opening character
                    // and its index; this aborts the whole constructor.
                    if (!isClosed)
                    {
                        throw new Exception(string.Format("Unclosed literal {0} at {1}", c, startPos));
                    }
                    string sh = "literal_" + Guid.NewGuid().ToString().Replace('-', '_').ToLower();
                    _literalTokens.Add(sh, literal.ToString());
                    sb.Append(" " + sh + " ");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        // Recombine distinct tokens separated by a dot (such as Microsoft_SQL_Server_2012_Uls_Tely.other_Sqmlog)
        private List<string> RecombineDotTokens(List<string> tokens)
        {
            // Appends any token that is a dot, or that follows one, to the previous output token.
            // So dbo . t becomes dbo.t and a . b . c becomes a.b.c. The first token is added
            // unchanged.
            List<string> rc = new List<string>();
            for (int i = 0; i < tokens.Count; i++)
            {
                if (i > 0)
                {
                    if ((tokens[i] == ".") || (tokens[i - 1] == "."))
                    {
                        rc[rc.Count - 1] += tokens[i];
                    }
                    else
                    {
                        rc.Add(tokens[i]);
                    }
                }
                else
                {
                    rc.Add(tokens[i]);
                }
            }

            return rc;
        }

        private void BuildLineTokenList()
        {
            _lineTokens.Add(";");
            _lineTokens.Add("go");
        }

        private void BuildLineBreakTokenList()
        {
            // Entries that contain a space match only tokens merged by RecombineKeyWordTokens,
            // whose words are joined by one space.
            _linebreakTokens = new List<string>();

            _linebreakTokens.Add(",");

            _linebreakTokens.Add("select");
            _linebreakTokens.Add("update");
            _linebreakTokens.Add("delete");
            _linebreakTokens.Add("insert");

            _linebreakTokens.Add("create");
            _linebreakTokens.Add("drop");
            _linebreakTokens.Add("truncate");
            _linebreakTokens.Add("alter");

            _linebreakTokens.Add("grant");

            _linebreakTokens.Add("close");
            _linebreakTokens.Add("deallocate");

            _linebreakTokens.Add("from");
            _linebreakTokens.Add("where");
            _linebreakTokens.Add("group by");
            _linebreakTokens.Add("having");
            _linebreakTokens.Add("order by");

            _linebreakTokens.Add("set");
            _linebreakTokens.Add("values");

            _linebreakTokens.Add("and");
            _linebreakTokens.Add("or");

            _linebreakTokens.Add("union");
            _linebreakTokens.Add("union all");

            _linebreakTokens.Add("left join");
            _linebreakTokens.Add("right join");
            _linebreakTokens.Add("full join");
            _linebreakTokens.Add("cross join");
            _linebreakTokens.Add("join");
            _linebreakTokens.Add("left outer join");
            _linebreakTokens.Add("right outer join");
            _linebreakTokens.Add("full outer join");

            _linebreakTokens.Add("if");
            _linebreakTokens.Add("else");
            _linebreakTokens.Add("begin");
            _linebreakTokens.Add("end");

            _linebreakTokens.Add("while");
            _linebreakTokens.Add("return");
            _linebreakTokens.Add("print");

            _linebreakTokens.Add("declare");
            _linebreakTokens.Add("cursor");
            _linebreakTokens.Add("fetch");
            _linebreakTokens.Add("for");
            _linebreakTokens.Add("into");

        }

        private List<string> RecombineKeyWordTokens(List<string> tokens)
        {
            // Merges adjacent tokens into one. The three-word outer joins are checked before the
            // two-token pairs; otherwise LEFT OUTER JOIN would become LEFT followed by OUTER JOIN.
            List<string> rc = new List<string>();

            for (int i = 0; i < tokens.Count; i++)
            {
                // The bounds checks keep i+2 and i+1 inside the list; the last one or two tokens
                // fall through and are added unchanged.
                if (i < (tokens.Count - 2))
                {
                    if ((tokens[i].ToLower() == "left"
                         && tokens[i + 1].ToLower() == "outer"
                         && tokens[i + 2].ToLower() == "join"
                         ) || (
                         tokens[i].ToLower() == "full"
                         && tokens[i + 1].ToLower() == "outer"
                         && tokens[i + 2].ToLower() == "join"
                         ) || (
                         tokens[i].ToLower() == "right"
                         && tokens[i + 1].ToLower() == "outer"
                         && tokens[i + 2].ToLower() == "join"
                         ))
                    {
                        string comboToken = tokens[i] + " " + tokens[i + 1] + " " + tokens[i + 2];
                        rc.Add(comboToken);
                        i += 2;
                        continue;
                    }
                }
                if (i < (tokens.Count - 1))
                {
                    if ((tokens[i].ToLower() == "order"
                         && tokens[i + 1].ToLower() == "by"
                        ) || (
                         tokens[i].ToLower() == "group"
                         && tokens[i + 1].ToLower() == "by"
                        ) || (
                         tokens[i].ToLower() == "inner"
                         && tokens[i + 1].ToLower() == "join"
                        ) || (
                         tokens[i].ToLower() == "outer"
                         && tokens[i + 1].ToLower() == "join"
                        ) || (
                         tokens[i].ToLower() == "right"
                         && tokens[i + 1].ToLower() == "join"
                        ) || (
                         tokens[i].ToLower() == "left"
                         && tokens[i + 1].ToLower() == "join"
                        ) || (
                         tokens[i].ToLower() == "full"
                         && tokens[i + 1].ToLower() == "join"
                        ) || (
                         tokens[i].ToLower() == "cross"
                         && tokens[i + 1].ToLower() == "join"
                        ) || (
                         tokens[i].ToLower() == "union"
                         && tokens[i + 1].ToLower() == "all"
                        ) || (
                        tokens[i] == "|"
                        && tokens[i + 1] == "|"
                        ) || (
                        tokens[i] == "!"
                        && tokens[i + 1] == "="
                        ) || (
                        tokens[i] == "="
                        && tokens[i + 1] == "="
                        ) || (
                        tokens[i] == "<"
                        && tokens[i + 1] == ">"
                        ) || (
                        tokens[i] == ">"
                        && tokens[i + 1] == "="
                        ) || (
                        tokens[i] == "<"
                        && tokens[i + 1] == "="
                        )
                        )
                    {
                        // Word pairs are joined with one space and symbol pairs with none: ORDER
                        // and BY give ORDER BY, < and > give <>. Regex tokens are never empty, so
                        // tokens[i][0] always exists.
                        string comboToken = tokens[i] + (Char.IsLetter(tokens[i][0]) ? " " : string.Empty) + tokens[i + 1];
                        rc.Add(comboToken);
                        // This i++ together with the loop's own increment moves past both merged
                        // tokens.
                        i++;
                        continue;
                    }
                }
                rc.Add(tokens[i]);
            }
            return rc;
        }

        private List<string> ParseStringIntoTokens(string str)
        {
            // If something isn't a alphanumeric + underscore pair or a string of consecutive whitespace separate it as its own token
            Regex tokenMatcher = new Regex(@"\w+|[^a-zA-Z_0-9 \t\r\v\f\n]", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Example: a>=b gives a, >, =, b, and RecombineKeyWordTokens later merges > and = into
            // >=.
            Match m = tokenMatcher.Match(str);

            List<string> tokenizedWords = new List<string>();

            while (m.Success)
            {
                // Comment placeholders are dropped. Literal placeholders are swapped back for
                // their original quoted text, which stays one token even if it contains spaces.
                if (!_commentTokens.ContainsKey(m.Value))
                {
                    if (_literalTokens.ContainsKey(m.Value))
                        tokenizedWords.Add(_literalTokens[m.Value]);
                    else
                        tokenizedWords.Add(m.Value);
                }
                m = m.NextMatch();
            }

            return tokenizedWords;
        }

    }
}

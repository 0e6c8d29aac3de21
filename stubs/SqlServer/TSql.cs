// Stand-in for Microsoft SQL Server: T-SQL tokens and the split of a batch into statements
// (IF/ELSE, BEGIN/END blocks, CREATE PROCEDURE taking the rest of the batch).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServer
{
    public enum TokenKind
    {
        Word,
        Quoted,
        String,
        Number,
        Variable,
        Global,
        Symbol,
    }

    public class Token
    {
        public TokenKind Kind;
        public string Text;
        public bool Space;
        public int Start;
        public int End;

        public bool Is(string word) => Kind == TokenKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsSym(string s) => Kind == TokenKind.Symbol && Text == s;

        /// <summary>The name of an identifier or variable, without brackets, quotes or "@".</summary>
        public string Name => Kind == TokenKind.Variable ? Text.Substring(1).ToLowerInvariant() : Text;

        public static Token Str(string value) => new Token { Kind = TokenKind.String, Text = value, Space = true };
        public static Token Num(string value) => new Token { Kind = TokenKind.Number, Text = value, Space = true };
        public static Token Word(string value) => new Token { Kind = TokenKind.Word, Text = value, Space = true };
        public static Token Sym(string value) => new Token { Kind = TokenKind.Symbol, Text = value, Space = true };

        public static Token Literal(object v)
        {
            if (v == null)
            {
                return Word("NULL");
            }
            if (v is long || v is int || v is double)
            {
                return Num(TypeCodec.ToText(v));
            }
            return Str(TypeCodec.ToText(v));
        }

        public string ToSql()
        {
            switch (Kind)
            {
                case TokenKind.String: return "'" + Text.Replace("'", "''") + "'";
                case TokenKind.Quoted: return "\"" + Text.Replace("\"", "\"\"") + "\"";
                case TokenKind.Variable: return "@" + Name;
                default: return Text;
            }
        }

        public override string ToString() => ToSql();
    }

    public static class Lexer
    {
        private static readonly string[] TwoCharSymbols = { "<=", ">=", "<>", "!=", "!<", "!>", "+=", "-=", "*=", "/=", "||", "::" };

        public static List<Token> Tokenize(string s)
        {
            var tokens = new List<Token>();
            int i = 0;
            bool space = false;
            while (i < s.Length)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    space = true;
                    i++;
                    continue;
                }
                if (c == '-' && At(s, i + 1) == '-')
                {
                    while (i < s.Length && s[i] != '\n')
                    {
                        i++;
                    }
                    space = true;
                    continue;
                }
                if (c == '/' && At(s, i + 1) == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (s[i] == '/' && At(s, i + 1) == '*')
                        {
                            depth++;
                            i += 2;
                        }
                        else if (s[i] == '*' && At(s, i + 1) == '/')
                        {
                            depth--;
                            i += 2;
                        }
                        else
                        {
                            i++;
                        }
                    }
                    while (depth > 0 && i < s.Length);
                    space = true;
                    continue;
                }

                var t = new Token { Space = space, Start = start };
                space = false;
                // An N prefix is dropped, so N'x' gives the same String token as 'x' and ToSql
                // writes it back without the N, whereas SQL Server types the first literal as
                // nvarchar and the second as varchar.
                if ((c == 'N' || c == 'n') && At(s, i + 1) == '\'')
                {
                    i++;
                    c = '\'';
                }
                if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    var sb = new StringBuilder();
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == close)
                        {
                            if (At(s, i + 1) == close)
                            {
                                sb.Append(close);
                                i += 2;
                                continue;
                            }
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    i++;
                    t.Kind = c == '\'' ? TokenKind.String : TokenKind.Quoted;
                    t.Text = sb.ToString();
                }
                else if (c == '@')
                {
                    bool global = At(s, i + 1) == '@';
                    i += global ? 2 : 1;
                    while (i < s.Length && IsWordChar(s[i]))
                    {
                        i++;
                    }
                    t.Kind = global ? TokenKind.Global : TokenKind.Variable;
                    t.Text = s.Substring(start, i - start);
                }
                else if (char.IsDigit(c) || (c == '.' && char.IsDigit(At(s, i + 1))))
                {
                    // A binary literal such as 0x1F becomes a Word with the text X'1F', and Join
                    // writes that form back out, while T-SQL writes binary constants as 0x1F.
                    if (c == '0' && (At(s, i + 1) == 'x' || At(s, i + 1) == 'X'))
                    {
                        i += 2;
                        while (i < s.Length && Uri.IsHexDigit(s[i]))
                        {
                            i++;
                        }
                        t.Kind = TokenKind.Word;
                        t.Text = "X'" + s.Substring(start + 2, i - start - 2) + "'";
                    }
                    else
                    {
                        while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.'))
                        {
                            i++;
                        }
                        if (i < s.Length && (s[i] == 'e' || s[i] == 'E') && (char.IsDigit(At(s, i + 1)) || ((At(s, i + 1) == '-' || At(s, i + 1) == '+') && char.IsDigit(At(s, i + 2)))))
                        {
                            i += 2;
                            while (i < s.Length && char.IsDigit(s[i]))
                            {
                                i++;
                            }
                        }
                        t.Kind = TokenKind.Number;
                        t.Text = s.Substring(start, i - start);
                    }
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < s.Length && IsWordChar(s[i]))
                    {
                        i++;
                    }
                    t.Kind = TokenKind.Word;
                    t.Text = s.Substring(start, i - start);
                }
                else
                {
                    string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                    t.Kind = TokenKind.Symbol;
                    t.Text = TwoCharSymbols.Contains(two) ? two : c.ToString();
                    i += t.Text.Length;
                }
                t.End = i;
                tokens.Add(t);
            }
            return tokens;
        }

        private static char At(string s, int i) => i < s.Length ? s[i] : '\0';

        private static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@';

        public static string Join(IEnumerable<Token> tokens)
        {
            var sb = new StringBuilder();
            Token previous = null;
            foreach (var t in tokens)
            {
                if (previous != null && (t.Space || (IsWordLike(previous) && IsWordLike(t))))
                {
                    sb.Append(' ');
                }
                sb.Append(t.ToSql());
                previous = t;
            }
            return sb.ToString();
        }

        private static bool IsWordLike(Token t) => t.Kind != TokenKind.Symbol;
    }

    public abstract class Statement
    {
    }

    public class SimpleStatement : Statement
    {
        public List<Token> Tokens;
    }

    public class BlockStatement : Statement
    {
        public List<Statement> Body = new List<Statement>();
    }

    public class IfStatement : Statement
    {
        public List<Token> Condition;
        public Statement Then;
        public Statement Else;
    }

    public class WhileStatement : Statement
    {
        public List<Token> Condition;
        public Statement Body;
    }

    /// <summary>CREATE/ALTER PROCEDURE: the rest of the batch, kept with its source text.</summary>
    public class ProcedureStatement : Statement
    {
        public List<Token> Tokens;
        public string Source;
    }

    public class Parser
    {
        private static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "DECLARE", "BACKUP", "RESTORE", "EXEC", "EXECUTE", "PRINT", "USE", "CREATE", "DROP", "ALTER", "TRUNCATE",
            "IF", "ELSE", "BEGIN", "END", "RETURN", "INSERT", "DELETE", "UPDATE", "GO", "WHILE", "BREAK", "CONTINUE",
            "RAISERROR", "COMMIT", "ROLLBACK", "SELECT", "SET",
        };

        private readonly List<Token> tokens;
        private readonly string source;
        private int pos;

        private Parser(List<Token> tokens, string source)
        {
            this.tokens = tokens;
            this.source = source;
        }

        public static List<Statement> Parse(string source)
        {
            var parser = new Parser(Lexer.Tokenize(source), source);
            var list = new List<Statement>();
            while (true)
            {
                var s = parser.ParseOne();
                if (s == null)
                {
                    if (parser.Peek() != null)
                    {
                        throw new SqlError(102, "Incorrect syntax near '" + parser.Peek().Text + "'.", 15);
                    }
                    return list;
                }
                list.Add(s);
            }
        }

        private Token Peek(int ahead = 0) => pos + ahead < tokens.Count ? tokens[pos + ahead] : null;

        private Statement ParseOne()
        {
            // GO is skipped here as a statement separator inside the batch; SQL Server itself does
            // not treat GO as a keyword, because client tools split batches on it before sending
            // them.
            while (Peek() != null && (Peek().IsSym(";") || Peek().Is("GO")))
            {
                pos++;
            }
            Token t = Peek();
            if (t == null || t.Is("END"))
            {
                return null;
            }

            if (t.Is("IF") || t.Is("WHILE"))
            {
                pos++;
                var condition = ReadUntilStatement(true);
                var body = ParseOne() ?? new BlockStatement();
                if (t.Is("WHILE"))
                {
                    return new WhileStatement { Condition = condition, Body = body };
                }
                var s = new IfStatement { Condition = condition, Then = body };
                while (Peek() != null && Peek().IsSym(";"))
                {
                    pos++;
                }
                if (Peek() != null && Peek().Is("ELSE"))
                {
                    pos++;
                    s.Else = ParseOne() ?? new BlockStatement();
                }
                return s;
            }

            if (t.Is("BEGIN") && !(Peek(1) != null && (Peek(1).Is("TRAN") || Peek(1).Is("TRANSACTION") || Peek(1).Is("DISTRIBUTED"))))
            {
                pos++;
                bool tryBlock = Peek() != null && Peek().Is("TRY");
                if (tryBlock)
                {
                    pos++;
                }
                var block = new BlockStatement();
                while (true)
                {
                    var inner = ParseOne();
                    if (inner == null)
                    {
                        break;
                    }
                    block.Body.Add(inner);
                }
                if (Peek() != null && Peek().Is("END"))
                {
                    pos++;
                    if (tryBlock && Peek() != null && Peek().Is("TRY"))
                    {
                        pos++;
                        // BEGIN CATCH ... END CATCH: not run when the TRY block succeeds.
                        if (Peek() != null && Peek().Is("BEGIN") && Peek(1) != null && Peek(1).Is("CATCH"))
                        {
                            // The CATCH block's tokens are skipped without being parsed, so
                            // nothing ever runs them, even when the TRY block fails; SQL Server
                            // passes control to the CATCH block when an error occurs in TRY.
                            while (Peek() != null && !(Peek().Is("END") && Peek(1) != null && Peek(1).Is("CATCH")))
                            {
                                pos++;
                            }
                            pos = Math.Min(pos + 2, tokens.Count);
                        }
                    }
                }
                return block;
            }

            int procedureAt = t.Is("CREATE") || t.Is("ALTER") ? 1 : -1;
            if (procedureAt > 0 && Peek(1) != null && Peek(1).Is("OR") && Peek(2) != null && Peek(2).Is("ALTER"))
            {
                procedureAt = 3;
            }
            if (procedureAt > 0 && Peek(procedureAt) != null && (Peek(procedureAt).Is("PROCEDURE") || Peek(procedureAt).Is("PROC")))
            {
                // The statement takes every remaining token even when it is not the first
                // statement in the batch; SQL Server rejects a CREATE or ALTER PROCEDURE that does
                // not start its batch.
                var rest = tokens.GetRange(pos, tokens.Count - pos);
                pos = tokens.Count;
                return new ProcedureStatement { Tokens = rest, Source = source.Substring(rest[0].Start) };
            }

            pos++;
            var list = new List<Token> { t };
            list.AddRange(ReadStatementRest(t));
            return new SimpleStatement { Tokens = list };
        }

        /// <summary>Tokens of an IF/WHILE condition: up to the first statement keyword at depth 0.</summary>
        private List<Token> ReadUntilStatement(bool condition)
        {
            var list = new List<Token>();
            int depth = 0;
            int caseDepth = 0;
            while (Peek() != null)
            {
                Token t = Peek();
                if (depth == 0 && caseDepth == 0 && (t.IsSym(";") || (t.Kind == TokenKind.Word && Starters.Contains(t.Text))))
                {
                    break;
                }
                if (t.Is("CASE"))
                {
                    caseDepth++;
                }
                else if (t.Is("END") && caseDepth > 0)
                {
                    caseDepth--;
                }
                else if (t.IsSym("("))
                {
                    depth++;
                }
                else if (t.IsSym(")"))
                {
                    depth--;
                }
                list.Add(t);
                pos++;
            }
            return list;
        }

        private List<Token> ReadStatementRest(Token first)
        {
            var list = new List<Token>();
            int depth = 0;
            int caseDepth = 0;
            bool sourceSeen = false;
            bool setSeen = false;
            string kind = first.Text.ToUpperInvariant();
            while (Peek() != null)
            {
                Token t = Peek();
                Token previous = list.Count > 0 ? list[list.Count - 1] : first;
                if (t.IsSym("("))
                {
                    depth++;
                }
                else if (t.IsSym(")"))
                {
                    depth--;
                }
                else if (t.Is("CASE"))
                {
                    caseDepth++;
                }
                else if (t.Is("END") && caseDepth > 0)
                {
                    caseDepth--;
                    list.Add(t);
                    pos++;
                    continue;
                }
                else if (depth == 0 && t.IsSym(";"))
                {
                    pos++;
                    break;
                }
                else if (depth == 0 && t.Is("VALUES"))
                {
                    sourceSeen = true;
                }
                else if (depth == 0 && caseDepth == 0 && t.Kind == TokenKind.Word && Starters.Contains(t.Text))
                {
                    if (!StartsNew(kind, t, previous, ref sourceSeen, ref setSeen))
                    {
                        list.Add(t);
                        pos++;
                        continue;
                    }
                    break;
                }
                list.Add(t);
                pos++;
            }
            return list;
        }

        private static bool StartsNew(string kind, Token t, Token previous, ref bool sourceSeen, ref bool setSeen)
        {
            string word = t.Text.ToUpperInvariant();
            if (previous.Is("UNION") || previous.Is("ALL") || previous.Is("EXCEPT") || previous.Is("INTERSECT"))
            {
                return false;
            }
            if (word == "SELECT" && (kind == "CREATE" || kind == "ALTER"))
            {
                return !previous.Is("AS");
            }
            if ((word == "SELECT" && kind == "INSERT") || (kind == "WITH" && (word == "SELECT" || word == "INSERT" || word == "UPDATE" || word == "DELETE")))
            {
                bool first = !sourceSeen;
                sourceSeen = true;
                return !first;
            }
            if (word == "SET" && (kind == "UPDATE" || kind == "ALTER"))
            {
                bool first = !setSeen;
                setSeen = true;
                return !first && kind == "UPDATE";
            }
            if (word == "DELETE" || word == "UPDATE")
            {
                return !(previous.Is("ON") || previous.Is("FOR"));
            }
            return true;
        }
    }
}

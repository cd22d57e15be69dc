// Stand-in for Microsoft SQL Server (over MariaDB): rewrites the T-SQL idioms the program uses into
// MariaDB SQL. Works on tokens, so nothing inside a string literal ('...' with '' escapes) changes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServerStandIn
{
    public static class TSqlRewriter
    {
        private static readonly Dictionary<string, string> Fonksiyonlar = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ISNULL", "IFNULL" }, { "GETDATE", "NOW" }, { "NEWID", "UUID" }, { "SCOPE_IDENTITY", "LAST_INSERT_ID" },
        };

        // Functions whose result is text, so that `+` next to them means concatenation.
        private static readonly HashSet<string> MetinFonksiyonlari = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "REPLACE", "SUBSTRING", "LPAD", "SPACE", "LEFT", "RIGHT", "LTRIM", "RTRIM", "UPPER", "LOWER", "CONCAT",
        };

        public static string Rewrite(string sql)
        {
            List<string> t = Tokenize(sql);
            for (int i = 0; i < t.Count; i++)
            {
                // [name] -> `name`
                if (t[i].StartsWith("["))
                    t[i] = "`" + t[i].Substring(1, t[i].Length - 2).Replace("`", "``") + "`";
            }
            for (int i = 0; i < t.Count; i++)
            {
                // dbo.X / [dbo].X -> X
                if ((Is(t[i], "dbo") || Is(t[i], "`dbo`")) && At(t, i + 1) == ".")
                    t.RemoveRange(i--, 2);
                // WITH(NOLOCK) -> nothing
                else if (Is(t[i], "WITH") && At(t, Next(t, i)) == "(" && Is(At(t, Next(t, Next(t, i))), "NOLOCK"))
                    t.RemoveRange(i, Close(t, Next(t, i)) - i + 1);
            }
            for (int i = 0; i < t.Count; i++)
            {
                if (!IsCall(t, i))
                    continue;
                int ac = Next(t, i), kapa = Close(t, ac);
                if (Fonksiyonlar.ContainsKey(t[i]))
                    t[i] = Fonksiyonlar[t[i]];
                else if (Is(t[i], "CONVERT") && Is(At(t, Next(t, Next(t, ac))), ",")
                         && new[] { "int", "bigint", "smallint", "tinyint" }.Any(x => Is(t[Next(t, ac)], x)))
                    // CONVERT(int, x) -> CAST(x AS SIGNED)
                    Replace(t, i, kapa, "CAST(" + Text(t, Next(t, Next(t, ac)) + 1, kapa) + " AS SIGNED)");
                else if (Is(t[i], "STR") && Commas(t, ac, kapa).Count == 1)
                {
                    // STR(x, n): x rounded, right-aligned in n characters
                    int virgul = Commas(t, ac, kapa)[0];
                    // SQL Server's STR fills the field with asterisks when the rounded value is
                    // wider than n characters. LPAD here cuts the value to its first n characters
                    // instead.
                    Replace(t, i, kapa, "LPAD(CAST(ROUND(" + Text(t, ac + 1, virgul) + ") AS CHAR)," + Text(t, virgul + 1, kapa) + ", ' ')");
                }
            }
            for (int i = 0; i < t.Count; i++)
            {
                // SELECT [DISTINCT] TOP n ... -> SELECT [DISTINCT] ... LIMIT n, at the end of that SELECT
                int onceki = Prev(t, i);
                // Only a TOP right after SELECT or DISTINCT is moved. TOP in UPDATE, DELETE or
                // INSERT is left as it is. TOP n PERCENT and WITH TIES are not treated as SQL
                // Server treats them.
                if (!Is(t[i], "TOP") || onceki < 0 || !(Is(t[onceki], "SELECT") || Is(t[onceki], "DISTINCT")))
                    continue;
                int n = Next(t, i);
                int nSon = t[n] == "(" ? Close(t, n) : n;
                string limit = " LIMIT " + (t[n] == "(" ? Text(t, n + 1, nSon) : t[n]);
                t.RemoveRange(i, nSon - i + 1);
                int son = i, derinlik = 0;
                for (; son < t.Count; son++)
                {
                    if (t[son] == "(") derinlik++;
                    else if (t[son] == ")" && derinlik-- == 0) break;
                    else if (t[son] == ";" && derinlik == 0) break;
                }
                t.Insert(son, limit);
            }
            for (int i = 0; i < t.Count; i++)
            {
                // a + b + ... where one side is text -> CONCAT(a, b, ...)
                if (t[i] != "+")
                    continue;
                int bas = OperandStart(t, i), son = OperandEnd(t, i);
                var parcalar = new List<string> { Text(t, bas, Prev(t, i) + 1), Text(t, Next(t, i), son + 1) };
                bool metin = IsText(t, bas) || IsText(t, Next(t, i));
                for (int j = Prev(t, bas); j >= 0 && t[j] == "+"; j = Prev(t, bas))
                {
                    int b = OperandStart(t, j);
                    parcalar.Insert(0, Text(t, b, Prev(t, j) + 1));
                    metin |= IsText(t, b);
                    bas = b;
                }
                for (int j = Next(t, son); j < t.Count && t[j] == "+"; j = Next(t, son))
                {
                    metin |= IsText(t, Next(t, j));
                    int s = OperandEnd(t, j);
                    parcalar.Add(Text(t, Next(t, j), s + 1));
                    son = s;
                }
                // SQL Server concatenates with + between any two character values. Here a chain
                // becomes CONCAT only when a string literal or one of MetinFonksiyonlari stands in
                // it, so two text columns joined by + stay numeric addition in MariaDB.
                if (metin)
                {
                    Replace(t, bas, son, "CONCAT(" + string.Join(", ", parcalar) + ")");
                    i = bas;
                }
            }
            return string.Concat(t);
        }

        private static List<string> Tokenize(string sql)
        {
            var t = new List<string>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int j = i + 1;
                if (c == '\'' || ((c == 'N' || c == 'n') && j < sql.Length && sql[j] == '\''))
                {
                    j = sql.IndexOf('\'', i) + 1;
                    while (j < sql.Length)
                    {
                        if (sql[j++] != '\'') continue;
                        if (j < sql.Length && sql[j] == '\'') j++;
                        else break;
                    }
                }
                else if (c == '[' || c == '`')
                {
                    // In SQL Server a ']]' inside a bracketed name stands for one ']'. Here the
                    // first ']' ends the token.
                    int kapa = sql.IndexOf(c == '[' ? ']' : '`', j);
                    j = kapa < 0 ? sql.Length : kapa + 1;
                }
                else if (c == '-' && j < sql.Length && sql[j] == '-')
                {
                    int satirSonu = sql.IndexOf('\n', i);
                    j = satirSonu < 0 ? sql.Length : satirSonu;
                }
                else if (char.IsWhiteSpace(c))
                    while (j < sql.Length && char.IsWhiteSpace(sql[j])) j++;
                else if (IsWordChar(c))
                    while (j < sql.Length && IsWordChar(sql[j])) j++;
                t.Add(sql.Substring(i, j - i));
                i = j;
            }
            return t;
        }

        private static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$'; }
        private static bool IsWord(string s) { return s.Length > 0 && (IsWordChar(s[0]) || s[0] == '`'); }
        private static bool IsBlank(string s) { return char.IsWhiteSpace(s[0]) || s.StartsWith("--"); }
        private static bool Is(string s, string w) { return string.Equals(s, w, StringComparison.OrdinalIgnoreCase); }
        private static string At(List<string> t, int i) { return i >= 0 && i < t.Count ? t[i] : ""; }

        private static int Next(List<string> t, int i)
        {
            do i++; while (i < t.Count && IsBlank(t[i]));
            return i;
        }

        private static int Prev(List<string> t, int i)
        {
            do i--; while (i >= 0 && IsBlank(t[i]));
            return i;
        }

        // A word directly followed by "(" and not a column (x.NAME).
        private static bool IsCall(List<string> t, int i)
        {
            return IsWord(t[i]) && At(t, i + 1) == "(" && At(t, i - 1) != ".";
        }

        // Index of the ")" matching the "(" at i (or of the last token).
        private static int Close(List<string> t, int i)
        {
            for (int d = 0; i < t.Count; i++)
                if (t[i] == "(") d++;
                else if (t[i] == ")" && --d == 0) return i;
            return t.Count - 1;
        }

        private static int Open(List<string> t, int i)
        {
            for (int d = 0; i >= 0; i--)
                if (t[i] == ")") d++;
                else if (t[i] == "(" && --d == 0) return i;
            return 0;
        }

        private static List<int> Commas(List<string> t, int ac, int kapa)
        {
            var l = new List<int>();
            for (int i = ac + 1, d = 0; i < kapa; i++)
                if (t[i] == "(") d++;
                else if (t[i] == ")") d--;
                else if (t[i] == "," && d == 0) l.Add(i);
            return l;
        }

        private static string Text(List<string> t, int bas, int son)
        {
            return string.Concat(t.Skip(bas).Take(son - bas)).Trim();
        }

        private static void Replace(List<string> t, int bas, int son, string yeni)
        {
            t.RemoveRange(bas, son - bas + 1);
            t.InsertRange(bas, Tokenize(yeni));
        }

        // First token of the operand left of the "+" at i: a literal, a (qualified) name, a call or (...).
        private static int OperandStart(List<string> t, int i)
        {
            int k = Prev(t, i);
            if (At(t, k) == ")")
            {
                k = Open(t, k);
                return k > 0 && IsWord(t[k - 1]) ? k - 1 : k;
            }
            while (k >= 2 && t[k - 1] == "." && IsWord(t[k - 2])) k -= 2;
            return k;
        }

        // Last token of the operand right of the "+" at i.
        private static int OperandEnd(List<string> t, int i)
        {
            int k = Next(t, i);
            if (At(t, k) == "(") return Close(t, k);
            if (IsCall(t, k)) return Close(t, k + 1);
            while (At(t, k + 1) == "." && IsWord(At(t, k + 2))) k += 2;
            return k;
        }

        private static bool IsText(List<string> t, int i)
        {
            string s = At(t, i);
            return s.StartsWith("'") || s.StartsWith("N'") || s.StartsWith("n'") || (IsCall(t, i) && MetinFonksiyonlari.Contains(s));
        }
    }
}

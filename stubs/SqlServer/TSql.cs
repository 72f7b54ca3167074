// Part of the SQL Server stand-in: rewrites the T-SQL that this project sends into SQLite SQL.
// Only these forms are handled: TOP n (on each branch of a UNION too), convert(varchar(n) or
// char(n), x, 120), getdate(), a datetime plus a number of days inside such a convert, + between
// strings, CHARINDEX, the old outer join *=, @@IDENTITY and IDENTITY columns.
using System.Text;
using System.Text.RegularExpressions;

static class TSql
{
    const RegexOptions I = RegexOptions.IgnoreCase;

    /// <summary>Splits a batch on ; outside string literals and rewrites each statement.</summary>
    public static List<string> Split(string batch)
    {
        var literals = new List<string>();
        string masked = Regex.Replace(batch, "'(?:[^']|'')*'", m =>
        {
            literals.Add(m.Value);
            return "\u0001" + (literals.Count - 1) + "\u0002";
        });
        var statements = new List<string>();
        foreach (string part in masked.Split(';'))
        {
            if (part.Trim().Length == 0)
                continue;
            string sql = Rewrite(part);
            sql = Regex.Replace(sql, "\u0001(\\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)]);
            statements.Add(sql);
        }
        return statements;
    }

    // String literals are masked as \u0001N\u0002 while this runs.
    static string Rewrite(string sql)
    {
        sql = Regex.Replace(sql, @"@@IDENTITY", "last_insert_rowid()", I);
        sql = Regex.Replace(sql, @"\b(\w+)\s+(?:big)?int\s+IDENTITY\s*(?:\(\s*\d+\s*,\s*\d+\s*\))?(?:\s+NOT\s+NULL)?(?:\s+PRIMARY\s+KEY)?",
            "$1 INTEGER PRIMARY KEY AUTOINCREMENT", I);
        sql = Regex.Replace(sql, @"\bfrom\s+(\w+\s+\w+)\s*,\s*(\w+\s+\w+)\s+where\s+([\w.]+)\s*\*=\s*([\w.]+)(\s+and\b)?",
            m => "from " + m.Groups[1].Value + " left join " + m.Groups[2].Value + " on " + m.Groups[3].Value + " = " + m.Groups[4].Value
                 + (m.Groups[5].Success ? " where" : ""), I);
        sql = Regex.Replace(sql, "(\u0001\\d+\u0002)\\s*\\+", "$1 ||");
        sql = Regex.Replace(sql, "\\+(\\s*\u0001\\d+\u0002)", "||$1");
        sql = Regex.Replace(sql, @"\bgetdate\s*\(\s*\)", "datetime('now','localtime')", I);
        sql = ReplaceCalls(sql, "CHARINDEX", args => "instr(" + args[1] + "," + args[0] + ")");
        sql = ReplaceCalls(sql, "convert", args =>
        {
            Match type = Regex.Match(args[0], @"^\s*(?:var)?char\s*\(\s*(\d+)\s*\)\s*$", I);
            if (!type.Success || args.Count != 3 || args[2].Trim() != "120")
                throw new NotSupportedException("convert(" + string.Join(",", args) + ")");
            List<string> terms = SplitTopLevel(args[1], '+');
            string value = terms.Count == 1 ? terms[0]
                : "datetime(" + terms[0] + ",(" + string.Join("+", terms.Skip(1)) + ")||' days')";
            return "substr(strftime('%Y-%m-%d %H:%M:%S'," + value + "),1," + type.Groups[1].Value + ")";
        });
        return Top(sql);
    }

    // select TOP n ... becomes ... limit n; in a UNION each branch becomes a limited subquery.
    static string Top(string sql)
    {
        string[] branches = Regex.Split(sql, @"\b(union(?:\s+all)?)\b", I);
        var result = new StringBuilder();
        foreach (string branch in branches)
        {
            Match top = Regex.Match(branch, @"^(\s*select\s+)top\s+(\d+)\s", I);
            if (!top.Success)
                result.Append(branch);
            else if (branches.Length == 1)
                result.Append(top.Groups[1].Value + branch.Substring(top.Length) + " limit " + top.Groups[2].Value);
            else
                result.Append(" select * from (" + top.Groups[1].Value + branch.Substring(top.Length) + " limit " + top.Groups[2].Value + ") ");
        }
        return result.ToString();
    }

    // Replaces every call name(a, b, ...) by what build makes of its arguments.
    static string ReplaceCalls(string sql, string name, Func<List<string>, string> build)
    {
        Match m;
        while ((m = Regex.Match(sql, @"\b" + name + @"\s*\(", I)).Success)
        {
            int depth = 1, end = m.Index + m.Length;
            for (; depth > 0; end++)
                depth += sql[end] == '(' ? 1 : sql[end] == ')' ? -1 : 0;
            string inner = sql.Substring(m.Index + m.Length, end - 1 - m.Index - m.Length);
            sql = sql.Substring(0, m.Index) + build(SplitTopLevel(inner, ',')) + sql.Substring(end);
        }
        return sql;
    }

    static List<string> SplitTopLevel(string text, char separator)
    {
        var parts = new List<string>();
        int depth = 0, start = 0;
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '(') depth++;
            else if (text[i] == ')') depth--;
            else if (text[i] == separator && depth == 0)
            {
                parts.Add(text.Substring(start, i - start));
                start = i + 1;
            }
        }
        parts.Add(text.Substring(start));
        return parts;
    }
}

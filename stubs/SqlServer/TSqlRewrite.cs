// Stand-in for Microsoft SQL Server: rewrites the T-SQL syntax that the program's SQL uses and that no
// PostgreSQL function can take (select top n, exec proc args, the type argument of convert, the date
// part of datediff). The functions and operators live in the *.sql files beside this one.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    public static class TSqlRewrite
    {
        static readonly Regex oLiteral = new Regex("('(?:[^']|'')*')");
        static readonly Regex oExec = new Regex(@"^\s*exec\s+(\w+)\s*(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static readonly Regex oTop = new Regex(@"^(\s*select\s+)top\s+(\d+)\s+", RegexOptions.IgnoreCase);
        static readonly Regex oConvert = new Regex(@"\bconvert\s*\(\s*n?varchar\s*\(\s*(\d+)\s*\)\s*,", RegexOptions.IgnoreCase);
        static readonly Regex oDateDiff = new Regex(@"\bdatediff\s*\(\s*(\w+)\s*,", RegexOptions.IgnoreCase);

        /// <summary>Returns the statement as PostgreSQL takes it, string literals left as they are.</summary>
        public static string ToPostgres(string sSql)
        {
            string[] aParts = oLiteral.Split(sSql);
            StringBuilder oSql = new StringBuilder();
            for (int i = 0; i < aParts.Length; i++)
            {
                string sPart = aParts[i];
                if (i % 2 == 0)
                {
                    sPart = oConvert.Replace(sPart, "convert($1,");
                    sPart = oDateDiff.Replace(sPart, "datediff('$1',");
                }
                oSql.Append(sPart);
            }
            string sResult = oSql.ToString();
            Match oMatch = oTop.Match(sResult);
            if (oMatch.Success)
            {
                sResult = oMatch.Groups[1].Value + sResult.Substring(oMatch.Length) + " limit " + oMatch.Groups[2].Value;
            }
            oMatch = oExec.Match(sResult);
            if (oMatch.Success)
            {
                sResult = "select * from " + oMatch.Groups[1].Value + "(" + oMatch.Groups[2].Value + ")";
            }
            return sResult;
        }
    }
}

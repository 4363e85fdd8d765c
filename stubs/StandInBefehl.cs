// SQL Server stand-in: a command that runs the code's statement on MariaDB (MySqlConnector).
using System.Data;
using System.Text.RegularExpressions;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class StandInBefehl : DbCommand
    {
        private readonly MySqlCommand _Innerer = new MySqlCommand();
        private StandInVerbindung _Verbindung;

        public override string CommandText { get; set; }

        public override int CommandTimeout
        {
            get { return _Innerer.CommandTimeout; }
            set { _Innerer.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return _Innerer.CommandType; }
            set { _Innerer.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return _Innerer.UpdatedRowSource; }
            set { _Innerer.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return _Verbindung; }
            set
            {
                _Verbindung = (StandInVerbindung)value;
                _Innerer.Connection = _Verbindung == null ? null : _Verbindung.Innere;
            }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return _Innerer.Parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return _Innerer.Transaction; }
            set { _Innerer.Transaction = (MySqlTransaction)value; }
        }

        public override void Cancel()
        {
            _Innerer.Cancel();
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return _Innerer.CreateParameter();
        }

        public override int ExecuteNonQuery()
        {
            return _Vorbereitet().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return _Vorbereitet().ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return _Vorbereitet().ExecuteReader(behavior);
        }

        /// <summary>
        /// T-SQL the code sends, each rule as MariaDB needs it; nothing else is touched.
        /// </summary>
        private static readonly string[][] _Regeln =
        {
            // Order headers
            new[] { @"\bISNULL\s*\(", "IFNULL(" },
            new[] { @"\bLIKE\s+(@\w+)", @"LIKE REPLACE($1, '[_]', '\_')" },
            new[] { @"^\s*BEGIN\s+TRAN(?:SACTION)?\b([\s\S]*?)\bCOMMIT\s+TRAN(?:SACTION)?\b[\s\S]*?\bRAISERROR\s*\(\s*('[^']*')[\s\S]*$",
                    "BEGIN NOT ATOMIC DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = $2; END; START TRANSACTION;$1COMMIT; END" },
            new[] { @"\s*\bIF\s+@@ERROR\s*(?:>|<>)\s*0\s+GOTO\s+\w+", ";" },
            // Order lines and open order quantities
            new[] { @"\bDATEADD\s*\(\s*(\w+)\s*,", "TIMESTAMPADD(${1}," },
            // Date style 104 (dd.mm.yyyy): CONVERT(CHAR(10), x, 104) and CONVERT(DATE, x, 104).
            new[] { @"CONVERT\(\s*CHAR\s*\(\s*10\s*\)\s*,\s*(GETDATE\(\)|[\w.]+)\s*,\s*104\s*\)", "DATE_FORMAT(${1}, '%d.%m.%Y')" },
            new[] { @"CONVERT\(\s*DATE\s*,\s*(.+?)\s*,\s*104\s*\)", "STR_TO_DATE(${1}, '%d.%m.%Y')" },
            // Stock and number searches
            // IF EXISTS (SELECT …) UPDATE … ELSE INSERT … (AbesMapper upsert) as a compound IF.
            new[] { @"(?s)^\s*IF\s+EXISTS\s*(\(SELECT[^()]*\))\s*(UPDATE\s.*?)\s+ELSE\s+(INSERT\s.*?)\s*$", "IF EXISTS ${1} THEN ${2}; ELSE ${3}; END IF" },
            // SELECT [DISTINCT] TOP n …: LIMIT n at the end of the final text, after any appended filter.
            new[] { @"(?s)^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+)\s*\)?\s+(.*?)\s*;?\s*$", "${1}${3} LIMIT ${2}" },
            new[] { @"\s*WITH\s*\(\s*NOLOCK\s*\)", "" },
            new[] { @"CONVERT\(\s*VARCHAR\s*\(\s*(\d+)\s*\)\s*,\s*([\w.]+)\s*\)", "CAST(${2} AS CHAR(${1}))" },
            // Article prices: DATEDIFF(DAY, a, b) as TIMESTAMPDIFF; the two DELETEs of
            // LoescheZukuenftigePreise, which T-SQL runs as one batch without a separator.
            new[] { @"\bDATEDIFF\s*\(\s*DAY\s*,", "TIMESTAMPDIFF(DAY," },
            new[] { @"(@LoeschDatum)\s*\r?\n\s*(DELETE\s+FROM\b)", "${1};\n${2}" },
            // Purchase conditions
            // "Name = expr" in a SELECT's column list (before its first FROM): "expr AS Name";
            // + around a quoted text joins strings: || (PIPES_AS_CONCAT).
            new[] { @"(?<=^\s*SELECT\s(?:(?!\bFROM\b)[\s\S])*),\s*(\w+)\s*=\s*([^\r\n]+?)\s*(?=\r?\n)", ", ${2} AS ${1}" },
            new[] { @"\s*\+\s*('[^']*')\s*\+\s*", " || ${1} || " },
            // End of the day of x: DATEDIFF(dd, 0, x) + CONVERT(DATETIME,'23:59:59').
            new[] { @"DATEDIFF\s*\(\s*dd\s*,\s*0\s*,\s*((?:[^()]|\([^()]*\))+)\)\s*\+\s*CONVERT\s*\(\s*DATETIME\s*,\s*'23:59:59'\s*\)", "TIMESTAMP(DATE(${1}), '23:59:59')" },
            // Return stock as branch transfer: the per-call table's drop-if-exists batch and its bracketed name.
            new[] { @"(?s)^\s*IF\s+EXISTS\s*\(\s*SELECT\s+\*\s+FROM\s+tempdb\.dbo\.sysobjects\s[^()]*\)\s*DROP\s+TABLE\s+(\S+)\s+", "DROP TABLE IF EXISTS ${1}; " },
            new[] { @"(?<=\bdbo\.)\[([\w-]+)\]", "`${1}`" },
        };

        internal static string Uebersetze(string sql)
        {
            foreach (string[] regel in _Regeln)
            {
                sql = Regex.Replace(sql, regel[0], regel[1], RegexOptions.IgnoreCase);
            }
            return sql;
        }

        private MySqlCommand _Vorbereitet()
        {
            _Innerer.CommandText = CommandType == CommandType.Text ? Uebersetze(CommandText) : CommandText;
            return _Innerer;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Innerer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

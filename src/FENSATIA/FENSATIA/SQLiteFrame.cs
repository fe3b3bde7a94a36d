using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace SQLiteWrapper
{
    /// <summary>
    /// An open SQLite database file that the imports create their tables in and write their records to.
    /// </summary>
    public class SQLiteFrame
    {
        private SQLiteConnection connection;

        /// <summary>
        /// Opens the database file, creating it when it is missing. The connection stays open for the frame's life.
        /// </summary>
        public SQLiteFrame(string databaseFile)
        {
            connection = new SQLiteConnection($"Data Source={databaseFile}");
            connection.Open();
        }

        public SQLiteConnection GetConnection()
        {
            return connection;
        }

        /// <summary>
        /// Creates a table with one column per index: its name, its type and the rest of its definition.
        /// </summary>
        public void CreateTable(string tableName, List<string> columnNames, List<string> columnTypes, List<string> columnDefaults)
        {
            var columns = new List<string>();
            for (int i = 0; i < columnNames.Count; i++)
            {
                columns.Add($"{QuoteName(columnNames[i])} {columnTypes[i]} {columnDefaults[i]}");
            }
            ExecuteNonQuery($"CREATE TABLE {QuoteName(tableName)} ({String.Join(", ", columns)})");
        }

        /// <summary>
        /// Inserts one row, data[i] into columns[i]. The data are SQL literals: apostrophes come escaped.
        /// </summary>
        public void AddSQLRecord(string tableName, List<string> columns, List<string> data)
        {
            ExecuteNonQuery($"INSERT INTO {QuoteName(tableName)} ({String.Join(", ", columns.Select(QuoteName))}) " +
                            $"VALUES ({String.Join(", ", data.Select(value => "'" + value + "'"))})");
        }

        /// <summary>
        /// The ID of the player in RawPlayerData with that name, or 0 when there is none.
        /// </summary>
        public int GetIDofPlayer(string name)
        {
            using (var command = new SQLiteCommand("SELECT ID FROM RawPlayerData WHERE Name = @Name", connection))
            {
                command.Parameters.AddWithValue("@Name", name);
                var id = command.ExecuteScalar();
                return id == null ? 0 : Convert.ToInt32(id);
            }
        }

        private string QuoteName(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private void ExecuteNonQuery(string sql)
        {
            using (var command = new SQLiteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}

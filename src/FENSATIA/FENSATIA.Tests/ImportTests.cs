/*
 * Tests the league importer: its public JSON and quoting helpers, its record-by-record reading of
 * EHM files, and its HTML import of players, stats and staff. Both private import methods and the
 * file structure fields are reached through reflection. Each test writes generated input files
 * into a temporary folder, runs the import into a SQLite database there, and compares query
 * results joined with "|". Dispose closes logging and the Import, then removes the folder.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using SQLiteWrapper;
using Xunit;

namespace FENSATIA.Tests
{
    public class ImportTests : IDisposable
    {
        private readonly Import import = new Import();
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own random folder and
        /// database.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public void Dispose()
        {
            Import.FinishLogging();
            import.Dispose();
            // The recursive delete also removes the database and every generated input file.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void PublicHelpersReadJsonAndQuoteOnlyText()
        {
            var jsonFile = Path.Combine(folder, "league.json");
            File.WriteAllText(jsonFile, "{\"League\": \"NHL\", \"Teams\": 2}");

            var json = Import.GetJsonObject(jsonFile);

            Assert.Equal("NHL", (string)json["League"]);
            Assert.Equal(2, (int)json["Teams"]);
            // Only the value whose column type is TEXT comes back wrapped in apostrophes; the
            // INTEGER 7 stays bare, and values are joined by a comma.
            Assert.Equal("'''Lee''',7", import.QuoteTextTypeColumnData(new List<string> { "Lee", "7" }, new List<string> { "TEXT", "INTEGER" }));
        }

        [Fact]
        public void FileLeagueImportsEveryRecordOfEachFile()
        {
            var sqlf = new SQLiteFrame(Path.Combine(folder, "League.sqlite"));
            var names = new[] { "Ann Lee", "Sean O'Brien", "Max Roy" };

            // The three names include an apostrophe, and the assertions below expect "O'Brien"
            // stored unchanged.
            ProcessEhm(sqlf, "RawPlayerData", "players.ehm", "playersFile", true, names);
            ProcessEhm(sqlf, "RawStatData", "statistics.ehm", "statFile", true, names);
            ProcessEhm(sqlf, "RawStaffData", "staff.ehm", "staffFile", true, names);

            // Every numeric field holds its record number, because ProcessEhm fills non-name lines
            // that way; each full name lands split into Name and LastName.
            Assert.Equal(new[] { "1|1|Ann|Lee|1", "2|2|Sean|O'Brien|2", "3|3|Max|Roy|3" },
                Query(sqlf, "SELECT ID, SH, Name, LastName, OVEDraft FROM RawPlayerData ORDER BY ID"));
            Assert.Equal(new[] { "1|1|1", "2|2|2", "3|3|3" },
                Query(sqlf, "SELECT ID, JR_GP, Morale FROM RawStatData ORDER BY ID"));
            Assert.Equal(new[] { "1|1|Ann|Lee|1", "2|2|Sean|O'Brien|2", "3|3|Max|Roy|3" },
                Query(sqlf, "SELECT ID, PS, Name, LastName, UK10 FROM RawStaffData ORDER BY ID"));
        }

        [Fact]
        public void FileLeagueWithoutCountLineCountsRecordsFromLines()
        {
            var sqlf = new SQLiteFrame(Path.Combine(folder, "League.sqlite"));

            // With no leading count line in the file, the importer must still find exactly two
            // records.
            ProcessEhm(sqlf, "RawPlayerData", "players.ehm", "playersFile", false, "Ann Lee", "Max Roy");

            Assert.Equal(new[] { "1|Ann", "2|Max" }, Query(sqlf, "SELECT ID, Name FROM RawPlayerData ORDER BY ID"));
        }

        [Fact]
        public void NonFileLeagueImportsPlayersStatsAndStaff()
        {
            var skills = "<td>SH</td><td>PL</td><td>ST</td><td>CH</td><td>PO</td><td>HI</td><td>SK</td><td>EN</td><td>PE</td><td>FA</td><td>LE</td><td>SR</td>";
            var playerHeader = "<td>{0}</td><td>Pos</td><td>Age</td><td>Country</td><td>Handed</td><td>Salary</td>" + skills + "<td>OFF</td><td>DEF</td><td>OVR</td>";
            // Twelve skill cells: eleven of 50 and a final 51.
            var ratings = "<td>50</td><td>50</td><td>50</td><td>50</td><td>50</td><td>50</td><td>50</td><td>50</td><td>50</td><td>50</td><td>50</td><td>51</td>";
            // The header's first cell carries the team name, here Boston, and an asterisk after a
            // name marks a rookie.
            WriteTable("players", "boston.html", "", string.Format(playerHeader, "Boston"),
                "<td>Ann Lee*</td><td>C</td><td>19</td><td>CAN</td><td>L</td><td>1</td>" + ratings + "<td>60</td><td>55</td><td>60</td>",
                "<td>Max Roy</td><td>G</td><td>30</td><td>SWE</td><td>L</td><td>2</td>" + ratings + "<td>70</td><td>65</td><td>70</td>");
            WriteTable("players", "toronto.html", "", string.Format(playerHeader, "Toronto"),
                "<td>Sean Hall</td><td>D</td><td>25</td><td>USA</td><td>R</td><td>3</td>" + ratings + "<td>65</td><td>60</td><td>65</td>");
            // The row for Nobody Here has no matching player; the JOIN below lists only the three
            // players.
            WriteTable("stats", "stats.html", " border=1",
                "<td>Name</td><td>Team</td><td>Pos</td><td>GP</td><td>G</td><td>A</td><td>Pts</td><td>+/-</td><td>SH%</td>",
                "<td>Ann Lee*</td><td>Boston</td><td>C</td><td>10</td><td>4</td><td>3</td><td>7</td><td>2</td><td>10.0</td>",
                "<td>Sean Hall</td><td>Toronto</td><td>D</td><td>12</td><td>1</td><td>5</td><td>6</td><td>-1</td><td>5.0</td>",
                "<td>Nobody Here</td><td>Toronto</td><td>C</td><td>1</td><td>0</td><td>0</td><td>0</td><td>0</td><td>0.0</td>");
            // A second, goalie-shaped table is appended after the closing html tag; Max Roy's
            // expected GA of 25 equals GAA 2.5 times GP 10.
            File.AppendAllText(Path.Combine(folder, "stats", "stats.html"),
                "<table border=1><tr><td>Name</td><td>Team</td><td>Pos</td><td>GP</td><td>Pts</td><td>W</td><td>GAA</td><td>Pct</td><td>SOL</td></tr>" +
                "<tr><td>Max Roy</td><td>Boston</td><td>G</td><td>10</td><td>0</td><td>6</td><td>2.5</td><td>.910</td><td>1</td></tr></table>");
            WriteTable("staff", "staff.html", "", "<td>Boston</td><td>Age</td><td>Position</td>",
                "<td>Pat Coach</td><td>50</td><td>Head Coach</td>");
            var sqlf = new SQLiteFrame(Path.Combine(folder, "League.sqlite"));

            // The private import takes the database and the root folder holding the players, stats
            // and staff subfolders.
            typeof(Import).GetMethod("ImportHTMLLeague", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(import, new object[] { sqlf, folder });

            // Ann's asterisk yields Rookie True and is gone from her stored name.
            Assert.Equal(new[] { "Ann Lee|Boston|True|100|100|100", "Max Roy|Boston|False|150|150|150", "Sean Hall|Toronto|False|125|125|125" },
                Query(sqlf, "SELECT Name, Team, Rookie, POT, CON, GRE FROM RawPlayerData ORDER BY Name"));
            Assert.Equal(new[] { "1", "2", "3" }, Query(sqlf, "SELECT ID FROM RawPlayerData ORDER BY ID"));
            Assert.Equal(new[] { "Ann Lee|10|4|2|0", "Max Roy|10|0|0|25", "Sean Hall|12|1|-1|0" },
                Query(sqlf, "SELECT p.Name, s.GP, s.G, s.\"+/-\", s.GA FROM RawStatsData s JOIN RawPlayerData p ON p.ID = s.ID ORDER BY p.Name"));
            // The staff table's first header cell, Boston, becomes each staff row's Team.
            Assert.Equal(new[] { "1|Pat Coach|Boston|Head Coach" }, Query(sqlf, "SELECT ID, Name, Team, Position FROM RawStaffData"));
        }

        /// <summary>
        /// Builds an EHM file from the import's own structure for one table, then runs the private
        /// processor on it.
        /// </summary>
        private void ProcessEhm(SQLiteFrame sqlf, string tableName, string fileName, string fileStructureName, bool countLine, params string[] names)
        {
            var fileStructure = (string[][,])typeof(Import).GetField(fileStructureName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(import);
            var lines = new List<string>();
            if (countLine)
                lines.Add(names.Length.ToString());
            for (int record = 1; record <= names.Length; record++)
            {
                foreach (var line in fileStructure)
                {
                    // The first cell of each structure line picks what is written: the full name,
                    // an empty line, or the record number repeated once per column, one fewer when
                    // the line starts with ID; record 2 on a three-column line gives "2 2 2".
                    if (line[0, 0] == "Name")
                        lines.Add(names[record - 1]);
                    else if (line[0, 0] == "Blankline")
                        lines.Add("");
                    else
                        lines.Add(String.Join(" ", Enumerable.Repeat(record.ToString(), line.GetLength(0) - (line[0, 0] == "ID" ? 1 : 0))));
                }
            }
            var filePath = Path.Combine(folder, fileName);
            File.WriteAllLines(filePath, lines);

            // The processor receives the same structure that shaped the file, so file and parser
            // agree line for line.
            typeof(Import).GetMethod("EHMFileProcessor", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(import, new object[] { sqlf, tableName, filePath, fileStructure });
        }

        private void WriteTable(string subFolder, string fileName, string tableAttributes, params string[] rows)
        {
            Directory.CreateDirectory(Path.Combine(folder, subFolder));
            // tableAttributes goes right after "<table", so a non-empty value needs its leading
            // space.
            File.WriteAllText(Path.Combine(folder, subFolder, fileName),
                $"<html><body><table{tableAttributes}>" + String.Concat(rows.Select(row => $"<tr>{row}</tr>")) + "</table></body></html>");
        }

        private static List<string> Query(SQLiteFrame sqlf, string sql)
        {
            var rows = new List<string>();
            using (var reader = new SQLiteCommand(sql, sqlf.GetConnection()).ExecuteReader())
            {
                while (reader.Read())
                    rows.Add(String.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetValue(i).ToString())));
            }
            return rows;
        }
    }
}

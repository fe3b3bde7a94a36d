/*
 * Imports a league's player, statistics and staff data into a new SQLite database, named from the
 * league-name box, through a Windows form. The import button asks for a folder. It then either
 * copies three whitespace-separated data files into the working directory and cuts them into
 * fixed-size line records laid out by the structure arrays, or reads HTML tables from players,
 * stats and staff subfolders and reshapes their columns before writing each row. Both paths build
 * table columns from a structure array, write rows inside one transaction per table, and advance
 * the shared progress bar. The constructor opens a static Serilog logger and FinishImport closes
 * it, while a static level switch is raised to Verbose on a caught error so detailed entries reach
 * the log file from then on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HtmlAgilityPack;
using MasonV;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Compact;
using SQLiteWrapper;

namespace FENSATIA
{
    public partial class Import : Form
    {
        /// <summary>
        /// Shared by every logging call. It starts at Information, and each catch block in the
        /// import raises it to Verbose, where it stays for the rest of the process because nothing
        /// here lowers it. ImportFileLeague also reads it to choose which success message to write.
        /// </summary>
        public static LoggingLevelSwitch LevelSwitch = new LoggingLevelSwitch(LogEventLevel.Information);

        /// <summary>
        /// Set by ImportLeagueFiles to the league-name text plus ".sqlite", a path relative to the
        /// working directory. If the placeholder was never cleared, the name becomes "Input League
        /// Name Here.sqlite".
        /// </summary>
        public string DatabaseFile { get; set; }

        // file structure arrays

        #region File Arrays

        private string[][,] playersFile = {
            new [,] {{"ID", "INTEGER", "PRIMARY KEY AUTOINCREMENT"}, {"SH", "TEXT", "DEFAULT '0'"}, {"PL", "TEXT", "DEFAULT '0'"}, {"ST", "TEXT", "DEFAULT '0'"}, {"CH", "TEXT", "DEFAULT '0'"}, {"PO", "TEXT", "DEFAULT '0'"}, {"HI", "TEXT", "DEFAULT '0'"}, {"SK", "TEXT", "DEFAULT '0'"}, {"EN", "TEXT", "DEFAULT '0'"}, {"PE", "TEXT", "DEFAULT '0'"}, {"FA", "TEXT", "DEFAULT '0'"}},
            new [,] {{"LE", "TEXT", "DEFAULT '0'"}, {"SR", "TEXT", "DEFAULT '0'"}, {"POT", "TEXT", "DEFAULT '0'"}, {"CON", "TEXT", "DEFAULT '0'"}, {"GRE", "TEXT", "DEFAULT '0'"}, {"FI", "TEXT", "DEFAULT '0'"}, {"Click", "TEXT", "DEFAULT '0'"}, {"Team", "TEXT", "DEFAULT '0'"}, {"Pos", "TEXT", "DEFAULT '0'"}, {"Country", "TEXT", "DEFAULT '0'"}, {"Handed", "TEXT", "DEFAULT '0'"}},
            new [,] { {"BirthYear","TEXT", "DEFAULT '0'" }, {"BirthDay","TEXT", "DEFAULT '0'" }, {"BirthMonth","TEXT", "DEFAULT '0'" }, {"Salary", "TEXT", "DEFAULT '0'"}, {"Years", "TEXT", "DEFAULT '0'"}, {"DraftYear", "TEXT", "DEFAULT '0'"}, {"DraftRound", "TEXT", "DEFAULT '0'"}, {"DraftTeam", "TEXT", "DEFAULT '0'"}, {"Rights", "TEXT", "DEFAULT '0'"}},
            new [,] { {"ThisWeekGP","TEXT", "DEFAULT '0'" }, {"TWG","TEXT", "DEFAULT '0'" }, {"TWA","TEXT", "DEFAULT '0'" }, {"TWGWG","TEXT", "DEFAULT '0'" }},
            new [,] { {"ThisMonthGP","TEXT", "DEFAULT '0'" }, {"TMG","TEXT", "DEFAULT '0'" }, {"TMA","TEXT", "DEFAULT '0'" }, {"TMGWG","TEXT", "DEFAULT '0'" }},
            new [,] { {"RecordG","TEXT", "DEFAULT '0'" }, { "RA","TEXT", "DEFAULT '0'" }, { "RP","TEXT", "DEFAULT '0'" }, { "NTC","TEXT", "DEFAULT '0'" }, { "TwoWay","TEXT", "DEFAULT '0'" }, { "ContractOptions","TEXT", "DEFAULT '0'" }},
            new [,] { {"Status","TEXT", "DEFAULT '0'" }, {"Rookie","TEXT", "DEFAULT '0'" }, {"ConsideringOffer","TEXT", "DEFAULT '0'" }, {"TeamOffering","TEXT", "DEFAULT '0'" }, {"OfferTime","TEXT", "DEFAULT '0'" }, {"Injury","TEXT", "DEFAULT '0'" }},
            new [,] { {"ScoutReport1","TEXT", "DEFAULT '0'" }, {"SR2", "TEXT", "DEFAULT '0'"}, {"SR3", "TEXT", "DEFAULT '0'"}, {"SR4", "TEXT", "DEFAULT '0'"}, {"SR5", "TEXT", "DEFAULT '0'"}, {"SR6", "TEXT", "DEFAULT '0'"}, {"SR7", "TEXT", "DEFAULT '0'"}, {"SR8", "TEXT", "DEFAULT '0'"}, {"SR9", "TEXT", "DEFAULT '0'"}, {"SR10", "TEXT", "DEFAULT '0'"}},
            new [,] { {"SR11","TEXT", "DEFAULT '0'" }, {"SR12", "TEXT", "DEFAULT '0'"}, {"SR13", "TEXT", "DEFAULT '0'"}, {"SR14", "TEXT", "DEFAULT '0'"}, {"SR15", "TEXT", "DEFAULT '0'"}, {"SR16", "TEXT", "DEFAULT '0'"}, {"SR17", "TEXT", "DEFAULT '0'"}, {"SR18", "TEXT", "DEFAULT '0'"}, {"SR19", "TEXT", "DEFAULT '0'"}, {"SR20", "TEXT", "DEFAULT '0'"}},
            new [,] { {"SR21","TEXT", "DEFAULT '0'" }, {"SR22", "TEXT", "DEFAULT '0'"}, {"SR23", "TEXT", "DEFAULT '0'"}, {"SR24", "TEXT", "DEFAULT '0'"}, {"SR25", "TEXT", "DEFAULT '0'"}, {"SR26", "TEXT", "DEFAULT '0'"}, {"SR27", "TEXT", "DEFAULT '0'"}, {"SR28", "TEXT", "DEFAULT '0'"}, {"SR29", "TEXT", "DEFAULT '0'"}, {"SR30", "TEXT", "DEFAULT '0'"}},
            new [,] { {"StreakG","TEXT", "DEFAULT '0'" }, {"SP","TEXT", "DEFAULT '0'" }, {"TotalGP","TEXT", "DEFAULT '0'" }, {"SuspendedGP","TEXT", "DEFAULT '0'" }, {"Training","TEXT", "DEFAULT '0'" }, {"Weight","TEXT", "DEFAULT '0'" }, {"Height","TEXT", "DEFAULT '0'" }, {"OrganizationalStatus","TEXT", "DEFAULT '0'" }},
            new [,] { {"BestStreakGP","TEXT", "DEFAULT '0'" }, {"BSGWG","TEXT", "DEFAULT '0'" }, {"BSA","TEXT", "DEFAULT '0'" }, {"BSP","TEXT", "DEFAULT '0'" }, {"BSG","TEXT", "DEFAULT '0'" }},
            new [,] { {"Blankline", "TEXT", "DEFAULT '0'"}},
            new [,] { {"Name", "TEXT", "DEFAULT '0'"}, {"LastName", "TEXT", "DEFAULT '0'"}},
            new [,] { {"Performance", "TEXT", "DEFAULT '0'"}},
            new [,] { {"Drafted", "TEXT", "DEFAULT '0'"}},
            new [,] { {"Ceilings", "TEXT", "DEFAULT '0'"}},
            new [,] { {"Version1", "TEXT", "DEFAULT '0'"}},
            new [,] { {"Version2", "TEXT", "DEFAULT '0'"}},
            new [,] { {"Attitude","TEXT", "DEFAULT '0'"}, {"APOS","TEXT", "DEFAULT 'None'"}, {"NHLRights","TEXT", "DEFAULT '0'"}, {"InjuryProneness","TEXT", "DEFAULT '0'"}, {"OVEDraft","TEXT", "DEFAULT '0'"}}
        };

        /// <summary>
        /// In each structure array, every inner [n,3] array is one line of a record. Its rows are
        /// the whitespace-separated values on that line in order, and its three columns give column
        /// name, SQL type and constraint. A staff record therefore spans 13 lines and a player
        /// record 20. Both open with an ID column, which EHMFileProcessor fills by prepending the
        /// record number.
        /// </summary>
        private string[][,] staffFile = {
            new [,] {{"ID", "INTEGER", "PRIMARY KEY AUTOINCREMENT"}, {"PS","TEXT", "DEFAULT '0'" }, {"DI","TEXT", "DEFAULT '0'" }, {"PR","TEXT", "DEFAULT '0'" }, {"EO","TEXT", "DEFAULT '0'" }},
            new [,] {{"ED","TEXT", "DEFAULT '0'" }, {"EG","TEXT", "DEFAULT '0'" }, {"HT","TEXT", "DEFAULT '0'" }, {"MP","TEXT", "DEFAULT '0'" }},
            new [,] { {"RE","TEXT", "DEFAULT '0'" }, {"Reliability","TEXT", "DEFAULT '0'" }, {"UK1","TEXT", "DEFAULT '0'" }, {"UK2","TEXT", "DEFAULT '0'" }},
            new [,] { {"Nationality","TEXT", "DEFAULT '0'" }, {"BirthYear","TEXT", "DEFAULT '0'" }, {"BirthMonth","TEXT", "DEFAULT '0'" }, {"BirthDay","TEXT", "DEFAULT '0'" }},
            new [,] { {"ScoutingTeam","TEXT", "DEFAULT '0'" }, {"Shortlist","TEXT", "DEFAULT '0'" }, {"ScoutingCountry","TEXT", "DEFAULT '0'" }},
            new [,] { {"Team","TEXT", "DEFAULT '0'"}, {"Salary","TEXT", "DEFAULT '0'" }, {"Position","TEXT", "DEFAULT '0'" }, {"PreferredPosition","TEXT", "DEFAULT '0'" }, {"UK3","TEXT", "DEFAULT '0'" }},
            new [,] { {"Wins","TEXT", "DEFAULT '0'" }, {"Loses","TEXT", "DEFAULT '0'" }, {"Ties","TEXT", "DEFAULT '0'" }},
            new [,] { {"Reputation","TEXT", "DEFAULT '0'" }, {"CupsWon","TEXT", "DEFAULT '0'" }, {"Years","TEXT", "DEFAULT '0'" }},
            new [,] { {"Name","TEXT", "DEFAULT '0'" }, {"LastName","TEXT", "DEFAULT '0'" }},
            new [,] { {"UK4","TEXT", "DEFAULT '0'" }},
            new [,] { {"Version","TEXT", "DEFAULT '0'" }, {"VersionDate","TEXT", "DEFAULT '0'" }},
            new [,] { {"UK5","TEXT", "DEFAULT '0'" }},
            new [,] { {"UK6","TEXT", "DEFAULT '0'" }, {"UK7","TEXT", "DEFAULT '0'" }, {"UK8","TEXT", "DEFAULT '0'" }, {"UK9","TEXT", "DEFAULT '0'" }, {"UK10","TEXT", "DEFAULT '0'" }}
        };

        /// <summary>
        /// A stat record spans 25 lines. Here the ID is the last value of the final line, so the
        /// file's own value becomes the primary key and no number is prepended.
        /// </summary>
        private string[][,] statFile = {
            // GP	G	A	PPG	SHG	GWG	HG	HT	IT	FO	FO-W	Shots	+/-	PIM	-	-	PP A	IT 5 GP ago	GA	SO	W	L	OTL	T	Giveaways	Takeaways	SB	Fights	W	Injured time	Injured	Morale
            new [,] { {"JR_GP","TEXT", "DEFAULT '0'" }, {"JR_G","TEXT", "DEFAULT '0'" }, {"JR_A","TEXT", "DEFAULT '0'" }, {"JR_PPG","TEXT", "DEFAULT '0'" }, {"JR_SHG","TEXT", "DEFAULT '0'" }, {"JR_GWG","TEXT", "DEFAULT '0'" }, },
            new [,] { {"JR_HG","TEXT", "DEFAULT '0'" }, {"JR_HT","TEXT", "DEFAULT '0'" }, {"JR_IT","TEXT", "DEFAULT '0'" }, {"JR_FO","TEXT", "DEFAULT '0'" }, {"JR_FO_W","TEXT", "DEFAULT '0'" }, {"JR_Shots","TEXT", "DEFAULT '0'" }, {"JR_+/-","TEXT", "DEFAULT '0'" }, {"JR_PIM","TEXT", "DEFAULT '0'" }, {"JR_UK1", "TEXT", "DEFAULT '0'"}, {"JR_Junior_team","TEXT", "DEFAULT '0'" }, {"JR_Playoff_Season_PP_A","TEXT", "DEFAULT '0'" }, {"JR_Last_Game_IT","TEXT", "DEFAULT '0'" } },
            new [,] { {"JR_GA","TEXT", "DEFAULT '0'" }, {"JR_SO","TEXT", "DEFAULT '0'" }, {"JR_W","TEXT", "DEFAULT '0'" }, {"JR_L","TEXT", "DEFAULT '0'" }, {"JR_OTL","TEXT", "DEFAULT '0'" }, {"JR_T","TEXT", "DEFAULT '0'" }, },
            new [,] { {"JR_Giveaways","TEXT", "DEFAULT '0'" }, {"JR_Takeaways","TEXT", "DEFAULT '0'" }, {"JR_SB","TEXT", "DEFAULT '0'" }, {"JR_Fights","TEXT", "DEFAULT '0'" }, {"JR_Fights_Won","TEXT", "DEFAULT '0'" }, },

            //regular season
            new [,] { {"GP","TEXT", "DEFAULT '0'" }, {"G","TEXT", "DEFAULT '0'" }, {"A","TEXT", "DEFAULT '0'" }, {"PPG","TEXT", "DEFAULT '0'" }, {"SHG","TEXT", "DEFAULT '0'" }, {"GWG","TEXT", "DEFAULT '0'" }},
            new [,] { {"HG","TEXT", "DEFAULT '0'" }, {"HT","TEXT", "DEFAULT '0'" }, {"IT","TEXT", "DEFAULT '0'" }, {"FO","TEXT", "DEFAULT '0'" }, {"FO_W","TEXT", "DEFAULT '0'" }, {"Shots","TEXT", "DEFAULT '0'" }, {"+/-","TEXT", "DEFAULT '0'" }, {"PIM","TEXT", "DEFAULT '0'" }, {"UK2", "TEXT", "DEFAULT '0'"}, {"UK3", "TEXT", "DEFAULT '0'"}, {"Player_Option","TEXT", "DEFAULT '0'" }, {"Team_Option", "TEXT", "DEFAULT '0'" }},
            new [,] { {"GA","TEXT", "DEFAULT '0'" }, {"SO","TEXT", "DEFAULT '0'" }, {"W","TEXT", "DEFAULT '0'" }, {"L","TEXT", "DEFAULT '0'" }, {"OTL","TEXT", "DEFAULT '0'" }, {"T","TEXT", "DEFAULT '0'" }, },
            new [,] { {"Giveaways","TEXT", "DEFAULT '0'" }, {"Takeaways","TEXT", "DEFAULT '0'" }, {"SB","TEXT", "DEFAULT '0'" }, {"Fights","TEXT", "DEFAULT '0'" }, {"Fights_Won","TEXT", "DEFAULT '0'" }},



            // Farm
            new [,] { {"Farm_GP","TEXT", "DEFAULT '0'" }, {"Farm_G","TEXT", "DEFAULT '0'" }, {"Farm_A","TEXT", "DEFAULT '0'" }, {"Farm_PPG","TEXT", "DEFAULT '0'" }, {"Farm_SHG","TEXT", "DEFAULT '0'" }, {"Farm_GWG","TEXT", "DEFAULT '0'" }},
            new [,] { {"Farm_HG","TEXT", "DEFAULT '0'" }, {"Farm_HT","TEXT", "DEFAULT '0'" }, {"Farm_IT","TEXT", "DEFAULT '0'" }, {"Farm_FO","TEXT", "DEFAULT '0'" }, {"Farm_FO_W","TEXT", "DEFAULT '0'" }, {"Farm_Shots","TEXT", "DEFAULT '0'" }, {"Farm_+/-","TEXT", "DEFAULT '0'" }, {"Farm_PIM","TEXT", "DEFAULT '0'" }, {"Farm_UK4", "TEXT", "DEFAULT '0'"}, {"Farm_UK5", "TEXT", "DEFAULT '0'"}, {"Farm_Season_PP_A","TEXT", "DEFAULT '0'" }, {"Farm_IT_5_GP_ago","TEXT", "DEFAULT '0'" }},
            new [,] { {"Farm_GA","TEXT", "DEFAULT '0'" }, {"Farm_SO","TEXT", "DEFAULT '0'" }, {"Farm_W","TEXT", "DEFAULT '0'" }, {"Farm_L","TEXT", "DEFAULT '0'" }, {"Farm_OTL","TEXT", "DEFAULT '0'" }, {"Farm_T","TEXT", "DEFAULT '0'" } },
            new [,] { {"Farm_Giveaways","TEXT", "DEFAULT '0'" }, {"Farm_Takeaways","TEXT", "DEFAULT '0'" }, {"Farm_SB","TEXT", "DEFAULT '0'" }, {"Farm_Fights","TEXT", "DEFAULT '0'" }, {"Farm_Fights_Won","TEXT", "DEFAULT '0'" }},

            // HotS NHL Careers
            new [,] { {"NHLC_GP","TEXT", "DEFAULT '0'" }, {"NHLC_G","TEXT", "DEFAULT '0'" }, {"NHLC_A","TEXT", "DEFAULT '0'" }, {"NHLC_PPG","TEXT", "DEFAULT '0'" }, {"NHLC_SHG","TEXT", "DEFAULT '0'" }, {"NHLC_GWG","TEXT", "DEFAULT '0'" }},
            new [,] { {"NHLC_HG","TEXT", "DEFAULT '0'" }, {"NHLC_HT","TEXT", "DEFAULT '0'" }, {"NHLC_IT","TEXT", "DEFAULT '0'" }, {"NHLC_FO","TEXT", "DEFAULT '0'" }, {"NHLC_FO_W","TEXT", "DEFAULT '0'" }, {"NHLC_Shots","TEXT", "DEFAULT '0'" }, {"NHLC_+/-","TEXT", "DEFAULT '0'" }, {"NHLC_PIM","TEXT", "DEFAULT '0'" }, {"NHLC_UK6", "TEXT", "DEFAULT '0'"}, {"NHLC_UK7", "TEXT", "DEFAULT '0'"}, {"NHLC_NHL_Season_SH_As","TEXT", "DEFAULT '0'" }, {"NHLC_IT_4_GP_ago","TEXT", "DEFAULT '0'" }},
            new [,] { {"NHLC_GA","TEXT", "DEFAULT '0'" }, {"NHLC_SO","TEXT", "DEFAULT '0'" }, {"NHLC_W","TEXT", "DEFAULT '0'" }, {"NHLC_L","TEXT", "DEFAULT '0'" }, {"NHLC_OTL","TEXT", "DEFAULT '0'" }, {"NHLC_T","TEXT", "DEFAULT '0'" }, },
            new [,] { {"NHLC_Giveaways","TEXT", "DEFAULT '0'" }, {"NHLC_Takeaways","TEXT", "DEFAULT '0'" }, {"NHLC_SB","TEXT", "DEFAULT '0'" }, {"NHLC_Fights","TEXT", "DEFAULT '0'" }, {"NHLC_Fights_Won","TEXT", "DEFAULT '0'" }},

            // Playoffs
            new [,] { {"Playoffs_GP","TEXT", "DEFAULT '0'" }, {"Playoffs_G","TEXT", "DEFAULT '0'" }, {"Playoffs_A","TEXT", "DEFAULT '0'" }, {"Playoffs_PPG","TEXT", "DEFAULT '0'" }, {"Playoffs_SHG","TEXT", "DEFAULT '0'" }, {"Playoffs_GWG","TEXT", "DEFAULT '0'" }},
            new [,] { {"Playoffs_HG","TEXT", "DEFAULT '0'" }, {"Playoffs_HT","TEXT", "DEFAULT '0'" }, {"Playoffs_IT","TEXT", "DEFAULT '0'" }, {"Playoffs_FO","TEXT", "DEFAULT '0'" }, {"Playoffs_FO_W","TEXT", "DEFAULT '0'" }, {"Playoffs_Shots","TEXT", "DEFAULT '0'" }, {"Playoffs_+/-","TEXT", "DEFAULT '0'" }, {"Playoffs_PIM","TEXT", "DEFAULT '0'" }, {"Playoffs_UK8", "TEXT", "DEFAULT '0'"}, {"Playoffs_UK9", "TEXT", "DEFAULT '0'"}, {"Playoff_Season_SH_As","TEXT", "DEFAULT '0'" }, {"Playoffs_IT_3_GP_ago","TEXT", "DEFAULT '0'" }},
            new [,] { {"Playoffs_GA","TEXT", "DEFAULT '0'" }, {"Playoffs_SO","TEXT", "DEFAULT '0'" }, {"Playoffs_W","TEXT", "DEFAULT '0'" }, {"Playoffs_L","TEXT", "DEFAULT '0'" }, {"Playoffs_OTL","TEXT", "DEFAULT '0'" }, {"Playoffs_T","TEXT", "DEFAULT '0'" }, },
            new [,] { {"Playoffs_Giveaways","TEXT", "DEFAULT '0'" }, {"Playoffs_Takeaways","TEXT", "DEFAULT '0'" }, {"Playoffs_SB","TEXT", "DEFAULT '0'" }, {"Playoffs_Fights","TEXT", "DEFAULT '0'" }, {"Playoffs_Fights_Won","TEXT", "DEFAULT '0'" }},

            // international
            new [,] { {"Int_GP","TEXT", "DEFAULT '0'" }, {"Int_G","TEXT", "DEFAULT '0'" }, {"Int_A","TEXT", "DEFAULT '0'" }, {"Int_PPG","TEXT", "DEFAULT '0'" }, {"Int_SHG","TEXT", "DEFAULT '0'" }, {"Int_GWG","TEXT", "DEFAULT '0'" }},
            new [,] { {"Int_HG","TEXT", "DEFAULT '0'" }, {"Int_HT","TEXT", "DEFAULT '0'" }, {"Int_IT","TEXT", "DEFAULT '0'" }, {"Int_FO","TEXT", "DEFAULT '0'" }, {"Int_FO_W","TEXT", "DEFAULT '0'" }, {"Int_Shots","TEXT", "DEFAULT '0'" }, {"Int_+/-","TEXT", "DEFAULT '0'" }, {"Int_PIM","TEXT", "DEFAULT '0'" }, {"Int_Qualifying_Offer", "TEXT", "DEFAULT '0'"}, {"Int_National_Team", "TEXT", "DEFAULT '0'"}, {"Int_UK10", "TEXT", "DEFAULT '0'"}, {"Int_IT_2_GP_ago","TEXT", "DEFAULT '0'" }},
            new [,] { {"Int_GA","TEXT", "DEFAULT '0'" }, {"Int_SO","TEXT", "DEFAULT '0'" }, {"Int_W","TEXT", "DEFAULT '0'" }, {"Int_L","TEXT", "DEFAULT '0'" }, {"Int_OTL","TEXT", "DEFAULT '0'" }, {"Int_T","TEXT", "DEFAULT '0'" }, },
            new [,] { {"Int_Giveaways","TEXT", "DEFAULT '0'" }, {"Int_Takeaways","TEXT", "DEFAULT '0'" }, {"Int_SB","TEXT", "DEFAULT '0'" }, {"Int_Fights","TEXT", "DEFAULT '0'" }, {"Int_Fights_Won","TEXT", "DEFAULT '0'" }},

            // injuries, etc
            new [,] { {"InjuryTime","TEXT", "DEFAULT '0'" }, {"Injured","TEXT", "DEFAULT '0'" }, {"Morale","TEXT", "DEFAULT '0'" }, { "UK11", "TEXT", "DEFAULT '0'"}, {"ID","INTEGER", "PRIMARY KEY" } }
        };

        #endregion


        #region FunctionClasses




        /// <summary>
        /// Reads the whole file into memory and closes the reader before parsing the text.
        /// Malformed JSON throws from JObject.Parse.
        /// </summary>
        public static JObject GetJsonObject(string filePath)
        {
            using (StreamReader r = new StreamReader(filePath))
            {
                string json = r.ReadToEnd();
                return JObject.Parse(json);
            }
        }

        /// <summary>
        /// Flattens one column of every group, in group order and then row order, into a single
        /// list. Index k in the name, type and default lists therefore refers to the same column.
        /// For playersFile, column 0 yields "ID", "SH", "PL"... and column 1 yields "INTEGER",
        /// "TEXT", "TEXT"... columnNum must be 0, 1 or 2.
        /// </summary>
        public List<string> GetColumnOfArray(string[][,] jaggedArray, int columnNum)
        {
            var list = new List<string>();

            foreach (var innerJaggedArray in jaggedArray)
            {
                // GetLength(0) is the row count of the group, which is how many values that file
                // line carries.
                for (int j = 0; j < innerJaggedArray.GetLength(0); j++)
                {
                    list.Add(innerJaggedArray[j, columnNum]);
                }
            }
            return list;
        }

        public int GetNumberOfAttributesInLineOfFile(string[][,] fileStructure, int lineOfFile)
        {
            return fileStructure.ElementAt(lineOfFile).GetLength(0);
        }

        /// <summary>
        /// Replaces the static Log.Logger with a compact-JSON file sink writing ImportLog.txt in
        /// the working directory. The sink accepts every level, so LevelSwitch alone filters
        /// events. The file is capped at 1073741824 bytes (1 GiB). A setup failure is shown to the
        /// user instead of thrown, and the assignment never happens, so the previous logger stays
        /// in place.
        /// </summary>
        public static void StartLogging()
        {
            try
            {
                Log.Logger = new LoggerConfiguration()
                    .MinimumLevel.ControlledBy(LevelSwitch)
                    .WriteTo.File(new CompactJsonFormatter(), "ImportLog.txt", restrictedToMinimumLevel: LogEventLevel.Verbose, fileSizeLimitBytes: 1073741824)
                    .CreateLogger();
                Log.Information("Serilog started.");
            }
            catch (Exception e)
            {
                MessageBox.Show($"There was an error loading the logger. Please notify the developer.\n{e}", "Critical Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Flushes buffered events and disposes the static logger. Later Log calls go to Serilog's
        /// silent default until StartLogging runs again.
        /// </summary>
        public static void FinishLogging()
        {
            Log.Information("CLosing and Flushing Logger.");
            Log.CloseAndFlush();
        }
        #endregion


        #region Event Handlers
        /// <summary>
        /// Clears the box on every click, so clicking it again after typing also erases the typed
        /// name.
        /// </summary>
        private void TxtLeagueName_Click(object sender, EventArgs e)
        {
            txtLeagueName.Text = "";
        }

        /// <summary>
        /// Shows the folder-layout instructions first, then runs the whole import synchronously on
        /// the UI thread, so the form handles no other input until ImportLeagueFiles returns.
        /// </summary>
        private void BtnImport_Click(object sender, EventArgs e)
        {
            MessageBox.Show($"You are about to be requested for the folder location. For EHM files select their parent directory.\nFor HTML files the expected folder structure is a single folder with three seperate folders; \n1. players\n2.stats\n3.staff\nCurrently only NHL files are supported."
                , $"File Pre-Upload Warning",
                MessageBoxButtons.OK);
            
            ImportLeagueFiles();
        }

        #endregion

        #region Import Logic
        /// <summary>
        /// Wraps the input string with the pad character on both sides.
        /// </summary>
        public string PadString(string input, string padCharacter)
        {
            // For example, PadString("Bob", "'''") gives "'''Bob'''".
            return padCharacter + input + padCharacter;
        }
        /// <summary>
        /// Copies files deposited in the export order to the same folder as the application.
        /// </summary>
        /// <param name="initialPaths">All file paths, including the file names.</param>
        /// <returns>Boolean value whether the copy was successful or not.</returns>
        private bool CopyFiles(string[] initialPaths)
        {
            // With an empty destination, Path.Combine returns the bare file name, so the copies
            // land in the current working directory, where ImportFileLeague then reads them.
            return CopyFiles(initialPaths, "");
        }

        /// <summary>
        /// Copies files deposited in the export order to the same folder as the application or specified folder.
        /// </summary>
        /// <param name="initialPaths">All file paths, including the file names.</param>
        /// <returns>Boolean value whether the copy was successful or not.</returns>
        private bool CopyFiles(string[] initialPaths, string destinationFolder)
        {
            // Any same-named file at the destination is overwritten. Only FileNotFoundException
            // becomes a false result; other IO or access exceptions leave this method.
            try
            {
                foreach (var filePath in initialPaths)
                {
                    File.Copy(filePath,
                        Path.Combine(
                            destinationFolder,
                            Path.GetFileName(filePath)),true);
                }
                return true;
            }
            catch (FileNotFoundException e)
            {
                // Files earlier in the array that were already copied stay in place when a later
                // one is missing.
                MessageBox.Show($"Error accessing files, double check that they exist.", e.Message, MessageBoxButtons.OK);
                Log.Write(LogEventLevel.Debug, e,"Copying Error.");
                return false;
            }
        }

        /// <summary>
        /// Builds a comma-separated value list, padding TEXT entries with three apostrophes on each
        /// side and writing the padded values back into input. With input ["7","Bob"] and types
        /// ["INTEGER","TEXT"], input becomes ["7","'''Bob'''"] and the result is "7,'''Bob'''".
        /// input needs at least as many entries as inputType, and inputType must be non-empty,
        /// because the trailing comma is removed unconditionally.
        /// </summary>
        public string QuoteTextTypeColumnData(List<string> input, List<string> inputType)
        {
            StringBuilder output = new StringBuilder();
            for (int i = 0; i < inputType.Count; i++)
            {
                if (inputType.ElementAt(i) == "TEXT")
                    input[i] = PadString(input.ElementAt(i), "'''");
                output.Append(input.ElementAt(i)).Append(",");
            }

            output.Remove(output.Length - 1, 1);
            return output.ToString();
        }

        /// <summary>
        /// Flushes the log, then closes the form with DialogResult Yes. Setting DialogResult before
        /// Close is what a ShowDialog caller reads back.
        /// </summary>
        private void FinishImport()
        {   FinishLogging();
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// Same shutdown as FinishImport but reports No, so a ShowDialog caller can tell an
        /// abandoned import from a finished one.
        /// </summary>
        private void CancelImport()
        {
            FinishLogging();
            DialogResult = DialogResult.No;
            Close();
        }

        /// <summary>
        /// Each new form replaces the static logger, so logging is live as soon as the form exists
        /// and ends when FinishImport or CancelImport runs.
        /// </summary>
        public Import()
        {
            InitializeComponent();
            StartLogging();
        }

        /// <summary>
        /// Imports Files into a Sqlte Database, also does processing for you.
        /// </summary>
        private void ImportLeagueFiles()
        {   
            Log.Write(LogEventLevel.Information, "Retreiving File Path from User.");
            string folder = FileManagement.GetFolderPathFromUser(null,"Select the Folder where you're files are located. \nNote: If they are in the default save location you may need to set the option to view hidden folders for your operating system.  ",false);
            // Assigned before the folder check, so DatabaseFile changes even when no folder is
            // chosen.
            DatabaseFile = txtLeagueName.Text + ".sqlite";
            

            // A null folder counts as the user backing out, and the name box is shown again so
            // they can retry.
            if (folder != null)
            {
                Log.Write(LogEventLevel.Information,"Creating League Database called {@DatabaseFileName}, and starting import.",DatabaseFile);
                // All tables for this league go through this one frame, built on the name set
                // above.
                SQLiteFrame currentSQLFrame = new SQLiteFrame(DatabaseFile);
                // In the designer, the progress bar sits at the same spot as the name box, so
                // hiding the box is what reveals the bar.
                txtLeagueName.Visible = false;
                
                // The radio buttons share one group, so at most one branch runs. Other is disabled
                // in the designer, so the third branch cannot be picked from the form as laid out.
                if (rdnFileLeague.Checked)
                    ImportFileLeague(currentSQLFrame,folder);
                else if (rdnNonFileLeague.Checked)
                    ImportHTMLLeague(currentSQLFrame,folder);
                else if (rdnOtherLeague.Checked)
                    ImportOtherLeagueDatabase(currentSQLFrame, folder);
            }
            else
            {
                Log.Write(LogEventLevel.Information, "File path was not provided.");
                txtLeagueName.Visible = true;
            }
        }

        /// <summary>
        /// Copies the three fixed-name files beside the application, then loads each into its own
        /// raw table. Paths are joined with "/", which Windows accepts. The form closes only on
        /// success. After a failed copy the form stays open and the name box stays hidden.
        /// </summary>
        private void ImportFileLeague(SQLiteFrame sqlf, string folder)
        {
            Log.Write(LogEventLevel.Information, "Attempting to copy EHM Files from {Folder}.", folder);
            string PlayersFile = $@"{folder}/players.ehm";
            string StatsFile = $@"{folder}/statistics.ehm";
            string StaffFile = $@"{folder}/staff.ehm";

            string[] leagueFiles = { PlayersFile, StatsFile, StaffFile };
            if (CopyFiles(leagueFiles))
            {
                // The message depends on the switch's current level. At Verbose it logs the three
                // structure arrays at Debug; at any other level except Information, nothing is
                // written here.
                if (LevelSwitch.MinimumLevel == LogEventLevel.Information)
                    Log.Information("Files successfully copied, processing of the files will now begin.");
                else if (LevelSwitch.MinimumLevel == LogEventLevel.Verbose)
                    Log.Debug("Files successfully copied, processing of the files will now begin. PlayersFile: {PlayerFile}" +
                              "StatFile: {StatFile}" +
                              "StaffFile: {StaffFile}"
                              , playersFile, statFile, staffFile);

                // ready to import to database
                PlayersFile = "players.ehm";
                // The names are reset to bare file names, so the reads below use the copies in the
                // working directory rather than the source folder.
                StatsFile = "statistics.ehm";
                StaffFile = "staff.ehm";

                // Each call creates and fills its own table before the next starts, with its own
                // transaction and progress run.
                EHMFileProcessor(sqlf, "RawPlayerData", PlayersFile, playersFile);
                EHMFileProcessor(sqlf, "RawStatData", StatsFile, statFile);
                EHMFileProcessor(sqlf, "RawStaffData", StaffFile, staffFile);

                MessageBox.Show("Importing to database complete. Adding additional useful tables.", "Files Imported", MessageBoxButtons.OK);
                FinishImport();
            }
            else
            {
                Log.Write(LogEventLevel.Information,"Copying failed, import will not continue.");
            }

        }

        /// <summary>
        /// Cuts the file into records of a fixed line count, one line per group of fileStructure,
        /// and inserts each record as one row. The table is created from the flattened name, type
        /// and default lists. Every record is added between one BeginTransaction and Commit on the
        /// frame's connection, and the progress bar advances once per record.
        /// </summary>
        private void EHMFileProcessor(SQLiteFrame sqlf, string tableName, string filepath, string[][,] fileStructure)
        {
             Log.Write(LogEventLevel.Information,"Creating Table: {TableName} ", tableName);
            List<string> columnNames = GetColumnOfArray(fileStructure, 0);
            List<string> columnTypes = GetColumnOfArray(fileStructure, 1);
            List<string> columnDefaults = GetColumnOfArray(fileStructure, 2);

            // GetLength(0) on a jagged array is its group count, which is the lines per record: 20
            // for playersFile, 13 for staffFile, 25 for statFile.
            int length = fileStructure.GetLength(0);

            sqlf.CreateTable(tableName, columnNames, columnTypes, columnDefaults);

            //Read Lines in file
            List<string> linesInFile = File.ReadAllLines(filepath).ToList();

            //parse first line to see if it's a number of lines
            int numOfRecords;
            // A first line holding only an integer is a record-count header and is removed.
            // Otherwise the count comes from integer division: a headerless player file of 205
            // lines gives 205 / 20 = 10 records, and the last 5 lines are ignored. An empty file
            // throws here because ElementAt(0) has nothing to read.
            if (!int.TryParse(linesInFile.ElementAt(0).Trim().Trim("\n".ToCharArray()), out numOfRecords))
            {
                numOfRecords = linesInFile.Count / length;
            }
            else
            {
                linesInFile.RemoveAt(0);
            }

            // Progress runs from zero to the record count, one PerformStep per record, matching
            // the designer's Step of 1.
            pgbImport.Maximum = numOfRecords;
            
            // One transaction spans every insert of this table and is committed only after the
            // loop. An exception escaping the loop leaves it uncommitted.
            var currentTransaction = sqlf.GetConnection().BeginTransaction();

            List<string> currentBatch = new List<string>();
            for (int i = 1; i <= numOfRecords; i++)
            {
                List<string> currentLines = linesInFile.GetRange(((i - 1) * length), length);

                //manage file IDs
                if (length == playersFile.Length || length == staffFile.Length)
                {
                    currentLines[0] = i.ToString() + " " + currentLines.ElementAt(0);
                }

                try
                {
                    Log.Write(LogEventLevel.Information,"Reading batch of the file and comitting to table.");
                    // A record that fails to convert or insert is logged, and the loop moves on to
                    // the next record.
                    currentBatch = BatchToList(fileStructure, currentLines);
                    sqlf.AddSQLRecord(tableName, columnNames, currentBatch);
                }
                catch (Exception e)
                {
                    // Raising the shared switch lets this Verbose entry, and every later one,
                    // reach the log file.
                    LevelSwitch.MinimumLevel = LogEventLevel.Verbose;
                    Log.Write(LogEventLevel.Verbose, "Error retreiving and saving data from file.\nError: {ErrorMessage}\nLines: {Line}, BatchNumber: {BatchNumber}\nFileStructure: {FileStructure}",new object[] { e.Message,currentLines,i,fileStructure });
                }
                pgbImport.PerformStep();
            }
            currentTransaction.Commit();
        }

        /// <summary>
        /// Turns one record's lines into a flat value list in the same order as the names from
        /// GetColumnOfArray. Each line is split on spaces with empty entries dropped, and only the
        /// first n tokens are kept, n being that line's group size. Surplus tokens are discarded,
        /// so a line "A B C" against the two-column name group keeps only "A" and "B".
        /// </summary>
        private List<string> BatchToList(string[][,] fileStructure, List<string> lines)
        {
            List<string> batch = new List<string>();

            int currentLineInBatch = 0;

            foreach (var singleFileStructureLine in fileStructure)
            {
                

                var playerLine = new List<string>();

                // currentLineInBatch advances in step with the foreach, so this count belongs to
                // singleFileStructureLine.
                var numberOfAttributesInLine = GetNumberOfAttributesInLineOfFile(fileStructure, currentLineInBatch);

                playerLine.AddRange(
                    lines.ElementAt(currentLineInBatch)
                        .Split(new string[] {" "},
                            StringSplitOptions.RemoveEmptyEntries)
                        .ToList()
                        );


                //There may be a blank line in the file so I hjave to account for that.
                if (playerLine.Count == 0)
                {
                    // An empty line still has to fill its single column (the Blankline group), so
                    // a placeholder token stands in for it.
                    playerLine.Add("Blankline");
                }
                
                try
                {
                    // Apostrophes are doubled for SQL, so O'Neil becomes O''Neil. If a line has
                    // fewer tokens than its group expects, ElementAt throws partway through. The
                    // tokens already added stay, so the batch then holds fewer values than there
                    // are column names.
                    for (int i = 0; i < numberOfAttributesInLine; i++)
                    {
                        //Replace apostrophes with the SQL escaped form
                        batch.Add(playerLine.ElementAt(i).Replace("'", "''"));
                    }
                }

                catch (Exception e)
                {
                    LevelSwitch.MinimumLevel = LogEventLevel.Verbose;
                    Log.Verbose(
                        "Error Processing File.\nError: {Error}\nExpected Number of Elements: {NumberOfElementsInRow}\nReceived Number of Elements: {NumberOfElementsReceived}\nLine Format {LineFormat}\nLine Given {LineGiven}"
                        , new object[]
                        {
                            e,
                            numberOfAttributesInLine,
                            playerLine.Count(),
                            singleFileStructureLine,
                            playerLine
                        });
                }
                // Advanced after the catch, so one short line does not shift later lines out of
                // step with their groups.
                currentLineInBatch++;

            }

            return batch;
        }

        /// <summary>
        /// Reads every file in the players, stats and staff subfolders, in that order, into three
        /// raw tables, then closes the form. Players come before stats because the stats step
        /// resolves each name through GetIDofPlayer. A missing subfolder throws from
        /// Directory.GetFiles, which is not caught here.
        /// </summary>
        private void ImportHTMLLeague(SQLiteFrame sqlf,string folder)
        {
            // The maximum is fixed at 90 and the bar steps once per HTML file across all three
            // folders. It reaches full exactly at 90 files and stays at full if there are more.
            pgbImport.Maximum = 90;
            Log.Write(LogEventLevel.Information,"Prossing Player HTMLFiles.");
            var playerListDirectory = Directory.GetFiles(Path.Combine(folder, "players"));
            readHTMLFiles(sqlf, "RawPlayerData", playerListDirectory, playersFile);
            Log.Write(LogEventLevel.Information,"Prossing Stats HTMLFiles.");
            var statListDirectory = Directory.GetFiles(Path.Combine(folder, "stats"));
            // The name must be exactly "RawStatsData", because readHTMLFiles keys its
            // stats-specific handling on that string.
            readHTMLFiles(sqlf, "RawStatsData", statListDirectory, statFile);
            Log.Write(LogEventLevel.Information, "Prossing Staff HTMLFiles.");
            var staffListDirectory = Directory.GetFiles(Path.Combine(folder, "staff"));
            readHTMLFiles(sqlf, "RawStaffData", staffListDirectory, staffFile);
            FinishImport();
        }
        /// <summary>
        /// Creates the table from fileStructure, then loads each HTML table into a DataTable whose
        /// columns are the first row's cell texts. It reshapes the columns by table kind and
        /// inserts every row under the DataTable's column names. All files share one transaction
        /// and one ID counter.
        /// </summary>
        public void readHTMLFiles(SQLiteFrame sqlf, string tableName, string[] fileList, string[][,] fileStructure)
        {
            List<string> columnNames = GetColumnOfArray(fileStructure, 0);
            List<string> columnTypes = GetColumnOfArray(fileStructure, 1);
            List<string> columnDefaults = GetColumnOfArray(fileStructure, 2);
            Log.Write(LogEventLevel.Information,"Creating Table: {Table}");
            try
            {
                // A creation error is logged and processing continues, so rows are still submitted
                // to whatever table the frame has under that name.
                sqlf.CreateTable(tableName, columnNames, columnTypes, columnDefaults);
            }
            catch (Exception e)
            {
                LevelSwitch.MinimumLevel = LogEventLevel.Verbose;
                Log.Verbose(
                    "Error Creating Table.\nTable:{Table}\nFileStructure: {fileStructure}\nFileList: {fileList}\nException: {Exception}"
                    , new object[] {tableName, fileStructure,fileList,e});
            }
            

                var currentTransaction = sqlf.GetConnection().BeginTransaction();

                // Assigned to player and staff rows in reading order across all files of this
                // call. If the first file holds 25 rows they get IDs 1 to 25, and the next file
                // starts at 26. A separate call, such as the staff one, starts again at 1.
                int PlayerIDTest = 1;

                foreach (var file in fileList)
                {
                    Log.Write(LogEventLevel.Information,"Processing {file}",file);
                    // Stats files are rewritten on disk before parsing. Per the log message, a '>'
                    // is added after a six-zero run that ends a line. Literal backslash-n and
                    // backslash-t text is removed; the patterns are verbatim strings, so real
                    // newlines and tabs are untouched. The source file is overwritten in place.
                    if (tableName == "RawStatsData")
                    {
                        Log.Write(LogEventLevel.Information,"Adding missing '>' to table to smooth processing.");
                        var text = File.ReadAllText(file);
                        var regex = new Regex(@"(000000)\r");
                        text = regex.Replace(text, "000000>\r");
                        text = text.Replace(@"\n", "");
                        text = text.Replace(@"\t", "");
                        File.WriteAllText(file, text);

                    }

                    var doc = new HtmlAgilityPack.HtmlDocument();
                    doc.Load(file);

                    // Counts matching tables within the current file. The stats branch uses it to
                    // tell the first table from the second.
                    var tableCounter = 0;
                    var xPath = string.Empty;

                    // Stats files are filtered to tables with border=1, while the other kinds take
                    // every table. HtmlAgilityPack's SelectNodes returns null when nothing
                    // matches, so each file needs at least one matching table or the foreach below
                    // throws.
                    if (tableName == "RawStatsData")
                    {
                        xPath = "//table[@border=1]";
                    }
                    else
                    {
                        xPath = "//table";
                    }

                   
                    foreach (var table in doc.DocumentNode.SelectNodes(xPath))
                    {
                        Log.Write(LogEventLevel.Information,"Processing New TableNode: {tableNodeTarget}",xPath);
                        
                            DataTable dataTable = new DataTable();
                            Log.Write(LogEventLevel.Information,"Parsing Table Column Names.");

                            List<string> tableNodeHeaders = new List<string>();
                            try
                            {
                                // Headers come from the first tr's td cells, with CRLF removed and
                                // whitespace trimmed. A header that cannot be added, such as a
                                // duplicate, becomes "SOL". A second such header fails again; the
                                // outer catch then logs it, and the remaining headers are skipped.
                                tableNodeHeaders = table.SelectNodes(".//tr").First().SelectNodes(".//td")
                                .Select(td => td.InnerText).ToList();

                                for (int i = 0; i < tableNodeHeaders.Count; i++)
                                {
                                    tableNodeHeaders[i] = tableNodeHeaders[i].Replace("\r\n","").Trim();

                                    try
                                    {
                                        dataTable.Columns.Add(tableNodeHeaders[i]);
                                    }
                                    catch
                                    {
                                        dataTable.Columns.Add("SOL");
                                    }
                                    
                                }
                            }
                            catch (Exception e)
                            {
                                LevelSwitch.MinimumLevel = LogEventLevel.Verbose;
                                Log.Verbose(
                                    "Error adding table columns.\nTable Headers: {tableNodeHeaders}\nException : {exception}",
                                    new object[] { tableNodeHeaders, e});
                            }


                            Log.Write(LogEventLevel.Information,"Collecting data.");

                            // Skip(1) drops the header row, and rows whose first cell is empty are
                            // skipped. A row with more cells than columns makes ItemArray throw,
                            // so that row is logged and left out.
                            foreach (var tr in table.SelectNodes(".//tr").Skip(1))
                            {
                                var dRow = dataTable.NewRow();
                                List<string> rowData = new List<string>();
                                try
                                {
                                    rowData = tr.SelectNodes(".//td").Select(td => td.InnerText).ToList();
                                    //For some reason when working with bigger files it's loading a random empty cell into the titles data. skipping that as it's not needed.
                                    if (rowData[0] != "")
                                    {
                                        dRow.ItemArray = rowData.ToArray();
                                        dataTable.Rows.Add(dRow);
                                    }
                                    else
                                        continue;

                                }
                                catch (Exception e)
                                {
                                    LevelSwitch.MinimumLevel = LogEventLevel.Verbose;
                                    Log.Verbose(
                                        "Error collecting data.\nRow Data : {rowData}\nException : {exception}",
                                        new object[] {rowData, e});
                                }


                            }

                            Log.Write(LogEventLevel.Information,"Massaging data.");
                            // The Team and ID columns are appended after the HTML columns, so the
                            // positions 6 to 20 used below still refer to the HTML's own column
                            // order.
                            if (tableName == "RawPlayerData")
                            {
                                Log.Write(LogEventLevel.Information,"Player Data Table:\nAdding Team Affiliation & PlayerID\nRemoving OFF & DEF ratings\nConverting and applying estimated hidden value to POT, CON, GRE\nDeleting Age for now, birthdays will come later. ");
                                dataTable.Columns.Add("Team");
                                for (int i = 0; i < dataTable.Rows.Count; i++)
                                {
                                    // Each row's Team is set from the first column object,
                                    // Columns[0], not from a cell of that row.
                                    dataTable.Rows[i]["Team"] = dataTable.Columns[0];
                                }

                                dataTable.Columns.Add("ID");
                                for (int i = 0; i < dataTable.Rows.Count; i++)
                                {
                                    dataTable.Rows[i]["ID"] = PlayerIDTest;
                                    PlayerIDTest++;
                                }

                                // Renaming by position depends on the HTML column order: index 0
                                // becomes Name, and 18 to 20 become POT, CON and GRE.
                                dataTable.Columns[0].ColumnName = "Name";
                                dataTable.Columns[18].ColumnName = "POT";
                                dataTable.Columns[19].ColumnName = "CON";
                                dataTable.Columns[20].ColumnName = "GRE";

                                for (int i = 0; i < dataTable.Rows.Count; i++)
                                {
                                    // One estimate is derived from GRE and written to all three
                                    // columns: GRE*15 minus the twelve cells at indexes 6 to 17,
                                    // divided by 3 and rounded. With GRE 60 and those cells
                                    // summing to 780, (900 - 780) / 3 = 40. Math.Round uses
                                    // banker's rounding, so 40.5 becomes 40. Every cell from 6 to
                                    // 20 must parse as a number, since no catch surrounds this
                                    // loop.
                                    double currentGRE =
                                        (int.Parse(dataTable.Rows[i][20].ToString()) * 15);
                                    int HiddenSkillNumber;
                                    for (HiddenSkillNumber = 6; HiddenSkillNumber <= 17; HiddenSkillNumber++)
                                    {
                                        currentGRE = currentGRE - double.Parse(dataTable.Rows[i][HiddenSkillNumber].ToString());
                                    }

                                    double roundedGRE = Math.Round((currentGRE / 3), 0);
                                    // The rounded double has no fraction, so its string parses as
                                    // an int.
                                    int appliableGRE = int.Parse(roundedGRE.ToString());
                                    dataTable.Rows[i]["POT"] = appliableGRE;
                                    dataTable.Rows[i]["CON"] = appliableGRE;
                                    dataTable.Rows[i]["GRE"] = appliableGRE;
                                }

                                dataTable.Columns.Add("Rookie");
                                for (int i = 0; i < dataTable.Rows.Count; i++)
                                {
                                    // A '*' anywhere in the name marks a rookie, and all asterisks
                                    // are removed from the stored name.
                                    if (dataTable.Rows[i]["Name"].ToString().IndexOf("*") >= 0)
                                    {
                                        dataTable.Rows[i]["Rookie"] = "True";
                                        dataTable.Rows[i]["Name"] = dataTable.Rows[i]["Name"].ToString().Replace("*", "");
                                    }
                                    else
                                    {
                                        dataTable.Rows[i]["Rookie"] = "False";
                                    }
                                }

                                // The HTML table must have an "Age" column, or Remove throws.
                                dataTable.Columns.Remove("Age");
                            }
                            else if (tableName == "RawStaffData")
                            {
                                // Staff tables get the same Team and ID columns as players,
                                // numbered from this call's counter. No ratings are recomputed.
                                Log.Write(LogEventLevel.Information,"Staff Data Table:\nAdding Team Affiliation & Staff ID, and Renaming Name Columns");
                                dataTable.Columns.Add("Team");
                                for (int i = 0; i < dataTable.Rows.Count; i++)
                                {
                                    dataTable.Rows[i]["Team"] = dataTable.Columns[0];
                                }

                                dataTable.Columns.Add("ID");
                                for (int i = 0; i < dataTable.Rows.Count; i++)
                                {
                                    dataTable.Rows[i]["ID"] = PlayerIDTest;
                                    PlayerIDTest++;
                                }

                                dataTable.Columns[0].ColumnName = "Name";
                                dataTable.Columns.Remove("Age");
                            }
                            else if (tableName == "RawStatsData")
                            {
                                Log.Write(LogEventLevel.Information,"Stats Data Table:\nRemoving calculated values; Pts/Pct, SH%. and SOLs for now. Also replacing name with PlayerID");
                                for (int i = 0; i < dataTable.Rows.Count; i++)
                                {
                                // Asterisks are stripped so the names passed to GetIDofPlayer
                                // below carry none, matching the player names stored without them.
                                if (dataTable.Rows[i]["Name"].ToString().IndexOf("*") >= 0)
                                    {
                                        dataTable.Rows[i]["Name"] = dataTable.Rows[i]["Name"].ToString().Replace("*", "");
                                    }
                                }
                                 
                                // The first bordered table drops Pos, Pts and SH%. The second
                                // drops Pos, Pts, Pct and SOL, and its GAA becomes a goals-against
                                // total. Any later table keeps its columns, and every named column
                                // must exist or Remove throws.
                                if (tableCounter == 0)
                                {
                                    dataTable.Columns.Remove("Pos");
                                    dataTable.Columns.Remove("Pts");
                                    dataTable.Columns.Remove("SH%");
                                }
                                else if (tableCounter == 1)
                                {
                                    dataTable.Columns.Remove("Pos");
                                    dataTable.Columns.Remove("Pts");
                                    dataTable.Columns.Remove("Pct");
                                    dataTable.Columns.Remove("SOL");

                                    for (int i = 0; i < dataTable.Rows.Count; i++)
                                    {
                                        string currentGaa = dataTable.Rows[i]["GAA"].ToString();
                                        string currentGp = dataTable.Rows[i]["GP"].ToString();
                                        string finalNumber;

                                        // GAA is multiplied by GP and rounded to two places, so GP
                                        // 10 and GAA 2.50 give 25, stored as "25". A GAA of
                                        // exactly "0" is stored as "0.00" without parsing.
                                        if (currentGaa == "0")
                                        {
                                            finalNumber = "0.00";

                                        }
                                        else
                                        {
                                            double currentGoalsAgainst = Math.Round((double.Parse(currentGp) * double.Parse(currentGaa)), 2);
                                            finalNumber = currentGoalsAgainst.ToString();
                                        }

                                        dataTable.Rows[i]["GAA"] = finalNumber;
                                    }

                                    dataTable.Columns["GAA"].ColumnName = "GA";
                                }

                                foreach (DataRow row in dataTable.Rows)
                                {
                                    // Column 0 is replaced with the value GetIDofPlayer returns
                                    // for the name, so keep the players-before-stats order in
                                    // ImportHTMLLeague.
                                    row[0] = sqlf.GetIDofPlayer(row[0].ToString());
                                }

                                // Rows whose lookup gave "0" are deleted. Deleting a row that was
                                // only added removes it from the collection at once, so the loop
                                // runs backwards to keep the remaining indexes valid.
                                for (int i = dataTable.Rows.Count - 1; i >= 0; i--)
                                {
                                    if (dataTable.Rows[i][0].ToString() == "0")
                                    {
                                        dataTable.Rows[i].Delete();
                                    }
                                }

                                // Column 0 now holds IDs and is renamed to match the ID primary
                                // key in statFile's last group. The Team column must exist here,
                                // since it is removed.
                                dataTable.Columns[0].ColumnName = "ID";
                                dataTable.Columns.Remove("Team");
                            }

                            //Once table is done processing 
                            Log.Write(LogEventLevel.Information,"Preparing to submit data.");
                            // Rows are submitted under the DataTable's own column names rather
                            // than those of fileStructure, so the renames above decide which table
                            // column receives each value.
                            var columns = new List<string>();
                            foreach (DataColumn column in dataTable.Columns)
                            {
                                columns.Add(column.ColumnName);
                            }

                            foreach (DataRow row in dataTable.Rows)
                            {
                                var data = new List<string>();
                                foreach (var item in row.ItemArray)
                                {
                                    data.Add(item.ToString());
                                }
                                try
                                {
                                    // A row that fails to insert is logged and skipped, and the
                                    // rest of the table is still submitted.
                                    sqlf.AddSQLRecord(tableName, columns, data);
                                }
                                catch (Exception)
                                {
                                    LevelSwitch.MinimumLevel = LogEventLevel.Verbose;
                                    Log.Verbose(
                                        "Error adding SQL Record:\nTable Name : {table}\nData Columns : {columns}\nData : {data}"
                                        , tableName, columns, data);
                                }
                            }

                            tableCounter++;
                    }



                    // The bar steps once per file, not per table or row.
                    pgbImport.PerformStep();
                }
                // This single commit covers every file of this table. An uncaught exception before
                // it leaves all rows from this call uncommitted.
                currentTransaction.Commit();

        }

        private void ImportOtherLeagueDatabase(SQLiteFrame sqlf, string folder)
        {

        }
        #endregion

      

        private void folderBrowserDialog1_HelpRequest(object sender, System.EventArgs e)
        {
        }
    }
}

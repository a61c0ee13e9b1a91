/*
 * Tests for the Frequency Manager tools: a menu that opens each tool, Export from a database to
 * CSV, Import from CSV into a database, and Converter from a memory XML file to CSV. Each database
 * is a temporary file built from FreqMgrSchema.sql plus the test's inserts, and Scalar reads
 * results back on a connection of its own. Start shows a tool, fills its two path boxes, clicks
 * start and returns the messages that the assertions compare. The expected CSV lines show the
 * column order, the quoting of text fields and the fixed values the tools write.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SDRSFreqMgrTools;
using Xunit;

namespace Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// The columns in the order that Export writes them and that Import and Converter lines
        /// follow. Bracketed names contain spaces.
        /// </summary>
        private const string Insert = "insert into Data (Frequency,Center,Description,Mode,Protocol,[Call Sign],Service,[Shift Enabled],Shift,[Filter Type],[Filter Bandwidth],[Filter Order],[Squelch Enabled],Squelch,[CW Shift],Notes,Date,Locked,Flagged) values ";
        /// <summary>
        /// The description holds a comma, so the CSV has to quote it. The date has a space between
        /// its date and time parts.
        /// </summary>
        private const string Row = "(145500000,145500000,'Calling, ch','NFM','','','Amateur',0,0,'Blackman-Harris',12500,400,1,50,600,'n','2013-01-05 10:20:30',0,1);";

        /// <summary>
        /// A Frequency Manager database made from the stand-in schema, then the given SQL.
        /// </summary>
        private static string FreqMgrDb(string sql)
        {
            var path = Path.GetTempFileName();
            // The schema and the test's SQL go in as one command text, so several statements run
            // on one connection.
            Scalar(path, File.ReadAllText("FreqMgrSchema.sql") + sql);
            return path;
        }

        private static long Scalar(string db, string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                // Gives column 0 of the first row as a long, which also serves to run inserts and
                // updates.
                return System.Convert.ToInt64(new SQLiteCommand(sql, conn).ExecuteScalar());
            }
        }

        /// <summary>
        /// Shows the tool, types the two paths into its text boxes and clicks its start button.
        /// </summary>
        private static List<string> Start(Form tool, string box, string path, string csv, params string[] answers)
        {
            // using disposes the tool after its single run.
            using (tool)
            {
                tool.Show();
                Ui.Type(tool, box, path);
                Ui.Type(tool, "csvFileTextBox", csv);
                return Ui.Run(() => Ui.Click(tool, "buttonStart"), answers);
            }
        }

        [Fact]
        public void MenuOpensEachTool()
        {
            var opened = new List<string>();
            // For each button, a callback notes the type of the newest open form and closes it. It
            // is set up before the click, and the names must come back in button order.
            Ui.Run(() =>
            {
                using (var menu = new SdrsFreqMgrTools())
                {
                    menu.Show();
                    foreach (var button in new[] { "buttonExport", "buttonImport", "buttonConvert" })
                    {
                        Ui.Later(200, () =>
                        {
                            var tool = Application.OpenForms.Cast<Form>().Last();
                            opened.Add(tool.GetType().Name);
                            tool.Close();
                        });
                        Ui.Click(menu, button);
                    }
                }
            });
            Assert.Equal(new[] { "Export", "Import", "Converter" }, opened);
        }

        [Fact]
        public void ExportWritesEachRowWithItsDateRewritten()
        {
            // The second row has an empty date and Locked set to 1.
            var db = FreqMgrDb(Insert + Row + Insert + "(162400000,162400000,'WX','NFM','','','Weather',0,0,'Blackman-Harris',12500,400,0,50,600,'','',1,0);");
            var csv = Path.GetTempFileName();

            var exported = new[]
                           {
                               "145500000,145500000,\"Calling, ch\",\"NFM\",\"\",\"\",\"Amateur\",0,0,\"Blackman-Harris\",12500,400,1,50,600,\"n\",\"2013-01-05T10:20:30\",0,1",
                               "162400000,162400000,\"WX\",\"NFM\",\"\",\"\",\"Weather\",0,0,\"Blackman-Harris\",12500,400,0,50,600,\"\",\"\",1,0"
                           };
            // The date's space becomes a T and an empty date stays empty. Text fields are quoted
            // and numbers are not.
            Assert.Empty(Start(new Export(), "dbFileTextBox", db, csv));
            Assert.Equal(exported, File.ReadAllLines(csv));

            // Nothing to export, or no Data table to read, leaves the file already there as it was.
            Assert.Equal(new[] { "The database has no frequencies to export" },
                Start(new Export(), "dbFileTextBox", FreqMgrDb(""), csv));
            // An empty temporary file has no Data table.
            Assert.StartsWith("The database could not be read: ",
                Start(new Export(), "dbFileTextBox", Path.GetTempFileName(), csv).Single());
            Assert.Equal(exported, File.ReadAllLines(csv));
        }

        [Fact]
        public void ImportFillsDataAndGroupsEachRowByService()
        {
            var db = FreqMgrDb(Insert + Row);
            var csv = Path.GetTempFileName();
            // Two rows share the service Air and one is Weather. Only the Weather row has a date.
            File.WriteAllLines(csv, new[]
                                    {
                                        "118300000,118300000,\"Tower\",\"AM\",\"\",\"\",\"Air\",0,0,\"Blackman-Harris\",10000,400,0,50,600,\"\",\"\",0,0",
                                        "121500000,121500000,\"Guard\",\"AM\",\"\",\"\",\"Air\",0,0,\"Blackman-Harris\",10000,400,0,50,600,\"\",\"\",0,0",
                                        "162400000,162400000,\"WX\",\"NFM\",\"\",\"\",\"Weather\",0,0,\"Blackman-Harris\",12500,400,0,50,600,\"\",\"2013-01-05T10:20:30\",1,0"
                                    });

            // Answered Yes, the import shows one message.
            Assert.Single(Start(new Import(), "dbFileTextBox", db, csv, "Yes"));
            // Three rows rather than four, so the existing row is not kept alongside the three
            // imported ones.
            Assert.Equal(3, Scalar(db, "select count(*) from Data"));
            // One group for each distinct service: Air and Weather.
            Assert.Equal(2, Scalar(db, "select count(*) from Groups"));
            // Both Air rows are linked to the Air group through GroupFreq.
            Assert.Equal(2, Scalar(db, "select count(*) from GroupFreq f join Groups g on g.Id = f.GroupId join Data d on d.Id = f.FreqId where g.Name = 'Air' and d.Mode = 'AM'"));
            // Each imported row has exactly one group link.
            Assert.Equal(3, Scalar(db, "select count(*) from GroupFreq"));
        }

        [Fact]
        public void ImportLeavesTheDatabaseAsItWasWhenRefusedOrAnsweredNo()
        {
            var csv = Path.GetTempFileName();
            File.WriteAllText(csv, "118300000,118300000,\"Tower\",\"AM\",\"\",\"\",\"Air\",0,0,\"Blackman-Harris\",10000,400,0,50,600,\"\",\"\",0,0");

            // With Rev set to 1, the import is refused before it asks anything, and the original
            // row stays.
            var version1 = FreqMgrDb(Insert + Row + "update Version set Rev = 1;");
            Assert.Equal(new[] { "The database is not at version 2." }, Start(new Import(), "dbFileTextBox", version1, csv, "Yes"));
            Assert.Equal(145500000, Scalar(version1, "select Frequency from Data"));

            var answeredNo = FreqMgrDb(Insert + Row);
            // Answered No, the database keeps its row and gains no groups.
            Assert.Single(Start(new Import(), "dbFileTextBox", answeredNo, csv, "No"));
            Assert.Equal(145500000, Scalar(answeredNo, "select Frequency from Data"));
            Assert.Equal(0, Scalar(answeredNo, "select count(*) from Groups"));
        }

        [Fact]
        public void ConvertWritesOneLineForEachMemoryEntry()
        {
            var xml = Path.GetTempFileName();
            // The first entry has a shift of 600000, the second a shift of 0.
            File.WriteAllText(xml, "<?xml version=\"1.0\"?><ArrayOfMemoryEntry>"
                + "<MemoryEntry><IsFavourite>true</IsFavourite><Name>Repeater</Name><GroupName>Amateur</GroupName><Frequency>145650000</Frequency><DetectorType>NFM</DetectorType><Shift>600000</Shift><FilterBandwidth>12500</FilterBandwidth></MemoryEntry>"
                + "<MemoryEntry><IsFavourite>false</IsFavourite><Name>Tower</Name><GroupName>Air</GroupName><Frequency>118300000</Frequency><DetectorType>AM</DetectorType><Shift>0</Shift><FilterBandwidth>10000</FilterBandwidth></MemoryEntry>"
                + "</ArrayOfMemoryEntry>");
            var csv = Path.GetTempFileName();
            // The CSV file is deleted first, so the first run has to create it.
            File.Delete(csv);

            Assert.Empty(Start(new Converter(), "xmlFileTextBox", xml, csv));
            // A second run replaces the file rather than adding to it.
            Assert.Empty(Start(new Converter(), "xmlFileTextBox", xml, csv));
            // Shift Enabled is 1 where Shift is not 0. Frequency is written twice, and the filter
            // type, filter order 400, squelch 50 and CW shift 600 are the same in both lines.
            Assert.Equal(new[]
                         {
                             "145650000,145650000,\"Repeater\",\"NFM\",\"\",\"\",\"Amateur\",1,600000,\"Blackman-Harris\",12500,400,0,50,600,\"\",\"\",0,0",
                             "118300000,118300000,\"Tower\",\"AM\",\"\",\"\",\"Air\",0,0,\"Blackman-Harris\",10000,400,0,50,600,\"\",\"\",0,0"
                         }, File.ReadAllLines(csv));

            // An empty XML path stops the run with this single message.
            Assert.Equal(new[] { "You must supply the XML filename and the csv filename" },
                Start(new Converter(), "xmlFileTextBox", "", csv));
        }
    }
}

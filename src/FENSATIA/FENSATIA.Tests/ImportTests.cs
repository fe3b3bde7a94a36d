using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace FENSATIA.Tests
{
    public class ImportTests : IDisposable
    {
        private readonly Import import = new Import();
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public void Dispose()
        {
            Import.FinishLogging();
            import.Dispose();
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
            Assert.Equal("'''Lee''',7", import.QuoteTextTypeColumnData(new List<string> { "Lee", "7" }, new List<string> { "TEXT", "INTEGER" }));
        }
    }
}

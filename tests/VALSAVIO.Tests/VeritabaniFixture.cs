using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace VALSAVIO.Tests
{
    /// <summary>
    /// Creates a fresh database valsavio_test from src/Veritabani on the MariaDB stand-in and signs in
    /// as the program's start does (App.config of the tests names that database).
    /// </summary>
    public class VeritabaniFixture
    {
        public VeritabaniFixture()
        {
            string kok = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(kok, "VALSAVIO.sln")))
                kok = Path.GetDirectoryName(kok);
            var p = Process.Start(new ProcessStartInfo("bash", "stubs/mariadb.sh --fresh valsavio_test") { WorkingDirectory = kok, UseShellExecute = false });
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            Assert.True(Program.OturumuAc());
        }
    }

    [CollectionDefinition("Veritabani")]
    public class VeritabaniKoleksiyonu : ICollectionFixture<VeritabaniFixture> { }
}

/*
 * Exercises the tool end to end inside fresh temporary folders. One test runs Main on a made-up
 * MCNP output file and stream files, then checks the task file it writes. Another checks the
 * argument-count validation, and a third checks that OrderedMassiveOfStream lists stream files in
 * the order their cells appear in the MCNP output. Folder names with a trailing separator, a space
 * or stream-like text check that paths are used exactly as given.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Create_input.Tests
{
    public class CreateInputTests
    {
        static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Builds a minimal stream file: two header lines, then an indented third line holding the
        /// space-separated spectrum values that the tests expect to reappear in the task file.
        /// </summary>
        static void WriteStream(string path, string spectrum)
        {
            File.WriteAllText(path, "head\nhead\n  " + spectrum + "\n");
        }

        [Theory]
        [InlineData("in")]
        [InlineData("in/")]
        [InlineData("Stream_ fidat.1")]
        public void MainWritesOneMaterialPerListedCellInOutputOrder(string inputFolder)
        {
            var root = NewFolder();
            var input = Path.Combine(root, inputFolder);
            var outFolder = Path.Combine(root, "out");
            Directory.CreateDirectory(input);
            Directory.CreateDirectory(outFolder);
            var mcnp = Path.Combine(root, "mcnp.o");
            // Only cells between the two marker lines count: 7 and 8 lie outside them and 5
            // repeats. Every line is padded with trailing spaces to sixty characters.
            File.WriteAllLines(mcnp, new[] { " cell  7", "c mat reaction rates", " cell  5", " cell  3", " cell  5", "c end mat reaction rates", " cell  8" }.Select(l => l.PadRight(60)));
            WriteStream(Path.Combine(input, "Stream_3.fidat"), "1.50000E+14 2.0E+13 3.0E+12");
            WriteStream(Path.Combine(input, "Stream_5.fidat"), "2.50000E+14 4.0E+13");
            WriteStream(Path.Combine(input, "Stream_7.fidat"), "1.00000E+14");
            WriteStream(Path.Combine(input, "Stream_9.fidat"), "1.00000E+14");

            // MultKoef is 2, so the expected Phi values are the first spectrum value doubled:
            // 2.5E+14 gives 5.00000E14 for cell 5, and 1.5E+14 gives 3.00000E14 for cell 3.
            var code = Program.Main(new[] { input, "task.txt", outFolder, "fidat", "phys", "save", "reactor", "2", mcnp, "init", "mcnp.o" });

            Assert.Equal(0, code);
            var task = File.ReadAllText(Path.Combine(outFolder, "task.txt"));
            Assert.StartsWith("\uFEFF#StartTask(Задача 1)\n", task);
            Assert.Contains("MCNPFilePath = \"" + Path.Combine(outFolder, "mcnp.o") + "\"\n", task);
            var sigmas = task.Split('\n').Where(l => l.StartsWith("SigmasPath")).ToArray();
            // Cell 5 comes before cell 3 because the order follows the MCNP output, and the
            // repeated cell 5 adds no second entry.
            Assert.Equal(new[] { "SigmasPath = \"" + Path.Combine(input, "Cell_5.dat") + "\"", "SigmasPath = \"" + Path.Combine(input, "Cell_3.dat") + "\"" }, sigmas);
            Assert.Contains("material = \"Материал_1\"\n{\nReactorPath = \"reactor\"\nPhi = \"5.00000E14;0\"\nphi = \"2.50000E+14;4.0E+13\"\n", task);
            Assert.Contains("material = \"Материал_2\"\n{\nReactorPath = \"reactor\"\nPhi = \"3.00000E14;0\"\nphi = \"1.50000E+14;2.0E+13;3.0E+12\"\n", task);
            Assert.EndsWith("#EndMaterials\n#EndTask\n\n\u001A\n", task);
            Assert.Equal(new[] { "task.txt" }, Directory.GetFiles(outFolder).Select(Path.GetFileName));
            Directory.Delete(root, true);
        }

        [Fact]
        public void MainWithOtherArgumentCountPrintsUsageAndFails()
        {
            Assert.NotEqual(0, Program.Main(new[] { "in" }));
        }

        [Theory]
        [InlineData("in")]
        [InlineData("Stream_ fidat.1")]
        public void LatticeCellsComeBackInOutputOrder(string inputFolder)
        {
            var root = NewFolder();
            var input = Path.Combine(root, inputFolder);
            Directory.CreateDirectory(input);
            var first = "101<102[ 0  0  0]<103<104<105";
            var second = "101<102[ 1  2  0]<103<104<105";
            var mcnp = Path.Combine(root, "mcnp.o");
            File.WriteAllLines(mcnp, new[] { "c mat reaction rates", " cell (" + first + ")  tally", " cell (" + second + ")  tally", " cell (" + first + ")  tally", "c end mat reaction rates" });
            // The files are created in reverse order, so the expected order can only come from the
            // MCNP output, where the repeated first cell is still listed once.
            WriteStream(Path.Combine(input, "Stream_" + second + ".fidat"), "1.00000E+14");
            WriteStream(Path.Combine(input, "Stream_" + first + ".fidat"), "1.00000E+14");

            var ordered = new OrderedMassiveOfStream(mcnp, input, "fidat", root);

            Assert.Equal(Path.Combine(input, "Stream_" + first + ".fidat") + "\n" + Path.Combine(input, "Stream_" + second + ".fidat") + "\n", ordered.StreamFilesFor293);
            Directory.Delete(root, true);
        }
    }
}

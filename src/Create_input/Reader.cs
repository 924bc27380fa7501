/*
 * Builds a task description text: a header, one material block per matched stream file, and
 * closing markers. It writes the text as UTF-8 to OutputPath/FileName. The static fields must be
 * set before CreateFile runs. OrderedMassiveOfStream supplies the ordered stream file paths. Those
 * paths pass through the scratch file "Done". All three scratch files are deleted at the end.
 */
using System;
using System.IO;
using System.Text;

namespace Create_input
{
    class Reader
    {
        public static string InputPath;
        public static string FileName;
        public static string OutputPath;
        public static string FileEnding;
        public static string PhysicsPath;
        public static string SaveResPath;
        public static string ReactorPath;
        public static string MultKoef;
        public static string Output;
        public static string InitValuesPath;
        public static string McnpName;
        public static string[] Info = new string[3];
        public static string[] InfoFile = new string[5];

        public static bool CreateFile()
        {
            // A fixed en-US culture makes the parsed and printed numbers use "." as the decimal
            // separator, whatever the machine's locale.
            var culture = new System.Globalization.CultureInfo("en-US");
            var result = "#StartTask(Задача 1)\n" +
                     "PhysicsPath = \"" + PhysicsPath + "\"\n" +
                     "MCNPFilePath = \"" + Path.Combine(OutputPath, McnpName) + "\"\n" +
                     "SaveResPath = \"" + SaveResPath + "\"\n" +
                     "Method = \"Ia\"\n" +
                     "Comment = \"\"\n" +
                     "#Materials\n";

            // Output is read as the report file, InputPath is searched for "*."+FileEnding, and
            // the scratch files land in OutputPath.
            var orderedMassiveOfStream = new OrderedMassiveOfStream(Output, InputPath, FileEnding, OutputPath);
            var fileStIn = Path.Combine(OutputPath, "Done");
            File.WriteAllText(fileStIn, orderedMassiveOfStream.StreamFilesFor293);
            var stIn = File.ReadAllLines(Path.Combine(OutputPath, "Done"));
            int numMat = 1;
            foreach (var path in stIn)
            {
                // Only the third line (index 2) of each stream file is used. A file with fewer
                // than three lines makes this indexing throw.
                var data = File.ReadAllLines(path, Encoding.UTF8)[2];
                data = data.Trim();
                data = data.Replace(' ', ';');
                var phi = "phi = \"" + data + "\"";
                // The first 11 characters are taken as the total flux. Example: "1.23456E+10"
                // times a MultKoef of "2" gives 2.46912E10, printed as "2.46912E10" because the
                // "E-00" format shows only a minus sign.
                data = data.Remove(11, data.Length - 11);
                var flux = Convert.ToDouble(data, culture);
                var multiplier = Convert.ToDouble(MultKoef, culture);
                flux = flux*multiplier;
                data = flux.ToString("#.00000E-00", culture);
                var totalPhi = "Phi = \"" + data + ";0\"";
                // The sigmas file sits beside the stream file. For example, "Stream_5.fidat" maps
                // to "Cell_5.dat".
                var sigmasPath = Path.Combine(Path.GetDirectoryName(path), Path.GetFileName(path).Replace("Stream", "Cell").Replace(" ", "_").Replace("fidat", "dat"));
                var matbody = ("material = \"Материал_" + numMat + "\"\n" + "{\n" +
                       "ReactorPath = \"" + ReactorPath + "\"\n" +
                       totalPhi + "\n" +
                       phi + "\n" +
                       "PhiFilePath = \"\"\n" +
                       "InitValuesPath = \"" + InitValuesPath + "\"\n" +
                       "SigmasPath = \"" + sigmasPath + "\"\n" +
                       "IntegralRelError = \"1e-05\"\n" +
                       "IntegralCount = \"1\"\n" +
                       "MaxDiffNormForPGuessing = \"0.0001\"\n" +
                       "P = \"35\"\n" +
                       "TimeSpan = \"0.0381944\"\n" +
                       "}\n\n\n");
                // Materials are numbered from 1 in the order of the matched paths.
                numMat++;
                result += matbody;
            }
            result += "#EndMaterials\n" +
                     "#EndTask\n" +
                     "\n" +
                     "\u001A";
            // Splitting on "\n" lets WriteAllLines rejoin the lines with the platform newline,
            // adding one after the final line as well.
            File.WriteAllLines(Path.Combine(OutputPath, FileName), result.Split('\n'), Encoding.UTF8);
            File.Delete(Path.Combine(OutputPath, "Done"));
            File.Delete(Path.Combine(OutputPath, "Output"));
            File.Delete(Path.Combine(OutputPath, "Cleaned"));
            // Returns true whenever it finishes. Any IO or parse failure surfaces as an exception
            // before the scratch files are deleted.
            return true;
        }
    }
}

/*
 * Matches per-cell stream files in a directory to the cell labels found between the "c mat
 * reaction rates" and "c end mat reaction rates" markers of a text report, and exposes the matched
 * file paths in the report's order. The constructor does all the work. It writes two scratch
 * files, "Output" and "Cleaned", into the result directory and reads them back as line lists. The
 * value is then read through StreamFilesFor293.
 */
using System;
using System.IO;

namespace Create_input
{
    public class OrderedMassiveOfStream
    {
        /// <summary>
        /// Newline-separated full paths of the matched stream files, ordered by first appearance of
        /// their cell in the report.
        /// </summary>
        public string StreamFilesFor293
        {
            get;
            private set;
        }

        public OrderedMassiveOfStream(string output293,string input293, string fileEnding, string result)
        {
            string[] outputFileLines = File.ReadAllLines(output293);
            string output = "";
            var outsideMat = true;
            var outputFile = Path.Combine(result, "Output");
            int reaction_cell = 0;
            foreach (var line in outputFileLines)
            {
                if (line.ToUpper().Contains("c mat reaction rates".ToUpper()))
                {
                    outsideMat = false;
                }
                if (line.ToUpper().Contains("c end mat reaction rates".ToUpper()))
                {
                    outsideMat = true;
                }
                // Both label forms take 36 characters starting at the marker, so at least 36
                // characters must follow it. A repeated label is added only once.
                if ((!outsideMat)&&(line.Contains("cell (")))
                {
                    reaction_cell = 0;
                    if (!output.Contains(line.Substring(line.IndexOf("cell (", StringComparison.Ordinal), 36)))
                    {
                        output += line.Substring(line.IndexOf("cell (", StringComparison.Ordinal), 36) + "\n";
                    }
                }

                // The last label form met decides how every file name is converted below: "cell ("
                // sets 0, "cell  " sets 1.
                if ((!outsideMat)&&(line.Contains("cell  ")))
                {
                    reaction_cell = 1;
                    if (!output.Contains(line.Substring(line.IndexOf("cell  ", StringComparison.Ordinal), 36))&&(!output.Contains(line.Substring(line.IndexOf("cell  ", StringComparison.Ordinal), 36).Trim()+"\n")))
                    {
                        output += line.Substring(line.IndexOf("cell  ", StringComparison.Ordinal), 36).Trim() + "\n";
                    }
                }
            }
            File.WriteAllText(outputFile, output);
            var files = Directory.GetFiles(input293, "*." + fileEnding);
            var result293 = "";
            var cleaned = Path.Combine(result, "Cleaned");
            foreach (var file in files)
            {
                if (reaction_cell == 0)
                {
                    // Example with fileEnding "fidat": "Stream_5.fidat" becomes "cell (5." and
                    // then "cell (5)".
                    result293 += Path.GetFileName(file).Replace("Stream_", "cell (").Replace(fileEnding, "").Replace(".", ")") + "\n";
                }
                else
                {
                    // Example: "Stream_5.fidat" becomes "cell  5" here, which matches the trimmed
                    // labels stored above.
                    result293 += Path.GetFileName(file).Replace("Stream_", "cell  ").Replace(fileEnding, "").Replace(".", "") + "\n";
                }
                
            }
            File.WriteAllText(cleaned, result293);
            var fileFromOutput = File.ReadAllLines(outputFile);
            var fileFromInputList = File.ReadAllLines(cleaned);
            var fileResult = "";
            foreach (var line in fileFromOutput)
            {
                // fileIndex stays aligned with files because "Cleaned" holds one line per file in
                // the same order.
                int fileIndex = 0;
                foreach (var cell in fileFromInputList)
                {
                    if ((line==cell)&&(!fileResult.Contains(line)))
                    {
                        fileResult += files[fileIndex] + "\n";
                    }
                    fileIndex++;
                }
            }
            StreamFilesFor293 = fileResult;
        }
    }
}

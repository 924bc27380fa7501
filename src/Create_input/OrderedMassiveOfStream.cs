using System;
using System.IO;
using System.Linq;

namespace Create_input
{
    public class OrderedMassiveOfStream
    {
        public string NumberOfMaterialsFor293
        {
            get;
            private set;
        }

        public OrderedMassiveOfStream(string output293,string input293, string fileEnding, string result)
        {
            string[] outputFileLines = File.ReadAllLines(output293);
            string output = "";
            var startMat = true;
            var reallyResult = Path.Combine(result, "Output");
            int reaction_cell = 0;
            foreach (var line in outputFileLines)
            {
                if (line.ToUpper().Contains("c mat reaction rates".ToUpper()))
                {
                    startMat = false;
                }
                if (line.ToUpper().Contains("c end mat reaction rates".ToUpper()))
                {
                    startMat = true;
                }
                if ((!startMat)&&(line.Contains("cell (")))
                {
                    reaction_cell = 0;
                    if (!output.Contains(line.Substring(line.IndexOf("cell (", StringComparison.Ordinal), 36)))
                    {
                        output += line.Substring(line.IndexOf("cell (", StringComparison.Ordinal), 36) + "\n";
                    }
                }

                if ((!startMat)&&(line.Contains("cell  ")))
                {
                    reaction_cell = 1;
                    if (!output.Contains(line.Substring(line.IndexOf("cell  ", StringComparison.Ordinal), 36))&&(!output.Contains(line.Substring(line.IndexOf("cell  ", StringComparison.Ordinal), 36).Trim()+"\n")))
                    {
                        output += line.Substring(line.IndexOf("cell  ", StringComparison.Ordinal), 36).Trim() + "\n";
                    }
                }
            }
            File.WriteAllText(reallyResult, output);
            var files = Directory.GetFiles(input293, "*." + fileEnding);
            var result293 = "";
            var cleaned = Path.Combine(result, "Cleaned");
            foreach (var file in files)
            {
                if (reaction_cell == 0)
                {
                    result293 += Path.GetFileName(file).Replace("Stream_", "cell (").Replace(fileEnding, "").Replace(".", ")") + "\n";
                }
                else
                {
                    result293 += Path.GetFileName(file).Replace("Stream_", "cell  ").Replace(fileEnding, "").Replace(".", "") + "\n";
                }
                
            }
            File.WriteAllText(cleaned, result293);
            var FileFormOutput = File.ReadAllLines(reallyResult);
            var FileFromInputList = File.ReadAllLines(cleaned);
            var fileResult = "";
            foreach (var line in FileFormOutput)
            {
                int mat = 0;
                foreach (var cell in FileFromInputList)
                {
                    if ((line==cell)&&(!fileResult.Contains(line)))
                    {
                        fileResult += files[mat] + "\n";
                    }
                    mat++;
                }
            }
            NumberOfMaterialsFor293 = fileResult;
        }
    }
}

/*
 * Reads and writes radar configuration text files in which lines starting with '#' are comments
 * and other lines are name=value pairs with two-character names and short values. SaveVarsToFile
 * writes the comment lines first, then one pair per entry of vars, matched by index with vals.
 * ReadVarsFromFile parses pairs back into parallel arrays and rejects the file when a TYPE comment
 * names a different radar type. Both methods report any problem in a message box and return false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{

    class RadarConfigFileIf
    {



        /// <summary>
        /// Saves a single dimension array with name/values to file
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="vars">array of variables, ie PI for periodinterval</param>
        /// <param name="vals">array of corresponding values for variables: 23567 microseconds</param>
        /// <returns></returns>
        public bool SaveVarsToFile(string filename, string[] commentlines, string[] vars, short[] vals)
        {
            // Declared outside the try so the finally block can close whatever was opened.
            StreamWriter sw = null;
            FileStream fs = null;
            try
            {
                fs = File.Open(filename, FileMode.Create);
                sw = new StreamWriter(fs);
                // The '#' prefix makes ReadVarsFromFile treat these lines as comments, where a
                // line containing TYPE and '=' is also checked.
                foreach (var comment in commentlines)
                {
                    string str = "#" + comment;
                    sw.WriteLine(str);
                }
                int i = 0;
                foreach (string s in vars)
                {
                    sw.Write(s);
                    sw.Write("=");
                    // vals must be at least as long as vars; otherwise indexing throws, the catch
                    // reports it as a creation error, and the file is left with only the lines
                    // written so far.
                    sw.WriteLine(vals[i++]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error in creating file:" + ex.Message, "Error in creating file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Closing the writer flushes its buffered text into the file.
                if (sw != null)
                    sw.Close();
                if (fs != null)
                    fs.Close();
            }
            // Returns true only when writing succeeded.
            return true;
        }

        /// <summary>
        /// Read values from config file
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="vars">array of variables, ie PI for periodinterval</param>
        /// <param name="vals">array of corresponding values for variables: 23567 microseconds</param>
        /// <returns></returns>
        public bool ReadVarsFromFile(string radarType, string filename, out string[] vars, out short[] vals)
        {
            StreamReader sr = null;
            FileStream fs = null;
            List<string> var_list = new List<string>();
            List<short> val_list = new List<short>();
            try
            {
                fs = File.OpenRead(filename);
                sr = new StreamReader(fs);

                string line;
                // Reading stops at the end of the file or at the first empty line, so any lines
                // after a blank line are ignored.
                for (line = sr.ReadLine(); !string.IsNullOrEmpty(line); line = sr.ReadLine())
                {
                    if (!line.StartsWith("#"))
                        if (line.Contains("="))
                        {
                            // Example: "PI=23567" gives "PI" and "23567". "PI = 5" gives a
                            // three-character name and is rejected, and a value outside -32768 to
                            // 32767 fails to parse.
                            string[] toks = line.Split(new string[] { "=" }, StringSplitOptions.None);
                            if (toks[0].Length != 2)
                            {
                                MessageBox.Show("File in incorrect format. Variables must be 2 characters. Offending line=" + line, "Error in parsing file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            var_list.Add(toks[0]);
                            short val;
                            if (short.TryParse(toks[1], out val))
                            {
                                val_list.Add(val);
                            }
                            else
                            {
                                MessageBox.Show("File in incorrect format. Lines with variables should be <2 char string variable>=<integer value> format. Could not convert '" + toks[1] + "' to integer", "Error in parsing file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("File in incorrect format. Comment lines must start with '#' or be <2 char string variable>=<integer value> format. Offending line=" + line, "Error in parsing file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    // Perform a check on the type against our machine
                    else if ((line.Contains("TYPE")) && (line.Contains("=")))
                    {
                        // The line must have at least radarType.Length characters after '='. A
                        // shorter line makes Substring throw, and the catch reports a reading
                        // error.
                        int lastindex = line.LastIndexOf('B');   // Our type is the last thing in the comment with a prefix of B
                        int equalindex = line.IndexOf('=');     // Get both indexes to be able to substring
                        string[] toks = new string[] { line.Substring(0, equalindex + 1), line.Substring(equalindex + 1, radarType.Length), line.Substring(lastindex + 1) }; // Split into "TYPE=", "XXXX", "BXX"
                        // Example: for the line "#TYPE=R1 B7" and the radar type "R1", the text
                        // after '=' cut to two characters is "R1", so the check passes.
                        if (!toks[1].Equals(radarType))
                        {
                            MessageBox.Show("File is not compatible with the radar! CFG Type: " + toks[1] + ", Radar Type: " + radarType, "Configuration file not compatible with Radar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error in reading file:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                vars = var_list.ToArray();
                vals = val_list.ToArray();
                return false;
            }
            finally
            {
                // Runs on every exit, including the returns inside the loop, so the out arrays
                // always hold what was parsed so far. After a bad value, vars holds one more entry
                // than vals.
                vars = var_list.ToArray();
                vals = val_list.ToArray();
                if (sr != null)
                    sr.Close();
                if (fs != null)
                    fs.Close();
            }
            return true;
        }
    }
}

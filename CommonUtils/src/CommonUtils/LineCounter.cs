/*
 * Counts text lines in source files under a folder and all its subfolders. CountLines first
 * gathers, for each listed extension pattern, the files whose extension equals it ignoring case,
 * then opens each file and counts its lines with ReadLine. No exception escapes: the method
 * returns the total it reached, or 0 if something outside the inner handlers fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Belvelio.SolviNix;

namespace CommonUtils
{
    public class LineCounter
    {
        /// <summary>
        /// Count the lines od code in the selceted scan folders (relevant for full scans and preview scans)
        /// </summary>
        /// <param name="SelectedFolder"></param>
        /// <returns></returns>
        public static int CountLines(string SelectedFolder)
        {
            try
            {
                List<string[]> files = new List<string[]>();
                int numberOfLines = 0;

                try
                {
                    string[] fileTypes = {"*.cs", "*.aspx", "*.ascx", "*.config",
                                          "*.java", "*.jsp",
									      "*.xaml",
                                          "*.js", "*.vbs",
                                          "*.cpp", "*.c", "*.cc", "*.cxx", "*.c++",
                                          "*.h", "*.hh", "*.hxx", "*.h++", "*.apex", "*.apexp", "*.cls", "*.trigger", "*.page", "*.component",
                                          "*.vb", "*.asp", "*.bas", "*.frm", "*.dsr", "*.ctl", "*.vbp", "*.inc",
                                          "*.php", "*.php3", "*.php4", "*.php5", "*.phtm", "*.phtml",
                                          "*.rb", "*.rhtml", "*.rxml", "*.rjs", "*.erb"};

                    //Directory is the folder from which you want to read files
                    foreach (string type in fileTypes)
                    {
                        // Each pattern is searched separately. Only files whose extension equals the
                        // pattern's extension are kept, so each file is counted once.
                        string[] temp = Directory.GetFiles(SelectedFolder, type, SearchOption.AllDirectories);
                        // The extension is the pattern minus its leading "*", e.g. "*.cs" gives
                        // ".cs", and the comparison below keeps only files with exactly that
                        // extension.
                        string ext = type.Substring(1);
                        List<string> matched = new List<string>();
                        foreach (string f in temp)
                            if (string.Equals(Path.GetExtension(f), ext, StringComparison.OrdinalIgnoreCase))
                                matched.Add(f);
                        files.Add(matched.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    // An error here, e.g. a missing folder or an unreadable subfolder, ends the
                    // search. Patterns already processed are still counted and the remaining ones
                    // are skipped.
                    CxLogger.LogError(ex);
                }

                try
                {
                    StreamReader sr = null;
                    foreach (string[] sourceDirectory in files)
                    {
                        foreach (string file in sourceDirectory)
                        {
                            // A file that cannot be opened or read is skipped, but lines counted
                            // from it before the error stay in the total.
                            try
                            {
                                sr = File.OpenText(file);
                                // Every line counts, empty ones included: "a\n\nb" gives 3 and an
                                // empty file gives 0.
                                while (sr.ReadLine() != null)
                                    numberOfLines++;
                            }
                            catch (Exception)
                            {
                            }
                            finally
                            {
                                if (sr != null)
                                    sr.Close();
                            }
                        }
                    }
                }
                catch
                {
                }

                return numberOfLines;

            }
            catch
            {
                return 0;
            }
        }
    }
}

/*
 * Moves source trees between disk and in-memory Sources objects, and finds mapping records by
 * source position. LoadFromDirectory walks one or more ';'-separated folders through
 * GetFilesFromFolder and reads each accepted file with FillSourceFile. It names each file by a
 * relative path with a leading backslash, sorts the list and sets a Source_Id, read from the hash
 * file if present or else computed by GetHashId. SaveToDirectory does the reverse: it writes each
 * file under the target folder, then the hash file, so loading that folder later gives back the
 * same Source_Id. SourceToDOMMappingActions keeps a flat array of SourceToDOMRecord entries and
 * looks up the record at, or nearest to, a file, line and column.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Belvelio.DataTypes;
using Belvelio.SolviNix;
using FileSystemUtils;
using CxGeneral;
using System.Runtime.CompilerServices;
using System.Linq;

namespace Belvelio.DataActions
{
    /// <summary>
    /// Stateless helpers for reading and writing Sources; the only shared values are the hash file
    /// name and the configured sources path below.
    /// </summary>
    public static class SourcesActions
    {
        /// <summary>
        /// Name of the file that SaveHashToFile writes into a saved folder and LoadHashFromFile
        /// reads back to recover the Source_Id.
        /// </summary>
        private const string HashFileName = "CxSourceHash._cx_";

        /// <summary>
        /// Read once, when the type is first used, from the SOURCE_PATH configuration key;
        /// LoadFromDirectory uses it to exempt files under this path from the length limit.
        /// </summary>
        private static readonly string SOURCES_PATH = CxConfiguration.GetValue("SOURCE_PATH");

        /// <summary>
        /// Returns true when the folder already exists, because nothing is written then. Returns
        /// false when Source_Id is null or empty. Otherwise it creates the folder, writes every
        /// file that stays inside it, saves the hash file and returns true, even if some single
        /// files failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SaveToDirectory(Sources pSources, string pFolderName)
        {
            bool res = false;
            try
            {
                CxLogger.LogDebugMessage("SourcesActions.SaveToDirectory.Entrance", pSources, pFolderName);
                if (Directory.Exists(pFolderName))
                {
                    //Source Folder is Already Exist
                    return true;
                }

                if (!String.IsNullOrEmpty(pSources.Source_Id))
                {
                    const int TRIES = 3;
                    // Up to three attempts to create the folder, with a 100 ms pause after each
                    // failure; the third failure is rethrown and then wrapped by the outer catch.
                    for (int i = 0; i < TRIES; i++)
                    {
                        try
                        {
                            // Removes a folder that has appeared since the check above, so the
                            // files are written into a newly created folder.
                            if (Directory.Exists(pFolderName))
                            {
                                Directory.Delete(pFolderName, true);
                                System.Threading.Thread.Sleep(100);
                            }
                            FileUtils.CreateDirectory(pFolderName);
                            break;
                        }
                        catch
                        {
                            System.Threading.Thread.Sleep(100);
                            if ((i + 1) == TRIES)
                            {
                                throw;
                            }
                        }
                    }
                    for (int j = 0; j < pSources.File_Array.Length; j++)
                    {
                        try
                        {
                            // Plain concatenation, not Path.Combine, so this relies on File_Name
                            // starting with a separator, as LoadFromDirectory produces (for
                            // example "\proj\a.cs").
                            string filePath = pFolderName + pSources.File_Array[j].File_Name;
                            // File names holding ".." segments or full paths can resolve outside
                            // pFolderName; such files are logged and skipped.
                            if (!IsWithinFolder(pFolderName, filePath))
                            {
                                CxLogger.LogError("The file " + pSources.File_Array[j].File_Name + " is outside of the target folder and was not written");
                                continue;
                            }
                            string directoryName = Path.GetDirectoryName(filePath);
                            if (!Directory.Exists(directoryName))
                            {
                                FileUtils.CreateDirectory(directoryName);
                                System.Threading.Thread.Sleep(100);
                            }
                            using (StreamWriter sw = new StreamWriter(filePath, false, CxUtil.GetEncoding(pSources.EncodingValue)))
                            {
                                sw.Write(pSources.File_Array[j].File_Content);
                                sw.Close();
                            }
                        }
                        catch (Exception e)
                        {
                            // An error on one file is logged and the loop goes on with the next,
                            // so the call can still report success with some files missing.
                            CxLogger.LogError(e);
                        }
                    }
                    // Written last, so that LoadFromDirectory on this folder reuses the given
                    // Source_Id instead of computing a new one.
                    SaveHashToFile(pFolderName, pSources.Source_Id);
                    //Source code was saved successfully.
                    res = true;
                }
            }
            catch (Exception ex)
            {
                //log ex
                CxLogger.LogError(ex);
                //throw custom exception
                throw new Exception("SourcesActions.SaveToDirectory", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("SourcesActions.SaveToDirectory.Exit", res);
            }
            return res;
        }

        /// <summary>
        /// Resolves both paths to full form, so ".." segments are applied before comparing. A
        /// separator is added to the base so that "C:\src" does not match "C:\src2\a.cs", while
        /// "C:\src\a.cs" starts with "C:\src\" and matches. The comparison ignores case.
        /// </summary>
        private static bool IsWithinFolder(string pFolderName, string filePath)
        {
            string baseFolder = Path.GetFullPath(pFolderName).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase);
        }

        //Save the Hash to File
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SaveHashToFile(string pFolderName, string hash)
        {
            try
            {
                string fileName = Path.Combine(pFolderName, HashFileName);
                // An existing hash file is left unchanged, so the first Source_Id written to a
                // folder is kept.
                if (!File.Exists(fileName))
                {
                    using (StreamWriter sw = new StreamWriter(fileName))
                    {
                        sw.WriteLine(hash);
                        sw.Close();
                    }
                }
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
            }
        }

        //Load the Hash From File
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string LoadHashFromFile(string pFolderName)
        {
            // Read errors and a missing file both give an empty string, which makes
            // LoadFromDirectory compute the hash instead.
            string res = String.Empty;
            try
            {
                string fileName = Path.Combine(pFolderName, HashFileName);
                if (File.Exists(fileName))
                {
                    using (StreamReader sr = new StreamReader(fileName))
                    {
                        // Only the first line is used, matching the single WriteLine in
                        // SaveHashToFile; an empty file makes ReadLine return null.
                        res = sr.ReadLine();
                        sr.Close();
                    }
                }
            }
            catch (Exception e)
            {
                res = String.Empty;
                CxLogger.LogError(e);
            }

            return res;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] GetFileNames(Sources pSources)
        {
            string[] res = new string[0];
            try
            {
                CxLogger.LogDebugMessage("SourcesActions.GetFileNames.Entrance", pSources);

                // Names are returned in File_Array order; a null File_Array throws and is wrapped
                // in the outer catch.
                res = new string[pSources.File_Array.Length];
                for (int i = 0; i < pSources.File_Array.Length; i++)
                {
                    res[i] = pSources.File_Array[i].File_Name;
                }
            }
            catch (Exception ex)
            {
                //log ex
                CxLogger.LogError(ex);
                //throw custom exception
                throw new Exception("SourcesActions.GetFileNames", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("SourcesActions.GetFileNames.Exit", res.Length);
            }
            return res;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Sources LoadFromDirectory(string pFolderName, Encoding encoding, int destPathLimit)
        {
            // Loads every file with a known extension, named relative to the parent of each
            // folder.
            return LoadFromDirectory(pFolderName, null, false, encoding, destPathLimit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Sources LoadFromDirectory(string pFolderName, bool internalsOnly, Encoding encoding, int destPathLimit)
        {
            // Same as above, but internalsOnly chooses names relative to each folder itself.
            return LoadFromDirectory(pFolderName, null, internalsOnly, encoding, destPathLimit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Sources LoadFromDirectory(string pFolderName, string[] selectedFiles, bool internalsOnly, Encoding encoding, int destPathLimit)
        {
            Sources res = new Sources();
            // Stored as a code page string, which SaveToDirectory turns back into an encoding with
            // CxUtil.GetEncoding.
            res.EncodingValue = encoding.CodePage.ToString();

            try
            {
                CxLogger.LogDebugMessage("SourcesActions.LoadFromDirectory.Entrance", pFolderName);
                const int MAX_PATH_LENGTH = 247;

                res.Directory_Path = string.Empty;

                // Several source folders can be given in one string, separated by ';', and their
                // files are merged into one list.
                string[] folders = pFolderName.Split(';');
                IList<SourceFile> fileList = new List<SourceFile>();
                foreach (string fold in folders)
                {
                    string folderFullPath = Path.GetFullPath(fold);
                    ArrayList files = GetFilesFromFolder(folderFullPath);
                    foreach (string curFileName in files)
                    {
                        try
                        {
                            // Estimates the final length as the path relative to fold plus
                            // destPathLimit. Example: fold "C:\a" (4 characters), a 200-character
                            // file path and destPathLimit 51 give 247, so the file is skipped
                            // unless it lies under SOURCES_PATH and pFolderName does not end with
                            // "_". It is logged only when strictly over 247.
                            if ((curFileName.Length - fold.Length + destPathLimit >= MAX_PATH_LENGTH) &&
                                 (!curFileName.StartsWith(SOURCES_PATH, StringComparison.CurrentCultureIgnoreCase) || pFolderName.EndsWith("_")))
                            {
                                if (curFileName.Length - fold.Length + destPathLimit > MAX_PATH_LENGTH)
                                {
                                    CxLogger.LogError("The file " + curFileName + " was tested");
                                }
                                continue; // skip the file if exceed length limit
                            }
                            if (File.Exists(curFileName))
                            {
                                if (selectedFiles != null)
                                { //filter out non-selected files
                                    // Counts the selected entries that are a case-insensitive
                                    // suffix of the path; zero means the file was not selected.
                                    int n = selectedFiles.Where(s => curFileName.ToLower().EndsWith(s.ToLower())).Count();
                                    if (n == 0)
                                    {
                                        continue; //this file is not selected; skip it
                                    }
                                }

                                SourceFile sourceFile = FillSourceFile(curFileName, encoding);

                                // The parent of the folder, so names that are not internalsOnly
                                // keep the folder's own name. Example: folder "C:\src\proj" and
                                // file "C:\src\proj\a.cs" give "\proj\a.cs"; with internalsOnly
                                // the name is "\a.cs".
                                var rootFolder = Path.GetDirectoryName(folderFullPath.TrimStart('\\', '/'));
                                //When zipping internal files during build - group:
                                if (internalsOnly)
                                {
                                    sourceFile.File_Name = curFileName.Replace(folderFullPath, "");
                                }
                                else
                                {
                                    sourceFile.File_Name = curFileName.Replace(rootFolder, "");
                                }

                                // Trimming and then adding one backslash leaves every name with
                                // exactly one leading "\", which SaveToDirectory relies on when it
                                // concatenates paths.
                                sourceFile.File_Name = sourceFile.File_Name.TrimStart('\\', '/');
                                if (!sourceFile.File_Name.StartsWith("\\"))
                                {
                                    sourceFile.File_Name = "\\" + sourceFile.File_Name; //start with "\"
                                }

                                fileList.Add(sourceFile);
                            }
                            else if (curFileName.Length - fold.Length + destPathLimit > MAX_PATH_LENGTH)
                            {
                                CxLogger.LogError("The file " + curFileName + " was tested");
                            }
                        }
                        catch (Exception ex)
                        {
                            // We cannot access the file for some reason.
                            CxLogger.LogError(ex);
                        }
                    }
                }
                // SourceFileComparer sets the order, so the array and the hash computed from it
                // follow that order rather than the disk order.
                var sortedFileList = fileList.OrderBy(file => file, new SourceFileComparer());

                res.File_Array = new SourceFile[fileList.Count]; // allocate memory
                int fileNum = 0;
                foreach (SourceFile file in sortedFileList) 
                {
                    res.File_Array[fileNum] = file;
                    fileNum++;
                }

                // The hash file is looked up under the whole pFolderName string; if it is missing
                // or empty, the id is computed from the loaded contents.
                res.Source_Id = LoadHashFromFile(pFolderName);
                if (string.IsNullOrEmpty(res.Source_Id))
                {
                    res.Source_Id = GetHashId(res);
                }

            }
            catch (Exception ex)
            {
                // Access error / file not found etc.
                // log ex
                CxLogger.LogError(ex);
                //throw custom exception
                throw new Exception("Cannot access the Source code", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("SourcesActions.LoadFromDirectory.Exit", res);
            }

            return res;
        }

        //Get Hash Id from the Whole Source
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHashId(Sources pSources)
        {
            // Builds "count_contentHash_nameHash". The file count is padded to 10 digits and each
            // hash to 12. With no files the result is "0000000000_000000000000_000000000000". A
            // negative hash keeps its sign inside the padding, for example "-123" becomes
            // "00000000-123".
            int i = 0;
            string hashData = String.Empty;
            string hashName = string.Empty;
            foreach (var file in pSources.File_Array)
            {
                // Each file's hash string is appended in array order, and the joined strings are
                // hashed again below, so reordering files changes the id.
                hashData += GetHash(file.File_Content);
                hashName += GetHash(file.File_Name);
                i++;
            }
            return i.ToString().PadLeft(10, '0') + "_" + GetHash(hashData).ToString().PadLeft(12, '0') + "_" + GetHash(hashName).ToString().PadLeft(12, '0');
        }

        //Get Hash from Data
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetHash(string data)
        {
            int multiplier = 63689;
            int hash = 0;
            for (int i = 0; i < data.Length; i++)
            {
                // Arithmetic is unchecked, so hash and multiplier wrap on overflow and the result can be
                // negative. Example: "a" gives 0 * 63689 + 97 = 97. An empty string gives "0".
                hash = hash * multiplier + data[i];
                // The multiplier changes with each character, so each position is weighted
                // differently and the same characters in another order usually give another hash.
                multiplier = multiplier * 378551;
            }
            return hash.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ArrayList GetFilesFromFolder(string pFolderName)
        {
            // Depth-first: a folder's own matching files come before those of its subfolders. A
            // failure at any depth is wrapped at every level on the way back up.
            ArrayList fileNames = new ArrayList();
            try
            {
                CxLogger.LogDebugMessage("SourcesActions.GetFilesFromFolder.Entrance", pFolderName);
                // Refreshes the extension settings before filtering; this runs again on every
                // recursive call.
                ExtensionsConfiguration.UpdateConfiguration(false);

                // Collect the files with a known extension, then recurse into subfolders
                foreach (string fileName in Directory.GetFiles(pFolderName))
                {
                    if (FilesExtensions.isKnownExtension(Path.GetExtension(fileName)))
                    {
                        fileNames.Add(fileName);
                    }
                }
                foreach (string subFolderName in Directory.GetDirectories(pFolderName))
                {
                    fileNames.AddRange(GetFilesFromFolder(subFolderName));
                }
            }
            catch (Exception ex)
            {
                // log ex
                CxLogger.LogError(ex);
                //throw custom exception
                throw new Exception("SourcesActions.GetFilesFromFolder", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("SourcesActions.GetFilesFromFolder.Exit", fileNames.Count);
            }

            return fileNames;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<SourceFileInfo> GetFilesData(string pFolderName, Encoding encoding, string rootFolder)
        {
            List<SourceFileInfo> fileNames = new List<SourceFileInfo>();
            try
            {
                CxLogger.LogDebugMessage("SourcesActions.GetFilesFromFolder.Entrance", pFolderName);
                ExtensionsConfiguration.UpdateConfiguration(false);

                // Collect the files with a known extension, then recurse into subfolders
                foreach (string fileName in Directory.GetFiles(pFolderName))
                {
                    if (FilesExtensions.isKnownExtension(Path.GetExtension(fileName)))
                    {
                        var info = new FileInfo(fileName);
                        SourceFile sourceFile = FillSourceFile(fileName, encoding);

                        // Rounds up to whole kilobytes: 1 byte gives 1 KB, 1025 bytes give 2 KB
                        // and an empty file gives 0 KB; "N0" adds culture group separators, as in
                        // "1,234 KB".
                        long length = Convert.ToInt64(Math.Ceiling((double)(info.Length) / 1024)); // in KB
                        string size = length.ToString("N0") + " KB";
                        // Replace removes every occurrence of rootFolder in the path. The checksum
                        // is taken from the decoded and sanitized content, not from the raw bytes,
                        // so it depends on the encoding passed in.
                        var sourceFileInfo = new SourceFileInfo
                        {
                            PathAndName = fileName.Replace(rootFolder, ""),
                            DateModified = info.LastWriteTime,
                            Size = size,
                            CheckSum = HashingTools.GetMD5Hash(sourceFile.File_Content),
                        };
                        fileNames.Add(sourceFileInfo);
                    }
                }
                foreach (string subFolderName in Directory.GetDirectories(pFolderName))
                {
                    // Passes the same rootFolder down, so every level strips the same prefix.
                    fileNames.AddRange(GetFilesData(subFolderName, encoding, rootFolder));
                }
            }
            catch (Exception ex)
            {
                // log ex
                CxLogger.LogError(ex);
                //throw custom exception
                throw new Exception("SourcesActions.GetFilesFromFolder", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("SourcesActions.GetFilesFromFolder.Exit", fileNames.Count);
            }

            return fileNames;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SourceFile FillSourceFile(string pFileName, Encoding encoding)
        {
            SourceFile pSourceFile = new SourceFile();
            try
            {
                pSourceFile.File_Name = pFileName;
                if (File.Exists(pSourceFile.File_Name))
                {
                    using (StreamReader sr = new StreamReader(pSourceFile.File_Name, encoding))
                    {
                        // The text is decoded with the given encoding and then passed through
                        // CxUtil.sanitizeXmlSpecialCharsString, so File_Content can differ from
                        // the bytes on disk.
                        pSourceFile.File_Content = CxUtil.sanitizeXmlSpecialCharsString(sr.ReadToEnd());
                        sr.Close();
                    }
                }
                else
                {
                    pSourceFile.File_Name = String.Empty;
                    pSourceFile.File_Content = string.Empty;
                }
            }
            catch (Exception ex)
            {
                //log ex
                CxLogger.LogError(ex);
                //throw custom exception
                throw new Exception("SourcesActions.FillSourceFile", ex);
            }
            return pSourceFile;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LoadFromDirectory(string path, string fileToRetrive, Encoding encode)
        {
            Sources res = new Sources();
            res.EncodingValue = encode.CodePage.ToString();
            if ((path + fileToRetrive).ToLower() == new Uri(path + fileToRetrive).LocalPath.ToLower())
            {
                var f = FillSourceFile(path + fileToRetrive, encode);
                return f.File_Content;
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Operations on the SourceToDOMRecord_Array of a SourceToDOMMapping; nothing is kept outside
    /// the mapping object passed in.
    /// </summary>
    public static class SourceToDOMMappingActions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SourceToDOMRecord AddToCache(SourceToDOMMapping pSourceToDOMMapping, string fn, int ln, int col, int len, string fulln, string shortn, string methn, int nId)
        {
            SourceToDOMRecord rec = new SourceToDOMRecord(fn, ln, col, len, fulln, shortn, methn, nId);
            if (pSourceToDOMMapping.SourceToDOMRecord_Array == null)
            {
                pSourceToDOMMapping.SourceToDOMRecord_Array = new SourceToDOMRecord[1];
            }
            else
            {
                var temp = (SourceToDOMRecord[])pSourceToDOMMapping.SourceToDOMRecord_Array.Clone();
                pSourceToDOMMapping.SourceToDOMRecord_Array = new SourceToDOMRecord[temp.Length + 1];
                Array.Copy(temp, pSourceToDOMMapping.SourceToDOMRecord_Array, temp.Length);
            }
            pSourceToDOMMapping.SourceToDOMRecord_Array[pSourceToDOMMapping.SourceToDOMRecord_Array.Length - 1] = rec;
            return rec;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SourceToDOMMapping AddToCache(SourceToDOMMapping pSourceToDOMMapping, List<SourceToDOMRecord> list)
        {
            pSourceToDOMMapping.SourceToDOMRecord_Array = new SourceToDOMRecord[list.Count];
            int cnt = 0;
            foreach (SourceToDOMRecord rec in list)
            {
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt] = new SourceToDOMRecord();
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].Column = rec.Column;
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].Crud = rec.Crud;
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].File_Name = rec.File_Name;
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].Full_Name = rec.Full_Name;
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].IsPublic = rec.IsPublic;
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].Length = rec.Length;
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].Line = rec.Line;
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].Method_Name = rec.Method_Name;
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].Node_Id = rec.Node_Id;
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].OwningTeamId = rec.OwningTeamId;
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].OwningTeamName = rec.OwningTeamName;
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].OwningUser = rec.OwningUser;
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].Short_Name = rec.Short_Name;
                pSourceToDOMMapping.SourceToDOMRecord_Array[cnt].Status = rec.Status;
                cnt++;
            }

            return pSourceToDOMMapping;
        }

        

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SourceToDOMRecord FindGraphFromSourcePosition(
            SourceToDOMMapping pSourceToDOMMapping, string selectedFileName,
            int selectedLine, int selectedCol)
        {
            List<SourceToDOMRecord> lines = new List<SourceToDOMRecord>();
            SourceToDOMRecord res;
            foreach (SourceToDOMRecord rec in pSourceToDOMMapping.SourceToDOMRecord_Array)
            {
                if (rec.File_Name.EndsWith(selectedFileName) && rec.Line == selectedLine)
                {
                    //Find declaration line
                    if (selectedCol >= rec.Column && selectedCol < rec.Column + rec.Length)
                    {   //the selected symbol only should match the column of declaration
                        return rec;
                    }
                    lines.Add(rec);
                }
            }

            res = null;
            //Match the column name of query or find the nearest match column.
            if (lines.Count > 0)
            {
                int minDist = Int32.MaxValue;
                foreach (SourceToDOMRecord line in lines)
                {
                    // Strict less-than keeps the earliest record on ties: with a selected column
                    // of 10, records at columns 4 and 16 are both 6 away, and the one at column 4,
                    // met first, is returned.
                    if (Math.Abs(line.Column - selectedCol) < minDist)
                    {
                        res = line;
                        minDist = Math.Abs(line.Column - selectedCol);
                    }
                }
            }

            return res;
        }
    }
}

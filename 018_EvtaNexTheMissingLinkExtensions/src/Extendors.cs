/*
 * Splits command-line arguments into quote-aware tokens and reads a named value from them. Also
 * creates uniquely named temporary directories and trims or recases strings. For imports,
 * GetFilesPaths fills blank folder locations with the company folder and resolves each path
 * against it, ValidateDirectories and ValidateCompanyFolders check that those folders exist, and
 * GetFiles collects the source-folder files matching the main file's pattern and those of all its
 * related files. Most of the folder and file methods log their start, and log any exception before
 * rethrowing it unchanged. The class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

using EvtaNex.Attributes;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.Exceptions;
using EvtaNex.TheMissingLink.InterFaces;
using EvtaNex.TheMissingLink.Models;

using EvtaNex.Common.Descriptor;

namespace EvtaNex.TheMissingLink.Extensions
{
    /// <summary>
    /// This is a class that calls extensions.
    /// </summary>
    public static class Extendors
    {
        /// <summary>
        /// This is the extension for the C# console method
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static IEnumerable<string> CommandPromptToEnumberable(this string[] args)
        {
            // Splits the arguments on spaces that lie outside double quotes, then strips the
            // quotes, so a quoted value that the shell split apart becomes one token again.
            // Example: the arguments /f:"C:\My and Dir" join to /f:"C:\My Dir", which has no space
            // outside quotes and so stays one part. Its matches /f: and "C:\My Dir" are trimmed
            // and joined into /f:C:\My Dir.
            string logString;
            string convertedString, trimChar;
            var result = new List<string>();
            string[] stringLineParts;
            SeriLogLogging.WriteLine(string.Format("Args Count- {0}" , args.Count()));
            convertedString = string.Join( " ".ToString(), args);
            // With no quote anywhere, nothing needs rejoining and the input array itself is
            // returned. An empty args array also ends here because its joined string is empty, so
            // the last-character check below never indexes an empty string.
            if (convertedString.IndexOf('"') == -1) return args;
            // A trailing quote is added when the joined text does not end in one and holds an odd
            // number of quotes. This closes an opening quote left unclosed at the end, such as
            // /f:"C:\My Dir, so the split below can pair the quotes.
            if (convertedString[convertedString.Length - 1]!='"' && convertedString.Count(c => c == '"') % 2 != 0)
            {
                trimChar = '"'.ToString();
                // TrimEnd runs first so that the added quote sits right after the last visible
                // character rather than after trailing whitespace.
                convertedString = string.Concat(convertedString.TrimEnd(), trimChar);
            }
            logString = "converted string: " + convertedString;
            SeriLogLogging.WriteLine(logString);
            // The split matches a space only when the text before it and the text after it each
            // hold an even number of quotes, which means the space is outside every quoted run. A
            // space inside quotes fails both lookarounds and is kept. For example, a "b c" d
            // splits into a, "b c" and d.
            stringLineParts = Regex.Split(convertedString, "(?<=^[^\"]*(?:\"[^\"]*\"[^\"]*)*) (?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
            // Two adjacent spaces outside quotes yield an empty part, which is skipped here.
            foreach (var line in stringLineParts.Where(r => !String.IsNullOrEmpty(r)))
            {
                // Each match is either a whole quoted run, quotes included, or a run of characters
                // that are neither quotes nor whitespace. Whitespace outside quotes, such as a
                // tab, is therefore dropped.
                var matches = Regex.Matches(line, @"(""[^""]*""|[^""\s]+)");
                var list = new List<string>();
                foreach (Match match in matches)
                {
                    if (match.Success)
                    {
                        // Trimming removes the surrounding quotes and edge whitespace; spaces
                        // inside the quoted value are kept.
                        list.Add(match.Value.Trim(' ', '\t', '\n', '\v', '\f', '\r', '"'));
                    }
                }
                // The pieces are concatenated without separators, so a prefix and its quoted
                // value, such as /f: and C:\My Dir, form a single token.
                result.Add(String.Join(string.Empty, list));
            }
            return result;
        }

        /// <summary>
        /// Returns the rest of the first normalized argument that starts with parm. The argument's
        /// prefix is upper-cased and then compared with the trimmed parm as given, so /F: matches
        /// /f:C:\Temp and yields C:\Temp. A null or empty parm, null args or empty args throw
        /// before any search. When nothing matches, a KeyNotFoundException lists every normalized
        /// argument.
        /// </summary>
        public static string ConsoleGetArgsParm(this string[] args, string parm)
        {
            if (string.IsNullOrEmpty(parm))
                throw new ArgumentNullException(nameof(parm));

            if (args == null)
                throw new ArgumentNullException(nameof(args));

            if (args.Length == 0)
                throw new ArgumentOutOfRangeException(nameof(args));

            parm = parm.Trim();

            // Normalizing first lets a quoted value that the shell spread over several arguments
            // be found as one item.
            args = args.CommandPromptToEnumberable().ToArray();
            foreach (string item in args)
            {
                // The length check keeps Substring from throwing on arguments shorter than parm.
                if (item.Length >= parm.Length && item.Substring(0, parm.Length).ToUpper().Trim() == parm)
                    return item.Substring(parm.Length, item.ToString().Trim().Length - parm.Length);
            }
            throw new KeyNotFoundException("parm " + parm + " not found in args\r\n" + string.Join("\r\n\t", args));
        }

        /// <summary>
        /// Make a unique temp dir.
        /// </summary>
        /// <returns>Returns the directory name.</returns>
        /// <exception cref="Exception"></exception>
        [ExtendedDebugAttribute(true, false)]
        private static string MakeTempDir(string folderLocation)
        {
            // A GUID name is drawn, and redrawn while a directory of that name already exists
            // under folderLocation. After 500 redraws the method throws; otherwise it creates the
            // directory.
            string temporaryFile = Guid.NewGuid().ToString();

            int cnt = 0;
            while (System.IO.Directory.Exists(Path.Combine(folderLocation, temporaryFile)) && cnt < 500)
            {
                cnt += 1;
                temporaryFile = Guid.NewGuid().ToString();
            }
            if (cnt >= 500)
            {
                // Path.Combine with one argument returns folderLocation itself, so the message
                // names the parent folder, not a candidate name.
                throw new Exception(string.Format(Service.Descriptor.Messages.ExceptionTempFileCreateParm1, Path.Combine(folderLocation)));

            }
            Directory.CreateDirectory(Path.Combine(folderLocation, temporaryFile));
            // The result is the full path of the new directory, or null if it is not found right
            // after creation.
            return System.IO.Directory.Exists(Path.Combine(folderLocation, temporaryFile)) ? Path.Combine(folderLocation, temporaryFile) : null;
        }
        /// <summary>
        /// Creates temp directory in the IFolder location
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        /// <exception cref="NullReferenceException"></exception>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        /// <exception cref="System.ArgumentNullException"></exception>
        [ExtendedDebugAttribute(true, false)]
        public static string MakeTempDir(this EvtaNex.InterFaces.IFolder folder)
        {
            // Creates the directory under folder.Location through the private overload and returns
            // its full path. A failure there is logged and rethrown unchanged. A null folder
            // throws on reading Location before the try block, so that failure is not logged here.
            string ret = string.Empty;

            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType));

            SeriLogLogging.WriteLine("Folder: " + folder.Location);

            try
            {
                ret = MakeTempDir(folder.Location);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "MakeTempDir");
                throw;
            }
            return ret;
        }
        /// <summary>
        /// Creates temp directory in the IFolder location
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        /// <exception cref="NullReferenceException"></exception>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        /// <exception cref="System.ArgumentNullException"></exception>
        [ExtendedDebugAttribute(true, false)]
        public static string MakeTempDir(this IFolder folder)
        {
            // Does the same for the other IFolder type. Because the call sits inside two try
            // blocks, a creation failure is logged by the inner handler and again by the outer one
            // before it reaches the caller. A null folder throws while Location is read inside the
            // outer block, so it is logged once.
            string ret=string.Empty;
            
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType));

            try
            {
                SeriLogLogging.WriteLine("Folder: " + folder.Location);

                try
                {
                    ret = MakeTempDir(folder.Location);
                }
                catch (Exception ex)
                {
                    SeriLogLogging.WriteLineException( ex, "MakeTempDir");
                    throw;
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "MakeTempDir");
                throw;
            }
            return ret;
        }
        /// <summary>
        /// This method changes the string to camel case.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToCamelCase(this string value)
        {
            // Only the first character is upper-cased, using the current culture; the rest stays
            // as is. So invoiceDate becomes InvoiceDate, and a null or empty value is returned
            // unchanged.
            if (!string.IsNullOrEmpty(value))
            {
                char[] charText = value.ToCharArray();
                charText[0] = charText[0].ToString().ToUpper().ToCharArray()[0];
                value = string.Join<char>(string.Empty, charText);
            }
            return value;
        }

        /// <summary>
        /// This method truncates the string to the field size of the database returns string
        /// </summary>
        /// <param name="value"></param>
        /// <param name="fieldsize"></param>
        /// <returns>String</returns>
        public static string ToFieldSize(this string value, short fieldsize)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            // Keeps at most fieldsize characters: ABCDEFG with 5 gives ABCDE, ABC with 5 stays
            // ABC, and 0 gives an empty string. A negative fieldsize makes the Substring length
            // negative, which throws ArgumentOutOfRangeException.
            return value.Substring(0, ((value.Length < fieldsize) ? value.Length : (int)fieldsize));
        }
        /// <summary>
        /// This combines the string and checks if folder exists.
        /// </summary>
        /// <param name="compFolder"></param>
        /// <param name="fileName"></param>
        /// <param name="testPath"></param>
        /// <returns>bool</returns>
        [ExtendedDebugAttribute(true, false)]
        public static bool TryCombineCompanyFolderToFolder(string compFolder, string fileName, out string testPath)
        {
            // Combines compFolder with fileName into testPath and reports whether that directory
            // exists. When fileName is already rooted, Path.Combine returns it unchanged and
            // compFolder is ignored. So C:\Co with In gives C:\Co\In, but C:\Co with D:\In gives
            // D:\In.
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType));

            try
            {
                SeriLogLogging.WriteLine("Company Folder: [" + compFolder + "], \tImport Folder: [" + fileName + "]");
                // testPath is assigned only here. The catch always rethrows, so the return below
                // is reached only after this assignment.
                testPath = Path.Combine(compFolder, fileName);
                SeriLogLogging.WriteLine(string.Format("TestPath: [{0}] \tFolder exists: {1}", testPath, System.IO.Directory.Exists(testPath)));
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "TryCombineCompanyFolderToFolder");
                SeriLogLogging.WriteLineException(ex.InnerException, "TryCombineCompanyFolderToFolder");
                throw;
            }

            // Existence is checked again here; the earlier check only feeds the log line.
            return Directory.Exists(testPath);
        }

        /// <summary>
        /// Validates all the impor types and corresponding folders for the folder location and error log folders.
        /// </summary>
        /// <param name="importTypes"></param>
        /// <returns>bool</returns>
        /// <exception cref="DirectoryNotFoundException"></exception>
        public static bool ValidateDirectories(this IList<IImportType> importTypes)
        {
            // Returns true when every active import type passes and throws otherwise. Inactive
            // import types are skipped, so a list with none active returns true without touching
            // the disk.
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType));

            try
            {
                // The loop variable holds each active import type's ProcessingFolders, not the
                // import type itself.
                foreach (var importType in importTypes.Where((r) => r.Active).Select((r) => r.ProcessingFolders))
                {
                    // Only the parent of the source location has to exist. For C:\Imports\In the
                    // check is on C:\Imports, while C:\Imports\In\ with a trailing separator
                    // checks C:\Imports\In.
                    string folderPath = Path.GetDirectoryName(importType.SourceFolder.FolderLocation.Location);

                    if (!Directory.Exists(folderPath))
                        throw new DirectoryNotFoundException("Cannot find this folder:" + folderPath);

                    // The error log, failed and processed folders go to
                    // Shared.Common.ValidateDirectory in that order, and the first one that throws
                    // stops the loop.
                    Shared.Common.ValidateDirectory(importType.ErrorLogFolder.Location);
                    Shared.Common.ValidateDirectory(importType.FailedFolder.Location);
                    Shared.Common.ValidateDirectory(importType.ProcessedFolder.Location);
                }
                return true;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "ValidateDirectories");
                throw;
            }
        }

        /// <summary>
        /// This method ensures that the file is ok to use, and creates the folder in the absence of one.
        /// </summary>
        /// <param name="company"></param>
        /// <param name="importType"></param>
        /// <returns>IProcessingFolders</returns>
        /// <exception cref="FolderException"></exception>
        /// <exception cref="Exception"></exception>
        /// <exception cref="System.IO.DirectoryNotFoundException"></exception>
        public static IProcessingFolders ValidateCompanyFolders(this ICompany company, IImportType importType)
        {
            // Validates this single import type through ValidateDirectories and returns a clone of
            // its ProcessingFolders. An inactive import type is skipped by that check, so its
            // folders are cloned unchecked. ValidateDirectories returns true or throws, so a
            // failed check reaches the caller as that exception.
            if (new List<IImportType> { importType }.ValidateDirectories())
                return (IProcessingFolders)importType.ProcessingFolders.Clone();
            else
                throw new FolderException(Service.Descriptor.Messages.ExceptionFolderValidate);
        }

        /// <summary>
        /// This function validates the import types folders.
        /// </summary>
        /// <param name="importType"></param>
        /// <returns>IProcessingFolders</returns>
        /// <exception cref="FolderException"></exception>
        /// <exception cref="Exception"></exception>
        public static IProcessingFolders ValidateCompanyFolders(this IImportType importType)
        {
            // Behaves like the company overload: it validates the single import type and returns a
            // clone of its folders, with inactive import types passing unchecked.
            if (new List<IImportType> { importType }.ValidateDirectories())
                return (IProcessingFolders)importType.ProcessingFolders.Clone();
            else
                throw new FolderException(Service.Descriptor.Messages.ExceptionFolderValidate);
        }

        /// <summary>
        /// Gets the files for the files paths.
        /// </summary>
        /// <param name="processingFolders"></param>
        /// <param name="importType"></param>
        /// <returns>string[]</returns>
        /// <exception cref="System.Exception"></exception>
        [ExtendedDebugAttribute(true, false)]
        public static string[] GetFiles(this IProcessingFolders processingFolders, IImportType importType)
        {
            // Collects, from the source folder, the files matching the main file's pattern,
            // followed by those matching each related file's pattern in the order GetRelatedFiles
            // gives. Nothing is de-duplicated, so a file matched by two patterns appears twice.
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType));
            try
            {
                IList<string> files = new List<string>();
                var locFile = (IMainFile)processingFolders.SourceFolder.MainFile.Clone();
                Shared.Common.ForEach(processingFolders.GetFiles(locFile), mf => files.Add(mf));

                foreach (var relFile in locFile.GetRelatedFiles())
                    Shared.Common.ForEach(processingFolders.GetFiles(relFile), rf => files.Add(rf));

                return files.ToArray();
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "GetFiles");
                throw;
            }
        }
        /// <summary>
        /// Gets the files for the folder
        /// </summary>
        /// <param name="file"></param>
        /// <param name="searchFolder"></param>
        /// <returns>string[]</returns>
        /// <exception cref="System.Exception"></exception>
        [ExtendedDebugAttribute(true, false)]
        public static string[] GetFiles( this IFile file, string searchFolder)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType));

            try
            {
                // A null or empty SearchPattern falls back to *.*, which matches every file.
                var searchPattern = string.IsNullOrEmpty(file.SearchPattern) ? "*.*" : file.SearchPattern;
                // Directory.GetFiles searches only the top level of searchFolder and throws if
                // that folder does not exist; that failure is logged and rethrown.
                return Directory.GetFiles(searchFolder, searchPattern);
            }
            catch (Exception ex)
            {


                SeriLogLogging.WriteLineException(ex, "GetFiles");
                throw;
            }
        }

        /// <summary>
        /// Gets the files for the source folder
        /// </summary>
        /// <param name="processingFolders"></param>
        /// <param name="file"></param>
        /// <returns>string[]</returns>
        /// <exception cref="System.Exception"></exception>
        /// <exception cref="NullReferenceException"></exception>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        /// <exception cref="System.ArgumentNullException"></exception>
        [ExtendedDebugAttribute(true, false)]
        public static string[] GetFiles(this IProcessingFolders processingFolders, IFile file)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType));
            try
            {
                // Every file, main or related, is searched for in the source folder only.
                var searchFolder = processingFolders.SourceFolder.FolderLocation.Location;
                return GetFiles(file, searchFolder);

            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "GetFiles");
                throw;
            }
        }

        /// <summary>
        /// Get the related files to the file that is scanned
        /// </summary>
        /// <param name="mainFile"></param>
        /// <returns>IEnumerable{IRelatedFile}</returns>
        /// <exception cref="Exception"></exception>
        public static IEnumerable<IRelatedFile> GetRelatedFiles(this IMainFile mainFile)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType));
            try
            {
                IList<IRelatedFile> relatedFiles = new List<IRelatedFile>();
                // Only top-level related files with UseParentFile false are taken, but all of
                // their descendants are included whatever their own flag. The order is depth-first
                // with each parent before its children. Example: with A (false) holding B, and C
                // (true) holding D, the result is A, B.
                foreach (var relFile in mainFile.RelatedFiles.Where(r => r.UseParentFile == false))
                {
                    relatedFiles.Add(relFile);
                    Shared.Common.ForEach(relFile.GetRelatedFiles(), r => relatedFiles.Add(r));

                }
                return relatedFiles;
            }
            catch (Exception ex)
            {

                SeriLogLogging.WriteLineException(ex, "GetRelatedFiles");
                throw;
            }
        }


        /// <summary>
        /// Get the related files to the file that is scanned
        /// </summary>
        /// <param name="relatedFile"></param>
        /// <returns>IEnumerable{IRelatedFile}</returns>
        /// <exception cref="Exception"></exception>
        public static IEnumerable<IRelatedFile> GetRelatedFiles(this IRelatedFile relatedFile)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType));
            try
            {
                // Gathers every descendant of relatedFile, depth-first with each file before its
                // own children; relatedFile itself is not included.
                IList<IRelatedFile> relatedFiles = new List<IRelatedFile>();
                foreach (var relFile in relatedFile.RelatedFiles)
                {
                    relatedFiles.Add(relFile);
                    Shared.Common.ForEach(relFile.GetRelatedFiles(), r => relatedFiles.Add(r));
                }
                return relatedFiles;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "GetRelatedFiles");
                throw;
            }
        }


        /// <summary>
        /// For any empty locations inserts the mAll folder locations.
        /// <exception cref="DirectoryNotFoundException"></exception>
        /// <exception cref="Exception"></exception>
        /// </summary>
        /// <param name="company"></param>
        /// <param name="processingFolders"></param>
        /// <exception cref="DirectoryNotFoundException"></exception>
        /// <exception cref="Exception"></exception>
        [ExtendedDebugAttribute(true, false)]
        public static IProcessingFolders GetFilesPaths(this ICompany company, IProcessingFolders processingFolders)
        {
            // Resolves the four folder locations against the company folder. Each folder is
            // cloned, a blank location takes the company folder, and each location is then
            // combined with it and must exist. Example with company C:\Co, source In and processed
            // blank: source becomes C:\Co\In, and processed becomes C:\Co, since combining C:\Co
            // with itself yields C:\Co.
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType));
            try
            {
                string comFolder = company.Folder.Location;

                if (string.IsNullOrEmpty(comFolder))
                    return (IProcessingFolders)processingFolders.Clone();//if no company folder then return all existing

                IProcessingFolders retFolders = new ProcessingFolders
                {
                    SourceFolder = (ISourceFolder)processingFolders.SourceFolder.Clone(),
                    ErrorLogFolder = (IFolder)processingFolders.ErrorLogFolder.Clone(),
                    ProcessedFolder = (IFolder)processingFolders.ProcessedFolder.Clone(),
                    FailedFolder = (IFolder)processingFolders.FailedFolder.Clone()
                };

                // The blank checks read the input processingFolders, while the defaults are
                // written to the clones.
                if (string.IsNullOrEmpty(processingFolders.SourceFolder.FolderLocation.Location))
                    retFolders.SourceFolder.FolderLocation.Location = comFolder;

                if (string.IsNullOrEmpty(processingFolders.ProcessedFolder.Location))
                    retFolders.ProcessedFolder.Location = comFolder;

                if (string.IsNullOrEmpty(processingFolders.ErrorLogFolder.Location))
                    retFolders.ErrorLogFolder.Location = comFolder;

                if (string.IsNullOrEmpty(processingFolders.FailedFolder.Location))
                    retFolders.FailedFolder.Location = comFolder;

                // The folders are resolved in the order source, processed, error log, failed. The
                // first missing one throws DirectoryNotFoundException naming the combined path,
                // and the catch below logs it and rethrows.
                string testPath = string.Empty;

                //Source folder
                if (TryCombineCompanyFolderToFolder(comFolder, retFolders.SourceFolder.FolderLocation.Location, out testPath))
                    retFolders.SourceFolder.FolderLocation.Location = testPath;
                else
                    throw new DirectoryNotFoundException( "Could not find folder: " + testPath);

                if (TryCombineCompanyFolderToFolder(comFolder, retFolders.ProcessedFolder.Location, out testPath))
                    retFolders.ProcessedFolder.Location = testPath;
                else
                    throw new DirectoryNotFoundException( "Could not find folder: " + testPath);

                if (TryCombineCompanyFolderToFolder(comFolder, retFolders.ErrorLogFolder.Location, out testPath))
                    retFolders.ErrorLogFolder.Location = testPath;
                else
                    throw new DirectoryNotFoundException( "Could not find folder: " + testPath);

                if (TryCombineCompanyFolderToFolder(comFolder, retFolders.FailedFolder.Location, out testPath))
                    retFolders.FailedFolder.Location = testPath;
                else
                    throw new DirectoryNotFoundException( "Could not find folder: " + testPath);

                return retFolders;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "GetFilesPaths");
                throw;
            }
        }
    }
}

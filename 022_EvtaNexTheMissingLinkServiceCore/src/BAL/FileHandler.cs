/*
 * Moves input files into a temporary working directory one at a time and returns their new paths,
 * so later steps work on the moved files. Both MoveFilesToTempDir overloads first collect source
 * paths, then hand each one to MoveFile. MoveFile refuses to overwrite a file of the same name. A
 * failure part way through is logged and rethrown, and files already moved stay in the temporary
 * directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.TheMissingLink.Extensions;
using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.TheMissingLink.Service.Core.BAL
{
    public static class FileHandler
    {
        #region ImportType

        /// <summary>
        /// Returns a one-element list holding the destination path, so callers can AddRange the
        /// result. If tempDirectory already holds a file with that name, it throws instead and
        /// leaves the source where it is.
        /// </summary>
        [ExtendedDebug(true)]
        public static IList<string> MoveFile(string tempDirectory, string file)
        {
            var movingList = new List<string>();
            if (!File.Exists(Path.Combine(tempDirectory, Path.GetFileName(file))))
            {
                SeriLogLogging.WriteLine("Moving " + Path.GetFileName(file) + " to " + tempDirectory);
                File.Move(file, Path.Combine(tempDirectory, Path.GetFileName(file)));
                movingList.Add(Path.Combine(tempDirectory, Path.GetFileName(file)));
            }
            else throw new Exception(string.Format(EvtaNex.TheMissingLink.Service.Descriptor.Messages.ExceptionFileExistsParm1, file));
            return movingList;
        }

        [ExtendedDebug(true)]
        public static string[] MoveFilesToTempDir(string srcDirectory, string tempDirectory, string fileMask = "*.*")
        {
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}" +
                $"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            var movingList = new List<string>();
            string[] filesList;
            try
            {
                // A null mask falls back to matching all files. A source directory with no matches
                // yields an empty array.
                fileMask = fileMask ?? "*.*";
                filesList = Directory.GetFiles(srcDirectory, fileMask);
                foreach (var file in filesList)
                    movingList.AddRange(MoveFile(tempDirectory, file));
                // The returned array holds the destination paths inside tempDirectory, not the
                // original source paths.
                filesList = movingList.ToArray();
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "MoveFilesToTempDir");
                throw;
            }
            return filesList;
        }

        [ExtendedDebug(true)]
        public static string[] MoveFilesToTempDir(this ICompany company, IImportType importType, string srcDirectory, string tempDirectory, string fileMask = "*.*")
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            string[] filesList;
            try
            {
                var movingList = new List<string>();
                // Source paths come from the company's file paths for the import type's processing
                // folders, then GetFiles for that import type.
                filesList = company.GetFilesPaths(importType.ProcessingFolders).GetFiles(importType);
                foreach (var file in filesList)
                    movingList.AddRange(MoveFile(tempDirectory, file));
                // As in the overload above, only the moved destination paths are returned.
                filesList = movingList.ToArray();
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "MoveFilesToTempDir");
                throw;
            }
            return filesList;
        }

        #endregion ImportType
    }
}

using System;
using System.IO;
using System.Reflection;

namespace EvtaNex.Shared
{
    /// <summary>
    /// Members the eConnect classes (EvtaNex.Econnect) call on Common.
    /// </summary>
    public static partial class Common
    {
        /// <summary>
        /// Returns fileName when no such file exists, else the first free name of the form
        /// "name_1.ext", "name_2.ext", ... in the same folder, so an existing file is never
        /// overwritten.
        /// </summary>
        public static string GetNextFileName(string fileName)
        {
            if (!File.Exists(fileName)) return fileName;
            string folder = Path.GetDirectoryName(fileName) ?? string.Empty;
            string name = Path.GetFileNameWithoutExtension(fileName);
            string extension = Path.GetExtension(fileName);
            for (int i = 1; ; i++)
            {
                string next = Path.Combine(folder, $"{name}_{i}{extension}");
                if (!File.Exists(next)) return next;
            }
        }

        /// <summary>
        /// A copy of any object: its own Clone when it is ICloneable, else a member-wise (shallow)
        /// copy. Null gives null.
        /// </summary>
        public static object Clone(this object source)
        {
            if (source == null) return null;
            if (source is ICloneable cloneable) return cloneable.Clone();
            return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(source, null);
        }
    }
}

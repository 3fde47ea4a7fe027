/*
 * Pages an IQueryable into fixed-size arrays, and compares, copies and resets the public members
 * of arbitrary objects through reflection. Paging sends one Skip/Take query per chunk, and the
 * flattening helper builds on it. Both comparison overloads and both copy helpers pair source and
 * target properties by name alone: properties found on only one side are ignored, and so are names
 * in the caller's skip list. The generic copy drives the non-generic one and turns its list of
 * failed property names into a returned object, a null or an exception. The default loaders
 * overwrite string and DateTime members with fixed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvtaNex.Attributes;
using EvtaNex.Exceptions;

namespace EvtaNex.Data
{
    public static class Common
    {
        /// <summary>
        /// This Method Returns a collection of arrays of size chunkSize,
        /// which can be used to query the data source using the contains method,
        /// thereby increasing performance dramatically.
        /// /// </summary>        
        public static IEnumerable<T[]> QueryChunksOfSize<T>(System.Linq.IQueryable<T> queryable, int chunkSize)
        {            
            // chunkNumber counts the chunks already returned, and each new query skips chunkNumber
            // * chunkSize rows; with chunkSize 100 the third chunk uses Skip(200).
            var chunkNumber = 0;
            while (true)
            {
                // The first pass leaves out Skip, so the query is sent unchanged.
                var query = chunkNumber == 0 ? queryable : queryable.Skip(chunkNumber * chunkSize);
                // ToArray runs the query at this point, one round trip per chunk; with 250 rows
                // and chunkSize 100 the arrays hold 100, 100 and 50 rows, and a fourth query finds
                // nothing.
                var chunk = query.Take(chunkSize).ToArray();
                // An empty chunk is the only stop condition, so a chunkSize of zero or less ends
                // at once and yields nothing.
                if (chunk.Length == 0)
                {
                    yield break;
                }
                yield return chunk;
                ++chunkNumber;
            }
        }

        /// <summary>
        /// This Method Returns a Single Enumerable,
        /// which can be used to query the data source using the contains method,
        /// thereby increasing performance dramatically.
        /// /// </summary>        
        public static IEnumerable<T> QueryInChunksOf<T>(this System.Linq.IQueryable<T> queryable, int chunkSize)
        {
            // SelectMany stays lazy, so the next chunk is fetched only when enumeration has used
            // up the previous one.
            return QueryChunksOfSize(queryable, chunkSize).SelectMany(chunk => chunk);
        }
        /// <summary>
        /// This Method Extension Compare 2 Class Objects
        /// Which will Return true if all Equal false otherwise 
        /// </summary>        
        public static bool CompareData(this object S, object T, List<string> SkipFields = null)
        {
            foreach (System.Reflection.PropertyInfo Slpi in S.GetType().GetProperties())
            {
                if (SkipFields == null || !SkipFields.Contains(Slpi.Name))
                {
                    try
                    {
                        // Target properties whose names do not appear on the source are never
                        // compared.
                        foreach (System.Reflection.PropertyInfo Tlpi in T.GetType().GetProperties())
                        {
                            // Values are compared as trimmed strings, so " 5 " and the number 5
                            // count as equal and two nulls match, but null against an empty string
                            // does not.
                            if (Tlpi.Name == Slpi.Name && Tlpi.GetValue(T, null)?.ToString().Trim() != Slpi.GetValue(S, null)?.ToString().Trim())
                            {
                                return false;
                            }
                        }
                    }
                    catch (Exception) { throw; }
                }
            }
            return true;
        }

        /// <summary>
        /// This Method Extension Compare 2 Class Objects
        /// Which will Return IEnumerable<string> Column Not Equal
        /// </summary>        
        public static IEnumerable<string> CompareData(this object S, object T, List<string> SkipFields = null, bool throwError = false)
        {
            var Result = new List<string>();
            foreach (System.Reflection.PropertyInfo Slpi in S.GetType().GetProperties())
            {
                if (SkipFields == null || !SkipFields.Contains(Slpi.Name))
                {
                    try
                    {
                        foreach (System.Reflection.PropertyInfo Tlpi in T.GetType().GetProperties())
                        {
                            // object.Equals compares the boxed values, so int 5 against long 5
                            // counts as different, unlike the string-based overload.
                            if (Tlpi.Name == Slpi.Name && !object.Equals(Tlpi.GetValue(T, null), Slpi.GetValue(S, null)))
                            {
                                Result.Add(Slpi.Name);                                
                            }
                        }
                        // The check sits inside the property loop, so with throwError set the
                        // exception is raised as soon as one property differs, carrying the names
                        // collected up to then.
                        if (throwError && Result.Count() != 0) 
                        { 
                            throw new DataCompareException(Result); 
                        }
                    }
                    catch (Exception) { throw; }
                }
            }
            return Result;
        }

        /// <summary>
        /// This Method Extension Copy All Properties from One Object to another Object 
        /// Which will Return IEnumerable<string> Properties that Field to Copy
        /// </summary>        
        public static List<string> CopyTo(this object S, object T, List<string> PreservedValues = null)
        {
            // col holds the target property being visited, so a failure is recorded under the name
            // of the property being copied at that moment.
            string col = string.Empty;            
            var Result = new List<string>();
            foreach (System.Reflection.PropertyInfo Slpi in S.GetType().GetProperties())
            {
                if (PreservedValues == null || !PreservedValues.Contains(Slpi.Name))
                {
                    try
                    {
                        foreach (System.Reflection.PropertyInfo Tlpi in T.GetType().GetProperties())
                        {
                            col = Tlpi.Name;
                            if (Tlpi.Name == Slpi.Name) 
                            {
                                // For a Nullable target the value is converted to the underlying
                                // type, so a source int 5 becomes a long for a long? target; a
                                // null source is written straight through only for such targets,
                                // and for a non-nullable value type Convert.ChangeType rejects it
                                // and the property counts as failed.
                                Type type = Shared.Common.IsNullableType(Tlpi.PropertyType) ? Nullable.GetUnderlyingType(Tlpi.PropertyType) : Tlpi.PropertyType;
                                var value = Slpi.GetValue(S, null);
                                Tlpi.SetValue(T, value == null && type != Tlpi.PropertyType ? null : Convert.ChangeType(value, type));
                            }
                        }
                    }
                    catch (Exception ex) 
                    { 
                        // A failure is logged and recorded, and copying goes on with the next
                        // source property, so properties already set stay written.
                        Logging.SeriLog.SeriLogLogging.WriteLineException(ex, nameof(CopyTo));
                        Result.Add(col);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// This Method Extension Copy All Properties from One Object to another Object of the same Type
        /// Which will Return the destination object
        /// </summary>        
        [ExtendedDebug]
        public static T CopyTo<T>(this object source, T destination, bool throwError, List<string> preservedValues = null) where T : class
        {
            Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Properties that copied successfully are written to destination even when this
                // pass reports failures.
                if (CopyTo(source, destination, preservedValues).Count() == 0)
                    return destination;

                // The failed names for the exception come from running the copy a second time over
                // the same objects.
                if (throwError)
                    throw new CopyToObjectException(source.GetType(), destination.GetType(), CopyTo(source, destination, preservedValues));

                // Without throwError, a partial copy returns null rather than the half-filled
                // destination.
                return default(T);
            }
            catch (Exception)
            {
                throw;
            }
        }


        public static void LoadFieldDefaults(this object obj)
        {

            // GetFields without flags returns only public fields; fields of any other type keep
            // their values.
            foreach (System.Reflection.FieldInfo lfi in obj.GetType().GetFields())
            {

                if (lfi.FieldType == typeof(string))
                {
                    lfi.SetValue(obj, string.Empty, System.Reflection.BindingFlags.GetProperty, null, null);
                }
                if (lfi.FieldType == typeof(DateTime))
                {
                    // DateTime fields get a fixed value built here rather than DateTime.MinValue.
                    lfi.SetValue(obj, new DateTime(1900, 1, 1), System.Reflection.BindingFlags.GetProperty, null, null);
                }

            }
        }

        public static void LoadPropertyDefaults(this object obj)
        {
            // Every public property is written, so a property without a setter makes SetValue
            // throw and stops the loop.
            foreach (System.Reflection.PropertyInfo lpi in obj.GetType().GetProperties())
            {
                if (lpi.PropertyType == typeof(string))
                {
                    lpi.SetValue(obj, string.Empty, System.Reflection.BindingFlags.GetProperty, null, null, null);
                }
                else if (lpi.PropertyType == typeof(DateTime))
                {
                    lpi.SetValue(obj, new DateTime(1900, 1, 1), System.Reflection.BindingFlags.GetProperty, null, null, null);
                }
                else
                {
                    // Properties that are neither string nor DateTime are overwritten with
                    // whatever Shared.Common.GetDefault returns for the type passed to it.
                    lpi.SetValue(obj, EvtaNex.Shared.Common.GetDefault(lpi.GetType()), System.Reflection.BindingFlags.GetProperty, null, null, null);
                }
            }
        }
    }
}

/*
 * Reads one delimited row from an IStreamReaderPlus one character at a time, yielding each field
 * lazily and stopping at the first line terminator found outside quotes. ReadLines keeps the
 * current field in a character buffer and the positions of quote characters in a queue, whose
 * count decides whether a delimiter or terminator is quoted. On a terminator character,
 * ConsumeLineTerminators tries the longer terminators first and seeks back on a mismatch, so
 * "\r\n" is swallowed whole. ClearBuffers resets field state between fields and terminator state
 * at row end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using EvtaNex.InterFaces;
using EvtaNex.Logging;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.Shared
{
    public static class StreamReaderHelper
    {
        /// <summary>
        /// Quote characters stay in the yielded field text. Example with delimiter ',': input
        /// a,b\nc yields "a" and "b" then stops, leaving c unread; input a,\n yields "a" and then
        /// an empty last field.
        /// </summary>
        public static IEnumerable<string> ReadLines(this IStreamReaderPlus reader, char delimeter, char? quotedIdentifier = '"', string rowIdentifier = null)
        {
            var chars = new List<char>();
            var enclosedIdentifiers = new Queue<int>();
            var terminators = LoadStandardTerminators();
            Queue<char> lineTerminators = new Queue<char>();
            Stack<char> lineTermEncountered = new Stack<char>();
            int i = 0;

            // An empty stream yields no fields at all, not even one empty string.
            if (reader.Peek() == -1)
            {
                yield break;
            }
            do
            {
                char c;

                c = (char)reader.Read();

                if (c == quotedIdentifier) //true false -> how many identifiers are encounted - need to know this for line termination
                {
                    // Only the count of recorded positions is used; a null quotedIdentifier never
                    // matches, so quoting is then ignored.
                    enclosedIdentifiers.Enqueue(i);
                }
                // A terminator character ends the row only outside quotes, judged by an even quote
                // count in the current field.
                if (terminators.Count() != 0
                    && enclosedIdentifiers.Count() % 2 == 0
                    && StreamReaderHelper.IsThisATerminatorChar(terminators, c, lineTermEncountered))
                {
                    string thisTerminator = StreamReaderHelper.ConsumeLineTerminators(reader, terminators, c);
                    var hexTerminator = String.Join(string.Empty, lineTerminators.Select(r => r));
                    // The consumed terminator's characters are queued only when they differ from
                    // what the queue already spells.
                    if (!thisTerminator.Equals(hexTerminator))
                    {
                        foreach (char term in thisTerminator)
                        {
                            lineTerminators.Enqueue(term);
                        }
                    }
                    yield return new string(chars.ToArray());
                    // Because this is an iterator, the reset and the stop run only when the caller
                    // asks for the next field.
                    ClearBuffers(true, ref chars, ref enclosedIdentifiers, ref lineTermEncountered, ref lineTerminators);
                    yield break;
                }
                else if (c == delimeter)
                {
                    // With no quote in the field the delimiter always ends it; with exactly one
                    // quote it falls through and is kept as text.
                    if (enclosedIdentifiers.Count() == 0)
                    {
                        yield return new string(chars.ToArray());
                        ClearBuffers(false, ref chars, ref enclosedIdentifiers, ref lineTermEncountered, ref lineTerminators);
                        continue;
                    }
                    else if (enclosedIdentifiers.Count() >= 2)
                    {
                        //2 in quotes
                        var result = new string(chars.ToArray());
                        // With two or more quotes the field ends only if its trimmed text closes
                        // with a quote: a buffer "x" before a comma yields "x" with its quotes,
                        // while a comma after "x"y is appended to the field.
                        if ((result?.Trim().Last()) == quotedIdentifier)
                        {
                            yield return new string(chars.ToArray());
                            ClearBuffers(false, ref chars, ref enclosedIdentifiers, ref lineTermEncountered, ref lineTerminators);
                            continue;
                        }
                    }
                }
                chars.Add(c);
                i++;
            } while (reader.Peek() != -1);
            // The stream ended without a line terminator: the field read so far is the row's last.
            yield return new string(chars.ToArray());
        }

        /// <summary>
        /// Returns the terminator matched at currentChar, trying candidates longest first and
        /// rewinding to just after currentChar after each failed read-ahead. Example: '\r' then
        /// '\n' returns "\r\n" with '\n' consumed; '\r' then 'x' matches neither and returns "\r"
        /// with 'x' left unread.
        /// </summary>
        private static string ConsumeLineTerminators(IStreamReaderPlus reader, Queue<char>[] potentialTerminators, char currentChar)
        {
            string thisTerminator = currentChar.ToString();
            long position = reader.Position; //memory
            Queue<char>[] governor = potentialTerminators.OrderByDescending(r => r.Count()).ToArray();
            foreach (var potentialTerminator in governor)
            {
                string candidate = currentChar.ToString();
                long ends = Math.Max(0, potentialTerminator.Count());
                int i = 1;

                #region --1
                if (ends > 1)
                {
                    int c = StreamReaderHelper.ReadTerminatorChar(reader, ref candidate, ref i);
                    while (i < ends && c != -1)
                    {
                        c = StreamReaderHelper.ReadTerminatorChar(reader, ref candidate, ref i);
                    }
                }
                #endregion --1
                if (candidate
                    .Equals(String.Join(string.Empty, potentialTerminator.Select(r => r))))
                {
                    return candidate;
                }
                else //replace the spot and try the next one
                {
                    reader.Seek(position, System.IO.SeekOrigin.Begin);
                }
            }//next thing in the queue
            return thisTerminator;
        }
        /// <summary>
        /// Reads one character, appends it to the candidate text and advances the counter that
        /// bounds the read-ahead loop.
        /// </summary>
        internal static char ReadTerminatorChar(IStreamReaderPlus msReader, ref string thisTerminator, ref int i)
        {
            var terminatorInnerLoop = (char)msReader.Read();
            thisTerminator = thisTerminator + terminatorInnerLoop;
            i++;
            return terminatorInnerLoop;
        }

        /// <summary>
        /// True when p occurs in any terminator at least as long as lineTermEncountered's count
        /// minus one (floored at zero); with an empty stack and the default terminators, that means
        /// '\n' or '\r'.
        /// </summary>
        private static bool IsThisATerminatorChar(Queue<char>[] terminators, char p, Stack<char> lineTermEncountered)
        {
            var title = Math.Max(0, lineTermEncountered.Count() - 1);
            foreach (var terminator in terminators)
            {
                if (terminator.Count() >= title)
                {
                    foreach (var character in terminator.Select(r => r))
                    {
                        if (character.Equals(p))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// True when the characters of lineTermEncountered, in the order they were pushed, spell
        /// exactly the queued terminator; either collection being empty gives false.
        /// </summary>
        private static bool LineTermination(Queue<char> terminators, Stack<char> lineTermEncountered)
        {
            if (terminators.Count() == 0 || lineTermEncountered.Count() == 0)
            {
                return false;
            }

            string termsSortedUnion = String.Join(string.Empty, terminators.Select(r => r));
            string reversedList = String
                .Join(string.Empty, lineTermEncountered.Reverse().Select(r => r));

            if (termsSortedUnion == reversedList)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each terminator is a queue of its characters; without an override the set is "\n" and
        /// "\r\n", and any failure is logged and rethrown.
        /// </summary>
        private static Queue<char>[] LoadStandardTerminators(char[] overrideTerminiator = null)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var list = new List<Queue<char>>();
                if (overrideTerminiator != null)
                {
                    list.Add(new Queue<char>(overrideTerminiator));
                }
                else
                {
                    list.Add(new Queue<char>("\n".ToCharArray()));
                    list.Add(new Queue<char>("\r\n".ToCharArray()));
                }
                return list.ToArray();
            }
            catch (Exception ers)
            {
                SeriLogLogging.WriteLineException(ers, "LoadStandardTerminators");
                throw;
            }
        }

        /// <summary>
        /// Clears the collections in place; clearStack also drops the terminator state, which
        /// ReadLines does only at row end.
        /// </summary>
        private static void ClearBuffers([Optional][DefaultParameterValue(false)] bool clearStack, ref List<char> chars, ref Queue<int> enclosedIdentifiers, ref Stack<char> lineTermEncountered, ref Queue<char> lineTerminators)
        {
            chars.Clear();
            enclosedIdentifiers.Clear();
            if (clearStack)
            {
                lineTermEncountered.Clear();
                lineTerminators.Clear();
            }
        }
    }//eoc
}//eons

/*
 * Date and text helpers for building export records. Three of them convert between dates, quarter
 * numbers and the Quarters enum; any value outside 1–4 falls back to the first quarter or the
 * whole year. csvPrep and SpecialCharsRemoval each shape a single field.
 */
using System;
using System.Linq;
using System.Text;

namespace QuasaVia.BAL
{
    static class MiscRoutines
    {
        #region Methods
        /// <summary>
        /// Returns the quarter's first day when returnBeginDate is true, otherwise its last day;
        /// e.g. Qtr3 gives 1 July or 30 September of year. An unmatched enum value yields 1 January
        /// or 31 December, so the range then spans the whole year.
        /// </summary>
        public static DateTime CalculateDateRanges(
            bool returnBeginDate,
            Quarters quarter,
            int year)
        {
            if (returnBeginDate)
            {
                switch (quarter)
                {
                    case Quarters.Qtr1:
                        return new DateTime(year, 1, 1);
                    case Quarters.Qtr2:
                        return new DateTime(year, 4, 1);
                    case Quarters.Qtr3:
                        return new DateTime(year, 7, 1);
                    case Quarters.Qtr4:
                        return new DateTime(year, 10, 1);
                    default:
                        return new DateTime(year, 1, 1);
                }
            }

            // default is to return the end date again
            switch(quarter)
            {
                case Quarters.Qtr1:
                    return new DateTime(year, 3, 31);
                case Quarters.Qtr2:
                    return new DateTime(year, 6, 30);
                case Quarters.Qtr3:
                    return new DateTime(year, 9, 30);
                case Quarters.Qtr4:
                    return new DateTime(year, 12, 31);
                default:
                    return new DateTime(year, 12, 31);
            }
        }

        /// <summary>
        /// Extension that maps months to 1–4 in groups of three, e.g. August (8) gives 3.
        /// DateTime.Month is always 1–12, so the trailing fallback is not reached.
        /// </summary>
        public static short GetQuarter(this DateTime dateTime)
        {
            int month = dateTime.Month;

            if (month >= 1 && month <= 3) return 1;
            if (month >= 4 && month <= 6) return 2;
            if (month >= 7 && month <= 9) return 3;
            if (month >= 10 && month <= 12) return 4;
            // someone deleted a piece of space/time continuum
            return 1;
        }
        /// <summary>
        /// Turns a quarter number, such as one from GetQuarter, into the enum; anything outside
        /// 1–4, including 0 or negatives, becomes Qtr1.
        /// </summary>
        public static Quarters ConvertToQuarter(short quarter)
        {
            switch(quarter)
            {
                case 1:
                    return Quarters.Qtr1;
                case 2:
                    return Quarters.Qtr2;
                case 3:
                    return Quarters.Qtr3;
                case 4:
                    return Quarters.Qtr4;
                default:
                    return Quarters.Qtr1;
            }
        }


        // Appends the delimiter to a CSV field unless it is the last field of the record.
        public static string csvPrep(string nField, bool nOmitTrailingComma = false, string nDelimiter = ",")
        {
            var sBuilder = new StringBuilder();

            //Verify that the field is not null
            nField = EvtaNex.Shared.Common.IsNull(nField, " ");

            // Callers pass true only for a record's last field, so the line does not end in a
            // delimiter; the field text itself is not quoted or escaped.
            if (!nOmitTrailingComma)
            {
                sBuilder.Append(nField + nDelimiter);
            }
            else
            {
                sBuilder.Append(nField);
            }

            // return the resulting fixed string with closing comma,
            //  or last figure without closing comma.
            return sBuilder.ToString();
        }

        /// <summary>
        /// Writes a space for each character not in allowableChars, so the length is unchanged and
        /// a later pad-and-cut to a fixed width still lines up. For example, with letters and the
        /// apostrophe allowed, "O'Neil, J." becomes "O'Neil  J ".
        /// </summary>
        public static string SpecialCharsRemoval(this string nField, char[] allowableChars)
        {
            StringBuilder theReplace = new StringBuilder();

            for (int i = 0; i < nField.Length; i++)
            {
                if (allowableChars.Contains(nField[i]))
                {
                    theReplace.Append(nField[i]);
                }
                else
                { // replace invalid character with a space
                    theReplace.Append(' ');
                }
            }
            return theReplace.ToString();
        }
        #endregion
    }
}

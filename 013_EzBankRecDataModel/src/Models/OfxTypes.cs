/*
 * Translates bank-statement transaction type codes into transaction types of the CMTrxTypes enum,
 * either as an enum description string or as an enum value. A shared static dictionary, keyed by
 * code, holds one OfxMappingType per code and can be replaced through its setter. The string
 * overload reads that dictionary directly, while the extension overload reads whichever dictionary
 * it is called on. Both overloads use an entry's fixed type first and otherwise decide by the sign
 * of the amount, with zero counting as negative. Failures are logged under the method name and
 * rethrown unchanged.
 */
namespace EzBankRec.DataModel.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    
    using EzBankRec.Common.Descriptor;
    
    using EvtaNex;
    using EvtaNex.Exceptions;
    using EvtaNex.Logging;
    using Shared = EvtaNex.Shared;

    public static class OfxTypes
    {
        const string _eVAL = "EVAL";

        /// <summary>
        /// Keys are upper-case codes, and this initializer uses the default comparer, so lookups
        /// are case-sensitive. Only the extension overload, which trims and upper-cases its input,
        /// matches a lowercase code. Every entry passes the same CMTrxTypes description as its
        /// first and last arguments and Undefined's description as the two middle ones. XFER, INT,
        /// ATM and POS pass Eval's description. The setter lets callers swap the whole table, and
        /// the string overload then reads the new one.
        /// </summary>
        public static Dictionary<string, OfxMappingType> Types { get; set; } = new Dictionary<string, OfxMappingType>
        {
            {"CREDIT", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.PositiveAdjustments), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.PositiveAdjustments)) },
            {"DEBIT", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.NegativeAdjustments), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.NegativeAdjustments)) },
            {"DIV", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.PositiveAdjustments), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.PositiveAdjustments)) },
            {"FEE", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.ServiceChargeAdjustments), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.ServiceChargeAdjustments)) },
            {"SRVCHG", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.ServiceChargeAdjustments), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.ServiceChargeAdjustments)) },
            {"DEP", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.Receipt), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Receipt)) },
            {"XFER", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.Eval), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Eval)) },
            {"CHECK", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.Payment), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Payment)) },
            {"PAYMENT", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.Payment), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Payment)) },
            {"CASH", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.NegativeAdjustments), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.NegativeAdjustments)) },
            {"DIRECTDEP", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.PositiveAdjustments), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.PositiveAdjustments)) },
            {"DIRECTDEBIT", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.NegativeAdjustments), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.NegativeAdjustments)) },
            {"DIRECTCREDIT", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.PositiveAdjustments), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.PositiveAdjustments)) },
            {"REPEATPMT", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.Payment), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Payment)) },
            {"OTHER", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.Payment), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Payment)) },
            {"INT", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.Eval), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Eval)) },
            {"ATM", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.Eval), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Eval)) },
            {"POS", new OfxMappingType(Shared.Common.GetEnumDescription(CMTrxTypes.Eval), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Undefined), Shared.Common.GetEnumDescription(CMTrxTypes.Eval)) }
        };
        
        /// <summary>
        /// Checks to see if the Ofx Value is a Standard Ofx Value.  If it is, it is mapped to the proper EzBankRec
        /// transaction type.  If it is NOT a standard Ofx value, it is returned as is.
        /// </summary>
        /// <param name="value">The value for NAME element inside the CASHMGMT.CE STMTTRN element or the LSOfx.FITID column.</param>
        /// <param name="amount">Amount of the transaction to determine direction.</param>
        /// <returns>Description of the CMTrxType element.</returns>
        /// <remarks>This is a Dictionary lookup and not database dependant and \therefore GP agnostic.</remarks>
        public static string ToGPTrxType(string value, decimal? amount = null)
        {
            // Logs entry with the method name and declaring type. The extension overload below
            // logs only failures.
            Logger.WriteLine(Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Empty strings are rejected the same way as null, with ArgumentNullException,
                // which the catch below logs and rethrows.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(nameof(value));
                }

                // Exact, untrimmed match against Types. An unknown code skips all mapping and is
                // returned unchanged by the final else.
                if (Types.TryGetValue(value, out OfxMappingType type))
                {
                    // A fixed type other than Eval wins whatever the amount is, and its enum
                    // description is returned.
                    if (type.AbsoluteType != CMTrxTypes.Undefined && type.AbsoluteType != CMTrxTypes.Eval)
                    {
                        return Shared.Common.GetEnumDescription(type.AbsoluteType);
                    }
                    else if (type.AbsoluteType == CMTrxTypes.Eval && !amount.HasValue)
                    {
                        // For Eval the direction comes from the sign, so a missing amount is an
                        // error here rather than a default.
                        throw new Exception("You tried to process an Ofx type of " + value + ", but that type requires an amount to be passed in.  amount was null.");
                    }
                    else if (type.AbsoluteType == CMTrxTypes.Eval && amount.HasValue)
                    {
                        // Zero counts as negative: an amount of 0 or -10 returns the
                        // NegativeAdjustments description, and 0.01 returns PositiveAdjustments.
                        if (amount <= 0)
                        {
                            return Shared.Common.GetEnumDescription(CMTrxTypes.NegativeAdjustments);
                        }
                        else
                        {
                            return Shared.Common.GetEnumDescription(CMTrxTypes.PositiveAdjustments);
                        }
                    }
                    else
                    {
                        // Reached only when AbsoluteType is Undefined. The entry's OfxType string
                        // is returned instead of an enum description.
                        return type.OfxType;
                    }
                }
                else
                {
                    return value;
                }
            }
            catch (Exception ex)
            {
                // The bare throw rethrows the original exception with its stack trace after
                // logging it.
                Logger.WriteLineException(ex, nameof(OfxTypes.ToGPTrxType));
                throw;
            }
        }

        /// <summary>
        /// Looks up the Ofx Value in the given mapping and returns the matching EzBankRec transaction type.
        /// If the value is not in the mapping, an <see cref="OutOfRangeException"/> is thrown.
        /// </summary>
        /// <param name="ofxMappingTypes">The mapping to look the value up in.</param>
        /// <param name="value">The value for NAME element inside the CASHMGMT.CE STMTTRN element or the LSOfx.FITID column.</param>
        /// <param name="amount">Amount of the transaction to determine direction.</param>
        /// <returns>The CMTrxType element.</returns>
        /// <remarks>This is a Dictionary lookup and not database dependant and \therefore GP agnostic.</remarks>
        public static CMTrxTypes ToGPTrxType(this Dictionary<string, OfxMappingType> ofxMappingTypes, string value, decimal amount)
        {
            try
            {
                // Input is trimmed and upper-cased before each key comparison, so ' check '
                // matches CHECK. A null value fails in Trim as soon as any key is compared. The
                // dictionary is scanned linearly here and again on the next line instead of being
                // looked up by hash.
                if (ofxMappingTypes.Where(r => r.Key == value.Trim().ToUpper()).Count() != 0)
                {
                    // Distinct keys cannot both equal the same normalized string, and the count
                    // above proved that one exists, so SingleOrDefault yields a real entry.
                    var mappingType = ofxMappingTypes.Where(r => r.Key == value.Trim().ToUpper()).SingleOrDefault();
                    // Unlike the string overload, this one does not treat Eval specially: any
                    // AbsoluteType other than Undefined, Eval included, is returned as is.
                    if (mappingType.Value.AbsoluteType != CMTrxTypes.Undefined)
                    {
                        return mappingType.Value.AbsoluteType;
                    }
                    else if (amount <= 0)
                    {
                        // With no fixed type the sign decides, and zero again counts as negative:
                        // amounts of 0 or -25 give NegativeType, and 25 gives PositiveType.
                        return mappingType.Value.NegativeType;
                    }
                    else
                    {
                        return mappingType.Value.PositiveType;
                    }
                }
                else
                {
                    // This overload treats an unknown code as an error, whereas the string
                    // overload returns it unchanged.
                    throw new OutOfRangeException(value + " not found in standard Ofx Data Types.");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown the same way as in the string overload, so
                // failures from both overloads appear under one method name.
                Logger.WriteLineException(ex, nameof(OfxTypes.ToGPTrxType));
                throw;
            }
        }
    }
}

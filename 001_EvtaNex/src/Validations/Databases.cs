/*
 * Enumerations for SQL work: batch terminators, database object kinds, table access rights and
 * table operations. Where a member has a Description, it holds the literal terminator text or the
 * short code for that object kind, so that text can be read straight from the enum value.
 */
using System;
using System.ComponentModel;

namespace EvtaNex.Validations {
    [Flags]
    public enum SqlExectutionTerminators {
        DoNotUse = 0,
        /// <summary>
        /// Description holds the exact terminator text: a line break, then GO in a different letter
        /// casing for each member.
        /// </summary>
        [Description("\r\nGo")] EndOfLineAndGo = 0x0001,
        [Description("\r\nGO")] EndOfLineAndGO = 0x0002,
        [Description("\r\ngo")] EndOfLineAndgo = 0x0004,
        [Description("\r\ngO")] EndOfLineAndgO = 0x0008,
        [Description(";")] SemiColon = 0x0010,
        /// <summary>
        /// Every spelling of GO.
        /// </summary>
        Go = EndOfLineAndGo | EndOfLineAndGO | EndOfLineAndgo | EndOfLineAndgO
    }

    [Flags]
    public enum SqlObjectType {
        [Description("PK")] PrimaryKey, //Primary Key
        [Description("P")] StoredProc, //Stored Procedure
        [Description("S")] SystemTable, //System Table
        [Description("TR")] Trigger, //Trigger
        [Description("U")] UserTable, // User Table
        [Description("V")] View, // View
        [Description("FN")] UserFunction,
        [Description("TF")] TableValuedFunction
    }

    [Flags]
    public enum TableAccessTypes {
        None = 0,
        /// <summary>
        /// Each right is its own bit, so rights combine, e.g. Insert | Select gives 0x0009.
        /// </summary>
        Insert = 0x0001,
        Update = 0x0002,
        Delete = 0x0004,
        Select = 0x0008,
        Execute = 0x0010
    }

    [Flags]
    public enum TableOperationTypes {
        Create, // Insert
        Update, // Update
        Read, // Select
        Delete, // Delete
        Alter, // Alter
        TableAvailability // Check the table exists
    }
}

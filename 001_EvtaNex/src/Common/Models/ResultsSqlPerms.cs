/*
 * Holds one permission row for a SQL object, with owner, grantor, grantee, action and column as
 * strings. The Description attributes give three properties display texts that differ from their
 * names.
 */
using System;
using System.ComponentModel;

namespace EvtaNex.Common.Models
{
    /// <summary>
    /// Gets specific permission granted for a sql object
    /// </summary>
    public class ResultsSqlPerms
    {
        public string Owner { get; set; }

        [Description("Sql Object Name")]
        public string Object { get; set; }

        [Description("Role")]
        public string Grantee { get; set; }
        public string Grantor { get; set; }
        public string ProtectType { get; set; }

        [Description("Access Rights")]
        public string Action { get; set; }
        public string Column { get; set; }
    }
}

/*
 * Extension that returns a TableCheckerTable's table name: a string Table is returned unchanged,
 * otherwise Table is cast to Type and resolved through SqlHelper.
 */
using System;
using EvtaNex.Validations;

namespace EvtaNex.Shared
{
    namespace TableChecker
    {
        public static class Common
        {
            public static string Name(this TableCheckerTable tbl)
            {
                if (tbl.Table.GetType() != typeof(string))
                {
                    return Sql.SqlHelper.GetTableNameFromLinqType((Type)tbl.Table);
                }
                return (string)tbl.Table;
            }
        }
    } //eons
}

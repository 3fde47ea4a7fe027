/*
 * Collects permission failures for one SQL object as a list of TablePermissionsException entries
 * plus the object's name. Clone builds a new instance of the runtime type and fills it with the
 * same values, logging and rethrowing any failure, and ToString joins the errors into one block of
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvtaNex.Exceptions;
using EvtaNex.InterFaces;
using EvtaNex.Shared;
using EvtaNex.Logging;

namespace EvtaNex.Common.Models
{
    public class PermissionErrors : IPermissionErrors
    {
        public IList<TablePermissionsException> Errors { get; set; }
        public string SqlObject { get; set; }

        public PermissionErrors() : base()
        {
            this.Errors = new List<TablePermissionsException>();
        }

        public object Clone()
        {
            try
            {
                Type theType = this.GetType();

                IPermissionErrors values = (IPermissionErrors)Shared.Common.GetInstance(theType);

                values.SqlObject = this.SqlObject;
                Shared.Common.ForEach(Errors, (e) =>
                {
                    // The clone's list receives the same exception objects, not copies of them.
                    values.Errors.Add(e);
                });

                return values;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        public override string ToString()
        {
            // Example: SqlObject "T1" with errors e1 and e2 gives "T1 - e1\r\ne2"; with no errors
            // it gives "T1 - ".
            return this.SqlObject + " - " + String.Join("\r\n", this.Errors.Select(e => e.ToString()));
        }
    }
}

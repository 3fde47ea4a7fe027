/*
 * Collects TablePermissionsException entries for one named SQL object; cloneable.
 */
using System;
using System.Collections.Generic;
using EvtaNex.Exceptions;

namespace EvtaNex.InterFaces
{
    public interface IPermissionErrors : ICloneable
    {
        IList<TablePermissionsException> Errors { get; set; }

        string SqlObject { get; set; }
    }
}

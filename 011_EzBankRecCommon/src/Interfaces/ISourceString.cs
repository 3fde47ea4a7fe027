/*
 * A string value paired with a Guid identity.
 */
using System;

namespace EzBankRec.Common.Interfaces
{
    public interface ISourceString
    {
        Guid ID { get; set; }
        string Value { get; set; }
    }
}

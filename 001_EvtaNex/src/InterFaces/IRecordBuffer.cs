/*
 * Holds a record's control code, description and type, row id and modification stamp. Load accepts
 * a table of any type. Read requires new() so it can create the T it returns.
 */
using System;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.InterFaces
{
    public interface IRecordBuffer
    {
        string ControlCode { get; set; }

        string ControlDesc { get; set; }

        int ControlType { get; set; }

        int DEX_ROW_ID { get; set; }

        string ModifiedByUser { get; set; }
                
        DateTime ModifedDate { get; set; }

        void Clear();

        void Load<T>(T table);

        T Read<T>() where T : new();
    }
}

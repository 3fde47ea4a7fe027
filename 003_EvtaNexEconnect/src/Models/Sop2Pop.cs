/*
 * Models a sales order number, type and date together with its item lines. The constructor rejects
 * a null item array and a null or empty order number, but the public setters allow any value
 * afterwards.
 */
using System;
using EvtaNex.Shared;

namespace EvtaNex.Econnect.Models
{
    public class Sop2Pop
    {
        private string sopnumbe;
        private int soptype;
        private Sop2PopItem[] sop2PopItems;
        private DateTime docdate;
        public string SOPNUMBE
        {
            get => sopnumbe;
            set => sopnumbe = value;
        }
        public int SOPTYPE
        {
            get => soptype;
            set => soptype = value;
        }
        public Sop2PopItem[] Sop2PopItems
        {
            get => sop2PopItems;
            set => sop2PopItems = value;
        }
        public DateTime DOCDATE
        {
            get => docdate;
            set => docdate = value;
        }

        public Sop2Pop(string sopnumbe, int soptype, DateTime docdate, Sop2PopItem[] sop2PopItems)
        {
            // Items are checked first, so with both arguments bad the exception names
            // sop2PopItems. An empty array is accepted.
            if (sop2PopItems == null)
            {
                throw new ArgumentNullException(nameof(sop2PopItems));
            }

            // An empty string is also rejected, though it raises ArgumentNullException rather than
            // ArgumentException.
            if (string.IsNullOrEmpty(sopnumbe))
            {
                throw new ArgumentNullException(nameof(sopnumbe));
            }

            this.SOPNUMBE = sopnumbe;
            this.SOPTYPE = soptype;
            this.Sop2PopItems = sop2PopItems;
            this.DOCDATE = docdate;
        }
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}

/*
 * Event data that carries a control field string, a transaction type number and a Dexterity form
 * object, each filled through its own unchecked read/write property after the empty constructor
 * runs.
 */
using System;
using Microsoft.Dexterity.Applications;

namespace EvtaNex.GPAddIns
{
	/// <summary>
	/// TempControlEventArgs.
	/// </summary>
	public class TempControlEventArgs : EventArgs
	{
		string controlField;
        /// <summary>
        /// Stays 0 until TrxType is set.
        /// </summary>
        int trxType;
        /// <summary>
        /// Holds a reference to the form, which is null until Form is assigned.
        /// </summary>
        DexTypeForm form;
        public string ControlField
		{
			get
			{
				return controlField;
			}
			set
			{
				controlField = value;
			}
		}
        public int TrxType
        {
            get
            {
                return trxType;
            }
            set
            {
                trxType = value;
            }
        }
		public DexTypeForm Form
		{
			get
			{
				return form;
			}
			set
			{
				form = value;
			}
		}

		/// <summary>
		/// Ctor.
		/// </summary>
		public TempControlEventArgs()
		{

		}
	}
}

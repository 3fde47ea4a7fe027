#region Using Directives

using System.Collections.Generic;
using System.ComponentModel;
using EvtaNex.CustomControls.Descriptor;

#endregion

namespace EvtaNex.GPAddIns
{
    /// <summary>
    /// Valid search field values to use when looking up a control code.
    /// </summary>
    public enum SearchFieldNameTypes
    {

        /// <summary>
        /// The control code value.
        /// </summary>
		[Description( "Code" )]
        ControlCode,

        /// <summary>
        /// The control description value.
        /// </summary>
		[Description( "Description" )]
		Description,

        /// <summary>
        /// Any other criteria.
        /// </summary>
		[Description( "Other" )]
		Other

    }

	/// <summary>
	/// Valid find-by values to use when looking up a record.
	/// </summary>
	public enum FindByTypes
	{

		/// <summary>
		/// The control code value.
		/// </summary>
		[Description( "Code" )]
		ControlCode,

		/// <summary>
		/// The control description value.
		/// </summary>
		[Description( "Description" )]
		Description,

		/// <summary>
		/// Any other criteria.
		/// </summary>
		[Description( "Other" )]
		Other

	}

	/// <summary>
	/// List view column names for templates.
	/// </summary>
	public enum LVColumnNamesTemplates
	{

		/// <summary>
		/// The code or row identifier.
		/// </summary>
		[Description("Account Number")]
		TemplateID,

		/// <summary>
		/// The description field.
		/// </summary>
		[Description("Account Description")]
		Description

	}

	/// <summary>
	/// List view column names for company databases.
	/// </summary>
	public enum LVColumnNamesDatabase
	{

		/// <summary>
		/// Database Company Number.
		/// </summary>
		[Description( "Database ID" )]
		DatabaseID,

		/// <summary>
		/// Database Company Name.
		/// </summary>
		[Description( "Company Name" )]
		CompanyName

	}

}

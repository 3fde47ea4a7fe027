/*
 * Describes a database object for a table checker: its database, the table given as a class or a
 * name, the operation, the object type, the access rights and groups, and optional embedded
 * scripts. EmbededdedResource bundles an assembly with the namespace, folder and name of a
 * resource, and rejects null or empty parts when built with arguments. Of the three
 * TableCheckerTable argument constructors, only the first chains to the obsolete parameterless one
 * for its defaults; the other two set the properties themselves. Each argument constructor logs
 * its start, checks the database and table, and logs and rethrows any exception.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;

using EvtaNex.Attributes;
using EvtaNex.Shared;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.Validations
{
    /// <summary>
    /// Locates a resource inside an assembly; the parameterless constructor leaves all four
    /// properties null.
    /// </summary>
    public sealed class EmbededdedResource
    {
        public string ResourceFolder { get; set; }
        public string ResourceName { get; set; }
        public string ResourceNameSpace { get; set; }
        public Assembly TargetAssembly { get; set; }

        public EmbededdedResource()
        {
        }

        public EmbededdedResource(Assembly targetAssembly, string resourceNameSpace, string resourceFolder,
            string resourceName) : this()
        {
            // The arguments are checked in parameter order, so the first null or empty one decides
            // which name the exception carries. An empty string also throws ArgumentNullException.
            if (targetAssembly == null) throw new ArgumentNullException(nameof(targetAssembly));
            if (string.IsNullOrEmpty(resourceNameSpace)) throw new ArgumentNullException(nameof(resourceNameSpace));
            if (string.IsNullOrEmpty(resourceFolder)) throw new ArgumentNullException(nameof(resourceFolder));
            if (string.IsNullOrEmpty(resourceName)) throw new ArgumentNullException(nameof(resourceName));

            TargetAssembly = targetAssembly;
            ResourceNameSpace = resourceNameSpace;
            ResourceFolder = resourceFolder;
            ResourceName = resourceName;
        }
    }

    /// <summary>
    /// The debugger shows whatever object Table holds.
    /// </summary>
    [DebuggerDisplay("Table Name:{Table}")]
    public class TableCheckerTable
    {
        /// <summary>
        /// DefaultValue only annotates the property for tools; the value itself is assigned in the
        /// parameterless constructor from Messages.AccessGroupDynGrp.
        /// </summary>
        [DefaultValue("DYNGRP")]
        [Description("All the Group Permissions for the sql object.")]
        public IList<string> AccessGroup { get; set; }

        [DefaultValue("TableAccessTypes.Select | TableAccessTypes.Update | TableAccessTypes.Insert | TableAccessTypes.Delete")]
        public TableAccessTypes AccessRights { get; set; }

        public EmbededdedResource AlterScript { get; set; }

        [Description("What action is to be performed in the table operation.  Typically just Create.")]
        public TableOperationTypes CRUD { get; set; }

        [Description("Use if you need to control your checker based on database per object.")]
        public string Database { get; set; }

        public EmbededdedResource EmbeddedResource { get; set; }

        [Description("For tables like the GL table since the site structure may differ from dev teams GL structure due to account frame work.")]
        public bool IgnoreTableStructureRequest { get; set; }

        /// <summary>
        /// Computed on each read by passing this instance to a shared helper; nothing is cached
        /// here.
        /// </summary>
        public string Name => Shared.TableChecker.Common.Name(this);

        public SqlObjectType SqlObjectType { get; set; }

        [Description("Can be either a Linq table Class or a string for the name of the object")]
        public Object Table { get; set; }

        [ExtendedDebug(true, false)]
        [Obsolete("Strongly recommend using the Constructor with parms to insure the proper database is used in the operation.")]
        public TableCheckerTable()
        {
            // Baseline defaults: a Create of a user table, an empty database, all four access
            // rights and a single access group.
            CRUD = TableOperationTypes.Create;
            SqlObjectType = SqlObjectType.UserTable;
            Database = string.Empty;
            AccessRights = TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete |
                           TableAccessTypes.Select;
            AccessGroup = new List<string>() { Messages.AccessGroupDynGrp };
            IgnoreTableStructureRequest = false;
        }

        [ExtendedDebug(true, false)]
        public TableCheckerTable(string database, object table, TableOperationTypes tableOperation = TableOperationTypes.Create, SqlObjectType sqlObjectType = SqlObjectType.UserTable) : this()
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (string.IsNullOrEmpty(database)) throw new ArgumentNullException(nameof(database));
                Database = database;
                Table = table ?? throw new ArgumentNullException(nameof(table));
                CRUD = tableOperation;
                SqlObjectType = sqlObjectType;
            }
            catch (Exception ex)
            {
                // Logs under a constructor label and rethrows with throw; so the caller keeps the
                // original stack trace and gets no instance.
                SeriLogLogging.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        /// <summary>
        /// Does not chain to this(), so IgnoreTableStructureRequest keeps the bool default of false
        /// and the remaining properties come from the arguments.
        /// </summary>
        public TableCheckerTable(string database, object table, TableOperationTypes tableOperationType, SqlObjectType sqlObjectType, 
                    EmbededdedResource embededdedResouce, EmbededdedResource alterscript = null , 
                    TableAccessTypes accessRights = TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete | TableAccessTypes.Select, 
                    String accessGroup = "DYNGRP") 
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (string.IsNullOrEmpty(database)) throw new ArgumentNullException(nameof(database));
                Database = database;
                Table = table ?? throw new ArgumentNullException(nameof(table));
                CRUD = tableOperationType;
                SqlObjectType = sqlObjectType;
                EmbeddedResource = embededdedResouce ?? null;
                AlterScript = alterscript ?? null;
                AccessRights = accessRights;
                // A null group becomes a one-item list holding string.Empty, so AccessGroup is
                // never null here. The default argument gives a one-item list with that group
                // name.
                AccessGroup = new List<string>() { accessGroup ?? string.Empty };
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        [ExtendedDebug(true, false)]
        public TableCheckerTable(string database, object table, TableOperationTypes tableOperationType, SqlObjectType sqlObjectType,
            List<string> accessGroup, EmbededdedResource embededdedResouce, EmbededdedResource alterscript = null,
            TableAccessTypes accessRights = TableAccessTypes.Insert | TableAccessTypes.Update | TableAccessTypes.Delete | TableAccessTypes.Select,
            bool ignoreTableStructure = false)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (string.IsNullOrEmpty(database)) throw new ArgumentNullException(nameof(database));
                Database = database;
                Table = table ?? throw new ArgumentNullException(nameof(table));
                CRUD = tableOperationType;
                SqlObjectType = sqlObjectType;
                EmbeddedResource = embededdedResouce ?? null;
                AlterScript = alterscript ?? null;
                AccessRights = accessRights;
                // The caller's list is stored by reference, so later changes to it show up here. A
                // null list falls back to a one-item list holding the shared group name.
                AccessGroup = accessGroup ?? new List<string>() { Messages.AccessGroupDynGrp };
                IgnoreTableStructureRequest = ignoreTableStructure;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        /// <summary>
        /// Returns the text from the shared properties formatter for this instance.
        /// </summary>
        public override string ToString() => Shared.Common.PropertiesToString(this);

    }
}

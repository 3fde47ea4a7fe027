using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("EvtaNex.EzBankRec.BankFormatter")]
[assembly: AssemblyDescription("An popup-oriented auxillary GP Dexterity project to processes incoming strings for the EzBankRec project. This assembly can also be incorporated into any other program, such as an executable or DLL.")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("EvtaNex")]
[assembly: AssemblyProduct("EvtaNex.EzBankRec.BankFormatter")]
[assembly: AssemblyCopyright("Copyright ©  2018")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: PermissionSet(SecurityAction.RequestMinimum, Name="FullTrust")]

// Version information for an assembly consists of the following four values:
//
// Major Version
// Minor Version 
// Build Number
// Revision
//

[assembly: AssemblyVersion("20.18.4.21")]
[assembly: AssemblyFileVersion("20.18.4.21")]
[assembly: InternalsVisibleTo("Tests")]

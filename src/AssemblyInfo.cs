using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("ComReader")]
[assembly: AssemblyDescription("GalroRio component for reading Bar-code")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("b-alt Ltd. - http://www.b-alt.example")]
[assembly: AssemblyProduct("ComReader")]
[assembly: AssemblyCopyright("Copyright © 2013 - b-alt Ltd. - http://www.b-alt.example")]
[assembly: AssemblyTrademark("b-alt")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(true)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("a72b36b0-9360-4af7-ad17-4d7088ebcfca")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("1.1.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

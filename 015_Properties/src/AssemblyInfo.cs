using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("config_editor_test")]
[assembly: AssemblyDescription("Config Editor")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Galnonor Technologies")]
[assembly: AssemblyProduct("Config Editor")]
[assembly: AssemblyCopyright("Copyright ©Galnonor Technologies 2007-2024")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: ComVisible(false)]
[assembly: Guid("3d53a146-b0c6-4c1a-9ffa-6dd053dba75d")]
[assembly: AssemblyVersion("9.2.0.0")]
[assembly: AssemblyFileVersion("9.0.0.0")]
[assembly: NeutralResourcesLanguageAttribute("en-US")]

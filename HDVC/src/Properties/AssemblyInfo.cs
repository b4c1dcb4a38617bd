using System.Reflection;

// The version the info screen shows (first three parts) and GUIDataManager.HasNewVersion compares
// with the provisioning server's latest: the last revision the code names (ver3.1.6.1).
[assembly: AssemblyVersion("3.1.6.1")]

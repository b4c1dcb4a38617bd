using System.Runtime.InteropServices;

/// <summary>
/// Root element of VCCoreSetting.xml / VCCoreSettingSub.xml for DataBase's XmlSerializer.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public class VCCore
{
    public VCCore()
    {
    }
}

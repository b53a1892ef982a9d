// Stand-in for Microsoft Office PowerPoint's interop assembly (Microsoft.Office.Interop.PowerPoint),
// the COM face of the host program Microsoft PowerPoint. HAppConfig.GetOfficeVersion only compares
// the name of the application class, so the class has no members.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ProgId("PowerPoint.Application")]
    public class ApplicationClass
    {
    }
}

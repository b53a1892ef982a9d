// Stand-in for Microsoft Office Word's interop assembly (Microsoft.Office.Interop.Word), the
// COM face of the host program Microsoft Word. Holds only what HAppConfig.GetOfficeVersion calls:
// the application class, its Version and Quit. No Word process exists; the stand-in reports the
// Word version the program supports.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public interface _Application
    {
        string Version { get; }

        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public interface Application : _Application
    {
    }

    [ProgId("Word.Application")]
    public class ApplicationClass : Application
    {
        // GetOfficeVersion maps "12.0" (Word 2007) to 2, and the office import and the table
        // editor's Excel import go on only for 2.
        public string Version
        {
            get { return "12.0"; }
        }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
        }
    }
}

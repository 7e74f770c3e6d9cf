using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
    /// <summary>
    /// Native start-up object: it holds one GC root (a GCHandle in 4 bytes) with the failure
    /// message of the step that runs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    internal struct LanguageSupport { }

    /// <summary>
    /// Names this module, for GetThisModuleHandle.
    /// </summary>
    internal class ThisModule { }
}

/*
 * Declares the module's fixed-address static state and the unmanaged entry points that the rest of
 * Module1 calls into. Each static field is marked FixedAddressValueType, so it keeps one address
 * for the life of the app domain and a raw pointer to it stays valid across garbage collections.
 * The extern methods bind in one of two ways: through DllImport to exports of system libraries,
 * the C runtime and application DLLs, or, for the two declarations without DllImport, to native
 * code inside this module. The imports pass raw pointers and plain numeric values, so the
 * marshaler converts nothing and raises nothing. Callers own every buffer, keep it pinned for the
 * whole call, and check the returned integers themselves. The C runtime size parameters are
 * declared uint, so these signatures match only a 32-bit size_t.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using CrtImplementationDetails.Progress;
using std;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps the storage behind this static value type at one address.
    /// Without it the storage could move during a collection, and any raw pointer that native code
    /// held to the field would dangle. The same reasoning applies to each field below. Like any
    /// static int, it starts at 0 until something writes it.
    /// </summary>
    [FixedAddressValueType]
    internal static int initialized;

    /// <summary>
    /// State comes from the imported Progress namespace. Like every static of a value type, it
    /// starts at its type's default value until it is assigned.
    /// </summary>
    [FixedAddressValueType]
    internal static State initializedVtables;

    /// <summary>
    /// A static bool starts as false, so until it is set the code reads as running outside the
    /// default domain.
    /// </summary>
    [FixedAddressValueType]
    internal static bool isDefaultDomain;

    [FixedAddressValueType]
    internal static State initializedNative;

    /// <summary>
    /// This is a separate int from initialized, and it also starts at 0. Because its address is
    /// fixed, it can be handed as an int* to native code.
    /// </summary>
    [FixedAddressValueType]
    internal static int uninitialized;

    [FixedAddressValueType]
    internal static State initializedPerAppDomain;

    [FixedAddressValueType]
    internal static State initializedPerProcess;

    /// <summary>
    /// Declared uint, which is the same width as the size_t these imports use in a 32-bit process.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// This is a pointer to slots that each hold a managed parameterless void function pointer.
    /// Pointer arithmetic on it steps by one slot, which is 4 bytes in a 32-bit process. It is null
    /// until it is assigned.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// It has the same slot type as the field above. Subtracting two pointers of this type gives a
    /// count of slots, not of bytes.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// This is an opaque native pointer that starts as null. Its fixed address lets native code
    /// store into it through a pointer.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* atExitLock;

    /// <summary>
    /// InterlockedIncrement and InterlockedDecrement below take an int*. A counter like this must
    /// sit at a fixed address so that the pointer passed to them stays valid while the native side
    /// writes through it.
    /// </summary>
    [FixedAddressValueType]
    internal static int atExitLockRefCount;

    /// <summary>
    /// DecodePointer reverses EncodePointer, so DecodePointer(EncodePointer(p)) returns p within
    /// the same process. Unlike the imports below, it carries a reliability contract that allows it
    /// in constrained execution regions. It also does not set SetLastError.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* DecodePointer(void* Ptr);

    /// <summary>
    /// This stores a pointer in a process-specific encoded form. A value encoded here must be
    /// decoded with DecodePointer before it is called or dereferenced, because the encoded bits are
    /// not a usable address.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* EncodePointer(void* Ptr);

    [DllImport("*", EntryPoint = "__beginthreadex", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void BeginThreadEx();

    /// <summary>
    /// sbyte* is a pointer to an 8-bit character string. The entry point is matched by its exact
    /// exported name, so the name text must stay byte-for-byte identical to the export.
    /// </summary>
    [DllImport("*", EntryPoint = "?_Xbad@tr1@std@@YAXPBD@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void XBad(sbyte* p0);

    [DllImport("*", EntryPoint = "_onexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void OnExit(sbyte* p0);

    /// <summary>
    /// The returned _FILETIME* points into native memory, and the runtime neither copies nor owns
    /// it. The int* argument must point at writable int storage that stays fixed for the call.
    /// </summary>
    [DllImport("A_TestALMonitor_VC71_S.dll", EntryPoint = "ALGetEventTimeFromItem", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _FILETIME* ALGetEventTimeFromItem(CAlarmItem* p0, int* p1);

    /// <summary>
    /// char* here is a pointer to a 16-bit wide string. A managed string or array has to be pinned
    /// with fixed for the whole call, because the callee receives the raw address.
    /// </summary>
    [DllImport("A_TestALMonitor_VC71_S.dll", EntryPoint = "ALWatcherSetTimeout", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ALWatcherSetTimeout(char* p0, uint p1);

    /// <summary>
    /// This is the same wide-string convention as the import above, with two additional unsigned
    /// 32-bit arguments passed by value.
    /// </summary>
    [DllImport("A_TestALMonitor_VC71_S.dll", EntryPoint = "ALWatcherRegister", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ALWatcherRegister(char* p0, uint p1, uint p2);

    /// <summary>
    /// It returns a raw CAlarmItem* that the runtime does not track. A null result reaches the
    /// caller unchanged, because no exception is raised.
    /// </summary>
    [DllImport("A_TestALMonitor_VC71_S.dll", EntryPoint = "ALGetAlarmItem", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CAlarmItem* ALGetAlarmItem(int p0);

    [DllImport("A_TestALMonitor_VC71_S.dll", EntryPoint = "ALGetListAlarmSize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ALGetListAlarmSize();

    /// <summary>
    /// Both pointers go to the callee as raw addresses. Any CAlarmItem the caller supplies must
    /// stay at a fixed address until the call returns.
    /// </summary>
    [DllImport("A_TestALMonitor_VC71_S.dll", EntryPoint = "ALWatcherDequeueAlarm", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ALWatcherDequeueAlarm(char* p0, CAlarmItem* p1);

    [DllImport("A_TestALMonitor_VC71_S.dll", EntryPoint = "ALWatcherUnregister", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ALWatcherUnregister(char* p0);

    [DllImport("*", EntryPoint = "?_Xran@tr1@std@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* XRan(int p0);

    [DllImport("*", EntryPoint = "?_Xlen@tr1@std@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* XLen(int p0);

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as the method name. p0 is a byte count passed as
    /// uint.
    /// </summary>
    [DllImport("*", EntryPoint = "??2@YAPAXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    /// <summary>
    /// With ThisCall, the first argument p0 is passed as the object pointer and p1 is the ordinary
    /// argument. The order of the two pointers therefore decides which object receives the call.
    /// </summary>
    [DllImport("*", EntryPoint = "??4exception@std@@QAEAAV01@ABV01@@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe exception* ExceptionAssign(exception* p0, exception* p1);

    [DllImport("*", EntryPoint = "__RTDynamicCast", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* RTDynamicCast(void* p0);

    /// <summary>
    /// This atomically decrements the int at p0 and returns the new value. For example, if the
    /// count is 1, it returns 0. A return of 0 is the one result that shows this call took the
    /// count down to zero.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint = "InterlockedDecrement", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InterlockedDecrement(int* p0);

    /// <summary>
    /// This atomically increments the int at p0 and returns the new value. For example, a count of
    /// 0 returns 1. Concurrent callers each see a distinct result, so exactly one of them sees 1.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint = "InterlockedIncrement", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InterlockedIncrement(int* p0);

    /// <summary>
    /// VariantCopy clears the destination p0 before it copies the source p1 into it, and it returns
    /// an HRESULT. A negative result means failure, and the destination must not then be assumed to
    /// hold a copy.
    /// </summary>
    [DllImport("*", EntryPoint = "VariantCopy", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    /// <summary>
    /// This and the next four __Cxx imports map pointer and int arguments one to one onto C runtime
    /// helpers by exact name. Their results come back as raw integers.
    /// </summary>
    [DllImport("*", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("*", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("*", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("*", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("*", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// This allocates a string of exactly p1 bytes. When p0 is non-null, it copies p1 bytes from
    /// p0. It returns null if the allocation fails.
    /// </summary>
    [DllImport("OLEAUT32.dll", EntryPoint = "SysAllocStringByteLen", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);

    /// <summary>
    /// This returns the byte length of the string, not its character count. For example, a string
    /// of 3 wide characters reports 6.
    /// </summary>
    [DllImport("OLEAUT32.dll", EntryPoint = "SysStringByteLen", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SysStringByteLen(char* p0);

    /// <summary>
    /// The critical section must not be owned by any thread when this runs. After this call it
    /// cannot be entered again unless it is first reinitialized.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DeleteCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// It passes a CVar*, a wide-string pointer and an int by value under StdCall. The callee
    /// receives the string buffer's raw address, so the buffer must stay pinned.
    /// </summary>
    [DllImport("WINCC_WebServerComponent_VC71_S.dll", EntryPoint = "DBGetVarName", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DBGetVarName(CVar* p0, char* p1, int p2);

    [DllImport("*", EntryPoint = "?_Osfx@_Iostream_error_category@std@@UBEXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ErrorCategoryOsfx(void* p0);

    /// <summary>
    /// Memory from malloc must go back through free from the same runtime. It returns null when p0
    /// bytes cannot be allocated.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* malloc(uint p0);

    [DllImport("*", EntryPoint = "_CxxThrowException@8", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// p0 holds the allocation flags and p1 the size in bytes. The call returns null on failure,
    /// and SetLastError lets the caller read the reason afterwards.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "GlobalAlloc", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GlobalAlloc(uint p0, uint p1);

    /// <summary>
    /// It returns null on success. On failure it returns the handle it was given, so a non-null
    /// result means the memory was not freed.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "GlobalFree", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GlobalFree(void* p0);

    /// <summary>
    /// p1 is the destination size in wide characters, not in bytes, and it must include room for
    /// the terminator. The call returns 0 on success and a nonzero error code otherwise.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "wcscpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcscpy_s(char* p0, uint p1, char* p2);

    /// <summary>
    /// This copies at most p3 characters of p2 into a destination of p1 characters. The result is
    /// always terminated when the call succeeds, and the return value is 0 on success.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "wcsncpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);

    /// <summary>
    /// p0 receives the number of bytes converted, including the terminator. p2 is the byte size of
    /// the narrow buffer p1, and p4 caps the number of characters converted. A nonzero return is an
    /// error code.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "wcstombs_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);

    /// <summary>
    /// This is the reverse of the conversion above. p2 is the wide-character size of p1, and p0
    /// receives the count of wide characters written, including the terminator.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "mbstowcs_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int mbstowcs_s(uint* p0, char* p1, uint p2, sbyte* p3, uint p4);

    /// <summary>
    /// p1 is the destination size and p3 the number of bytes to move. The regions may overlap, and
    /// the call fails with a nonzero return if p3 exceeds p1.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "memmove_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);

    /// <summary>
    /// This counts characters up to the terminator but stops at p1. For example, with a
    /// 10-character string and p1 set to 4, it returns 4, so a missing terminator cannot make it
    /// read past p1 characters.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "wcsnlen", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint wcsnlen(char* p0, uint p1);

    /// <summary>
    /// Under ThisCall, p0 is the object pointer. The object it points to must stay at a fixed
    /// address for the whole call.
    /// </summary>
    [DllImport("*", EntryPoint = "?_Lock@_Lockit@std@@CAXXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LockitLock(_Lockit* p0);

    /// <summary>
    /// p0 is the storage being constructed, passed as the object pointer, and p1 is the constructor
    /// argument. The returned pointer refers to that same storage.
    /// </summary>
    [DllImport("*", EntryPoint = "??0_Lockit@std@@QAE@H@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _Lockit* LockitConstruct(_Lockit* p0, int p1);

    /// <summary>
    /// Unlike memmove_s, this requires that source and destination do not overlap. p1 is the
    /// destination size and p3 the number of bytes to copy.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "memcpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int memcpy_s(void* p0, uint p1, void* p2, uint p3);

    /// <summary>
    /// This has no size checks: exactly p2 bytes are moved. The caller must make sure that both
    /// regions hold at least that many bytes.
    /// </summary>
    [DllImport("*", EntryPoint = "memmove", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    [DllImport("*", EntryPoint = "__ExceptionPtrCopy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    /// <summary>
    /// The name is not a C# keyword, so it needs no @ prefix, unlike new above.
    /// </summary>
    [DllImport("msvcrt.dll", EntryPoint = "??3@YAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    [DllImport("*", EntryPoint = "??1exception@std@@QAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ExceptionDestruct(exception* p0);

    /// <summary>
    /// Passing null does nothing. Passing the same pointer twice, or a pointer not obtained from
    /// the matching malloc, corrupts the heap.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* p0);

    /// <summary>
    /// This is a ThisCall constructor: p0 is the storage to initialize, p1 is the value passed to
    /// the constructor, and the same storage pointer comes back.
    /// </summary>
    [DllImport("*", EntryPoint = "??0id@locale@std@@QAE@I@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe locale.id* LocaleIdConstruct(locale.id* p0, uint p1);

    /// <summary>
    /// p1 is a wide-string pointer into caller-owned storage. The runtime does not copy or pin it,
    /// so the caller keeps it fixed for the call.
    /// </summary>
    [DllImport("PH_CsAPIServer.dll", EntryPoint = "DBGetValueFromDataSource", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DBGetValueFromDataSource(int p0, char* p1, int p2);

    /// <summary>
    /// It takes no arguments and returns a plain int. Any state it advances lives on the native
    /// side.
    /// </summary>
    [DllImport("PH_CsAPIServer.dll", EntryPoint = "DBMoveNextFromDataSource", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int DBMoveNextFromDataSource();

    /// <summary>
    /// Both string arguments are passed as raw wide-character pointers, and each must stay pinned
    /// until the call returns.
    /// </summary>
    [DllImport("PH_CsAPIServer.dll", EntryPoint = "DBRequestFromDataSource", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DBRequestFromDataSource(int p0, char* p1, char* p2);

    [DllImport("*", EntryPoint = "?_Allocate@std@@YAPAXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* Allocate(uint p0);

    [DllImport("PH_CsAPIServer.dll", EntryPoint = "StudioMemFree", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void StudioMemFree(void* p0);

    [DllImport("*", EntryPoint = "??1_Container_base0@std@@QAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerBaseDestruct(_Container_base0* p0);

    /// <summary>
    /// The returned char* is a raw native pointer that the runtime does not free. The caller reads
    /// it directly and must not store it as a managed reference.
    /// </summary>
    [DllImport("MTAPI_Server.dll", EntryPoint = "MTGetStringSecure", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* MTGetStringSecure(char* p0, int p1, CMathValue* p2);

    [DllImport("MTAPI_Server.dll", EntryPoint = "UNTaskEnd", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void UNTaskEnd(int p0);

    /// <summary>
    /// HWND__* is passed as an opaque handle pointer. p0 is a pinned wide string and p2 an unsigned
    /// 32-bit value.
    /// </summary>
    [DllImport("MTAPI_Server.dll", EntryPoint = "UNTaskInit", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UNTaskInit(char* p0, HWND__* p1, uint p2);

    /// <summary>
    /// Double-pointer parameters pass the address of caller-owned pointer storage. The runtime does
    /// not copy or pin what that storage points to, so everything reachable through it must stay
    /// fixed for the call.
    /// </summary>
    [DllImport("MTAPI_Server.dll", EntryPoint = "UNExecuteStringBlock", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UNExecuteStringBlock(char** p0, int p1, char** p2, int p3);

    [DllImport("MTAPI_Server.dll", EntryPoint = "MTExecuteBlock2", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MTExecuteBlock2(sbyte** p0, int p1, CMathValue* p2);

    [DllImport("WINCC_WebServerComponent_VC71_S.dll", EntryPoint = "UNWriteStringAsUser", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void UNWriteStringAsUser(CVar* p0, char* p1, int p2, char* p3, char* p4, int p5);

    [DllImport("MTAPI_Server.dll", EntryPoint = "UNGetMessageBlock", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UNGetMessageBlock(CUniMessage* p0, int p1, int p2);

    [DllImport("PH_CsAPIServer.dll", EntryPoint = "UNGetVarsInStringBlock", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UNGetVarsInStringBlock(char** p0, int p1, CVar** p2, int* p3);

    [DllImport("MTAPI_Server.dll", EntryPoint = "UNPrepareEventBlock", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UNPrepareEventBlock(int p0, CVar* p1, CUniMessage* p2, int p3, int p4);

    /// <summary>
    /// This passes seven arguments by value under StdCall, including a ushort and an HWND__*. Their
    /// order and widths must match the export exactly, or the callee reads the stack wrongly.
    /// </summary>
    [DllImport("MTAPI_Server.dll", EntryPoint = "UNMakeMessage", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void UNMakeMessage(CUniMessage* p0, int p1, uint p2, ushort p3, uint p4, int p5, HWND__* p6);

    /// <summary>
    /// The int* parameters must point to writable int storage that is fixed during the call,
    /// because the callee writes through them.
    /// </summary>
    [DllImport("PH_CsAPIServer.dll", EntryPoint = "MTCompileBlock", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MTCompileBlock(char** p0, int p1, sbyte** p2, int* p3, CVar** p4, int* p5);

    [DllImport("PH_CsAPIServer.dll", EntryPoint = "DBGetVar", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DBGetVar(CVar* p0, char* p1);

    [DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "APGetInt", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int APGetInt(char* p0, char* p1, int p2);

    /// <summary>
    /// This import and the next one are declared Cdecl, while most application imports here use
    /// StdCall. The convention must match how each DLL exports the function, because the two differ
    /// in who restores the stack.
    /// </summary>
    [DllImport("WebServerSMATreeModel.dll", EntryPoint = "APGetSMAChangesCounter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint APGetSMAChangesCounter();

    /// <summary>
    /// byte** is the address of a pointer variable that the callee can write a buffer address into.
    /// The runtime does not track or free that buffer.
    /// </summary>
    [DllImport("SiWeDisplayPage.dll", EntryPoint = "APReadWebFile", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int APReadWebFile(char* p0, byte** p1);

    /// <summary>
    /// This parses a leading integer from a wide string and stops at the first character that is
    /// not part of a number. For example, "42abc" yields 42. It returns 0 when there are no digits,
    /// so 0 alone does not show whether parsing succeeded.
    /// </summary>
    [DllImport("msvcrt40.dll", EntryPoint = "_wtoi", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wtoi(char* p0);

    /// <summary>
    /// Like _wtoi, this parses as much of a leading number as it can. It yields 0.0 when no number
    /// is found.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "_wtof", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double _wtof(char* p0);

    /// <summary>
    /// It returns null on failure. SetLastError lets the caller fetch the error code with
    /// Marshal.GetLastWin32Error before any other call overwrites it.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "LoadLibraryW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

    /// <summary>
    /// p1 is the total destination size in characters, including the text already present. At most
    /// p3 characters of p2 are appended.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "wcsncat_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcsncat_s(char* p0, uint p1, char* p2, uint p3);

    /// <summary>
    /// The existing text plus p2 plus the terminator must fit in p1 characters, otherwise the call
    /// fails with a nonzero code.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "wcscat_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcscat_s(char* p0, uint p1, char* p2);

    /// <summary>
    /// It passes an int by value and returns an int under StdCall. The integer comes back
    /// unchanged, with no conversion to an exception.
    /// </summary>
    [DllImport("TrendControlSPS.dll", EntryPoint = "DBSaveTagLModified", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int DBSaveTagLModified(int p0);

    [DllImport("PH_CsAPIServer.dll", EntryPoint = "DBSetTagWebRemote", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int DBSetTagWebRemote(int p0, int p1);

    /// <summary>
    /// The description pointer is a raw wide string that must stay pinned for the call, while the
    /// int is passed by value.
    /// </summary>
    [DllImport("TrendControlSPS.dll", EntryPoint = "DBSetTagDesc", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DBSetTagDesc(int p0, char* p1);

    [DllImport("PH_CsAPIServer.dll", EntryPoint = "DBSetTagType", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int DBSetTagType(int p0, int p1);

    /// <summary>
    /// This takes a pinned wide-string pointer and an int* that the callee writes into, so the int
    /// must have a fixed address.
    /// </summary>
    [DllImport("PH_CsAPIServer.dll", EntryPoint = "DBClassFindName", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DBClassFindName(char* p0, int* p1);

    [DllImport("TrendControlSPS.dll", EntryPoint = "DBSetTagSize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int DBSetTagSize(int p0, int p1);

    [DllImport("PH_CsAPIServer.dll", EntryPoint = "DBBaseInsertName", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DBBaseInsertName(char* p0, int* p1);

    [DllImport("PH_CsAPIServer.dll", EntryPoint = "DBInsertName", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DBInsertName(char* p0, int* p1);

    [DllImport("WINCC_WebServerComponent_VC71_S.dll", EntryPoint = "UNGetMaxTags", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int UNGetMaxTags();

    [DllImport("WINCC_WebServerComponent_VC71_S.dll", EntryPoint = "UNGetRealDatabaseSize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int UNGetRealDatabaseSize();

    /// <summary>
    /// The HWND__* is passed through as an opaque handle value, and the wide-string pointer must
    /// stay pinned for the call.
    /// </summary>
    [DllImport("PH_CsAPIServer.dll", EntryPoint = "DBIsNameValid", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DBIsNameValid(char* p0, int p1, HWND__* p2);

    [DllImport("TrendControlSPS.dll", EntryPoint = "DBAddressTag", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DBAddressTag(char* p0, int* p1);

    /// <summary>
    /// DataBaseType is passed by value exactly as it is declared. Its width must match what the
    /// export expects.
    /// </summary>
    [DllImport("PH_CsAPIServer.dll", EntryPoint = "DBSetEdit", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int DBSetEdit(int p0, DataBaseType p1);

    /// <summary>
    /// _FILETIME is passed by pointer, so the callee reads the struct in place. The struct must
    /// stay fixed for the call.
    /// </summary>
    [DllImport("PH_CsAPIServer.dll", EntryPoint = "UNSetTimeStamp", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UNSetTimeStamp(CVar* p0, _FILETIME* p1, int p2);

    /// <summary>
    /// This returns nothing. The timestamp comes back through the _FILETIME* the caller supplies,
    /// which must point to writable storage.
    /// </summary>
    [DllImport("MTAPI_Server.dll", EntryPoint = "UNGetTimeStamp", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void UNGetTimeStamp(CVar* p0, _FILETIME* p1);

    [DllImport("PH_CsAPIServer.dll", EntryPoint = "UNSetQuality", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UNSetQuality(CVar* p0, ushort p1, int p2);

    /// <summary>
    /// The quality comes back as a ushort, which is an unsigned 16-bit value between 0 and 65535.
    /// </summary>
    [DllImport("PH_CsAPIServer.dll", EntryPoint = "UNGetQuality", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ushort UNGetQuality(CVar* p0);

    /// <summary>
    /// Three of its parameters are out-style pointers: char**, ushort* and _FILETIME*. Each must
    /// point to caller-owned storage large enough for what the callee writes.
    /// </summary>
    [DllImport("PH_CsAPIServer.dll", EntryPoint = "UNReadStringBlock", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void UNReadStringBlock(CVar* p0, int p1, char** p2, int p3, ushort* p4, _FILETIME* p5);

    [DllImport("PH_CsAPIServer.dll", EntryPoint = "UNWriteStringAsUserExt", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void UNWriteStringAsUserExt(CVar* p0, char* p1, int p2, char* p3, char* p4, _FILETIME* p5, ushort* p6);

    [DllImport("MTAPI_Server.dll", EntryPoint = "UNGetNumMessages", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int UNGetNumMessages(int p0);

    [DllImport("PH_CsAPIServer.dll", EntryPoint = "DBGetVarBlock", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DBGetVarBlock(CVar* p0, int p1, char** p2);

    /// <summary>
    /// MarshalAs U2 sends the character as a 16-bit value. The call returns a pointer to the first
    /// match in p0, or null if there is none.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "wcschr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* wcschr(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    /// <summary>
    /// This compares two wide strings while ignoring case. It returns a negative value, zero or a
    /// positive value, and zero means the strings are equal apart from case.
    /// </summary>
    [DllImport("msvcrt40.dll", EntryPoint = "_wcsicmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wcsicmp(char* p0, char* p1);

    /// <summary>
    /// The two _FILETIME* arguments are read in place. The int* and byte** arguments receive values
    /// from the callee and must point to writable, fixed storage.
    /// </summary>
    [DllImport("TransportDataProvider.dll", EntryPoint = "TRGetSamplesBuffer", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TRGetSamplesBuffer(char* p0, _FILETIME* p1, _FILETIME* p2, int p3, int p4, int p5, int* p6, byte** p7);

    /// <summary>
    /// It has no DllImport, so the runtime binds it to native code within this module rather than
    /// to another DLL's export. PreserveSig keeps the return value exactly as declared.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// It passes a single int by value to the C runtime under Cdecl.
    /// </summary>
    [DllImport("*", EntryPoint = "_amsg_exit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _amsg_exit(int p0);

    /// <summary>
    /// Like _getFiberPtrId, it has no DllImport and resolves to native code inside this module.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// This suspends the calling thread for p0 milliseconds. A value of 0 gives up the rest of the
    /// current time slice.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// This runs the C runtime's registered exit routines and flushes its streams without ending
    /// the process, so code can keep running after it returns.
    /// </summary>
    [DllImport("msvcr71.dll", EntryPoint = "_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    /// <summary>
    /// This receives the raw _EXCEPTION_POINTERS* unchanged. Its int result is meant to be used as
    /// a filter decision.
    /// </summary>
    [DllImport("*", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// This does not return. It hands control to the current terminate handler, whose default
    /// action ends the process.
    /// </summary>
    [DllImport("*", EntryPoint = "terminate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();
}

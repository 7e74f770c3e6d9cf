/*
 * Supports a mixed managed and native module. It declares entry points into Win32, the C and C++
 * runtimes and a native wrapper library, and it implements helpers that work on native structures
 * through raw byte offsets. Those structures are a growable byte buffer, a string with a
 * 64-character inline buffer and an optional heap block, alarm items, and vectors kept as three
 * pointers that grow through VectorReallocate and are freed by the aligned-block rules of
 * AllocateAligned. Most of the security and tag-access entry points return fixed values. Module
 * load runs LanguageSupportInitialize, then RunStartupSequence, which sets up two exit tables and
 * the unload handler; unload runs those tables newest first, under a lock object held through a
 * GCHandle. Pointers are stored as 4-byte integers throughout, so every layout here assumes a
 * 32-bit process.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using UniSoftInterfaces;
using SecurityManagement;
using CrtImplementationDetails;

internal partial class Module1
{
	/// <summary>
	/// Progress marker for native start-up; in this class only ResetNativeStartupLock writes it,
	/// setting it back to NotStarted. Like every static here, it carries FixedAddressValueType,
	/// which keeps the field at one fixed address for its whole lifetime, so code may hold a raw
	/// pointer to it.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress __scrt_native_startup_lock;

	/// <summary>
	/// Set to 1 once DomainUnload has run; nonzero blocks a second run until it is reset.
	/// </summary>
	[FixedAddressValueType]
	internal static int DomainUnloadHandled;

	/// <summary>
	/// Progress marker that ResetWinCompatLock returns to NotStarted; no other method here reads or
	/// writes it.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress _Win_compat_lock;

	/// <summary>
	/// DomainUnload does its work only while this count is nonzero.
	/// ResetDomainUnloadEventHandlerReferenceCount sets it back to 0, which makes that handler
	/// return at once.
	/// </summary>
	[FixedAddressValueType]
	internal static int DomainUnloadEventHandlerReferenceCount;

	/// <summary>
	/// Progress marker that ResetExitProcessCallbackHandlerLock returns to NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress ExitProcessCallbackHandlerLock;

	/// <summary>
	/// Flag that ResetExitProcessCallbackHandled clears; no other method in this class touches it.
	/// </summary>
	[FixedAddressValueType]
	internal static bool ExitProcessCallbackHandled;

	/// <summary>
	/// Progress marker that ResetExitProcessCallbackRegistrationLock returns to NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress ExitProcessCallbackRegistrationLock;

	/// <summary>
	/// Raw GCHandle value for the object that serialises changes to both exit tables, or null when
	/// there is none. StoreLockObject fills it, GetLockHandle turns it back into a GCHandle, and
	/// FreeLockHandle frees the handle and nulls it.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* __scrt_onexit_tables_lock;

	/// <summary>
	/// The on-exit lock's reference count, kept by AddLockReference and RemoveLockReference.
	/// </summary>
	[FixedAddressValueType]
	internal static int OnExitLockReferenceCount;

	/// <summary>
	/// Encoded end of the app-domain exit table, one past the last registered 4-byte entry. Only
	/// EncodePointer output is stored here, and every read goes through DecodePointer first.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Capacity of the app-domain table in 4-byte slots, not the number in use.
	/// _initatexit_app_domain starts it at 32 for a 128-byte block, and _atexit_helper raises it
	/// when the table fills.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Encoded start of the app-domain table block. The block is allocated with
	/// Marshal.AllocHGlobal and released by RunExitTable with FreeHGlobal; begin equal to end means
	/// the table has no entries.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Start-up state: InitializedPerProcess, the per-process initialisers ran; InitializedNative,
	/// the native initialisers ran; InitializedNativeFromModuleConstructor, they ran from the
	/// module constructor; InitializedDefaultDomain, the default domain was initialised;
	/// AppDomainCount, the number of app domains that initialised the module.
	/// </summary>
	[FixedAddressValueType]
	internal static bool InitializedPerProcess;

	[FixedAddressValueType]
	internal static bool InitializedNative;

	[FixedAddressValueType]
	internal static bool InitializedNativeFromModuleConstructor;

	/// <summary>
	/// Set by RunStartupSequence only after the default-domain step returns, and cleared by
	/// UninitializeDefaultDomain, so DomainExitCallback runs at most once per successful start.
	/// </summary>
	[FixedAddressValueType]
	internal static bool InitializedDefaultDomain;

	/// <summary>
	/// Raised with Interlocked.Increment by LanguageSupportInitialize and lowered with
	/// Interlocked.Decrement by DomainUnload and Cleanup; whichever caller takes it to zero also
	/// runs UninitializeDefaultDomain.
	/// </summary>
	[FixedAddressValueType]
	internal static int AppDomainCount;

	/// <summary>
	/// Begin and end of the module exit table, encoded like the app-domain table;
	/// __exit_list_size_m counts its entries.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_m;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_m;

	/// <summary>
	/// Capacity of the module table in 4-byte slots. _initatexit_m sets 32 for its 128-byte block,
	/// and _atexit_helper compares it with the slots in use to decide when to grow.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_m;

	/// <summary>
	/// uint.MaxValue means no DllMain reason has been recorded.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __scrt_native_dllmain_reason = uint.MaxValue;

	/// <summary>
	/// IsNativeInitializationPending compares this with uninitialized. DomainExitCallback writes
	/// uninitialized back after _cexit, so a later start sees native start-up as not done.
	/// </summary>
	[FixedAddressValueType]
	internal static __scrt_native_startup_state __scrt_current_native_startup_state;

	/// <summary>
	/// Exit-table pointers are stored only in encoded form. A value written to those fields without
	/// EncodePointer would decode to a different address, so every write encodes and every read
	/// decodes with this.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* DecodePointer(void* _Ptr);

	/// <summary>
	/// _initatexit_m, _initatexit_app_domain and _atexit_helper encode begin and end with this
	/// before storing them.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public static extern unsafe void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Extern methods marked MethodImplOptions.Unmanaged with no DllImport are native functions
	/// inside this same image; the runtime calls them directly instead of resolving a library
	/// export.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RtlInitializeCriticalSectionAndSpinCount(_RTL_CRITICAL_SECTION* param_0, uint param_1, uint param_2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CAtlComModule* AtlComModuleConstruct(ATL.CAtlComModule* param_0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AtlComModuleTerm(ATL.CAtlComModule* param_0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AtlComModuleDestruct(ATL.CAtlComModule* param_0);

	/// <summary>
	/// Imports from the native wrapper library use StdCall and set the last Win32 error for
	/// Marshal.GetLastWin32Error. Three of them, FreeNarrowString, APGetSMAChangesCounter and
	/// APReadWebFile, are declared Cdecl instead. On x86 a wrong convention leaves the stack
	/// unbalanced, so each declaration must keep the convention of its export.
	/// </summary>
	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe _FILETIME* ALGetEventTimeFromItem(CAlarmItem* param_0, int* param_1);

	/// <summary>
	/// char* parameters here are raw UTF-16 pointers with no marshalling. The caller pins or
	/// allocates a null-terminated string and keeps it alive for the whole call.
	/// </summary>
	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ALWatcherSetTimeout(char* name, uint timeOut);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ALWatcherRegister(char* name, uint timeOut, uint queueSize);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CAlarmItem* ALGetAlarmItem(int index);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int ALGetListAlarmSize();

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ALWatcherDequeueAlarm(char* name, CAlarmItem* item);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ALWatcherUnregister(char* name);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DBGetVarName(CVar* param_0, char* param_1, int param_2);

	[DllImport("msvcr120.dll", EntryPoint = "malloc#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* malloc(uint param_0);

	/// <summary>
	/// GlobalAlloc and GlobalFree manage the heap blocks of CIndString: StringReserve allocates
	/// with GlobalAlloc, and AlarmItemDestroy releases the four embedded strings with GlobalFree.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "GlobalAlloc#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* GlobalAlloc(uint param_0, uint param_1);

	[DllImport("KERNEL32.dll", EntryPoint = "GlobalFree#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* GlobalFree(void* param_0);

	/// <summary>
	/// The _s copy and concatenation functions take destination sizes in characters, not bytes, and
	/// return an errno value. The _tcs*_secure helpers below pass character counts to them.
	/// </summary>
	[DllImport("msvcr120.dll", EntryPoint = "wcscpy_s#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int wcscpy_s(char* param_0, uint param_1, char* param_2);

	[DllImport("msvcr120.dll", EntryPoint = "wcsncpy_s#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int wcsncpy_s(char* param_0, uint param_1, char* param_2, uint param_3);

	[DllImport("msvcr120.dll", EntryPoint = "wcstombs_s#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int wcstombs_s(uint* param_0, sbyte* param_1, uint param_2, char* param_3, uint param_4);

	[DllImport("msvcr120.dll", EntryPoint = "mbstowcs_s#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int mbstowcs_s(uint* param_0, char* param_1, uint param_2, sbyte* param_3, uint param_4);

	/// <summary>
	/// memmove_secure calls this after storing the error code in errno, when one of its argument
	/// checks fails.
	/// </summary>
	[DllImport("msvcr120.dll", EntryPoint = "_invalid_parameter_noinfo#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo();

	/// <summary>
	/// Sizes are in bytes and the ranges may overlap, which BufferDelete needs when it slides the
	/// tail of a buffer to the left.
	/// </summary>
	[DllImport("msvcr120.dll", EntryPoint = "memmove#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* param_0, void* param_1, uint param_2);

	/// <summary>
	/// Returns the number of characters before the first terminator, never more than the limit. A
	/// result equal to the limit is how StringGetLength and the _tcs helpers detect that no
	/// terminator lies inside the buffer.
	/// </summary>
	[DllImport("msvcr120.dll", EntryPoint = "wcsnlen#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint wcsnlen(char* param_0, uint param_1);

	/// <summary>
	/// Returns the address of the calling thread's errno, so a write through it sets errno for that
	/// thread only.
	/// </summary>
	[DllImport("msvcr120.dll", EntryPoint = "_errno#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int* _errno();

	[DllImport("msvcr120.dll", EntryPoint = "_configure_narrow_argv#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _configure_narrow_argv(sbyte* param_0);

	[DllImport("msvcr120.dll", EntryPoint = "_invoke_watson#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _invoke_watson(char* param_0, char* param_1, char* param_2, uint param_3, uint param_4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(uint _Size);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "_CxxThrowException#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* param_0, _s__ThrowInfo* param_1);

	/// <summary>
	/// Sized form of operator delete[]; MessagePtrGuardDestroy uses the single-argument overload
	/// further down.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteArray(void* param_0, uint param_1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void @delete(void* _Pt, uint _Size);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__std_exception_destroy#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __std_exception_destroy(__std_exception_data* param_0);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__std_exception_copy#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __std_exception_copy(__std_exception_data* param_0, __std_exception_data* param_1);

	[DllImport("msvcr120.dll", EntryPoint = "free#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void free(void* _Memory);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DBGetValueFromDataSource(int column, char* buffer, int size);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int DBMoveNextFromDataSource();

	/// <summary>
	/// Native operator new[]. MessagePtrGuardConstruct allocates with it, and
	/// MessagePtrGuardDestroy frees the result with the single-argument DeleteArray.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* NewArray(uint param_0);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DBRequestFromDataSource(int exprType, char* name, char* condition);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeNarrowString(sbyte* param_0);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void StudioMemFree(void* param_0);

	/// <summary>
	/// MathValueToString is the only caller in this class and passes 1025 as the second argument.
	/// </summary>
	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* MTGetStringSecure(char* param_0, int param_1, CMathValue* param_2);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void UNTaskEnd(int param_0);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int UNTaskInit(char* param_0, HWND__* param_1, uint param_2);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int UNExecuteStringBlock(char** param_0, int param_1, char** param_2, int param_3);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int MTExecuteBlock2(sbyte** param_0, int param_1, CMathValue* param_2);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void UNWriteStringAsUser(CVar* param_0, char* param_1, int param_2, char* param_3, char* param_4, int param_5);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int UNGetMessageBlock(CUniMessage* param_0, int param_1, int param_2);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int UNGetVarsInStringBlock(char** param_0, int param_1, CVar** param_2, int* param_3);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int UNPrepareEventBlock(int param_0, CVar* param_1, CUniMessage* param_2, int param_3, int param_4);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void UNMakeMessage(CUniMessage* param_0, int param_1, uint param_2, ushort param_3, uint param_4, int param_5, HWND__* param_6);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int MTCompileBlock(char** param_0, int param_1, sbyte** param_2, int* param_3, CVar** param_4, int* param_5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteArray(void* param_0);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DBGetVar(CVar* param_0, char* param_1);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int APGetInt(char* param_0, char* param_1, int param_2);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint APGetSMAChangesCounter();

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int APReadWebFile(char* param_0, byte** param_1);

	/// <summary>
	/// _wtoi and _wtof parse the leading numeric part of a UTF-16 string and return 0 when there is
	/// none. The TagAccessGetValue overloads use them to read a constant written in place of a tag
	/// name.
	/// </summary>
	[DllImport("msvcr120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _wtoi(char* param_0);

	[DllImport("msvcr120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double _wtof(char* param_0);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxUnregisterExceptionObject#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* param_0, int param_1);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxQueryExceptionSize#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxDetectRethrow#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxDetectRethrow(void* param_0);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxRegisterExceptionObject#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* param_0, void* param_1);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxExceptionFilter#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* param_0, void* param_1, int param_2, void* param_3);

	[DllImport("KERNEL32.dll", EntryPoint = "LoadLibraryW#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HINSTANCE__* LoadLibraryW(char* param_0);

	[DllImport("msvcr120.dll", EntryPoint = "wcsncat_s#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int wcsncat_s(char* param_0, uint param_1, char* param_2, uint param_3);

	[DllImport("msvcr120.dll", EntryPoint = "wcscat_s#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int wcscat_s(char* param_0, uint param_1, char* param_2);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "DBSaveTagLModified#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int DBSaveTagLModified(int param_0);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "DBSetTagWebRemote#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int DBSetTagWebRemote(int param_0, int param_1);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "DBSetTagDesc#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DBSetTagDesc(int param_0, char* param_1);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "DBSetTagType#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int DBSetTagType(int param_0, int param_1);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "DBClassFindName#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DBClassFindName(char* param_0, int* param_1);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "DBSetTagSize#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int DBSetTagSize(int param_0, int param_1);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "DBBaseInsertName#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DBBaseInsertName(char* param_0, int* param_1);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "DBInsertName#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DBInsertName(char* param_0, int* param_1);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "UNGetMaxTags#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int UNGetMaxTags();

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "UNGetRealDatabaseSize#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int UNGetRealDatabaseSize();

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "DBIsNameValid#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DBIsNameValid(char* param_0, int param_1, HWND__* param_2);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "DBAddressTag#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DBAddressTag(char* param_0, int* param_1);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "DBSetEdit#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int DBSetEdit(int param_0, DataBaseType param_1);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "UNSetTimeStamp#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int UNSetTimeStamp(CVar* param_0, _FILETIME* param_1, int param_2);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "UNGetTimeStamp#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void UNGetTimeStamp(CVar* param_0, _FILETIME* param_1);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "UNSetQuality#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int UNSetQuality(CVar* param_0, ushort param_1, int param_2);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "UNGetQuality#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ushort UNGetQuality(CVar* param_0);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "UNReadStringBlock#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void UNReadStringBlock(CVar* param_0, int param_1, char** param_2, int param_3, ushort* param_4, _FILETIME* param_5);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "UNWriteStringAsUserExt#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void UNWriteStringAsUserExt(CVar* param_0, char* param_1, int param_2, char* param_3, char* param_4, _FILETIME* param_5, ushort* param_6);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int UNGetNumMessages(int param_0);

	[DllImport("OperTraceSmaWrapper-AIO.dll", EntryPoint = "DBGetVarBlock#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DBGetVarBlock(CVar* param_0, int param_1, char** param_2);

	/// <summary>
	/// MarshalAs U2 passes the char as a 16-bit value, which matches wchar_t in the C runtime's
	/// wcschr. The wcschr wrapper below only forwards to this.
	/// </summary>
	[DllImport("msvcr120.dll", EntryPoint = "wcschr#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* NativeWcschr(char* param_0, [MarshalAs(UnmanagedType.U2)] char param_1);

	[DllImport("msvcr120.dll", EntryPoint = "_wcsicmp#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _wcsicmp(char* param_0, char* param_1);

	[DllImport("OperTraceSmaWrapper-AIO.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int TRGetSamplesBuffer(char* tag, _FILETIME* start, _FILETIME* end, int maxSamples, int shortTimeOut, int longTimeOut, int* count, byte** buffer);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	/// <summary>
	/// DomainExitCallback calls _cexit only when native start-up ran from the module constructor.
	/// </summary>
	[DllImport("msvcr120.dll", EntryPoint = "_cexit#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("KERNEL32.dll", EntryPoint = "Sleep#METADATA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint param_0);

	[DllImport("msvcr120.dll", EntryPoint = "abort#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__FrameUnwindFilter#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* param_0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_wait_v2();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_notify();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_unlock();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_lock();

	/// <summary>
	/// ExceptionFilter writes through the pointers these two functions return, storing the
	/// exception record and its context before it calls terminate.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", EntryPoint = "__current_exception_context#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void** __current_exception_context();

	[DllImport("VCRUNTIME140.dll", EntryPoint = "terminate#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__current_exception#METADATA", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void** __current_exception();

	internal static unsafe int memmove_secure(void* destination, uint destination_size, void* source, uint count)
	{
		int result;
		// The checks run in this order, so a count of 0 returns 0 even when a pointer is null.
		// That lets VectorReallocate copy out of an empty vector whose first pointer is still
		// null. 22 is EINVAL and 34 is ERANGE; each is stored in errno and also returned.
		if (count == 0u)
		{
			result = 0;
		}
		else if (destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			result = 22;
		}
		else if (source == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			result = 22;
		}
		else if (destination_size < count)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			result = 34;
		}
		else
		{
			// Sizes are in bytes. A destination_size of 8 with a count of 10 fails with 34 and
			// copies nothing; a size of 10 with a count of 10 copies all ten bytes.
			memmove(destination, source, count);
			result = 0;
		}
		return result;
	}

	internal static unsafe int _tcscpy_secure(char* destination, uint destination_size, char* source)
	{
		// Measures the source. b moves two bytes per character until it reaches the terminator, so
		// (b - source) >> 1 is the length in characters, terminator excluded.
		char* b = source;
		if (*(short*)source != 0)
		{
			do
			{
				b = (char*)((nint)b + 2);
			}
			while (*(short*)b != 0);
		}
		// With its terminator the source needs length + 1 slots, so a length equal to or above
		// destination_size cannot fit and the copy is truncated. For "HELLO" (length 5) and
		// destination_size 4, destination_size - 1 = 3 characters are copied, giving "HEL" with a
		// terminator at index 3.
		if (!((nuint)((nint)b - (nint)source >> 1) < destination_size))
		{
			uint num = destination_size - 1u;
			int result;
			if (num >= destination_size)
			{
				result = wcsncpy_s(destination, destination_size, source, destination_size - 1u);
				*(short*)((int)(destination_size * 2u) + (nint)destination - 2) = 0;
			}
			else
			{
				result = wcsncpy_s(destination, destination_size, source, num);
				*(short*)((int)(destination_size * 2u) + (nint)destination - 2) = 0;
			}
			*(short*)((int)(destination_size * 2u) + (nint)destination - 2) = 0;
			return result;
		}
		// The whole source fits here: "HELLO" into 6 slots copies five characters and the
		// terminator. The write after this call, like those in the truncating branch, zeroes index
		// destination_size - 1, so the last slot of a nonempty destination holds a terminator.
		int result2 = wcscpy_s(destination, destination_size, source);
		*(short*)((int)(destination_size * 2u) + (nint)destination - 2) = 0;
		return result2;
	}

	/// <summary>
	/// CMyBuffer layout as used here: +4 growth step, +8 length in bytes, +12 capacity, +16 data
	/// pointer, and 256 bytes of inline storage from +20. Reset frees the data block only when its
	/// pointer is neither null nor the inline storage. It then returns to the empty inline state,
	/// with data at +20, capacity 256 and length 0, and leaves the growth step as it is.
	/// </summary>
	internal static unsafe void BufferReset(CMyBuffer* b)
	{
		if (*(int*)((nint)b + 16) != 0 && !(*(int*)((nint)b + 16) == (nint)b + 20))
		{
			free((void*)*(int*)((nint)b + 16));
		}
		*(int*)((nint)b + 16) = 0;
		*(int*)((nint)b + 12) = 0;
		*(int*)((nint)b + 8) = 0;
		*(int*)((nint)b + 16) = (int)((nint)b + 20);
		*(int*)((nint)b + 12) = 256;
		*(int*)((nint)b + 8) = 0;
	}

	/// <summary>
	/// Empties the buffer but keeps its storage and capacity, so the next append writes from the
	/// start of the same block.
	/// </summary>
	internal static unsafe void BufferClear(CMyBuffer* b)
	{
		*(int*)((nint)b + 8) = 0;
	}

	/// <summary>
	/// Marks every byte of the capacity as used; while the inline storage is in use, the length
	/// becomes 256.
	/// </summary>
	internal static unsafe void BufferSetFull(CMyBuffer* b)
	{
		*(int*)((nint)b + 8) = *(int*)((nint)b + 12);
	}

	/// <summary>
	/// BufferGetLength and BufferGetSize read the same field at +8, the number of bytes in use; the
	/// capacity is the separate field at +12.
	/// </summary>
	internal static unsafe uint BufferGetLength(CMyBuffer* b)
	{
		return (uint)(*(int*)((nint)b + 8));
	}

	internal static unsafe uint BufferGetCapacity(CMyBuffer* b)
	{
		return (uint)(*(int*)((nint)b + 12));
	}

	internal static unsafe uint BufferGetSize(CMyBuffer* b)
	{
		return (uint)(*(int*)((nint)b + 8));
	}

	/// <summary>
	/// While the inline storage is in use, this pointer points into the CMyBuffer itself, so it no
	/// longer applies once the structure is moved or freed. It also changes after any append that
	/// grows the buffer.
	/// </summary>
	internal static unsafe byte* BufferGetData(CMyBuffer* b)
	{
		return (byte*)*(int*)((nint)b + 16);
	}

	/// <summary>
	/// Returns b so that appends can be chained. When growth fails the text is dropped, and nothing
	/// reports it.
	/// </summary>
	internal static unsafe CMyBuffer* BufferAppend(CMyBuffer* b, CIndString* val)
	{
		BufferAppendText(b, val);
		return b;
	}

	/// <summary>
	/// Appends the text's characters, without the terminator, at the buffer's length. A buffer too
	/// small is first grown with BufferReallocate; when that fails nothing is appended.
	/// </summary>
	internal static unsafe void BufferAppendText(CMyBuffer* b, CIndString* val)
	{
		// Byte count of the text: characters times two, terminator excluded. The buffer therefore
		// holds bare UTF-16 with nothing between appended strings.
		uint num = (uint)(StringGetLength(val) * 2);
		char* ptr;
		// Chooses the text the same way StringGetLength does: the heap block at +132 when it is
		// set, otherwise the inline characters at +4.
		if (*(int*)((nint)val + 132) != 0)
		{
			ptr = (char*)*(int*)((nint)val + 132);
		}
		else
		{
			ptr = (char*)((nint)val + 4);
		}
		uint num2 = (uint)(*(int*)((nint)b + 8)) + num;
		// Growth happens only when the new length exceeds the capacity. With 250 bytes used in the
		// 256-byte inline storage, appending 5 characters gives 260, which is more than 256, so
		// BufferReallocate(b, 260) runs; with a step of 64 it allocates 320 bytes.
		if (num2 > (uint)(*(int*)((nint)b + 12)) && BufferReallocate(b, num2) == 0)
		{
			return;
		}
		// Copies to data + length. The room passed is capacity - length, which after the growth
		// check is at least num.
		memmove_secure((void*)(*(int*)((nint)b + 16) + *(int*)((nint)b + 8)), (uint)(*(int*)((nint)b + 12) - *(int*)((nint)b + 8)), (void*)ptr, num);
		*(int*)((nint)b + 8) = (int)num2;
	}

	/// <summary>
	/// Removes dwCount bytes starting at byte dwIndex and returns 1. When dwIndex is at or past the
	/// length, or dwCount is 0, it returns 0 and changes nothing. The capacity and storage never
	/// shrink.
	/// </summary>
	internal static unsafe int BufferDelete(CMyBuffer* b, uint dwIndex, uint dwCount)
	{
		if (dwIndex < *(int*)((nint)b + 8) && dwCount != 0u)
		{
			// A count that runs past the end is cut to what remains: with length 10, index 7 and
			// count 5, only 3 bytes are removed.
			if (dwIndex + dwCount > *(int*)((nint)b + 8))
			{
				dwCount = (uint)(*(int*)((nint)b + 8)) - dwIndex;
			}
			// Bytes that follow the removed range. With length 10, index 2 and count 3, the 5
			// remaining bytes slide from offset 5 to offset 2 and the length becomes 7; when the
			// range ends at the length, nothing moves.
			uint num = (uint)(*(int*)((nint)b + 8)) - dwIndex - dwCount;
			if (num > 0u)
			{
				memmove((void*)(*(int*)((nint)b + 16) + (int)dwIndex), (void*)(*(int*)((nint)b + 16) + (int)dwIndex + (int)dwCount), num);
			}
			*(int*)((nint)b + 8) = *(int*)((nint)b + 8) - (int)dwCount;
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Moves the data into a new malloc block whose size is dwSize rounded up to the step at +4.
	/// That step must be nonzero because it is used as a divisor. The method copies the current
	/// length of data, frees the old block unless it is the inline storage, and returns 1; if
	/// malloc fails it returns 0 and leaves the buffer untouched.
	/// </summary>
	internal static unsafe int BufferReallocate(CMyBuffer* b, uint dwSize)
	{
		// Rounding with a step of 64: dwSize 260 leaves a remainder of 4 and becomes 64 - 4 + 260
		// = 320. dwSize 128 has no remainder and stays 128, and any dwSize up to 64 becomes 64.
		uint num = dwSize;
		if (dwSize > *(int*)((nint)b + 4))
		{
			uint num2 = dwSize % (uint)(*(int*)((nint)b + 4));
			if (num2 > 0u)
			{
				num = (uint)(*(int*)((nint)b + 4)) - num2 + dwSize;
			}
		}
		else
		{
			num = (uint)(*(int*)((nint)b + 4));
		}
		byte* ptr = (byte*)malloc(num);
		if (ptr == null)
		{
			return 0;
		}
		if (*(int*)((nint)b + 16) != 0)
		{
			if ((uint)(*(int*)((nint)b + 8)) > 0u)
			{
				memmove_secure((void*)ptr, num, (void*)*(int*)((nint)b + 16), (uint)(*(int*)((nint)b + 8)));
			}
			// The inline storage at +20 is part of the CMyBuffer itself and must never be passed
			// to free; only a separate malloc block is released.
			if (!(*(int*)((nint)b + 16) == (nint)b + 20))
			{
				free((void*)*(int*)((nint)b + 16));
			}
		}
		*(int*)((nint)b + 12) = (int)num;
		*(int*)((nint)b + 16) = (int)ptr;
		return 1;
	}

	/// <summary>
	/// Empties the four embedded strings at +76, +216, +356 and +496, each 140 bytes with the
	/// CIndString layout. Their heap buffers go back through GlobalFree, so they must come from
	/// GlobalAlloc. Pointers and capacities are zeroed, so a second call frees nothing.
	/// </summary>
	internal static unsafe void AlarmItemDestroy(CAlarmItem* b)
	{
		// Each block handles one string. Its heap pointer is at string offset +132 and its heap
		// capacity at +136, and writing 0 at +4 empties the inline text as well.
		if (*(int*)((nint)b + 76 + 132) != 0)
		{
			GlobalFree((void*)*(int*)((nint)b + 76 + 132));
		}
		*(short*)((nint)b + 76 + 4) = 0;
		*(int*)((nint)b + 76 + 132) = 0;
		*(int*)((nint)b + 76 + 136) = 0;
		if (*(int*)((nint)b + 216 + 132) != 0)
		{
			GlobalFree((void*)*(int*)((nint)b + 216 + 132));
		}
		*(short*)((nint)b + 216 + 4) = 0;
		*(int*)((nint)b + 216 + 132) = 0;
		*(int*)((nint)b + 216 + 136) = 0;
		if (*(int*)((nint)b + 356 + 132) != 0)
		{
			GlobalFree((void*)*(int*)((nint)b + 356 + 132));
		}
		*(short*)((nint)b + 356 + 4) = 0;
		*(int*)((nint)b + 356 + 132) = 0;
		*(int*)((nint)b + 356 + 136) = 0;
		if (*(int*)((nint)b + 496 + 132) != 0)
		{
			GlobalFree((void*)*(int*)((nint)b + 496 + 132));
		}
		*(short*)((nint)b + 496 + 4) = 0;
		*(int*)((nint)b + 496 + 132) = 0;
		*(int*)((nint)b + 496 + 136) = 0;
	}

	/// <summary>
	/// Adds ExitCleanup to the module exit table, so it runs when _exit_callback walks that table
	/// from DomainExitCallback. _initatexit_m must have run first: without the lock object,
	/// _atexit_helper returns -1 and the registration is lost without notice.
	/// </summary>
	internal static unsafe void RegisterExitCleanup()
	{
		_atexit_m((delegate*<void>)(&ExitCleanup));
	}

	/// <summary>
	/// The module's statics hold no native resource, so there is nothing to release at exit.
	/// </summary>
	internal static void ExitCleanup()
	{
	}

	/// <summary>
	/// CIndString layout: a heap pointer at +132, null while the 64-character inline buffer at +4
	/// is in use, and the heap capacity at +136. The scan is bounded by that capacity; when no
	/// terminator lies inside it, an unbounded scan gives the length.
	/// </summary>
	internal static unsafe int StringGetLength(CIndString* b)
	{
		int num;
		if (*(int*)((nint)b + 132) == 0)
		{
			num = 64;
		}
		else
		{
			num = *(int*)((nint)b + 136);
		}
		char* ptr;
		if (*(int*)((nint)b + 132) != 0)
		{
			ptr = (char*)*(int*)((nint)b + 132);
		}
		else
		{
			ptr = (char*)((nint)b + 4);
		}
		uint result;
		// The bounded scan runs first; with the inline buffer its limit is 64, so the text "ABC"
		// returns 3. Sixty-four characters with no terminator inside the limit make wcsnlen return
		// 64, and the unbounded loop below then measures the whole text.
		long num2 = wcsnlen(ptr, (uint)num);
		if (num2 >= (long)(ulong)(uint)num)
		{
			char* ptr2 = ptr;
			if (*(short*)ptr != 0)
			{
				do
				{
					ptr2 = (char*)((nint)ptr2 + 2);
				}
				while (*(short*)ptr2 != 0);
			}
			result = (uint)(int)((nint)ptr2 - (nint)ptr >> 1);
		}
		else
		{
			result = (uint)num2;
		}
		return (int)result;
	}

	/// <summary>
	/// Counts the bytes before the first zero byte: "abc" gives 3, and an empty string gives 0
	/// without entering the loop.
	/// </summary>
	internal static unsafe uint StrLen(sbyte* _First)
	{
		if (*_First == (sbyte) 0)
			return 0U;
		sbyte* sbytePtr = _First;
		do
		{
			++sbytePtr;
		}
		while (*sbytePtr != (sbyte) 0);
		return (uint) (sbytePtr - _First);
	}

	internal static unsafe void* AllocateAligned(uint _Bytes)
	{
		// The 35 extra bytes cover up to 31 bytes of alignment slack plus the 4-byte header. If
		// the addition wraps past uint.MaxValue, the sum is not larger than _Bytes, and that is
		// the overflow signal.
		uint num = _Bytes + 35u;
		if (num <= _Bytes)
		{
			ThrowBadArrayNewLength();
		}
		uint num2 = (uint)@new(num);
		if (num2 == 0)
		{
			_invoke_watson(null, null, null, 0u, 0u);
		}
		// Rounds up to a multiple of 32. A raw 0x1004 gives 0x1027 & ~0x1F = 0x1020, with the
		// header at 0x101C; a raw 0x101C gives 0x1020, with the header at 0x101C itself. The gap
		// between raw and aligned always falls between 4 and 35 bytes, which is the range the
		// free-side check accepts.
		uint num3 = num2 + 35u & 0xFFFFFFE0u;
		*(uint*)(num3 - 4) = num2;
		return (void*)num3;
	}

	/// <summary>
	/// The length error that the allocators raise for a size they cannot represent.
	/// </summary>
	internal static void ThrowBadArrayNewLength()
	{
		throw new OverflowException("bad array new length");
	}

	internal static unsafe void WideStringDestroy(std.WideString* b)
	{
	}

	internal static unsafe void BxtyDestroy(std._String_val._Bxty* b)
	{
	}

	/// <summary>
	/// Layout as used here: the 16 bytes at +0 hold either up to 7 inline characters plus a
	/// terminator or, when the capacity at +20 exceeds 7, a heap pointer; +16 holds the length.
	/// Tidy frees a heap block through WideCharDeallocate with that capacity, then leaves the empty
	/// inline state: length 0, capacity 7, first character 0.
	/// </summary>
	internal static unsafe void WideStringTidy(std.WideStringData* b)
	{
		if (*(uint*)((nint)b + 20) > 7u)
		{
			WideCharDeallocate((std.WideCharAl*)b, (char*)*(int*)b, (uint)(*(int*)((nint)b + 20)));
		}
		*(int*)((nint)b + 16) = 0;
		*(int*)((nint)b + 20) = 7;
		*(short*)b = 0;
	}

	/// <summary>
	/// Sets the same empty inline state as WideStringTidy but frees nothing, so it is meant for
	/// storage that holds no heap block; on storage that does, the block is lost.
	/// </summary>
	internal static unsafe void WideStringInit(std.WideStringData* b)
	{
		*(int*)((nint)b + 16) = 0;
		*(int*)((nint)b + 20) = 7;
		*(short*)b = 0;
	}

	internal static unsafe char* WideCharAllocate(std.WideCharAl* _Al, uint* _Capacity)
	{
		*(int*)_Capacity = *(int*)_Capacity + 1;
		uint num = (uint)(*(int*)_Capacity);
		// Counts above int.MaxValue would overflow when doubled into a byte size.
		if (num > int.MaxValue)
		{
			ThrowBadArrayNewLength();
		}
		uint num2 = num << 1;
		void* ptr;
		if (num2 == 0)
		{
			ptr = null;
		}
		else if (num2 >= 4096u)
		{
			ptr = AllocateAligned(num2);
		}
		else
		{
			ptr = @new(num2);
		}
		*(int*)_Capacity = *(int*)_Capacity + -1;
		return (char*)ptr;
	}

	internal static unsafe void WideCharDeallocate(std.WideCharAl* _Al, char* _Old_ptr, uint _Capacity)
	{
		// The byte size is rebuilt as (capacity + 1) * 2 to match WideCharAllocate, so the caller
		// must pass back the same capacity. A capacity of 2047 gives 4096 bytes, which takes the
		// aligned path, and @delete receives the raw pointer with 4131 bytes.
		uint num = _Capacity * 2u + 2u;
		void* ptr = (void*)_Old_ptr;
		if (num >= 4096u)
		{
			num += 35u;
			uint num2 = *(uint*)((nint)_Old_ptr - 4);
			// The header 4 bytes below _Old_ptr must name a raw pointer 4 to 35 bytes lower, as
			// AllocateAligned leaves it. The unsigned comparison also rejects a header that points
			// above the block, because a negative difference wraps to a large value. Any other gap
			// is treated as corruption.
			if (!((nuint)((nint)_Old_ptr - (int)num2 - 4) > unchecked((nuint)31)))
			{
				ptr = (void*)num2;
			}
			else
			{
				_invoke_watson(null, null, null, 0u, 0u);
			}
		}
		@delete(ptr, num);
	}

	/// <summary>
	/// Bit 0 of flags also frees the 12-byte vector object. The strings its elements point to are
	/// never freed here.
	/// </summary>
	internal static unsafe void* StringVectorDeletingDestroy(std.StringVector* b, uint flags)
	{
		StringVectorTidy(b);
		if ((flags & 1u) != 0u)
		{
			@delete((void*)b, 12u);
		}
		return (void*)b;
	}

	/// <summary>
	/// Passes 1025 as the size of pszValue, so a MathValueString must offer at least that much
	/// room, in whatever units MTGetStringSecure counts. The returned pointer comes straight from
	/// MTGetStringSecure.
	/// </summary>
	internal static unsafe char* MathValueToString(MathValueString* pszValue, CMathValue* pValue)
	{
		return MTGetStringSecure((char*)pszValue, 1025, pValue);
	}

	/// <summary>
	/// Each vector Destroy below only calls its Tidy: the array is freed and the three pointers are
	/// zeroed, with no per-element destruction.
	/// </summary>
	internal static unsafe void MathValueVectorDestroy(std.MathValueVector* b)
	{
		MathValueVectorTidy(b);
	}

	internal static unsafe void IntVectorDestroy(std.IntVector* b)
	{
		IntVectorTidy(b);
	}

	internal static unsafe void VarVectorDestroy(std.VarVector* b)
	{
		VarVectorTidy(b);
	}

	internal static unsafe void VarPtrVectorDestroy(std.VarPtrVector* b)
	{
		VarPtrVectorTidy(b);
	}

	internal static unsafe void AnsiPtrVectorDestroy(std.AnsiPtrVector* b)
	{
		AnsiPtrVectorTidy(b);
	}

	internal static unsafe void WidePtrVectorDestroy(std.WidePtrVector* b)
	{
		WidePtrVectorTidy(b);
	}

	internal static unsafe void MessageVectorDestroy(std.MessageVector* b)
	{
		MessageVectorTidy(b);
	}

	/// <summary>
	/// Allocates the array a vector grows into, as WideCharAllocate does: capacity grows by half,
	/// at least to _Newsize elements of width bytes, and the old elements are moved to its start.
	/// The caller value-initialises the tail and adopts the array with its ChangeArray.
	/// </summary>
	internal static unsafe void* VectorReallocate(int* b, uint _Newsize, uint width, uint* _Newcapacity)
	{
		// Each vector here is three 4-byte pointers: first at +0, last (one past the used
		// elements) at +4, and end of storage at +8. num is the element count and num2 the
		// capacity, each found by dividing a byte span by width.
		uint num = (uint)((*(int*)((nint)b + 4) - *b) / (int)width);
		uint num2 = (uint)((*(int*)((nint)b + 8) - *b) / (int)width);
		// Capacity grows by half: 10 becomes 15, which covers a request of 12, while a request of
		// 20 is taken as it is. The num3 < num2 test catches the sum wrapping past uint.MaxValue.
		uint num3 = num2 + (num2 >> 1);
		if (num3 < _Newsize || num3 < num2)
		{
			num3 = _Newsize;
		}
		// Rejects counts whose byte size would not fit in a uint; for the 2088-byte math values,
		// the largest count accepted is 2,056,976.
		if (num3 > uint.MaxValue / width)
		{
			ThrowBadArrayNewLength();
		}
		uint num4 = num3 * width;
		void* ptr;
		if (num4 == 0)
		{
			ptr = null;
		}
		else if (num4 >= 4096u)
		{
			ptr = AllocateAligned(num4);
		}
		else
		{
			ptr = @new(num4);
		}
		// Copies only the used elements, num * width bytes, to the start of the new array. For a
		// vector that was never filled, first is null and num is 0, which memmove_secure accepts
		// as a no-op.
		memmove_secure(ptr, num4, (void*)*b, num * width);
		*_Newcapacity = num3;
		return ptr;
	}

	/// <summary>
	/// Value-initialises (zeroes) count bytes and returns the address past them.
	/// </summary>
	internal static unsafe void* ValueInitialize(void* _First, uint _Count)
	{
		byte* ptr = (byte*)_First;
		for (uint num = 0u; num < _Count; num++)
		{
			*ptr = 0;
			ptr++;
		}
		return ptr;
	}

	/// <summary>
	/// Three cases by element count: a smaller size only pulls last back, an equal size does
	/// nothing, and a larger size either zero-fills in place or goes through MathValueVectorGrow.
	/// </summary>
	internal static unsafe void MathValueVectorResize(std.MathValueVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		// Elements are 2088 bytes. Shrinking 5 elements to 2 sets last to first + 4176; the
		// storage, and the bytes of the three dropped elements, stay as they were.
		uint num = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 2088);
		if (_Newsize < num)
		{
			*(int*)((nint)b + 4) = (int)_Newsize * 2088 + *(int*)b;
		}
		else if (_Newsize > num)
		{
			// Growth beyond capacity goes to MathValueVectorGrow. Growth within capacity fills the
			// new slots in place after last.
			if (_Newsize > (uint)((*(int*)((nint)b + 8) - *(int*)b) / 2088))
			{
				MathValueVectorGrow(b, _Newsize, _Val);
			}
			else
			{
				CMathValue* ptr = (CMathValue*)*(int*)((nint)b + 4);
				*(int*)((nint)b + 4) = (int)ValueInitializeMathValues(ptr, _Newsize - num, (std.MathValueAl*)b);
			}
		}
	}

	/// <summary>
	/// The order matters. VectorReallocate copies the old elements while the old array still
	/// exists, then the tail is zeroed, and only then does MathValueVectorChangeArray free the old
	/// array and install the new one. Growing 2 elements at capacity 2 to 3 picks capacity 3 and
	/// asks AllocateAligned for 6264 bytes. It then copies 4176 bytes and zeroes 2088 bytes at
	/// offset 4176.
	/// </summary>
	internal static unsafe void MathValueVectorGrow(std.MathValueVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 2088);
		uint num2;
		CMathValue* ptr = (CMathValue*)VectorReallocate((int*)b, _Newsize, 2088u, &num2);
		ValueInitializeMathValues((CMathValue*)((nint)ptr + (int)(num * 2088u)), _Newsize - num, (std.MathValueAl*)b);
		MathValueVectorChangeArray(b, ptr, _Newsize, num2);
	}

	internal static unsafe CMathValue* ValueInitializeMathValues(CMathValue* _First, uint _Count, std.MathValueAl* _Al)
	{
		return (CMathValue*)ValueInitialize((void*)_First, _Count * 2088u);
	}

	/// <summary>
	/// Same three-way scheme as MathValueVectorResize, with 4-byte elements; &gt;&gt; 2 turns a
	/// byte span into a count. Shrinking 6 elements to 4 sets last to first + 16.
	/// </summary>
	internal static unsafe void IntVectorResize(std.IntVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)(*(int*)((nint)b + 4) - *(int*)b >> 2);
		if (_Newsize < num)
		{
			*(int*)((nint)b + 4) = (int)_Newsize * 4 + *(int*)b;
		}
		else if (_Newsize > num)
		{
			if (_Newsize > (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2))
			{
				IntVectorGrow(b, _Newsize, _Val);
			}
			else
			{
				int* ptr = (int*)*(int*)((nint)b + 4);
				*(int*)((nint)b + 4) = (int)ValueInitializeInts(ptr, _Newsize - num, (std.IntAl*)b);
			}
		}
	}

	/// <summary>
	/// Grows into a new array as MathValueVectorGrow does. With size and capacity both 8, resizing
	/// to 9 chooses capacity 12 (48 bytes), copies 32 bytes, and zeroes the 4 bytes at offset 32.
	/// </summary>
	internal static unsafe void IntVectorGrow(std.IntVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 4);
		uint num2;
		int* ptr = (int*)VectorReallocate((int*)b, _Newsize, 4u, &num2);
		ValueInitializeInts((int*)((nint)ptr + (int)(num * 4u)), _Newsize - num, (std.IntAl*)b);
		IntVectorChangeArray(b, ptr, _Newsize, num2);
	}

	internal static unsafe int* ValueInitializeInts(int* _First, uint _Count, std.IntAl* _Al)
	{
		return (int*)ValueInitialize((void*)_First, _Count * 4u);
	}

	/// <summary>
	/// Elements are 10 bytes, so counts come from dividing the byte span by 10; resizing 3 elements
	/// to 1 sets last to first + 10.
	/// </summary>
	internal static unsafe void VarVectorResize(std.VarVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 10);
		if (_Newsize < num)
		{
			*(int*)((nint)b + 4) = (int)_Newsize * 10 + *(int*)b;
		}
		else if (_Newsize > num)
		{
			if (_Newsize > (uint)((*(int*)((nint)b + 8) - *(int*)b) / 10))
			{
				VarVectorGrow(b, _Newsize, _Val);
			}
			else
			{
				CVar* ptr = (CVar*)*(int*)((nint)b + 4);
				*(int*)((nint)b + 4) = (int)ValueInitializeVars(ptr, _Newsize - num, (std.VarAl*)b);
			}
		}
	}

	/// <summary>
	/// With size and capacity both 4, a request for 5 grows the capacity to 6. That is 60 bytes:
	/// the old 40 are copied and 10 are zeroed at offset 40.
	/// </summary>
	internal static unsafe void VarVectorGrow(std.VarVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 10);
		uint num2;
		CVar* ptr = (CVar*)VectorReallocate((int*)b, _Newsize, 10u, &num2);
		ValueInitializeVars((CVar*)((nint)ptr + (int)(num * 10u)), _Newsize - num, (std.VarAl*)b);
		VarVectorChangeArray(b, ptr, _Newsize, num2);
	}

	internal static unsafe CVar* ValueInitializeVars(CVar* _First, uint _Count, std.VarAl* _Al)
	{
		return (CVar*)ValueInitialize((void*)_First, _Count * 10u);
	}

	/// <summary>
	/// Elements are 4-byte pointers, and new slots become null because value-initialisation here is
	/// zeroing.
	/// </summary>
	internal static unsafe void VarPtrVectorResize(std.VarPtrVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)(*(int*)((nint)b + 4) - *(int*)b >> 2);
		if (_Newsize < num)
		{
			*(int*)((nint)b + 4) = (int)_Newsize * 4 + *(int*)b;
		}
		else if (_Newsize > num)
		{
			if (_Newsize > (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2))
			{
				VarPtrVectorGrow(b, _Newsize, _Val);
			}
			else
			{
				CVar** ptr = (CVar**)*(int*)((nint)b + 4);
				*(int*)((nint)b + 4) = (int)ValueInitializeVarPtrs(ptr, _Newsize - num, (std.VarPtrAl*)b);
			}
		}
	}

	/// <summary>
	/// The grown array holds the old pointers first and nulls in the new slots; the objects they
	/// point to are neither copied nor freed.
	/// </summary>
	internal static unsafe void VarPtrVectorGrow(std.VarPtrVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 4);
		uint num2;
		CVar** ptr = (CVar**)VectorReallocate((int*)b, _Newsize, 4u, &num2);
		ValueInitializeVarPtrs((CVar**)((nint)ptr + (int)(num * 4u)), _Newsize - num, (std.VarPtrAl*)b);
		VarPtrVectorChangeArray(b, ptr, _Newsize, num2);
	}

	internal static unsafe CVar** ValueInitializeVarPtrs(CVar** _First, uint _Count, std.VarPtrAl* _Al)
	{
		return (CVar**)ValueInitialize((void*)_First, _Count * 4u);
	}

	/// <summary>
	/// Same as VarPtrVectorResize, for narrow string pointers: new slots are null, and shrinking
	/// does not free the strings of the dropped slots.
	/// </summary>
	internal static unsafe void AnsiPtrVectorResize(std.AnsiPtrVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)(*(int*)((nint)b + 4) - *(int*)b >> 2);
		if (_Newsize < num)
		{
			*(int*)((nint)b + 4) = (int)_Newsize * 4 + *(int*)b;
		}
		else if (_Newsize > num)
		{
			if (_Newsize > (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2))
			{
				AnsiPtrVectorGrow(b, _Newsize, _Val);
			}
			else
			{
				sbyte** ptr = (sbyte**)*(int*)((nint)b + 4);
				*(int*)((nint)b + 4) = (int)ValueInitializeAnsiPtrs(ptr, _Newsize - num, (std.AnsiPtrAl*)b);
			}
		}
	}

	internal static unsafe void AnsiPtrVectorGrow(std.AnsiPtrVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 4);
		uint num2;
		sbyte** ptr = (sbyte**)VectorReallocate((int*)b, _Newsize, 4u, &num2);
		ValueInitializeAnsiPtrs((sbyte**)((nint)ptr + (int)(num * 4u)), _Newsize - num, (std.AnsiPtrAl*)b);
		AnsiPtrVectorChangeArray(b, ptr, _Newsize, num2);
	}

	internal static unsafe sbyte** ValueInitializeAnsiPtrs(sbyte** _First, uint _Count, std.AnsiPtrAl* _Al)
	{
		return (sbyte**)ValueInitialize((void*)_First, _Count * 4u);
	}

	/// <summary>
	/// Same scheme for wide string pointers; shrinking only moves last, and the strings the dropped
	/// slots pointed to are not freed here.
	/// </summary>
	internal static unsafe void WidePtrVectorResize(std.WidePtrVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)(*(int*)((nint)b + 4) - *(int*)b >> 2);
		if (_Newsize < num)
		{
			*(int*)((nint)b + 4) = (int)_Newsize * 4 + *(int*)b;
		}
		else if (_Newsize > num)
		{
			if (_Newsize > (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2))
			{
				WidePtrVectorGrow(b, _Newsize, _Val);
			}
			else
			{
				char** ptr = (char**)*(int*)((nint)b + 4);
				*(int*)((nint)b + 4) = (int)ValueInitializeWidePtrs(ptr, _Newsize - num, (std.WidePtrAl*)b);
			}
		}
	}

	internal static unsafe void WidePtrVectorGrow(std.WidePtrVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 4);
		uint num2;
		char** ptr = (char**)VectorReallocate((int*)b, _Newsize, 4u, &num2);
		ValueInitializeWidePtrs((char**)((nint)ptr + (int)(num * 4u)), _Newsize - num, (std.WidePtrAl*)b);
		WidePtrVectorChangeArray(b, ptr, _Newsize, num2);
	}

	internal static unsafe char** ValueInitializeWidePtrs(char** _First, uint _Count, std.WidePtrAl* _Al)
	{
		return (char**)ValueInitialize((void*)_First, _Count * 4u);
	}

	/// <summary>
	/// Messages are 36 bytes. Resizing 10 messages to 4 sets last to first + 144; growing within
	/// capacity zeroes each new 36-byte message.
	/// </summary>
	internal static unsafe void MessageVectorResize(std.MessageVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 36);
		if (_Newsize < num)
		{
			*(int*)((nint)b + 4) = (int)_Newsize * 36 + *(int*)b;
		}
		else if (_Newsize > num)
		{
			if (_Newsize > (uint)((*(int*)((nint)b + 8) - *(int*)b) / 36))
			{
				MessageVectorGrow(b, _Newsize, _Val);
			}
			else
			{
				CUniMessage* ptr = (CUniMessage*)*(int*)((nint)b + 4);
				*(int*)((nint)b + 4) = (int)ValueInitializeMessages(ptr, _Newsize - num, (std.MessageAl*)b);
			}
		}
	}

	internal static unsafe void MessageVectorGrow(std.MessageVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 36);
		uint num2;
		CUniMessage* ptr = (CUniMessage*)VectorReallocate((int*)b, _Newsize, 36u, &num2);
		ValueInitializeMessages((CUniMessage*)((nint)ptr + (int)(num * 36u)), _Newsize - num, (std.MessageAl*)b);
		MessageVectorChangeArray(b, ptr, _Newsize, num2);
	}

	internal static unsafe CUniMessage* ValueInitializeMessages(CUniMessage* _First, uint _Count, std.MessageAl* _Al)
	{
		return (CUniMessage*)ValueInitialize((void*)_First, _Count * 36u);
	}

	/// <summary>
	/// Elements are 4-byte pointers; growing within capacity writes null into each new slot.
	/// </summary>
	internal static unsafe void StringVectorResize(std.StringVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)(*(int*)((nint)b + 4) - *(int*)b >> 2);
		if (_Newsize < num)
		{
			*(int*)((nint)b + 4) = (int)_Newsize * 4 + *(int*)b;
		}
		else if (_Newsize > num)
		{
			if (_Newsize > (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2))
			{
				StringVectorGrow(b, _Newsize, _Val);
			}
			else
			{
				char** ptr = (char**)*(int*)((nint)b + 4);
				*(int*)((nint)b + 4) = (int)ValueInitializeStrings(ptr, _Newsize - num, (std.StringAl*)b);
			}
		}
	}

	internal static unsafe void StringVectorGrow(std.StringVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 4);
		uint num2;
		char** ptr = (char**)VectorReallocate((int*)b, _Newsize, 4u, &num2);
		ValueInitializeStrings((char**)((nint)ptr + (int)(num * 4u)), _Newsize - num, (std.StringAl*)b);
		StringVectorChangeArray(b, ptr, _Newsize, num2);
	}

	internal static unsafe char** ValueInitializeStrings(char** _First, uint _Count, std.StringAl* _Al)
	{
		return (char**)ValueInitialize((void*)_First, _Count * 4u);
	}

	internal static unsafe void MathValueVectorTidy(std.MathValueVector* b)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)((*(int*)((nint)b + 8) - *(int*)b) / 2088 * 2088);
			void* ptr = (void*)*(int*)b;
			// This threshold matches the one in VectorReallocate, which is what makes the header
			// valid: a block of 4096 bytes or more came from AllocateAligned, and a smaller one
			// came straight from @new.
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
			*(int*)b = 0;
			*(int*)((nint)b + 4) = 0;
			*(int*)((nint)b + 8) = 0;
		}
	}

	/// <summary>
	/// Same as MathValueVectorTidy for 4-byte elements; a capacity of 1024 or more (4096 bytes)
	/// takes the aligned path.
	/// </summary>
	internal static unsafe void IntVectorTidy(std.IntVector* b)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2 << 2);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
			*(int*)b = 0;
			*(int*)((nint)b + 4) = 0;
			*(int*)((nint)b + 8) = 0;
		}
	}

	/// <summary>
	/// 10-byte elements: a capacity of 409 is 4090 bytes and is freed directly, while a capacity of
	/// 410 is 4100 bytes and is freed through the aligned header.
	/// </summary>
	internal static unsafe void VarVectorTidy(std.VarVector* b)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)((*(int*)((nint)b + 8) - *(int*)b) / 10 * 10);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
			*(int*)b = 0;
			*(int*)((nint)b + 4) = 0;
			*(int*)((nint)b + 8) = 0;
		}
	}

	/// <summary>
	/// Frees only the array of pointers; the CVar objects they point to are not touched.
	/// </summary>
	internal static unsafe void VarPtrVectorTidy(std.VarPtrVector* b)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2 << 2);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
			*(int*)b = 0;
			*(int*)((nint)b + 4) = 0;
			*(int*)((nint)b + 8) = 0;
		}
	}

	/// <summary>
	/// Frees the pointer array alone; the narrow strings it points to are not freed.
	/// </summary>
	internal static unsafe void AnsiPtrVectorTidy(std.AnsiPtrVector* b)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2 << 2);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
			*(int*)b = 0;
			*(int*)((nint)b + 4) = 0;
			*(int*)((nint)b + 8) = 0;
		}
	}

	/// <summary>
	/// Frees the pointer array alone; the wide strings it points to are not freed.
	/// </summary>
	internal static unsafe void WidePtrVectorTidy(std.WidePtrVector* b)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2 << 2);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
			*(int*)b = 0;
			*(int*)((nint)b + 4) = 0;
			*(int*)((nint)b + 8) = 0;
		}
	}

	/// <summary>
	/// 36-byte messages: a capacity of 113 (4068 bytes) is freed directly, and a capacity of 114
	/// (4104 bytes) through the aligned header.
	/// </summary>
	internal static unsafe void MessageVectorTidy(std.MessageVector* b)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)((*(int*)((nint)b + 8) - *(int*)b) / 36 * 36);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
			*(int*)b = 0;
			*(int*)((nint)b + 4) = 0;
			*(int*)((nint)b + 8) = 0;
		}
	}

	/// <summary>
	/// 4-byte pointers; the aligned path starts at a capacity of 1024.
	/// </summary>
	internal static unsafe void StringVectorTidy(std.StringVector* b)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2 << 2);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
			*(int*)b = 0;
			*(int*)((nint)b + 4) = 0;
			*(int*)((nint)b + 8) = 0;
		}
	}

	internal static unsafe void MathValueAllocatorDestroy(std.MathValueAllocator* b)
	{
	}

	internal static unsafe void WideCharAllocatorDestroy(std.WideCharAllocator* b)
	{
	}

	internal static unsafe void IntAllocatorDestroy(std.IntAllocator* b)
	{
	}

	/// <summary>
	/// A guard holds a new array at +4 and its element count at +8. When the array is set, it is
	/// freed by the same size rules as Tidy, here count * 2088 bytes. The guard's own fields are
	/// left unchanged, so the guard must not be released twice.
	/// </summary>
	internal static unsafe void MathValueReallocGuardRelease(std.MathValueVector._Reallocation_guard* b)
	{
		if (*(int*)((nint)b + 4) != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) * 2088);
			void* ptr = (void*)*(int*)((nint)b + 4);
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
	}

	/// <summary>
	/// Frees the current array, sized by its capacity, then points first, last and end into
	/// _Newvec. _Newvec must already hold the elements, because the old array is gone once this
	/// returns, and it must not be the current array. A size of 3 and a capacity of 4 give last =
	/// _Newvec + 6264 and end = _Newvec + 8352.
	/// </summary>
	internal static unsafe void MathValueVectorChangeArray(std.MathValueVector* b, CMathValue* _Newvec, uint _Newsize, uint _Newcapacity)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)((*(int*)((nint)b + 8) - *(int*)b) / 2088 * 2088);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
		*(int*)b = (int)_Newvec;
		*(int*)((nint)b + 4) = (int)((int)_Newsize * 2088 + (nint)_Newvec);
		*(int*)((nint)b + 8) = (int)((int)_Newcapacity * 2088 + (nint)_Newvec);
	}

	/// <summary>
	/// Same release as MathValueReallocGuardRelease with count * 4 bytes; 1024 elements or more use
	/// the aligned path.
	/// </summary>
	internal static unsafe void IntReallocGuardRelease(std.IntVector._Reallocation_guard* b)
	{
		if (*(int*)((nint)b + 4) != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) << 2);
			void* ptr = (void*)*(int*)((nint)b + 4);
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
	}

	/// <summary>
	/// Installs _Newvec after freeing the old array; with a size of 3 and a capacity of 6, last is
	/// _Newvec + 12 and end is _Newvec + 24.
	/// </summary>
	internal static unsafe void IntVectorChangeArray(std.IntVector* b, int* _Newvec, uint _Newsize, uint _Newcapacity)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2 << 2);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
		*(int*)b = (int)_Newvec;
		*(int*)((nint)b + 4) = (int)((int)_Newsize * 4 + (nint)_Newvec);
		*(int*)((nint)b + 8) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
	}

	/// <summary>
	/// Frees count * 10 bytes; from 410 elements on, the block is freed through the aligned header.
	/// </summary>
	internal static unsafe void VarReallocGuardRelease(std.VarVector._Reallocation_guard* b)
	{
		if (*(int*)((nint)b + 4) != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) * 10);
			void* ptr = (void*)*(int*)((nint)b + 4);
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
	}

	/// <summary>
	/// A size of 5 and a capacity of 6 set last to _Newvec + 50 and end to _Newvec + 60.
	/// </summary>
	internal static unsafe void VarVectorChangeArray(std.VarVector* b, CVar* _Newvec, uint _Newsize, uint _Newcapacity)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)((*(int*)((nint)b + 8) - *(int*)b) / 10 * 10);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
		*(int*)b = (int)_Newvec;
		*(int*)((nint)b + 4) = (int)((int)_Newsize * 10 + (nint)_Newvec);
		*(int*)((nint)b + 8) = (int)((int)_Newcapacity * 10 + (nint)_Newvec);
	}

	internal static unsafe void VarPtrReallocGuardRelease(std.VarPtrVector._Reallocation_guard* b)
	{
		if (*(int*)((nint)b + 4) != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) << 2);
			void* ptr = (void*)*(int*)((nint)b + 4);
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
	}

	internal static unsafe void VarPtrVectorChangeArray(std.VarPtrVector* b, CVar** _Newvec, uint _Newsize, uint _Newcapacity)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2 << 2);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
		*(int*)b = (int)_Newvec;
		*(int*)((nint)b + 4) = (int)((int)_Newsize * 4 + (nint)_Newvec);
		*(int*)((nint)b + 8) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
	}

	internal static unsafe void AnsiPtrReallocGuardRelease(std.AnsiPtrVector._Reallocation_guard* b)
	{
		if (*(int*)((nint)b + 4) != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) << 2);
			void* ptr = (void*)*(int*)((nint)b + 4);
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
	}

	internal static unsafe void AnsiPtrVectorChangeArray(std.AnsiPtrVector* b, sbyte** _Newvec, uint _Newsize, uint _Newcapacity)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2 << 2);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
		*(int*)b = (int)_Newvec;
		*(int*)((nint)b + 4) = (int)((int)_Newsize * 4 + (nint)_Newvec);
		*(int*)((nint)b + 8) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
	}

	internal static unsafe void WidePtrReallocGuardRelease(std.WidePtrVector._Reallocation_guard* b)
	{
		if (*(int*)((nint)b + 4) != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) << 2);
			void* ptr = (void*)*(int*)((nint)b + 4);
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
	}

	internal static unsafe void WidePtrVectorChangeArray(std.WidePtrVector* b, char** _Newvec, uint _Newsize, uint _Newcapacity)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2 << 2);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
		*(int*)b = (int)_Newvec;
		*(int*)((nint)b + 4) = (int)((int)_Newsize * 4 + (nint)_Newvec);
		*(int*)((nint)b + 8) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
	}

	/// <summary>
	/// Frees count * 36 bytes; 114 messages or more use the aligned path.
	/// </summary>
	internal static unsafe void MessageReallocGuardRelease(std.MessageVector._Reallocation_guard* b)
	{
		if (*(int*)((nint)b + 4) != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) * 36);
			void* ptr = (void*)*(int*)((nint)b + 4);
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
	}

	/// <summary>
	/// A size of 2 and a capacity of 3 set last to _Newvec + 72 and end to _Newvec + 108.
	/// </summary>
	internal static unsafe void MessageVectorChangeArray(std.MessageVector* b, CUniMessage* _Newvec, uint _Newsize, uint _Newcapacity)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)((*(int*)((nint)b + 8) - *(int*)b) / 36 * 36);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
		*(int*)b = (int)_Newvec;
		*(int*)((nint)b + 4) = (int)((int)_Newsize * 36 + (nint)_Newvec);
		*(int*)((nint)b + 8) = (int)((int)_Newcapacity * 36 + (nint)_Newvec);
	}

	internal static unsafe void StringReallocGuardRelease(std.StringVector._Reallocation_guard* b)
	{
		if (*(int*)((nint)b + 4) != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) << 2);
			void* ptr = (void*)*(int*)((nint)b + 4);
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
	}

	internal static unsafe void StringVectorChangeArray(std.StringVector* b, char** _Newvec, uint _Newsize, uint _Newcapacity)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 2 << 2);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
		*(int*)b = (int)_Newvec;
		*(int*)((nint)b + 4) = (int)((int)_Newsize * 4 + (nint)_Newvec);
		*(int*)((nint)b + 8) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
	}

	/// <summary>
	/// Appends at most count characters of source to destination, whose size is in characters. It
	/// returns the wcsncat_s result and, whichever path runs, zeroes the last slot at index
	/// destination_size - 1.
	/// </summary>
	internal static unsafe int _tcsncat_secure(char* destination, uint destination_size, char* source, uint count)
	{
		uint num = 0u;
		// Current length of destination, bounded by its size first; only a destination with no
		// terminator inside that size falls back to the unbounded scan.
		long num2 = wcsnlen(destination, destination_size);
		char* ptr;
		if (num2 >= destination_size)
		{
			ptr = destination;
			if (*(short*)destination != 0)
			{
				do
				{
					ptr = (char*)((nint)ptr + 2);
				}
				while (*(short*)ptr != 0);
			}
			num = (uint)(int)((nint)ptr - (nint)destination >> 1);
		}
		else
		{
			num = (uint)num2;
		}
		// When the current length plus count would leave no room for the terminator, the count
		// becomes uint.MaxValue, the _TRUNCATE value, and wcsncat_s appends as much as fits. With
		// "AB" in 6 slots, a count of 3 takes the normal path, while a count of 4 truncates, so at
		// most 5 characters end up in the destination.
		if (num + count >= destination_size)
		{
			int result = wcsncat_s(destination, destination_size, source, uint.MaxValue);
			*(short*)((int)(destination_size * 2u) + (nint)destination - 2) = 0;
			return result;
		}
		int result2 = wcsncat_s(destination, destination_size, source, count);
		*(short*)((int)(destination_size * 2u) + (nint)destination - 2) = 0;
		return result2;
	}

	/// <summary>
	/// Appends the whole source when it fits; otherwise it appends only the characters that fit and
	/// still returns normally.
	/// </summary>
	internal static unsafe int _tcscat_secure(char* destination, uint destination_size, char* source)
	{
		int result = 0;
		char* ptr = source;
		if (*(short*)source != 0)
		{
			do
			{
				ptr = (char*)((nint)ptr + 2);
			}
			while (*(short*)ptr != 0);
		}
		// num is the source length in characters; num6 is the destination length, found the same
		// bounded way as in _tcsncat_secure.
		uint num = (uint)(int)((nint)ptr - (nint)source >> 1);
		uint num6;
		long num2 = wcsnlen(destination, destination_size);
		if (num2 >= destination_size)
		{
			char* ptr2 = destination;
			if (*(short*)destination != 0)
			{
				do
				{
					ptr2 = (char*)((nint)ptr2 + 2);
				}
				while (*(short*)ptr2 != 0);
			}
			num6 = (uint)(int)((nint)ptr2 - (nint)destination >> 1);
		}
		else
		{
			num6 = (uint)num2;
		}
		uint num3 = 0u;
		// Truncating path. With "ABC" in 6 slots and the source "DEFG", 3 + 4 = 7 is at least 6,
		// so the room is 6 - 3 - 1 = 2 characters and the result is "ABCDE". A destination already
		// holding 5 characters leaves no room, so nothing is appended and the return value stays
		// 0.
		if (num6 + num >= destination_size)
		{
			long num4 = wcsnlen(destination, destination_size);
			if (num4 >= destination_size)
			{
				char* ptr3 = destination;
				if (*(short*)destination != 0)
				{
					do
					{
						ptr3 = (char*)((nint)ptr3 + 2);
					}
					while (*(short*)ptr3 != 0);
				}
				num3 = (uint)(int)((nint)ptr3 - (nint)destination >> 1);
			}
			else
			{
				num3 = (uint)num4;
			}
			long num5 = (long)destination_size - num3 + -1L;
			if (num5 > 0)
			{
				result = _tcsncat_secure(destination, destination_size, source, (uint)num5);
			}
			*(short*)((int)(destination_size * 2u) + (nint)destination - 2) = 0;
		}
		else
		{
			result = wcscat_s(destination, destination_size, source);
			*(short*)((int)(destination_size * 2u) + (nint)destination - 2) = 0;
		}
		return result;
	}

	/// <summary>
	/// Returns false at once, whatever nTimeout is; TagAccessUnlock below does nothing, so no lock
	/// state exists here.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TagAccessLock(ITagAccess* pThis, uint nTimeout)
	{
		return false;
	}

	internal static unsafe void TagAccessUnlock(ITagAccess* pThis)
	{
	}

	/// <summary>
	/// Every security check returns 0 without reading its arguments. SecurityGetUserGroups and
	/// SecurityGetCurrentUser leave their output strings as they were.
	/// </summary>
	internal static unsafe int SecurityCheckRight(SecurityRight right, int bLogonOnFail, char* pszUserName)
	{
		return 0;
	}

	internal static unsafe int SecurityGetUserGroups(char* pszUserName, CIndString* userAddedGroups, CIndString* userNonAddedGroups)
	{
		return 0;
	}

	internal static int SecurityCheckLevel(ushort level, int bCNF)
	{
		return 0;
	}

	internal static unsafe int SecurityCheckLevelRange(ushort from, ushort to, int* pbLevels, int bCNF)
	{
		return 0;
	}

	/// <summary>
	/// SecurityIsEnabled tells whether security is enabled; SecurityLogoff logs the current user
	/// off, and nobody is logged on since SecurityLogon fails.
	/// </summary>
	internal static int SecurityIsEnabled()
	{
		return 0;
	}

	internal static SecurityReturnStatus SecurityLogoff()
	{
		return SecurityReturnStatus.NotLoggedOn;
	}

	/// <summary>
	/// Returns a null handle and stores none of its arguments. SecurityClose then accepts any
	/// handle, null included, and returns 0, as SecurityUninitialize does.
	/// </summary>
	internal static unsafe void* SecurityInitialize(ITagAccess* pTagAccess, ICallBack* pCallBack, void* hOleConnection, int bIsIntegratedMode)
	{
		return null;
	}

	internal static int SecurityUninitialize()
	{
		return 0;
	}

	internal static unsafe int SecurityClose(void* h)
	{
		return 0;
	}

	internal static unsafe int SecurityGetCurrentUser(CIndString* userName)
	{
		return 0;
	}

	internal static SecurityReturnStatus SecurityRpcUninitialize()
	{
		return SecurityReturnStatus.NotRpcError;
	}

	/// <summary>
	/// Returns Failed for every user and password, without reading any argument.
	/// </summary>
	internal static unsafe SecurityReturnStatus SecurityLogon(char* pszUser, char* pszPassword, int bUsingPasswordHashOrKey, int nSecurityAdapterTypeClient, int bCompleteReload)
	{
		return SecurityReturnStatus.Failed;
	}

	/// <summary>
	/// CallBackSetPath and CallBackUserExists report 1 for any input, and the notification
	/// callbacks that follow do nothing.
	/// </summary>
	internal static unsafe int CallBackSetPath(CSecurityCallBack* pThis, char* pszPath)
	{
		return 1;
	}

	internal static unsafe int CallBackUserExists(CSecurityCallBack* pThis, char* pszUserName)
	{
		return 1;
	}

	internal static unsafe void CallBackOnLogon(CSecurityCallBack* pThis, int bLogon, SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void CallBackOnUserChanged(CSecurityCallBack* pThis)
	{
	}

	internal static unsafe void CallBackSetDistributedServer(CSecurityCallBack* pThis, int bDistributedServer)
	{
	}

	internal static unsafe void CallBackOnRefresh(CSecurityCallBack* pThis)
	{
	}

	internal static unsafe void CallBackOnReload(CSecurityCallBack* pThis)
	{
	}

	internal static unsafe void CallBackOnMessage(CSecurityCallBack* pThis, char* pszMessage, SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void CallBackOnLock(CSecurityCallBack* pThis, int bLock, SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void CallBackOnPasswordChanged(CSecurityCallBack* pThis, SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void CallBackOnUserAdded(CSecurityCallBack* pThis, SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void CallBackOnUserRemoved(CSecurityCallBack* pThis, SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void CallBackOnGroupChanged(CSecurityCallBack* pThis, SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void CallBackOnStart(CSecurityCallBack* pThis)
	{
	}

	internal static unsafe void CallBackOnStop(CSecurityCallBack* pThis)
	{
	}

	internal static unsafe void CallBackOnTimeout(CSecurityCallBack* pThis)
	{
	}

	/// <summary>
	/// Setting a mode reports 0 and stores nothing, so CallBackGetMode returns None whatever was
	/// set; CallBackIsBusy always reports 0.
	/// </summary>
	internal static unsafe int CallBackSetMode(CSecurityCallBack* pThis, SecurityMode callBackMode)
	{
		return 0;
	}

	internal static unsafe SecurityMode CallBackGetMode(CSecurityCallBack* pThis)
	{
		return SecurityMode.None;
	}

	internal static unsafe void CallBackRelease(CSecurityCallBack* pThis)
	{
	}

	internal static unsafe void CallBackOnResult(CSecurityCallBack* pThis, int bOK, SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe int CallBackIsBusy(CSecurityCallBack* pThis)
	{
		return 0;
	}

	/// <summary>
	/// The bool and string overloads always fail and leave the output untouched. Only the numeric
	/// overloads can succeed, and only by parsing a constant.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TagAccessGetValue(CTagAccess* pThis, char* pszTagName, bool* bValue)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TagAccessGetValue(CTagAccess* pThis, char* pszTagName, ushort* wValue, [MarshalAs(UnmanagedType.U1)] bool bAllowConstant)
	{
		// With bAllowConstant, the tag name itself is parsed as a number and no tag is looked up;
		// the result is true even for text with no digits, which yields 0. The value is cut to 16
		// bits, so "70000" stores 4464, that is 70000 - 65536.
		if (bAllowConstant)
		{
			*(short*)wValue = (short)_wtoi(pszTagName);
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TagAccessGetValue(CTagAccess* pThis, char* pszTagName, int* nValue, [MarshalAs(UnmanagedType.U1)] bool bAllowConstant)
	{
		// The name is parsed with _wtoi: "42abc" stores 42 and "Tag1" stores 0, and both return
		// true. Without bAllowConstant, nothing is written and false is returned.
		if (bAllowConstant)
		{
			*nValue = _wtoi(pszTagName);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The fractional part is parsed too, so "12.5" gives 12.5.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TagAccessGetValue(CTagAccess* pThis, char* pszTagName, double* dValue, [MarshalAs(UnmanagedType.U1)] bool bAllowConstant)
	{
		// As in the integer overloads, a name with no leading number gives 0.0 and still returns
		// true.
		if (bAllowConstant)
		{
			*dValue = _wtof(pszTagName);
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TagAccessGetValue(CTagAccess* pThis, char* pszTagName, CIndString* sValue)
	{
		return false;
	}

	/// <summary>
	/// Every setter, along with TagAccessSetUser and TagAccessValidate, returns false and changes
	/// nothing; TagAccessValidateName below accepts every input.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TagAccessSetValue(CTagAccess* pThis, char* pszTagName, [MarshalAs(UnmanagedType.U1)] bool bValue)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TagAccessSetValue(CTagAccess* pThis, char* pszTagName, int nValue)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TagAccessSetValue(CTagAccess* pThis, char* pszTagName, ushort wValue)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TagAccessSetValue(CTagAccess* pThis, char* pszTagName, double dValue)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TagAccessSetUser(CTagAccess* pThis, char* pszUserName, char* pszGroup, int nLowLevel, int nHighLevel, int nCNFLowLevel, int nCNFHighLevel)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TagAccessValidate(CTagAccess* pThis, HWND__* hWnd, char* pszValue, [MarshalAs(UnmanagedType.U1)] bool bMessage, [MarshalAs(UnmanagedType.U1)] bool bCreateTag, [MarshalAs(UnmanagedType.U1)] bool bBlockTags, void* reserved)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TagAccessValidateName(CTagAccess* pThis, HWND__* hWnd, char* pszValue, int nMax, [MarshalAs(UnmanagedType.U1)] bool bMessage, [MarshalAs(UnmanagedType.U1)] bool bCreateTag)
	{
		return true;
	}

	/// <summary>
	/// Makes room for nSize characters. While they fit in the 64 inline characters, or in the heap
	/// block already held, nothing changes; else the text moves to a zeroed GlobalAlloc block of
	/// nSize characters, which AlarmItemDestroy later frees with GlobalFree.
	/// </summary>
	internal static unsafe void StringReserve(CIndString* pThis, int nSize)
	{
		int num;
		if (*(int*)((nint)pThis + 132) == 0)
		{
			num = 64;
		}
		else
		{
			num = *(int*)((nint)pThis + 136);
		}
		if (nSize <= num)
		{
			return;
		}
		// 64 is GMEM_ZEROINIT, so the new block starts zeroed. The copy below moves only the
		// characters, and the zeroed slot after them becomes the terminator. The block holds nSize
		// characters, that is nSize * 2 bytes.
		char* ptr = (char*)GlobalAlloc(64u, (uint)(nSize * 2));
		// On failure the string keeps its old buffer and capacity. A caller that then writes must
		// stay within the old capacity, as StringAppend does through _tcscat_secure.
		if (ptr == null)
		{
			return;
		}
		char* ptr2;
		if (*(int*)((nint)pThis + 132) != 0)
		{
			ptr2 = (char*)*(int*)((nint)pThis + 132);
		}
		else
		{
			ptr2 = (char*)((nint)pThis + 4);
		}
		// The length is read from the old buffer before the pointer at +132 is replaced. Inline
		// "ABC" reserved to 100 copies 6 bytes into a 200-byte block, whose character at index 3
		// is already 0.
		memmove_secure((void*)ptr, (uint)(nSize * 2), (void*)ptr2, (uint)(StringGetLength(pThis) * 2));
		// The old heap block is freed only after the copy; the inline buffer needs no freeing.
		if (*(int*)((nint)pThis + 132) != 0)
		{
			GlobalFree((void*)*(int*)((nint)pThis + 132));
		}
		*(int*)((nint)pThis + 132) = (int)ptr;
		*(int*)((nint)pThis + 136) = nSize;
	}

	/// <summary>
	/// Grows the string to old length + appended length + 1 before appending, so "AB" plus "CDE"
	/// asks StringReserve for 6. The buffer pointer and capacity are read after StringReserve
	/// because growth can move the text from the inline buffer to a heap block.
	/// </summary>
	internal static unsafe CIndString* StringAppend(CIndString* pThis, char* psz)
	{
		int num = StringGetLength(pThis);
		char* ptr = psz;
		if (*(short*)psz != 0)
		{
			do
			{
				ptr = (char*)((nint)ptr + 2);
			}
			while (*(short*)ptr != 0);
		}
		StringReserve(pThis, (int)(num + ((nint)ptr - (nint)psz >> 1) + 1));
		char* ptr2 = (char*)*(int*)((nint)pThis + 132);
		char* ptr3;
		if (ptr2 != null)
		{
			ptr3 = ptr2;
		}
		else
		{
			ptr3 = (char*)((nint)pThis + 4);
		}
		int num4;
		if (*(int*)((nint)pThis + 132) == 0)
		{
			num4 = 64;
		}
		else
		{
			num4 = *(int*)((nint)pThis + 136);
		}
		// If StringReserve could not grow the string, the capacity read here is the old one, and
		// _tcscat_secure appends only what fits.
		_tcscat_secure(ptr3, (uint)num4, psz);
		return pThis;
	}

	/// <summary>
	/// Bit 0 of flags also frees the 12-byte vector object itself. Without it, only the contents
	/// are released.
	/// </summary>
	internal static unsafe void* WordVectorDeletingDestroy(std.WordVector* b, uint flags)
	{
		WordVectorTidy(b);
		if ((flags & 1u) != 0u)
		{
			@delete((void*)b, 12u);
		}
		return (void*)b;
	}

	/// <summary>
	/// Same as WordVectorDeletingDestroy, for a vector of 8-byte FILETIME values: the array is
	/// always freed, and the 12-byte vector object only when bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* FileTimeVectorDeletingDestroy(std.FileTimeVector* b, uint flags)
	{
		FileTimeVectorTidy(b);
		if ((flags & 1u) != 0u)
		{
			@delete((void*)b, 12u);
		}
		return (void*)b;
	}

	internal static unsafe CUniMessagePtrGuard* MessagePtrGuardConstruct(CUniMessagePtrGuard* b, uint size)
	{
		// 119304647 is the largest count whose byte size, count * 36, fits in a uint
		// (4,294,967,292 bytes). Above it the request becomes uint.MaxValue rather than wrapping
		// to a small size. The array is not initialised.
		uint num = ((size <= 119304647u) ? (size * 36) : uint.MaxValue);
		*(int*)b = (int)NewArray(num);
		return b;
	}

	/// <summary>
	/// Releases the array made by MessagePtrGuardConstruct with the matching array delete. The
	/// pointer at +0 is not cleared, so the guard must not be destroyed twice.
	/// </summary>
	internal static unsafe void MessagePtrGuardDestroy(CUniMessagePtrGuard* b)
	{
		DeleteArray((void*)*(int*)b);
	}

	/// <summary>
	/// FILETIME elements are 8 bytes, so &gt;&gt; 3 turns byte spans into counts; new elements are
	/// zero FILETIMEs.
	/// </summary>
	internal static unsafe void FileTimeVectorResize(std.FileTimeVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)(*(int*)((nint)b + 4) - *(int*)b >> 3);
		if (_Newsize < num)
		{
			*(int*)((nint)b + 4) = (int)_Newsize * 8 + *(int*)b;
		}
		else if (_Newsize > num)
		{
			if (_Newsize > (uint)(*(int*)((nint)b + 8) - *(int*)b >> 3))
			{
				FileTimeVectorGrow(b, _Newsize, _Val);
			}
			else
			{
				_FILETIME* ptr = (_FILETIME*)*(int*)((nint)b + 4);
				*(int*)((nint)b + 4) = (int)ValueInitializeFileTimes(ptr, _Newsize - num, (std.FileTimeAl*)b);
			}
		}
	}

	/// <summary>
	/// With size and capacity both 4, a request for 5 grows the capacity to 6. That is 48 bytes: 32
	/// are copied and 8 are zeroed at offset 32.
	/// </summary>
	internal static unsafe void FileTimeVectorGrow(std.FileTimeVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 8);
		uint num2;
		_FILETIME* ptr = (_FILETIME*)VectorReallocate((int*)b, _Newsize, 8u, &num2);
		ValueInitializeFileTimes((_FILETIME*)((nint)ptr + (int)(num * 8u)), _Newsize - num, (std.FileTimeAl*)b);
		FileTimeVectorChangeArray(b, ptr, _Newsize, num2);
	}

	internal static unsafe _FILETIME* ValueInitializeFileTimes(_FILETIME* _First, uint _Count, std.FileTimeAl* _Al)
	{
		return (_FILETIME*)ValueInitialize((void*)_First, _Count * 8u);
	}

	/// <summary>
	/// 2-byte elements, counted with &gt;&gt; 1; resizing 10 words to 3 sets last to first + 6.
	/// </summary>
	internal static unsafe void WordVectorResize(std.WordVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)(*(int*)((nint)b + 4) - *(int*)b >> 1);
		if (_Newsize < num)
		{
			*(int*)((nint)b + 4) = (int)_Newsize * 2 + *(int*)b;
		}
		else if (_Newsize > num)
		{
			if (_Newsize > (uint)(*(int*)((nint)b + 8) - *(int*)b >> 1))
			{
				WordVectorGrow(b, _Newsize, _Val);
			}
			else
			{
				ushort* ptr = (ushort*)*(int*)((nint)b + 4);
				*(int*)((nint)b + 4) = (int)ValueInitializeWords(ptr, _Newsize - num, (std.WordAl*)b);
			}
		}
	}

	internal static unsafe void WordVectorGrow(std.WordVector* b, uint _Newsize, std._Value_init_tag* _Val)
	{
		uint num = (uint)((*(int*)((nint)b + 4) - *(int*)b) / 2);
		uint num2;
		ushort* ptr = (ushort*)VectorReallocate((int*)b, _Newsize, 2u, &num2);
		ValueInitializeWords((ushort*)((nint)ptr + (int)(num * 2u)), _Newsize - num, (std.WordAl*)b);
		WordVectorChangeArray(b, ptr, _Newsize, num2);
	}

	internal static unsafe ushort* ValueInitializeWords(ushort* _First, uint _Count, std.WordAl* _Al)
	{
		return (ushort*)ValueInitialize((void*)_First, _Count * 2u);
	}

	/// <summary>
	/// 8-byte elements: a capacity of 512 or more (4096 bytes) is freed through the aligned header.
	/// </summary>
	internal static unsafe void FileTimeVectorTidy(std.FileTimeVector* b)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 3 << 3);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
			*(int*)b = 0;
			*(int*)((nint)b + 4) = 0;
			*(int*)((nint)b + 8) = 0;
		}
	}

	/// <summary>
	/// 2-byte elements: the aligned path starts at a capacity of 2048.
	/// </summary>
	internal static unsafe void WordVectorTidy(std.WordVector* b)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 1 << 1);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
			*(int*)b = 0;
			*(int*)((nint)b + 4) = 0;
			*(int*)((nint)b + 8) = 0;
		}
	}

	internal static unsafe void FileTimeAllocatorDestroy(std.FileTimeAllocator* b)
	{
	}

	/// <summary>
	/// Frees count * 8 bytes; the aligned path starts at 512 elements.
	/// </summary>
	internal static unsafe void FileTimeReallocGuardRelease(std.FileTimeVector._Reallocation_guard* b)
	{
		if (*(int*)((nint)b + 4) != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) * 8);
			void* ptr = (void*)*(int*)((nint)b + 4);
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
	}

	internal static unsafe void WordReallocGuardRelease(std.WordVector._Reallocation_guard* b)
	{
		if (*(int*)((nint)b + 4) != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) << 1);
			void* ptr = (void*)*(int*)((nint)b + 4);
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
	}

	/// <summary>
	/// A size of 2 and a capacity of 3 set last to _Newvec + 16 and end to _Newvec + 24.
	/// </summary>
	internal static unsafe void FileTimeVectorChangeArray(std.FileTimeVector* b, _FILETIME* _Newvec, uint _Newsize, uint _Newcapacity)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 3 << 3);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
		*(int*)b = (int)_Newvec;
		*(int*)((nint)b + 4) = (int)((int)_Newsize * 8 + (nint)_Newvec);
		*(int*)((nint)b + 8) = (int)((int)_Newcapacity * 8 + (nint)_Newvec);
	}

	/// <summary>
	/// A size of 3 and a capacity of 4 set last to _Newvec + 6 and end to _Newvec + 8.
	/// </summary>
	internal static unsafe void WordVectorChangeArray(std.WordVector* b, ushort* _Newvec, uint _Newsize, uint _Newcapacity)
	{
		if (*(int*)b != 0)
		{
			uint num = (uint)(*(int*)((nint)b + 8) - *(int*)b >> 1 << 1);
			void* ptr = (void*)*(int*)b;
			if (num >= 4096u)
			{
				num += 35u;
				uint num2 = *(uint*)((nint)ptr - 4);
				if (!((nuint)((nint)ptr - (int)num2 - 4) > unchecked((nuint)31)))
				{
					ptr = (void*)num2;
				}
				else
				{
					_invoke_watson(null, null, null, 0u, 0u);
				}
			}
			@delete(ptr, num);
		}
		*(int*)b = (int)_Newvec;
		*(int*)((nint)b + 4) = (int)((int)_Newsize * 2 + (nint)_Newvec);
		*(int*)((nint)b + 8) = (int)((int)_Newcapacity * 2 + (nint)_Newvec);
	}

	/// <summary>
	/// Returns a pointer to the first _C in _String, or null when there is none; searching for 0
	/// finds the terminator.
	/// </summary>
	internal static unsafe char* wcschr(char* _String, [MarshalAs(UnmanagedType.U2)] char _C)
	{
		return NativeWcschr(_String, _C);
	}

	/// <summary>
	/// Keeps both exceptions: the one that stopped the load and the one raised while cleaning up
	/// after it. Cleanup throws through here.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// InitializeUninitializer registers DomainUnload through this method, so DomainUnload runs
	/// when ModuleUninitializer raises its handlers.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Native GUID layout: one 4-byte field, two 2-byte fields and eight single bytes. The fields
	/// are read in the machine's byte order, so the managed Guid equals the native value field for
	/// field.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Guid ToGuid(_GUID* guid)
	{
		Guid result = new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		// 0 and 1 are the DllMain process-detach and process-attach reasons. The method returns
		// false for those two and true for any other reason, including uint.MaxValue for none
		// recorded.
		uint reason = __scrt_native_dllmain_reason;
		return reason != 0 && reason != 1u;
	}

	/// <summary>
	/// Does no work and returns 0; the KeepAlive call changes no state.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe int DefaultDomainCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Whether the module has per-process (HasPerProcessInitializers) or native
	/// (HasNativeInitializers) initialisers. This module has no initialiser tables, so neither has
	/// any.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasPerProcessInitializers()
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasNativeInitializers()
	{
		return false;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeInitializationPending()
	{
		// Both Has*Initializers methods return false, so this is always false, and
		// RunDefaultDomainCallbackIfPending never invokes DefaultDomainCallback.
		return (HasPerProcessInitializers() && !InitializedPerProcess) || (HasNativeInitializers() && !InitializedNative && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDefaultDomainReady()
	{
		return InitializedDefaultDomain;
	}

	/// <summary>
	/// Each Reset puts one piece of startup state back to its initial value so the next
	/// initialisation runs again. Resetting DomainUnloadHandled re-arms DomainUnload.
	/// </summary>
	internal static void ResetDomainUnloadEventHandlerReferenceCount()
	{
		DomainUnloadEventHandlerReferenceCount = 0;
	}

	internal static void ResetDomainUnloadHandled()
	{
		DomainUnloadHandled = 0;
	}

	internal static void ResetExitProcessCallbackHandled()
	{
		ExitProcessCallbackHandled = false;
	}

	internal static void ResetExitProcessCallbackRegistrationLock()
	{
		ExitProcessCallbackRegistrationLock = Progress.NotStarted;
	}

	internal static void ResetExitProcessCallbackHandlerLock()
	{
		ExitProcessCallbackHandlerLock = Progress.NotStarted;
	}

	internal static void ResetNativeStartupLock()
	{
		__scrt_native_startup_lock = Progress.NotStarted;
	}

	internal static void ResetWinCompatLock()
	{
		_Win_compat_lock = Progress.NotStarted;
	}

	/// <summary>
	/// The message is set before RunDefaultDomainCallbackIfPending runs, so a failure there is
	/// reported with this text.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* pThis)
	{
		GcRootSetString((GcRoot*)pThis, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		RunDefaultDomainCallbackIfPending();
	}

	[SecuritySafeCritical]
	internal static unsafe void RunDefaultDomainCallbackIfPending()
	{
		if (IsNativeInitializationPending())
		{
			DefaultDomainCallback(null);
		}
	}

	/// <summary>
	/// The message is set first, so a throw while registering surfaces as a ModuleLoadException
	/// carrying it. After registration, DomainUnload runs when the module is uninitialised.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void InitializeUninitializer(LanguageSupport* pThis)
	{
		GcRootSetString((GcRoot*)pThis, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(DomainUnload));
	}

	/// <summary>
	/// Runs and frees the app-domain exit table, dropping one lock reference through RunExitTable.
	/// </summary>
	[SecurityCritical]
	internal static void CallAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callbacks before CRT termination. When InitializedNativeFromModuleConstructor
	/// is set, _cexit runs and native startup state returns to uninitialized, which lets
	/// IsNativeInitializationPending report pending again.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int DomainExitCallback(void* cookie)
	{
		// The module table runs before any flag is cleared, so its entries, including ExitCleanup
		// when it was registered, still see the module as initialised.
		_exit_callback();
		InitializedPerProcess = false;
		if (InitializedNativeFromModuleConstructor)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			InitializedNativeFromModuleConstructor = false;
		}
		InitializedNative = false;
		return 0;
	}

	/// <summary>
	/// Runs DomainExitCallback once for a default domain that was initialised.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void UninitializeDefaultDomain()
	{
		if (InitializedDefaultDomain)
		{
			DomainExitCallback(null);
			InitializedDefaultDomain = false;
		}
	}

	/// <summary>
	/// Runs once per arming. Interlocked.Exchange sets DomainUnloadHandled to 1, and
	/// only the caller that saw 0 proceeds, so repeated unload events are ignored until
	/// ResetDomainUnloadHandled. Nothing runs while
	/// DomainUnloadEventHandlerReferenceCount is 0.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		if (DomainUnloadEventHandlerReferenceCount != 0 && Interlocked.Exchange(ref DomainUnloadHandled, 1) == 0)
		{
			// The decrement is taken before the callback runs, but UninitializeDefaultDomain waits
			// until the callback finishes, and only for the caller that brought AppDomainCount to
			// zero.
			bool lastDomain = Interlocked.Decrement(ref AppDomainCount) == 0;
			CallAppExitCallback();
			if (lastDomain)
			{
				UninitializeDefaultDomain();
			}
		}
	}

	/// <summary>
	/// Undoes one increment of AppDomainCount and runs the app exit callback;
	/// UninitializeDefaultDomain runs only when this decrement reaches zero. Any failure here is
	/// wrapped together with innerException, so the first cause is kept.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void Cleanup(LanguageSupport* pThis, Exception innerException)
	{
		try
		{
			bool lastDomain = Interlocked.Decrement(ref AppDomainCount) == 0;
			CallAppExitCallback();
			if (lastDomain)
			{
				UninitializeDefaultDomain();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Allocates the GCHandle that carries the failure message. This must run before
	/// LanguageSupportInitialize, whose first step writes through that handle;
	/// LanguageSupportDestroy frees it.
	/// </summary>
	[SecurityCritical]
	internal static unsafe LanguageSupport* LanguageSupportConstruct(LanguageSupport* pThis)
	{
		GcRootConstruct((GcRoot*)pThis);
		return pThis;
	}

	[SecurityCritical]
	internal static unsafe void LanguageSupportDestroy(LanguageSupport* pThis)
	{
		GcRootFree((GcRoot*)pThis);
	}

	/// <summary>
	/// Sets a failure message in the GC root before RunStartupSequence runs, so an exception from
	/// RunStartupSequence is rethrown as ModuleLoadException carrying that text. Any later
	/// GcRootSetString replaces the text, so the message names the most recent step that set one.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void LanguageSupportInitialize(LanguageSupport* pThis)
	{
		bool countRaised = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			GcRootSetString((GcRoot*)pThis, "The C++ module failed to load.\n");
			// The increment sits in a finally inside a constrained region so that a thread abort
			// cannot cut it short. countRaised is set only after it, so Cleanup undoes exactly the
			// increments that happened.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref AppDomainCount);
				countRaised = true;
			}
			RunStartupSequence(pThis);
		}
		catch (Exception innerException)
		{
			if (countRaised)
			{
				Cleanup(pThis, innerException);
			}
			// Cleanup runs before this throw. If Cleanup itself fails, it throws a
			// ModuleLoadExceptionHandlerException instead, and this line is not reached.
			ThrowModuleLoadException(GcRootGetString((GcRoot*)pThis), innerException);
		}
		catch
		{
			if (countRaised)
			{
				Cleanup(pThis, null);
			}
			ThrowModuleLoadException(GcRootGetString((GcRoot*)pThis), null);
		}
	}

	/// <summary>
	/// The start-up sequence. Each step sets its failure message first, so a throw reports the step
	/// that failed.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void RunStartupSequence(LanguageSupport* pThis)
	{
		GcRootSetString((GcRoot*)pThis, "The C++ module failed to load during module exit table initialization.\n");
		_initatexit_m();
		GcRootSetString((GcRoot*)pThis, "The C++ module failed to load during appdomain exit table initialization.\n");
		_initatexit_app_domain();
		// Sets its own message, so a failure here reports the default-appdomain step.
		InitializeDefaultAppDomain(pThis);
		// Set only after that step returns. If the step throws, the UninitializeDefaultDomain call
		// inside Cleanup finds this flag false and runs no exit callback for the default domain.
		InitializedDefaultDomain = true;
		// Registered last, so when an earlier step throws, DomainUnload is never registered.
		InitializeUninitializer(pThis);
	}

	/// <summary>
	/// GcRoot holds a GCHandle as a 4-byte integer at +0. This reads the string the handle
	/// currently targets, which is null after GcRootConstruct until a message is set.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe string GcRootGetString(GcRoot* pThis)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pThis);
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the handle's target, so only the latest message is kept; returns pThis so calls can
	/// be chained.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe GcRoot* GcRootSetString(GcRoot* pThis, string t)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pThis);
		gCHandle.Target = t;
		return pThis;
	}

	/// <summary>
	/// Frees the handle and zeroes the stored value; the GcRoot must not be used again until
	/// GcRootConstruct runs.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void GcRootFree(GcRoot* pThis)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pThis);
		gCHandle.Free();
		*(int*)pThis = 0;
	}

	/// <summary>
	/// Allocates a normal-strength handle with a null target and stores its value as a 4-byte
	/// integer.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe GcRoot* GcRootConstruct(GcRoot* pThis)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)pThis = (int)handle.ToPointer();
		return pThis;
	}

	/// <summary>
	/// Boxes the GCHandle so that null can stand for no lock; a nonzero pointer is rebuilt into a
	/// handle with GCHandle.FromIntPtr.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ValueType GetLockHandle()
	{
		if (__scrt_onexit_tables_lock != null)
		{
			return (ValueType)GCHandle.FromIntPtr(new IntPtr(__scrt_onexit_tables_lock));
		}
		return null;
	}

	/// <summary>
	/// Clears the stored pointer before allocating a new handle; AddLockReference calls this only
	/// when no lock object is reachable.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void SetLockObject(object value)
	{
		__scrt_onexit_tables_lock = null;
		StoreLockObject(value);
	}

	/// <summary>
	/// StoreLockObject stores the lock object through a new GCHandle, GetLockObject reads it (null
	/// without one), FreeLockHandle frees the handle.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void StoreLockObject(object value)
	{
		__scrt_onexit_tables_lock = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	[SecurityCritical]
	internal static object GetLockObject()
	{
		ValueType lockHandle = GetLockHandle();
		if (lockHandle != null)
		{
			return ((GCHandle)lockHandle).Target;
		}
		return null;
	}

	/// <summary>
	/// Frees the handle and nulls the pointer. With no handle it does nothing, so a second call has
	/// no effect.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void FreeLockHandle()
	{
		ValueType lockHandle = GetLockHandle();
		if (lockHandle != null)
		{
			((GCHandle)lockHandle).Free();
			__scrt_onexit_tables_lock = null;
		}
	}

	/// <summary>
	/// True only when a handle exists and its target is not null.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		return GetLockObject() != null;
	}

	/// <summary>
	/// The first reference to the on-exit lock creates the lock object and restarts
	/// OnExitLockReferenceCount at 0 before raising it to 1.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockReference()
	{
		if (!IsLockInitialized())
		{
			SetLockObject(new object());
			OnExitLockReferenceCount = 0;
		}
		// Counted with plain increments rather than Interlocked, so callers must not add or remove
		// references at the same time.
		OnExitLockReferenceCount++;
	}

	/// <summary>
	/// When the count drops to zero, FreeLockHandle runs.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void RemoveLockReference()
	{
		// Each _initatexit call that sets up a table adds one reference, and each RunExitTable
		// removes one. After both tables start the count is 2, and the second table to run takes
		// it to 0 and frees the handle.
		OnExitLockReferenceCount--;
		if (OnExitLockReferenceCount == 0)
		{
			FreeLockHandle();
		}
	}

	/// <summary>
	/// Monitor.Enter throws when GetLockObject returns null; TryEnterLock checks IsLockInitialized
	/// before calling this.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(GetLockObject());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(GetLockObject());
	}

	/// <summary>
	/// Returns false without blocking when there is no lock object; otherwise it waits on the
	/// monitor and returns true.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	[SecurityCritical]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Adds a reference, creating the lock with the first one, and reports whether a lock object
	/// now exists.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockReference();
		return IsLockInitialized();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLock()
	{
		RemoveLockReference();
	}

	/// <summary>
	/// Appends func to an exit table, given by its capacity field and its encoded begin and end,
	/// and grows the HGlobal block when the table is full. Returns 0 once func is stored, and -1
	/// for a null func, when no lock object exists, or when the block cannot grow.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		delegate*<void> registered = null;
		if (func == null)
		{
			return -1;
		}
		int result = -1;
		// Without a lock object nothing is stored and -1 is returned, so _initatexit_m or
		// _initatexit_app_domain must run before any registration.
		if (TryEnterLock())
		{
			try
			{
				try
				{
					delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
					delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
					int usedBytes = (int)((nint)end - (nint)begin);
					// The table is full when the slots in use, usedBytes / 4, reach the capacity:
					// with a capacity of 32 it grows on the 33rd registration, when 128 bytes are
					// in use.
					if ((uint)((int)(*__pexit_list_size) - 1) < (uint)usedBytes >> 2)
					{
						try
						{
							// Adds min(capacity * 4, 2048) bytes, so the table doubles up to 512
							// slots and then grows by 512 slots at a time. From 32 slots it
							// becomes 64 slots in 256 bytes; from 600 slots it becomes 1112 slots
							// in 4448 bytes.
							uint byteSize = *__pexit_list_size * 4;
							uint addedBytes;
							if (byteSize >= 2048)
							{
								addedBytes = 2048u;
							}
							else
							{
								addedBytes = byteSize;
							}
							// ReAllocHGlobal may move the block, so the end pointer is rebuilt
							// from the new base plus the old byte offset usedBytes.
							IntPtr block = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(byteSize + addedBytes)));
							end = (delegate*<void>*)((nint)block.ToPointer() + usedBytes);
							begin = (delegate*<void>*)block.ToPointer();
							uint capacity = *__pexit_list_size;
							uint addedEntries;
							if (512 >= capacity)
							{
								addedEntries = capacity;
							}
							else
							{
								addedEntries = 512u;
							}
							*__pexit_list_size = capacity + addedEntries;
						}
						catch (OutOfMemoryException)
						{
							// ReAllocHGlobal throws OutOfMemoryException when it fails and leaves
							// the old block intact; the fallback then adds only 16 bytes, four
							// slots. If that also fails, the outer catch leaves begin, end and the
							// capacity as they were, and -1 is returned.
							IntPtr smallerBlock = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(*__pexit_list_size * 4 + 16)));
							end = (delegate*<void>*)((nint)smallerBlock.ToPointer() - (nint)begin + (nint)end);
							begin = (delegate*<void>*)smallerBlock.ToPointer();
							*__pexit_list_size += 4u;
						}
					}
					*end = func;
					// Entries are 4 bytes apart, matching the 4-byte steps RunExitTable takes
					// going backwards.
					end = (delegate*<void>*)((nint)end + 4);
					registered = func;
					*__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
					*__ponexitend_e = (delegate*<void>*)EncodePointer(end);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				TryExitLock();
			}
			// The lock is released in the finally block before the result is set; registered is
			// non-null only when func reached the table.
			if (registered != null)
			{
				result = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Pins the three module-table statics and passes their addresses, so _atexit_helper updates
	/// them in place. Entries registered through here run when _exit_callback walks this table.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int _atexit_m(delegate*<void> func)
	{
		fixed (uint* size = &__exit_list_size_m)
		{
			fixed (delegate*<void>** end = &__onexitend_m)
			{
				fixed (delegate*<void>** begin = &__onexitbegin_m)
				{
					return _atexit_helper(func, size, end, begin);
				}
			}
		}
	}

	/// <summary>
	/// Runs the entries of an exit table newest first, then frees the table and releases the lock
	/// reference its set-up took. The table's begin and end are decoded; the entries are stored as
	/// _atexit_helper wrote them, 4 bytes apart.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void RunExitTable(delegate*<void>** __ponexitbegin_e, delegate*<void>** __ponexitend_e)
	{
		delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
		delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
		if (begin != null && end != null)
		{
			// Runs newest first: with A registered before B, B runs before A, and null entries are
			// skipped. An exception from an entry leaves the loop, so the block is not freed and
			// the fields keep their values.
			while ((nint)end > (nint)begin)
			{
				end = (delegate*<void>*)((nint)end - 4);
				delegate*<void> func = *end;
				if (func != null)
				{
					func();
				}
			}
			// The block came from AllocHGlobal, possibly moved by ReAllocHGlobal, so FreeHGlobal
			// is the matching release.
			Marshal.FreeHGlobal(new IntPtr(begin));
		}
		*__ponexitbegin_e = null;
		*__ponexitend_e = null;
		// Runs whether or not a table existed, balancing the reference that InitializeLock took
		// when the table was set up.
		ReleaseLock();
	}

	[SecurityCritical]
	internal static unsafe void _exit_callback()
	{
		fixed (delegate*<void>** begin = &__onexitbegin_m)
		{
			fixed (delegate*<void>** end = &__onexitend_m)
			{
				RunExitTable(begin, end);
			}
		}
	}

	[SecurityCritical]
	internal static unsafe void _app_exit_callback()
	{
		fixed (delegate*<void>** begin = &__onexitbegin_app_domain)
		{
			fixed (delegate*<void>** end = &__onexitend_app_domain)
			{
				RunExitTable(begin, end);
			}
		}
	}

	/// <summary>
	/// Returns 1 when the lock and table are set up, and 0 when no lock object could be made.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe int _initatexit_m()
	{
		int result = 0;
		if (InitializeLock())
		{
			// 128 bytes hold 32 four-byte slots. Begin and end start with the same encoded value,
			// which is an empty table.
			__onexitbegin_m = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size_m = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Unlike _initatexit_m, this returns 1 whether or not the lock and table were set up.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe int _initatexit_app_domain()
	{
		if (InitializeLock())
		{
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
	internal static unsafe int ExceptionFilter(_EXCEPTION_POINTERS* pExPtrs)
	{
		EHExceptionRecord* record = *(EHExceptionRecord**)pExPtrs;
		// The record's first field is its exception code. Any other code returns 0,
		// EXCEPTION_CONTINUE_SEARCH, so outer handlers see the exception. For this code, the
		// record and the context at +4 of the pointers block become the current exception before
		// terminate is called.
		if (*(int*)record != -529697949)
		{
			return 0;
		}
		*(int*)__current_exception() = (int)record;
		int context = *(int*)((nint)pExPtrs + 4);
		*(int*)__current_exception_context() = context;
		terminate();
		return 0;
	}

	/// <summary>
	/// Returns the handle of the module that contains the ThisModule type, which is this module.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The value passed in is a metadata token, not an address: it is cut to an int, resolved as a
	/// method in this module, and that method's native entry point is returned.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer().ToPointer();
	}
}

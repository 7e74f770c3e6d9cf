/*
 * Declares managed placeholders for native C++ types so that pointers to them can be typed, and
 * blocks of the right size can be allocated and addressed by offset. Each struct is marked
 * NativeCppClass and has no fields. Where Size is given it fixes the byte count the code relies
 * on. Where it is not, the empty sequential struct gets a size of 1 and serves only as a pointer
 * target. The enums supply the few named values the code compares against.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Native types that Module1 and the wrappers only point at. They are opaque: the code reads and
/// writes them at byte offsets, so only their size is given, where the code shows it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 276)]
[NativeCppClass]
internal struct CMyBuffer { }

/// <summary>
/// 140 bytes, matched by whatever code offsets into a CIndString; changing Size shifts every later
/// element in an array of them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 140)]
[NativeCppClass]
internal struct CIndString { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct MathValueString { }

/// <summary>
/// Only 10 bytes, so a CVar cannot hold pointer-sized data inline beyond that.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 10)]
[NativeCppClass]
internal struct CVar { }

/// <summary>
/// At 2088 bytes a CMathValue is large, so a stack copy or a vector of them costs accordingly.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2088)]
[NativeCppClass]
internal struct CMathValue { }

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct CUniMessage { }

[StructLayout(LayoutKind.Sequential, Size = 748)]
[NativeCppClass]
internal struct CAlarmItem { }

/// <summary>
/// Eight bytes, the two 32-bit halves of a Windows FILETIME.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct _FILETIME { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct GcRoot { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CUniMessagePtrGuard { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CSecurityCallBack { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct CTagAccess { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct HWND__ { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct HINSTANCE__ { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct _GUID { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct EHExceptionRecord { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct _RTL_CRITICAL_SECTION { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct _s__ThrowInfo { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct __std_exception_data { }

/// <summary>
/// Members take 0 to 3 in declaration order, so inserting or reordering them changes the numbers
/// any comparison sees.
/// </summary>
internal enum SecurityReturnStatus { Success, NotLoggedOn, Failed, NotRpcError }

/// <summary>
/// None is 0, which is also default(SecurityMode).
/// </summary>
internal enum SecurityMode { None }

/// <summary>
/// With no members, every value must come from a cast; default is 0.
/// </summary>
internal enum SecurityRight { }

internal enum DataBaseType { }

/// <summary>
/// The states are 0, 1 and 2 in order, and default is uninitialized.
/// </summary>
internal enum __scrt_native_startup_state { uninitialized, initializing, initialized }

namespace UniSoftInterfaces
{
	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct ITagAccess { }
}

namespace SecurityManagement
{
	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct ICallBack { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct SEC_CALLBACK_DATA { }
}

namespace ATL
{
	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct CAtlComModule { }
}

namespace std
{
	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct _Value_init_tag { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct WideStringData { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct WideString { }

	/// <summary>
	/// Nesting mirrors the native nesting, so the inner type's managed name is _String_val._Bxty.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct _String_val
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Bxty { }
	}

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct WideCharAl { }

	/// <summary>
	/// Twelve bytes fits three 4-byte pointers, as a std::vector holds on a 32-bit build; the other
	/// vectors below share this size.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct StringVector
	{
		/// <summary>
		/// Each vector has its own nested _Reallocation_guard, so these are distinct types despite
		/// the shared name.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct MathValueVector
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct IntVector
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct VarVector
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct VarPtrVector
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct AnsiPtrVector
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct WidePtrVector
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct MessageVector
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct WordVector
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct FileTimeVector
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard { }
	}

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct MathValueAl { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct IntAl { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct VarAl { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct VarPtrAl { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct AnsiPtrAl { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct WidePtrAl { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct MessageAl { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct StringAl { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct IntAllocator { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct WideCharAllocator { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct MathValueAllocator { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct FileTimeAl { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct WordAl { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct FileTimeAllocator { }
}

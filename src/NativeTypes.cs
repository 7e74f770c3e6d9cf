using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Native types that Module1 and the wrappers only point at. They are opaque: the code reads and
/// writes them at byte offsets, so only their size is given, where the code shows it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 276)]
[NativeCppClass]
internal struct CMyBuffer { }

[StructLayout(LayoutKind.Sequential, Size = 140)]
[NativeCppClass]
internal struct af { }

[StructLayout(LayoutKind.Sequential, Size = 10)]
[NativeCppClass]
internal struct CVar { }

[StructLayout(LayoutKind.Sequential, Size = 2088)]
[NativeCppClass]
internal struct CMathValue { }

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct CUniMessage { }

[StructLayout(LayoutKind.Sequential, Size = 748)]
[NativeCppClass]
internal struct CAlarmItem { }

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct _FILETIME { }

[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
internal struct cs { }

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

internal enum SecurityReturnStatus { Success, NotLoggedOn, Failed, NotRpcError }

internal enum SecurityMode { None }

internal enum SecurityRight { }

internal enum DataBaseType { }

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

namespace a
{
	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct ag { }
}

namespace std
{
	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct _Value_init_tag { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct ae { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct ah { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct ai
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Bxty { }
	}

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct aj { }

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct be
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard2 { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct bg
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard2 { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct bh
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard2 { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct bi
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard2 { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct bj
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard2 { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct bk
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard2 { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct bl
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard2 { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct bm
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard2 { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct cl
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard2 { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct cm
	{
		[StructLayout(LayoutKind.Sequential)]
		[NativeCppClass]
		internal struct _Reallocation_guard2 { }
	}

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct bn { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct bo { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct bp { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct bq { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct br { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct bs { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct bt { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct bu { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct ce { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct cf { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct cg { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct cn { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct co { }

	[StructLayout(LayoutKind.Sequential)]
	[NativeCppClass]
	internal struct cr { }
}

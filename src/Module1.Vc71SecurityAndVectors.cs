/*
 * Provides raw-pointer helpers in four groups: range routines that move, copy or fill contiguous
 * arrays, using memmove for plain element types and forwarding class-typed elements to the
 * matching …Nonscalar routine; wide-string concatenation that bounds each append by the
 * destination capacity and then forces a terminator; and two growable vectors, of 2-byte words and
 * of 8-byte _FILETIME values. Each vector's state is three 32-bit addresses at offsets 0, 4 and 8:
 * first element, one past the last element, and end of storage. Iterators are one such address,
 * moved by scaled byte offsets and compared by value. The security, callback and tag-access entry
 * points return fixed results without consulting any user, policy or tag store. Exit-time cleanup
 * routines are registered through _atexit_m.
 */
using System.Linq;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Passes a default non-scalar tag and a null value-type pointer, so the element-wise
	/// MoveMessagesNonscalar does the work rather than a byte copy.
	/// </summary>
	internal static unsafe CUniMessage* MoveMessages(CUniMessage* _First, CUniMessage* _Last, CUniMessage* _Dest, std.MessageAl* _Al)
	{
		var iteratorTag = default(std._Nonscalar_ptr_iterator_tag);
		return MoveMessagesNonscalar(_First, _Last, _Dest, _Al, null, iteratorTag);
	}

	internal static unsafe void DestroyWideStringPointers(char** _First, char** _Last, std.WidePtrAl* _Al, std._Scalar_ptr_iterator_tag iteratorTag)
	{
	}

	internal static unsafe char** MoveWideStringPointers(char** _First, char** _Last, char** _Dest, std.WidePtrAl* _Al)
	{
		// The byte count is element count times pointer size; an empty range (_First == _Last)
		// gives 0, so memmove copies nothing and _Dest is returned unchanged.
		uint byteCount = (uint)((_Last - _First) * sizeof(char*));
		// memmove allows the source and destination to overlap, and the return value is one past
		// the last pointer written, so a caller can chain further writes from it.
		return (char**)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
	}

	internal static unsafe void DestroyAnsiStringPointers(sbyte** _First, sbyte** _Last, std.AnsiPtrAl* _Al, std._Scalar_ptr_iterator_tag iteratorTag)
	{
	}

	internal static unsafe sbyte** MoveAnsiStringPointers(sbyte** _First, sbyte** _Last, sbyte** _Dest, std.AnsiPtrAl* _Al)
	{
		// Works the same way as the wide-pointer move, but on narrow-string pointers.
		uint byteCount = (uint)((_Last - _First) * sizeof(sbyte*));
		return (sbyte**)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
	}

	internal static unsafe void DestroyVarPointers(CVar** _First, CVar** _Last, std.VarPtrAl* _Al, std._Scalar_ptr_iterator_tag iteratorTag)
	{
	}

	internal static unsafe CVar** MoveVarPointers(CVar** _First, CVar** _Last, CVar** _Dest, std.VarPtrAl* _Al)
	{
		uint byteCount = (uint)((_Last - _First) * sizeof(CVar*));
		return (CVar**)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
	}

	/// <summary>
	/// The body is empty, so nothing is released per element; the storage itself is freed by
	/// whichever routine owns it.
	/// </summary>
	internal static unsafe void DestroyVars(CVar* _First, CVar* _Last, std.VarAl* _Al, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
	}

	/// <summary>
	/// Uses the non-scalar path because CVar elements are moved one at a time, not copied as raw
	/// bytes.
	/// </summary>
	internal static unsafe CVar* MoveVars(CVar* _First, CVar* _Last, CVar* _Dest, std.VarAl* _Al)
	{
		var iteratorTag = default(std._Nonscalar_ptr_iterator_tag);
		return MoveVarsNonscalar(_First, _Last, _Dest, _Al, null, iteratorTag);
	}

	internal static unsafe void DestroyInts(int* _First, int* _Last, std.IntAl* _Al, std._Scalar_ptr_iterator_tag iteratorTag)
	{
	}

	internal static unsafe int* MoveInts(int* _First, int* _Last, int* _Dest, std.IntAl* _Al)
	{
		// For example, moving 3 ints gives byteCount 12, and the result is _Dest + 3.
		uint byteCount = (uint)((_Last - _First) * sizeof(int));
		return (int*)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
	}

	internal static unsafe void DestroyMathValues(CMathValue* _First, CMathValue* _Last, std.MathValueAl* _Al, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
	}

	/// <summary>
	/// Forwards to MoveMathValuesNonscalar with a default tag and null value type, in the same way
	/// as MoveMessages and MoveVars.
	/// </summary>
	internal static unsafe CMathValue* MoveMathValues(CMathValue* _First, CMathValue* _Last, CMathValue* _Dest, std.MathValueAl* _Al)
	{
		var iteratorTag = default(std._Nonscalar_ptr_iterator_tag);
		return MoveMathValuesNonscalar(_First, _Last, _Dest, _Al, null, iteratorTag);
	}

	/// <summary>
	/// Writes the pointer held in *_Val into each of _Count slots and returns the slot after the
	/// last one written; a count of 0 writes nothing and returns _Dest.
	/// </summary>
	internal static unsafe char** FillWideStringPointers(char** _Dest, uint _Count, char** _Val)
	{
		while (_Count > 0u)
		{
			*_Dest = *_Val;
			_Count--;
			_Dest++;
		}
		return _Dest;
	}

	internal static unsafe void DestroyMessage(std.MessageAl* allocator, CUniMessage* _Ptr)
	{
	}

	/// <summary>
	/// Behaves the same as FillWideStringPointers: _Count copies of *_Val, returning the end of the
	/// filled range.
	/// </summary>
	internal static unsafe char** FillWideStringPointerRange(char** _Dest, uint _Count, char** _Val)
	{
		while (_Count > 0u)
		{
			*_Dest = *_Val;
			_Count--;
			_Dest++;
		}
		return _Dest;
	}

	internal static unsafe sbyte** FillAnsiStringPointers(sbyte** _Dest, uint _Count, sbyte** _Val)
	{
		while (_Count > 0u)
		{
			*_Dest = *_Val;
			_Count--;
			_Dest++;
		}
		return _Dest;
	}

	internal static unsafe CVar** FillVarPointers(CVar** _Dest, uint _Count, CVar** _Val)
	{
		while (_Count > 0u)
		{
			*_Dest = *_Val;
			_Count--;
			_Dest++;
		}
		return _Dest;
	}

	internal static unsafe void DestroyVar(std.VarAl* allocator, CVar* _Ptr)
	{
	}

	/// <summary>
	/// For example, _Dest pointing at 4 ints, _Count 4 and *_Val 7 fills all four with 7 and
	/// returns _Dest + 4.
	/// </summary>
	internal static unsafe int* FillInts(int* _Dest, uint _Count, int* _Val)
	{
		while (_Count > 0u)
		{
			*_Dest = *_Val;
			_Count--;
			_Dest++;
		}
		return _Dest;
	}

	internal static unsafe void DestroyMathValue(std.MathValueAl* allocator, CMathValue* _Ptr)
	{
	}

	/// <summary>
	/// Returns its argument unchanged; the AddressOf… helpers give the element's address with no
	/// address-of operator involved.
	/// </summary>
	internal static unsafe CUniMessage* AddressOfMessage(CUniMessage* _Arg)
	{
		return _Arg;
	}

	internal static unsafe CVar* AddressOfVar(CVar* _Arg)
	{
		return _Arg;
	}

	internal static unsafe CMathValue* AddressOfMathValue(CMathValue* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The allocator, valueType and iteratorTag parameters are unused; the copy is a single memmove
	/// of (_Last - _First) pointers.
	/// </summary>
	internal static unsafe char** CopyNamePointersScalar(char** _First, char** _Last, char** _Dest, std.NamePtrAl* allocator, char** valueType, std._Scalar_ptr_iterator_tag iteratorTag)
	{
		uint byteCount = (uint)((_Last - _First) * sizeof(char*));
		return (char**)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
	}

	internal static unsafe char** CopyWideStringPointersScalar(char** _First, char** _Last, char** _Dest, std.WidePtrAl* allocator, char** valueType, std._Scalar_ptr_iterator_tag iteratorTag)
	{
		uint byteCount = (uint)((_Last - _First) * sizeof(char*));
		return (char**)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
	}

	internal static unsafe sbyte** CopyAnsiStringPointersScalar(sbyte** _First, sbyte** _Last, sbyte** _Dest, std.AnsiPtrAl* allocator, sbyte** valueType, std._Scalar_ptr_iterator_tag iteratorTag)
	{
		uint byteCount = (uint)((_Last - _First) * sizeof(sbyte*));
		return (sbyte**)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
	}

	internal static unsafe CVar** CopyVarPointersScalar(CVar** _First, CVar** _Last, CVar** _Dest, std.VarPtrAl* allocator, CVar** valueType, std._Scalar_ptr_iterator_tag iteratorTag)
	{
		uint byteCount = (uint)((_Last - _First) * sizeof(CVar*));
		return (CVar**)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
	}

	/// <summary>
	/// A scalar copy of ints: one memmove, then a return of one past the last int written.
	/// </summary>
	internal static unsafe int* CopyIntsScalar(int* _First, int* _Last, int* _Dest, std.IntAl* allocator, int* valueType, std._Scalar_ptr_iterator_tag iteratorTag)
	{
		uint byteCount = (uint)((_Last - _First) * sizeof(int));
		return (int*)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
	}

	/// <summary>
	/// These element-destroy routines have empty bodies, so the memory behind _Ptr is left
	/// untouched.
	/// </summary>
	internal static unsafe void DestroyMessageElement(std.MessageAllocator* _Al, CUniMessage* _Ptr)
	{
	}

	internal static unsafe void DestroyVarElement(std.VarAllocator* _Al, CVar* _Ptr)
	{
	}

	internal static unsafe void DestroyMathValueElement(std.MathValueAllocator* _Al, CMathValue* _Ptr)
	{
	}

	internal static unsafe void DestroyMessageObject(std.MessageAllocator* allocator, CUniMessage* _Ptr)
	{
	}

	internal static unsafe void DestroyVarObject(std.VarAllocator* allocator, CVar* _Ptr)
	{
	}

	internal static unsafe void DestroyMathValueObject(std.MathValueAllocator* allocator, CMathValue* _Ptr)
	{
	}

	internal static unsafe CUniMessage* AddressOfMessageObject(CUniMessage* _Arg)
	{
		return _Arg;
	}

	internal static unsafe CVar* AddressOfVarObject(CVar* _Arg)
	{
		return _Arg;
	}

	internal static unsafe CMathValue* AddressOfMathValueObject(CMathValue* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void RegisterModuleCleanup()
	{
		// ModuleCleanup is registered to run when the module exits.
		_atexit_m((delegate*<void>)&ModuleCleanup);
	}

	/// <summary>
	/// Appends at most count characters of source to destination, whose total size in characters is
	/// destination_size, and returns the wcsncat_s result code.
	/// </summary>
	internal static unsafe int _tcsncat_secure(char* destination, uint destination_size, char* source, uint count)
	{
		uint destinationLength;
		// wcsnlen stops at destination_size, so a result equal to the size means no terminator was
		// found within the buffer.
		long measured = wcsnlen(destination, destination_size);
		if (measured >= destination_size)
		{
			// In that case the scan continues past the buffer bound until a terminator is reached.
			char* end = destination;
			while (*end != '\0')
			{
				end++;
			}
			destinationLength = (uint)(end - destination);
		}
		else
		{
			destinationLength = (uint)measured;
		}

		int result;
		// Example: size 10, existing length 3, count 8 gives 11 >= 10, so the truncating branch
		// runs; count 5 gives 8 < 10, so exactly 5 characters are appended.
		if (destinationLength + count >= destination_size)
		{
			// A count of uint.MaxValue is the value wcsncat_s treats as a truncate request: it
			// appends as much as fits and does not fail on overflow.
			result = wcsncat_s(destination, destination_size, source, uint.MaxValue);
		}
		else
		{
			result = wcsncat_s(destination, destination_size, source, count);
		}
		// The last slot is set to a terminator whatever wcsncat_s did, so the buffer always ends
		// in one.
		destination[destination_size - 1] = '\0';
		return result;
	}

	/// <summary>
	/// Appends all of source when it fits, and otherwise appends only as many characters as the
	/// remaining room allows. The result is 0 when there is no room at all.
	/// </summary>
	internal static unsafe int _tcscat_secure(char* destination, uint destination_size, char* source)
	{
		int result = 0;
		uint sourceLength;
		// The source length is measured with no practical bound; the fallback walk below runs only
		// if wcsnlen reports the maximum.
		long measuredSource = wcsnlen(source, uint.MaxValue);
		if (measuredSource >= uint.MaxValue)
		{
			char* end = source;
			while (*end != '\0')
			{
				end++;
			}
			sourceLength = (uint)(end - source);
		}
		else
		{
			sourceLength = (uint)measuredSource;
		}

		long size = destination_size;
		uint destinationLength;
		long measuredDestination = wcsnlen(destination, destination_size);
		if (measuredDestination >= size)
		{
			char* end = destination;
			while (*end != '\0')
			{
				end++;
			}
			destinationLength = (uint)(end - destination);
		}
		else
		{
			destinationLength = (uint)measuredDestination;
		}

		// The sum must stay below destination_size so that one slot is left for the terminator.
		if (destinationLength + sourceLength >= destination_size)
		{
			// The destination length is measured again here before the remaining room is computed.
			measuredDestination = wcsnlen(destination, destination_size);
			if (measuredDestination >= size)
			{
				char* end = destination;
				while (*end != '\0')
				{
					end++;
				}
				destinationLength = (uint)(end - destination);
			}
			else
			{
				destinationLength = (uint)measuredDestination;
			}

			// Room left after the existing text and one terminator slot. Example: size 10 with 4
			// characters gives 5, and _tcsncat_secure then appends 5 characters of a longer source
			// for a total of 9.
			long remaining = size - destinationLength - 1L;
			// When the destination already fills the buffer, remaining is 0 or below, so nothing
			// is appended and result stays 0.
			if (remaining > 0L)
			{
				result = _tcsncat_secure(destination, destination_size, source, (uint)remaining);
			}
			destination[destination_size - 1] = '\0';
			return result;
		}

		// This branch runs only when the full source fits, so wcscat_s appends it whole.
		result = wcscat_s(destination, destination_size, source);
		destination[destination_size - 1] = '\0';
		return result;
	}

	internal static unsafe void RegisterSecurityCleanup()
	{
		_atexit_m((delegate*<void>)&SecurityCleanup);
	}

	/// <summary>
	/// Returns 0 for any right and user; bLogonOnFail is never read.
	/// </summary>
	internal static unsafe int HasSecurityRight(SecurityRight right, int bLogonOnFail, char* pszUserName)
	{
		return 0;
	}

	/// <summary>
	/// Returns 0 without touching either output string.
	/// </summary>
	internal static unsafe int GetUserGroups(char* pszUserName, CIndString* userAddedGroups, CIndString* userNonAddedGroups)
	{
		return 0;
	}

	internal static int HasSecurityLevel(ushort level, int bCNF)
	{
		return 0;
	}

	/// <summary>
	/// Returns 0 and writes nothing to pbLevels.
	/// </summary>
	internal static unsafe int GetSecurityLevels(ushort from, ushort to, int* pbLevels, int bCNF)
	{
		return 0;
	}

	/// <summary>
	/// Returns a null handle whatever tag-access, callback or connection is passed.
	/// </summary>
	internal static unsafe void* InitializeSecurity(EvreNiaInterfaces.ITagAccess* pTagAccess, SecurityManagement.ICallBack* pCallBack, void* hOleConnection, int bIsIntegratedMode)
	{
		return null;
	}

	internal static int IsSecurityInitialized()
	{
		return 0;
	}

	internal static unsafe int UninitializeSecurity(void* handle)
	{
		return 0;
	}

	internal static unsafe int GetCurrentUserName(CIndString* userName)
	{
		return 0;
	}

	internal static SecurityReturnStatus GetSecurityStatus()
	{
		return SecurityReturnStatus.NotSupported;
	}

	/// <summary>
	/// Returns Failed for any user name and password; no credential is read.
	/// </summary>
	internal static unsafe SecurityReturnStatus Logon(char* pszUser, char* pszPassword, int bUsingPasswordHashOrKey, int nSecurityAdapterTypeClient, int bCompleteReload)
	{
		return SecurityReturnStatus.Failed;
	}

	/// <summary>
	/// Returns 1 for any path, and OnCheckUser returns 1 for any user name.
	/// </summary>
	internal static unsafe int OnCheckPath(CSecurityCallBack* callBack, char* pszPath)
	{
		return 1;
	}

	internal static unsafe int OnCheckUser(CSecurityCallBack* callBack, char* pszUserName)
	{
		return 1;
	}

	/// <summary>
	/// These notification handlers have empty bodies, so each event is ignored.
	/// </summary>
	internal static unsafe void OnLogon(CSecurityCallBack* callBack, int bLogon, SecurityManagement.SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void OnConfigurationChanged(CSecurityCallBack* callBack)
	{
	}

	internal static unsafe void OnServerModeChanged(CSecurityCallBack* callBack, int bDistributedServer)
	{
	}

	internal static unsafe void OnUserListChanged(CSecurityCallBack* callBack)
	{
	}

	internal static unsafe void OnGroupListChanged(CSecurityCallBack* callBack)
	{
	}

	internal static unsafe void OnMessage(CSecurityCallBack* callBack, char* pszMessage, SecurityManagement.SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void OnLockChanged(CSecurityCallBack* callBack, int bLock, SecurityManagement.SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void OnUserDataChanged(CSecurityCallBack* callBack, SecurityManagement.SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void OnGroupDataChanged(CSecurityCallBack* callBack, SecurityManagement.SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void OnPolicyDataChanged(CSecurityCallBack* callBack, SecurityManagement.SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void OnSessionDataChanged(CSecurityCallBack* callBack, SecurityManagement.SEC_CALLBACK_DATA* data)
	{
	}

	internal static unsafe void OnRefresh(CSecurityCallBack* callBack)
	{
	}

	internal static unsafe void OnReload(CSecurityCallBack* callBack)
	{
	}

	internal static unsafe void OnShutdown(CSecurityCallBack* callBack)
	{
	}

	/// <summary>
	/// Returns 0 and keeps no mode, so GetCallBackMode reports None whatever was set.
	/// </summary>
	internal static unsafe int SetCallBackMode(CSecurityCallBack* callBack, SecurityMode callBackMode)
	{
		return 0;
	}

	internal static unsafe SecurityMode GetCallBackMode(CSecurityCallBack* callBack)
	{
		return SecurityMode.None;
	}

	internal static unsafe void OnTimeout(CSecurityCallBack* callBack)
	{
	}

	internal static unsafe void OnVerification(CSecurityCallBack* callBack, int bOK, SecurityManagement.SEC_CALLBACK_DATA* data)
	{
	}

	/// <summary>
	/// Returns false and leaves *bValue unwritten.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReadTag(CTagAccess* tagAccess, char* pszTagName, bool* bValue)
	{
		return false;
	}

	/// <summary>
	/// With bAllowConstant the tag name itself is parsed as a number; for example, "70000" parses
	/// to 70000, which is truncated to 16 bits and gives 4464.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReadTag(CTagAccess* tagAccess, char* pszTagName, ushort* wValue, [MarshalAs(UnmanagedType.U1)] bool bAllowConstant)
	{
		if (bAllowConstant)
		{
			*wValue = (ushort)_wtoi(pszTagName);
			return true;
		}
		// Without bAllowConstant no tag is looked up, and *wValue is left as it was.
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReadTag(CTagAccess* tagAccess, char* pszTagName, int* nValue, [MarshalAs(UnmanagedType.U1)] bool bAllowConstant)
	{
		if (bAllowConstant)
		{
			*nValue = _wtoi(pszTagName);
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReadTag(CTagAccess* tagAccess, char* pszTagName, double* dValue, [MarshalAs(UnmanagedType.U1)] bool bAllowConstant)
	{
		if (bAllowConstant)
		{
			*dValue = _wtof(pszTagName);
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReadTag(CTagAccess* tagAccess, char* pszTagName, CIndString* sValue)
	{
		return false;
	}

	/// <summary>
	/// The WriteTag overloads return false for any name and value, and nothing is written.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool WriteTag(CTagAccess* tagAccess, char* pszTagName, [MarshalAs(UnmanagedType.U1)] bool bValue)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool WriteTag(CTagAccess* tagAccess, char* pszTagName, int nValue)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool WriteTag(CTagAccess* tagAccess, char* pszTagName, ushort wValue)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool WriteTag(CTagAccess* tagAccess, char* pszTagName, double dValue)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RegisterUser(CTagAccess* tagAccess, char* pszUserName, char* pszGroup, int nLowLevel, int nHighLevel, int nCNFLowLevel, int nCNFHighLevel)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ValidateTagName(CTagAccess* tagAccess, HWND__* hWnd, char* pszValue, [MarshalAs(UnmanagedType.U1)] bool bMessage, [MarshalAs(UnmanagedType.U1)] bool bCreateTag, [MarshalAs(UnmanagedType.U1)] bool bBlockTags, void* reserved)
	{
		return false;
	}

	/// <summary>
	/// Returns true but leaves pszValue as it was.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BrowseTagName(CTagAccess* tagAccess, HWND__* hWnd, char* pszValue, int nMax, [MarshalAs(UnmanagedType.U1)] bool bMessage, [MarshalAs(UnmanagedType.U1)] bool bCreateTag)
	{
		return true;
	}

	/// <summary>
	/// Reserves room for len characters, then returns the buffer currently in use: the pointer
	/// stored at offset 132 when it is nonzero, otherwise the inline characters that begin at
	/// offset 4.
	/// </summary>
	internal static unsafe char* GetBuffer(CIndString* text, int len)
	{
		StringReserve(text, len);
		int heapBuffer = *(int*)((byte*)text + 132);
		return heapBuffer != 0 ? (char*)heapBuffer : (char*)((byte*)text + 4);
	}

	/// <summary>
	/// Appends psz to text, growing text first so that the bounded concatenation has room.
	/// </summary>
	internal static unsafe CIndString* Append(CIndString* text, char* psz)
	{
		int currentLength = IndStringGetLength(text);
		uint appendLength;
		long measured = wcsnlen(psz, uint.MaxValue);
		if (measured >= uint.MaxValue)
		{
			char* end = psz;
			while (*end != '\0')
			{
				end++;
			}
			appendLength = (uint)(end - psz);
		}
		else
		{
			appendLength = (uint)measured;
		}

		// Reserves the current length plus the appended length plus one terminator slot.
		StringReserve(text, currentLength + (int)appendLength + 1);
		int heapBuffer = *(int*)((byte*)text + 132);
		char* buffer = heapBuffer != 0 ? (char*)heapBuffer : (char*)((byte*)text + 4);
		// The capacity matches the buffer picked on the line above: 64 characters for the inline
		// buffer, or the int at offset 136 for the stored one.
		int capacity = heapBuffer == 0 ? 64 : *(int*)((byte*)text + 136);
		// The result of _tcscat_secure is discarded, and text is returned so that calls can be
		// chained.
		_tcscat_secure(buffer, (uint)capacity, psz);
		return text;
	}

	internal static unsafe void RegisterVectorCleanup()
	{
		_atexit_m((delegate*<void>)&VectorCleanup);
	}

	/// <summary>
	/// Frees the element storage first, then frees the vector object itself only when bit 0 of
	/// flags is set; the pointer passed in is returned either way.
	/// </summary>
	internal static unsafe void* DeleteWordVector(std.WordVector* vector, uint flags)
	{
		TidyWordVector(vector);
		if ((flags & 1u) != 0u)
		{
			delete(vector);
		}
		return vector;
	}

	internal static unsafe void* DeleteFileTimeVector(std.FileTimeVector* vector, uint flags)
	{
		TidyFileTimeVector(vector);
		if ((flags & 1u) != 0u)
		{
			delete(vector);
		}
		return vector;
	}

	internal static unsafe CUniMessagePtrGuard* ConstructMessageGuard(CUniMessagePtrGuard* guard, uint size)
	{
		// 119304647 is the largest count whose product with 36 fits in a uint; above it,
		// uint.MaxValue is requested instead of a product that would wrap.
		uint byteCount = size <= 119304647u ? size * 36u : uint.MaxValue;
		*(int*)guard = (int)NewArray(byteCount);
		return guard;
	}

	internal static unsafe void DestroyMessageGuard(CUniMessagePtrGuard* guard)
	{
		DeleteArray((void*)*(int*)guard);
	}

	internal static unsafe std.WordVector* ConstructWordVector(std.WordVector* vector)
	{
		*(int*)vector = 0;
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		return vector;
	}

	internal static unsafe void DestroyWordVector(std.WordVector* vector)
	{
		TidyWordVector(vector);
	}

	internal static unsafe uint WordVectorSize(std.WordVector* vector)
	{
		// Byte distance from first to last, shifted right by 1 for 2-byte elements; for example,
		// addresses 100 and 110 give 5 words.
		return (uint)(*(int*)((byte*)vector + 4) - *(int*)vector >> 1);
	}

	internal static unsafe std.FileTimeVector* ConstructFileTimeVector(std.FileTimeVector* vector)
	{
		*(int*)vector = 0;
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		return vector;
	}

	internal static unsafe void DestroyFileTimeVector(std.FileTimeVector* vector)
	{
		TidyFileTimeVector(vector);
	}

	internal static unsafe uint FileTimeVectorSize(std.FileTimeVector* vector)
	{
		// Shifted right by 3 because each _FILETIME takes 8 bytes.
		return (uint)(*(int*)((byte*)vector + 4) - *(int*)vector >> 3);
	}

	internal static unsafe std.WordIterator* WordVectorBegin(std.WordVector* vector, std.WordIterator* result)
	{
		*(int*)result = *(int*)vector;
		return result;
	}

	internal static unsafe std.WordIterator* WordVectorEnd(std.WordVector* vector, std.WordIterator* result)
	{
		*(int*)result = *(int*)((byte*)vector + 4);
		return result;
	}

	/// <summary>
	/// Acts only when storage exists, so a second call, or a call on a newly constructed vector,
	/// does nothing.
	/// </summary>
	internal static unsafe void TidyWordVector(std.WordVector* vector)
	{
		if (*(int*)vector != 0)
		{
			// Existing iterators are orphaned before the block they point into is freed.
			ContainerBaseOrphanAll((std._Container_base0*)vector);
			delete((void*)*(int*)vector);
			*(int*)vector = 0;
			*(int*)((byte*)vector + 4) = 0;
			*(int*)((byte*)vector + 8) = 0;
		}
	}

	internal static unsafe std.WordAllocator* ConstructWordAllocator(std.WordAllocator* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// The allocator argument is not read, since the allocator carries no state; only the three
	/// addresses are zeroed.
	/// </summary>
	internal static unsafe std.WordVectorVal* ConstructWordVectorValue(std.WordVectorVal* value, std.WordAllocator* allocator)
	{
		*(int*)value = 0;
		*(int*)((byte*)value + 4) = 0;
		*(int*)((byte*)value + 8) = 0;
		return value;
	}

	/// <summary>
	/// Returns result unchanged, since the allocator has nothing to copy.
	/// </summary>
	internal static unsafe std.WordAl* GetWordAllocator(std.WordVectorVal* value, std.WordAl* result)
	{
		return result;
	}

	internal static unsafe std.FileTimeIterator* FileTimeVectorBegin(std.FileTimeVector* vector, std.FileTimeIterator* result)
	{
		*(int*)result = *(int*)vector;
		return result;
	}

	internal static unsafe std.FileTimeIterator* FileTimeVectorEnd(std.FileTimeVector* vector, std.FileTimeIterator* result)
	{
		*(int*)result = *(int*)((byte*)vector + 4);
		return result;
	}

	internal static unsafe void TidyFileTimeVector(std.FileTimeVector* vector)
	{
		if (*(int*)vector != 0)
		{
			ContainerBaseOrphanAll((std._Container_base0*)vector);
			delete((void*)*(int*)vector);
			*(int*)vector = 0;
			*(int*)((byte*)vector + 4) = 0;
			*(int*)((byte*)vector + 8) = 0;
		}
	}

	internal static unsafe std.FileTimeAllocator* ConstructFileTimeAllocator(std.FileTimeAllocator* allocator)
	{
		return allocator;
	}

	internal static unsafe std.FileTimeVectorVal* ConstructFileTimeVectorValue(std.FileTimeVectorVal* value, std.FileTimeAllocator* allocator)
	{
		*(int*)value = 0;
		*(int*)((byte*)value + 4) = 0;
		*(int*)((byte*)value + 8) = 0;
		return value;
	}

	internal static unsafe std.FileTimeAl* GetFileTimeAllocator(std.FileTimeVectorVal* value, std.FileTimeAl* result)
	{
		return result;
	}

	internal static unsafe uint WordVectorUnusedCapacity(std.WordVector* vector)
	{
		// Free slots between last and end of storage; for example, addresses 110 and 120 give 5
		// words.
		return (uint)(*(int*)((byte*)vector + 8) - *(int*)((byte*)vector + 4) >> 1);
	}

	internal static unsafe uint WordVectorMaxSize(std.WordVector* vector)
	{
		return 2147483647u;
	}

	/// <summary>
	/// Moves last back to first, which makes the size 0 while the storage and its capacity are
	/// kept.
	/// </summary>
	internal static unsafe void ClearWordVector(std.WordVector* vector)
	{
		ContainerBaseOrphanAll((std._Container_base0*)vector);
		*(int*)((byte*)vector + 4) = *(int*)vector;
	}

	internal static unsafe void DestroyWords(std.WordVector* vector, ushort* _First, ushort* _Last)
	{
	}

	/// <summary>
	/// Computes the next capacity: the current capacity plus half of it, or exactly _Count if that
	/// is larger. Example: a capacity of 10 gives 15, so a request for 12 returns 15 and a request
	/// for 20 returns 20.
	/// </summary>
	internal static unsafe uint GrowWordVectorTo(std.WordVector* vector, uint _Count)
	{
		uint capacity = (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 1);
		uint half = capacity >> 1;
		// If growing by half would pass the maximum of 2147483647 elements, grown becomes 0, so
		// the result falls back to _Count.
		uint grown = 2147483647u - half < capacity ? 0u : half + capacity;
		return grown >= _Count ? grown : _Count;
	}

	internal static unsafe std.WordAl* CopyWordAllocator(std.WordAl* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// _Count is not used; the whole block is released with delete.
	/// </summary>
	internal static unsafe void DeallocateWords(std.WordAl* allocator, ushort* _Ptr, uint _Count)
	{
		delete(_Ptr);
	}

	internal static unsafe std.WordVectorStorage* ConstructWordVectorStorage(std.WordVectorStorage* storage)
	{
		*(int*)storage = 0;
		*(int*)((byte*)storage + 4) = 0;
		*(int*)((byte*)storage + 8) = 0;
		return storage;
	}

	internal static unsafe uint FileTimeVectorUnusedCapacity(std.FileTimeVector* vector)
	{
		return (uint)(*(int*)((byte*)vector + 8) - *(int*)((byte*)vector + 4) >> 3);
	}

	internal static unsafe uint FileTimeVectorMaxSize(std.FileTimeVector* vector)
	{
		return 536870911u;
	}

	internal static unsafe void ClearFileTimeVector(std.FileTimeVector* vector)
	{
		ContainerBaseOrphanAll((std._Container_base0*)vector);
		*(int*)((byte*)vector + 4) = *(int*)vector;
	}

	internal static unsafe void DestroyFileTimes(std.FileTimeVector* vector, _FILETIME* _First, _FILETIME* _Last)
	{
	}

	internal static unsafe uint GrowFileTimeVectorTo(std.FileTimeVector* vector, uint _Count)
	{
		uint capacity = (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 3);
		uint half = capacity >> 1;
		// The same growth rule as for words, capped at 536870911 elements, the largest count whose
		// size in bytes (times 8) fits in a uint.
		uint grown = 536870911u - half < capacity ? 0u : half + capacity;
		return grown >= _Count ? grown : _Count;
	}

	internal static unsafe std.FileTimeAl* CopyFileTimeAllocator(std.FileTimeAl* allocator)
	{
		return allocator;
	}

	internal static unsafe void DeallocateFileTimes(std.FileTimeAl* allocator, _FILETIME* _Ptr, uint _Count)
	{
		delete(_Ptr);
	}

	internal static unsafe std.FileTimeVectorStorage* ConstructFileTimeVectorStorage(std.FileTimeVectorStorage* storage)
	{
		*(int*)storage = 0;
		*(int*)((byte*)storage + 4) = 0;
		*(int*)((byte*)storage + 8) = 0;
		return storage;
	}

	/// <summary>
	/// The iterator stores only the element address; _Pvector is not recorded.
	/// </summary>
	internal static unsafe std.WordIterator* ConstructWordIterator(std.WordIterator* iterator, ushort* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)iterator = (int)_Parg;
		return iterator;
	}

	internal static unsafe std.WordIterator* AdvanceWordIterator(std.WordIterator* iterator, int _Off)
	{
		*(int*)iterator += _Off << 1;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool WordIteratorEquals(std.ConstWordIterator* iterator, std.ConstWordIterator* _Right)
	{
		// Equality compares addresses only, so iterators from different vectors can still compare
		// equal.
		return *(int*)iterator == *(int*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool WordIteratorNotEquals(std.ConstWordIterator* iterator, std.ConstWordIterator* _Right)
	{
		return *(int*)iterator != *(int*)_Right;
	}

	internal static unsafe std.FileTimeIterator* ConstructFileTimeIterator(std.FileTimeIterator* iterator, _FILETIME* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)iterator = (int)_Parg;
		return iterator;
	}

	internal static unsafe std.FileTimeIterator* AdvanceFileTimeIterator(std.FileTimeIterator* iterator, int _Off)
	{
		*(int*)iterator += _Off << 3;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FileTimeIteratorEquals(std.ConstFileTimeIterator* iterator, std.ConstFileTimeIterator* _Right)
	{
		return *(int*)iterator == *(int*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FileTimeIteratorNotEquals(std.ConstFileTimeIterator* iterator, std.ConstFileTimeIterator* _Right)
	{
		return *(int*)iterator != *(int*)_Right;
	}

	internal static unsafe uint WordVectorCapacity(std.WordVector* vector)
	{
		return (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 1);
	}

	internal static unsafe void DeallocateWordBlock(std.WordAllocator* allocator, ushort* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Returns null for a zero count without allocating anything; counts up to int.MaxValue are
	/// converted to a byte size by multiplying by 2, which still fits in a uint.
	/// </summary>
	internal static unsafe ushort* AllocateWords(std.WordAl* allocator, uint _Count)
	{
		if (_Count == 0u)
		{
			return null;
		}
		if (_Count <= int.MaxValue)
		{
			void* block = @new(_Count << 1);
			if (block != null)
			{
				return (ushort*)block;
			}
		}
		// Reached when the count is too large or @new returns null.
		ThrowBadAlloc();
		return null;
	}

	internal static unsafe uint WordAllocatorMaxSize(std.WordAl* allocator)
	{
		return 2147483647u;
	}

	internal static unsafe uint FileTimeVectorCapacity(std.FileTimeVector* vector)
	{
		return (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 3);
	}

	internal static unsafe void DeallocateFileTimeBlock(std.FileTimeAllocator* allocator, _FILETIME* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// The count limit of 536870911 keeps _Count * 8 within a uint before allocation; a zero count
	/// returns null.
	/// </summary>
	internal static unsafe _FILETIME* AllocateFileTimes(std.FileTimeAl* allocator, uint _Count)
	{
		if (_Count == 0u)
		{
			return null;
		}
		if (_Count <= 536870911u)
		{
			void* block = @new(_Count << 3);
			if (block != null)
			{
				return (_FILETIME*)block;
			}
		}
		ThrowBadAlloc();
		return null;
	}

	internal static unsafe uint FileTimeAllocatorMaxSize(std.FileTimeAl* allocator)
	{
		return 536870911u;
	}

	internal static unsafe std.ConstWordIterator* ConstructConstWordIterator(std.ConstWordIterator* iterator, ushort* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)iterator = (int)_Parg;
		return iterator;
	}

	internal static unsafe std.ConstWordIterator* AdvanceConstWordIterator(std.ConstWordIterator* iterator, int _Off)
	{
		*(int*)iterator += _Off << 1;
		return iterator;
	}

	/// <summary>
	/// The body is empty, so iterators from different vectors are not rejected.
	/// </summary>
	internal static unsafe void CheckWordIteratorsCompatible(std.ConstWordIterator* iterator, std.ConstWordIterator* other)
	{
	}

	internal static unsafe std.ConstFileTimeIterator* ConstructConstFileTimeIterator(std.ConstFileTimeIterator* iterator, _FILETIME* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)iterator = (int)_Parg;
		return iterator;
	}

	internal static unsafe std.ConstFileTimeIterator* AdvanceConstFileTimeIterator(std.ConstFileTimeIterator* iterator, int _Off)
	{
		*(int*)iterator += _Off << 3;
		return iterator;
	}

	internal static unsafe void CheckFileTimeIteratorsCompatible(std.ConstFileTimeIterator* iterator, std.ConstFileTimeIterator* other)
	{
	}

	/// <summary>
	/// Same rules as AllocateWords: null for zero, ThrowBadAlloc when the count is too large or the
	/// allocation fails.
	/// </summary>
	internal static unsafe ushort* AllocateWordBlock(std.WordAllocator* allocator, uint _Count)
	{
		if (_Count == 0u)
		{
			return null;
		}
		if (_Count <= int.MaxValue)
		{
			void* block = @new(_Count << 1);
			if (block != null)
			{
				return (ushort*)block;
			}
		}
		ThrowBadAlloc();
		return null;
	}

	internal static unsafe uint WordAllocatorTraitsMaxSize(std.WordAllocator* _Al)
	{
		return 2147483647u;
	}

	internal static unsafe _FILETIME* AllocateFileTimeBlock(std.FileTimeAllocator* allocator, uint _Count)
	{
		if (_Count == 0u)
		{
			return null;
		}
		if (_Count <= 536870911u)
		{
			void* block = @new(_Count << 3);
			if (block != null)
			{
				return (_FILETIME*)block;
			}
		}
		ThrowBadAlloc();
		return null;
	}

	internal static unsafe uint FileTimeAllocatorTraitsMaxSize(std.FileTimeAllocator* _Al)
	{
		return 536870911u;
	}

	internal static unsafe uint WordBlockAllocatorMaxSize(std.WordAllocator* allocator)
	{
		return 2147483647u;
	}

	internal static unsafe uint FileTimeBlockAllocatorMaxSize(std.FileTimeAllocator* allocator)
	{
		return 536870911u;
	}

	/// <summary>
	/// Forwards to the non-scalar fill routine with a default tag and a null value type, so each of
	/// _Count elements is initialised by that routine.
	/// </summary>
	internal static unsafe void DefaultFillFileTimes(_FILETIME* _First, uint _Count, std.FileTimeAl* _Al)
	{
		var iteratorTag = default(std._Nonscalar_ptr_iterator_tag);
		DefaultFillFileTimesNonscalar(_First, _Count, _Al, null, iteratorTag);
	}

	internal static unsafe ushort* CopyWords(ushort* _First, ushort* _Last, ushort* _Dest)
	{
		// The byte count is the number of words times 2; the result is _Dest advanced by that many
		// bytes, one past the last word copied.
		uint byteCount = (uint)((_Last - _First) * sizeof(ushort));
		memmove(_Dest, _First, byteCount);
		return (ushort*)((byte*)_Dest + byteCount);
	}

	internal static unsafe void DestroyWordRange(ushort* _First, ushort* _Last, std.WordAl* _Al)
	{
	}
}

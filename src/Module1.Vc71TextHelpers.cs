/*
 * Low-level helpers that work on native objects through raw pointers, reading and writing fields
 * at fixed byte offsets and storing pointers as 32-bit ints. They cover bounded wide-string length
 * and copy wrappers over the CRT _s functions, and a byte buffer (CMyBuffer) with 256 inline bytes
 * plus heap growth. They also cover a wide string (CIndString) that keeps 64 chars inline or
 * points at a GlobalAlloc'd block, and small-string narrow and wide strings that switch between
 * inline and heap storage by capacity. The rest are copy and move helpers for ATL wrappers and std
 * error types. Move-style helpers clear the source after taking its handle or pointer, so only one
 * object ends up holding the resource. Each buffer or string must go through its init or construct
 * helper before the others read its fields.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Copies the exception reference from _Rhs into self through __ExceptionPtrCopy and returns
    /// self for chaining.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.exception_ptr* ExceptionPtrConstruct(
      std.exception_ptr* self,
      std.exception_ptr* _Rhs)
    {
      Module1.__ExceptionPtrCopy((void*) self, (void*) _Rhs);
      return self;
    }

    /// <summary>
    /// The placement form returns _Where unchanged and ignores size, so construction happens in
    /// caller-supplied memory; the matching delete below does nothing.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where) => _Where;

    internal static unsafe void delete(void* pointer, void* place)
    {
    }

    /// <summary>
    /// A zero count skips memmove and just returns the destination; for sbyte the char count equals
    /// the byte count.
    /// </summary>
    internal static unsafe sbyte* CharMove(sbyte* _First1, sbyte* _First2, uint _Count) => _Count != 0U ? (sbyte*) memmove((void*) _First1, (void*) _First2, _Count) : _First1;

    internal static unsafe void CharAssign(sbyte* _Left, sbyte* _Right) => *_Left = *_Right;

    /// <summary>
    /// The two ints at offsets 0 and 4 are zeroed before IteratorBaseAdopt runs, so adoption starts
    /// from known values rather than leftover memory.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std._Iterator_base12* IteratorBaseCopy(
      std._Iterator_base12* self,
      std._Iterator_base12* _Right)
    {
        *(int*) self = 0;
        *(int*) ((IntPtr) self + 4) = 0;
        Module1.IteratorBaseAdopt(self, _Right);
        return self;
    }

    internal static unsafe void IteratorBaseDestroy(std._Iterator_base12* self)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.cs* CsCopy(std.cs* self, std.cs* other) => self;

    /// <summary>
    /// wcsnlen stops at max_size. Only when it reaches that bound does the code fall back to an
    /// unbounded scan for the terminator. For example, with max_size 5 and an 8-char string,
    /// wcsnlen returns 5, which is not below 5, so the scan returns 8.
    /// </summary>
    internal static unsafe uint _tcsnlen_secure(char* @string, uint max_size)
    {
        long num = wcsnlen(@string, max_size);
        if (num < (long) max_size)
            return (uint) num;
        char* chPtr = @string;
        if (*(short*) @string != (short) 0)
        {
            do
            {
                ++chPtr;
            }
            while (*(short*) chPtr != (short) 0);
        }
        return (uint) (chPtr - @string);
    }

    /// <summary>
    /// Passes straight through to memmove_s and returns its error code unchanged.
    /// </summary>
    internal static unsafe int memmove_secure(
      void* destination,
      uint destination_size,
      void* source,
      uint count)
    {
      return memmove_s(destination, destination_size, source, count);
    }

    /// <summary>
    /// When count would not fit in unicode_size, the call passes uint.MaxValue, which the CRT _s
    /// converters treat as a request to truncate to the buffer. Otherwise the exact count is
    /// passed.
    /// </summary>
    internal static unsafe int mbstowcs_secure(
      uint* return_value,
      char* unicode,
      uint unicode_size,
      sbyte* utf8,
      uint count)
    {
      return count >= unicode_size ? mbstowcs_s(return_value, unicode, unicode_size, utf8, uint.MaxValue) : mbstowcs_s(return_value, unicode, unicode_size, utf8, count);
    }

    /// <summary>
    /// Mirror of mbstowcs_secure for wide-to-multibyte conversion, with the same switch to
    /// uint.MaxValue when count is not smaller than utf8_size.
    /// </summary>
    internal static unsafe int wcstombs_secure(
      uint* return_value,
      sbyte* utf8,
      uint utf8_size,
      char* unicode,
      uint count)
    {
      return count >= utf8_size ? wcstombs_s(return_value, utf8, utf8_size, unicode, uint.MaxValue) : wcstombs_s(return_value, utf8, utf8_size, unicode, count);
    }

    /// <summary>
    /// Both branches force the last char of the destination (byte offset destination_size*2-2) to
    /// zero after wcsncpy_s, so the buffer ends in a terminator even after truncation. If count
    /// &gt;= destination_size, uint.MaxValue requests truncation instead of an overflow error.
    /// </summary>
    internal static unsafe int _tcsncpy_secure(
      char* destination,
      uint destination_size,
      char* source,
      uint count)
    {
        int num;
        if (count >= destination_size)
        {
            num = Module1.wcsncpy_s(destination, destination_size, source, uint.MaxValue);
            *(short*) ((long) (destination_size * 2U) + (long) destination - 2L) = (short) 0;
        }
        else
        {
            num = Module1.wcsncpy_s(destination, destination_size, source, count);
            *(short*) ((long) (destination_size * 2U) + (long) destination - 2L) = (short) 0;
        }
        return num;
    }

    /// <summary>
    /// Measures the source first, then picks a truncating copy or a full wcscpy_s, and finally
    /// writes a terminator in the last destination slot.
    /// </summary>
    internal static unsafe int _tcscpy_secure(
      char* destination,
      uint destination_size,
      char* source)
    {
        long num = wcsnlen(source, uint.MaxValue);
        uint destinationSize;
        // Reached only when wcsnlen hit its bound, in which case the length is found by walking to
        // the terminator.
        if (num >= (long) uint.MaxValue)
        {
            char* endptr = source;
            if (*(short*) source != (short) 0)
            {
                do
                {
                    ++endptr;
                }
                while (*(short*) endptr != (short) 0);
            }
            destinationSize = (uint) (endptr - source);
        }
        else
            destinationSize = (uint) num;
        int num1;
        // Example: destination_size 10 and a 12-char source give 12 >= 10, so _tcsncpy_secure
        // copies 9 chars and index 9 holds the terminator. A 4-char source goes through wcscpy_s.
        if (destinationSize >= destination_size)
        {
            num1 = Module1._tcsncpy_secure(destination, destination_size, source, destination_size - 1U);
            *(short*) ((long) (destination_size * 2U) + (long) destination - 2L) = (short) 0;
        }
        else
        {
            num1 = Module1.wcscpy_s(destination, destination_size, source);
            *(short*) ((long) (destination_size * 2U) + (long) destination - 2L) = (short) 0;
        }
        return num1;
    }

    /// <summary>
    /// Returns psz when non-null, otherwise the fallback sz.
    /// </summary>
    internal static unsafe char* GetIndStringValue(char* psz, char* sz) => psz != null ? psz : sz;

    /// <summary>
    /// Layout: size at offset 8, capacity at 12, data pointer at 16, and 256 inline bytes starting
    /// at 20. BufferFree runs first so any earlier heap block is released before the pointer is
    /// reset to the inline area.
    /// </summary>
    internal static unsafe void BufferInit(CMyBuffer* self)
    {
        Module1.BufferFree(self);
        *(int*) ((IntPtr) self + 16) = (int) ((IntPtr) self + 20);
        *(int*) ((IntPtr) self + 12) = 256;
        *(int*) ((IntPtr) self + 8) = 0;
    }

    /// <summary>
    /// Only the size is zeroed; capacity and storage stay, so the buffer can be refilled without
    /// reallocating.
    /// </summary>
    internal static unsafe void BufferEmpty(CMyBuffer* self) => *(int*) ((IntPtr) self + 8) = 0;

    /// <summary>
    /// Marks the whole capacity as used without touching the bytes.
    /// </summary>
    internal static unsafe void BufferFill(CMyBuffer* self) => *(int*) ((IntPtr) self + 8) = *(int*) ((IntPtr) self + 12);

    internal static unsafe uint BufferGetSize(CMyBuffer* self) => (uint) *(int*) ((IntPtr) self + 8);

    internal static unsafe uint BufferGetCapacity(CMyBuffer* self) => (uint) *(int*) ((IntPtr) self + 12);

    /// <summary>
    /// Reads the same size field as BufferGetSize.
    /// </summary>
    internal static unsafe uint BufferGetLength(CMyBuffer* self) => (uint) *(int*) ((IntPtr) self + 8);

    internal static unsafe byte* BufferGetData(CMyBuffer* self) => (byte*) *(int*) ((IntPtr) self + 16);

    internal static unsafe CMyBuffer* BufferAppend(CMyBuffer* self, CIndString* val)
    {
        Module1.BufferAppendText(self, val);
        return self;
    }

    /// <summary>
    /// Deletes bytes in place by shifting the tail left. It returns 1 on a removal and 0 when
    /// dwIndex is past the end or dwCount is zero.
    /// </summary>
    internal static unsafe int BufferRemove(CMyBuffer* self, uint dwIndex, uint dwCount)
    {
        uint num = (uint) *(int*) ((IntPtr) self + 8);
        if (dwIndex < num && dwCount != 0U)
        {
            // Example: with size 10, removing 5 bytes at index 7 clamps the count to 3, leaves no
            // tail to move, and sets the size to 7. Removing 3 bytes at index 2 moves the 5 tail
            // bytes from offset 5 down to offset 2.
            if (dwIndex + dwCount > num)
                dwCount = num - dwIndex;
            uint uint32 = num - dwIndex - dwCount;
            if (uint32 > 0U)
            {
                int count = (int) dwIndex + *(int*) ((IntPtr) self + 16);
                Module1.memmove((void*) count, (void*) (count + (int) dwCount), uint32);
            }
            *(int*) ((IntPtr) self + 8) -= (int) dwCount;
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Sets the data pointer to the new block and the capacity to dwSize, or to 0 when malloc
    /// returns null. The size field is left as it was.
    /// </summary>
    internal static unsafe void BufferAllocate(CMyBuffer* self, uint dwSize)
    {
        void* pointer = malloc(dwSize);
        *(int*) ((IntPtr) self + 16) = (int) pointer;
        *(int*) ((IntPtr) self + 12) = (int) (uint) (pointer != null ? (int) dwSize : 0);
    }

    /// <summary>
    /// Frees the data pointer only when it is non-null and not the inline area at offset 20, then
    /// zeroes pointer, capacity and size.
    /// </summary>
    internal static unsafe void BufferFree(CMyBuffer* self)
    {
        uint num = (uint) *(int*) ((IntPtr) self + 16);
        if (num != 0U && (int) num != (int) ((IntPtr) self + 20))
            Module1.free((void*) num);
        *(int*) ((IntPtr) self + 16) = 0;
        *(int*) ((IntPtr) self + 12) = 0;
        *(int*) ((IntPtr) self + 8) = 0;
    }

    /// <summary>
    /// Rounds the requested size up to a multiple of the granularity stored at offset 4, allocates,
    /// copies the current bytes, and releases the old heap block. It returns 0 if malloc fails,
    /// leaving the buffer untouched, and 1 on success.
    /// </summary>
    internal static unsafe int BufferGrow(CMyBuffer* self, uint dwSize)
    {
        uint num1 = (uint) *(int*) ((IntPtr) self + 4);
        uint num2 = dwSize;
        // Example with granularity 256: dwSize 100 becomes 256; dwSize 300 has remainder 44, so
        // 256-44+300 = 512.
        if (dwSize <= num1)
        {
            num2 = num1;
        }
        else
        {
            uint num3 = dwSize % num1;
            if (num3 > 0U)
                num2 = num1 - num3 + dwSize;
        }
        byte* pointer = (byte*) Module1.malloc(num2);
        if (pointer == null)
            return 0;
        // Only the first size bytes are copied. Inline storage is never freed, only replaced by
        // the new block.
        uint num4 = (uint) *(int*) ((IntPtr) self + 16);
        if (num4 != 0U)
        {
            uint num5 = (uint) *(int*) ((IntPtr) self + 8);
            if (num5 > 0U)
                Module1.memmove_s((void*) pointer, num2, (void*) num4, num5);
            uint pInt = (uint) *(int*) ((IntPtr) self + 16);
            if ((int) pInt != (int) ((IntPtr) self + 20))
                Module1.free((void*) pInt);
        }
        *(int*) ((IntPtr) self + 12) = (int) num2;
        *(int*) ((IntPtr) self + 16) = (int) pointer;
        return 1;
    }

    /// <summary>
    /// A CAlarmItem holds four CIndString fields 140 bytes apart (4 + 128 inline bytes + 4 + 4).
    /// Each is cleared so any GlobalAlloc'd value is released.
    /// </summary>
    internal static unsafe void AlarmItemDestroy(CAlarmItem* self)
    {
        Module1.IndStringClear((CIndString*) ((IntPtr) self + 76));
        Module1.IndStringClear((CIndString*) ((IntPtr) self + 216));
        Module1.IndStringClear((CIndString*) ((IntPtr) self + 356));
        Module1.IndStringClear((CIndString*) ((IntPtr) self + 496));
    }

    internal static unsafe ATL.CAtlException* AtlExceptionConstruct(ATL.CAtlException* self, int hr)
    {
        *(int*) self = hr;
        return self;
    }

    /// <summary>
    /// Deletes the critical section and always returns 0.
    /// </summary>
    internal static unsafe int CriticalSectionTerm(ATL.CComCriticalSection* self)
    {
        Module1.DeleteCriticalSection((_RTL_CRITICAL_SECTION*) self);
        return 0;
    }

    /// <summary>
    /// Duplicates the source BSTR. It throws only when the source held a string but the copy came
    /// back null; copying a null source yields null without throwing.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComBSTR* ComBstrCopyConstruct(
      ATL.CComBSTR* self,
      ATL.CComBSTR* src)
    {
        char* number = Module1.ComBstrCopy(src);
        *(int*) self = (int) number;
        if (*(int*) src != 0 && number == null)
            Module1.AtlThrow(-2147024882);
        return self;
    }

    /// <summary>
    /// SysAllocStringByteLen with SysStringByteLen copies the exact byte length, so embedded nulls
    /// survive. A null BSTR returns null without allocating.
    /// </summary>
    internal static unsafe char* ComBstrCopy(ATL.CComBSTR* self)
    {
        uint number = (uint) *(int*) self;
        if (number == 0U)
            return null;
        return Module1.SysAllocStringByteLen((sbyte*) *(int*) self, Module1.SysStringByteLen((char*) number));
    }

    internal static unsafe bool ComBstrIsEmpty(ATL.CComBSTR* self) => *(int*) self == 0;

    /// <summary>
    /// The type tag is set to 0 first so VariantCopy, which clears the destination, finds nothing
    /// to free. On failure the tag becomes 10, the HRESULT is stored at offset 8, and AtlThrow is
    /// raised.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CComVariant* ComVariantCopyConstruct(
      ATL.CComVariant* self,
      ATL.CComVariant* varSrc)
    {
        *(short*) self = (short) 0;
        int hr = Module1.VariantCopy((tagVARIANT*) self, (tagVARIANT*) varSrc);
        if (hr < 0)
        {
            *(short*) self = (short) 10;
            *(int*) ((IntPtr) self + 8) = hr;
            Module1.AtlThrow(hr);
        }
        return self;
    }

    /// <summary>
    /// Returns VariantCopy's HRESULT without the throw-on-failure handling of
    /// ComVariantInternalCopy.
    /// </summary>
    internal static unsafe int ComVariantCopy(ATL.CComVariant* self, tagVARIANT* pSrc) => Module1.VariantCopy((tagVARIANT*) self, pSrc);

    /// <summary>
    /// Same failure handling as the copy constructor, but the destination is not reset before
    /// VariantCopy.
    /// </summary>
    internal static unsafe void ComVariantInternalCopy(ATL.CComVariant* self, tagVARIANT* pSrc)
    {
        int hr = Module1.VariantCopy((tagVARIANT*) self, pSrc);
        if (hr >= 0)
            return;
        *(short*) self = (short) 10;
        *(int*) ((IntPtr) self + 8) = hr;
        Module1.AtlThrow(hr);
    }

    /// <summary>
    /// Takes the handle from h and zeroes h, so only self holds it afterwards.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CHandle* HandleMoveConstruct(ATL.CHandle* self, ATL.CHandle* h)
    {
        void* pvObject = (void*) *(int*) h;
        *(int*) h = 0;
        *(int*) self = (int) pvObject;
        return self;
    }

    internal static unsafe void HandleAttach(ATL.CHandle* self, void* h) => *(int*) self = (int) h;

    /// <summary>
    /// Returns the stored handle and zeroes the field, so ownership passes to the caller.
    /// </summary>
    internal static unsafe void* HandleDetach(ATL.CHandle* self)
    {
        int num = *(int*) self;
        *(int*) self = 0;
        return (void*) num;
    }

    internal static unsafe ATL.CAtlReleaseManagedClassFactories* ReleaseManagedClassFactoriesConstruct(
      ATL.CAtlReleaseManagedClassFactories* self)
    {
      return self;
    }

    /// <summary>
    /// Registers ReleaseManagedClassFactories to run at process exit.
    /// </summary>
    internal static unsafe void RegisterClassFactoriesCleanup() => Module1._atexit_m((delegate*<void>) (&Module1.ReleaseManagedClassFactories));

    /// <summary>
    /// Moves all three fields (key handle, the int at offset 4, transaction manager pointer) into
    /// self, zeroing each in the source before writing self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CRegKey* RegKeyMoveConstruct(ATL.CRegKey* self, ATL.CRegKey* key)
    {
        uint num1 = (uint) *(int*) ((IntPtr) key + 4);
        ATL.CAtlTransactionManager* atlTransactionManagerPtr = (ATL.CAtlTransactionManager*) *(int*) ((IntPtr) key + 8);
        HKEY__* hkeyPtr = (HKEY__*) *(int*) key;
        *(int*) key = 0;
        *(int*) ((IntPtr) key + 4) = 0;
        *(int*) ((IntPtr) key + 8) = 0;
        *(int*) self = (int) hkeyPtr;
        uint num2 = num1;
        *(int*) ((IntPtr) self + 4) = (int) num2;
        ATL.CAtlTransactionManager* atlTransactionManagerPtr1 = atlTransactionManagerPtr;
        *(int*) ((IntPtr) self + 8) = (int) atlTransactionManagerPtr1;
        return self;
    }

    /// <summary>
    /// Returns the key handle and zeroes all three fields, handing ownership to the caller.
    /// </summary>
    internal static unsafe HKEY__* RegKeyDetach(ATL.CRegKey* self)
    {
        HKEY__* hkeyPtr = (HKEY__*) *(int*) self;
        *(int*) self = 0;
        *(int*) ((IntPtr) self + 4) = 0;
        *(int*) ((IntPtr) self + 8) = 0;
        return hkeyPtr;
    }

    /// <summary>
    /// Stores hKey and zeroes the other two fields.
    /// </summary>
    internal static unsafe void RegKeyAttach(ATL.CRegKey* self, HKEY__* hKey)
    {
        *(int*) self = (int) hKey;
        *(int*) ((IntPtr) self + 4) = 0;
        *(int*) ((IntPtr) self + 8) = 0;
    }

    /// <summary>
    /// A CStringData header is 16 bytes with the reference count at offset 12; the characters start
    /// right after it.
    /// </summary>
    internal static unsafe void* StringDataGetData(ATL.CStringData* self) => (void*) ((IntPtr) self + 16);

    internal static unsafe void StringDataAddRef(ATL.CStringData* self) => Module1.InterlockedIncrement((int*) ((IntPtr) self + 12));

    /// <summary>
    /// A negative reference count marks the data as locked.
    /// </summary>
    internal static unsafe bool StringDataIsLocked(ATL.CStringData* self) => *(int*) ((IntPtr) self + 12) < 0;

    internal static unsafe void RuntimeErrorDestroy(std.runtime_error* self) => Module1.ExceptionDestruct((std.exception*) self);

    /// <summary>
    /// Categories are compared by address, so two distinct objects never compare equal.
    /// </summary>
    internal static unsafe bool ErrorCategoryEquals(std.error_category* self, std.error_category* _Right) => (IntPtr) self == (IntPtr) _Right;

    internal static unsafe int ErrorCodeValue(std.error_code* self) => *(int*) self;

    internal static unsafe std.error_category* ErrorCodeCategory(std.error_code* self) => (std.error_category*) *(int*) ((IntPtr) self + 4);

    internal static unsafe std.error_condition* ErrorConditionConstruct(
      std.error_condition* self,
      int _Val,
      std.error_category* _Cat)
    {
        *(int*) self = _Val;
        *(int*) ((IntPtr) self + 4) = (int) _Cat;
        return self;
    }

    internal static unsafe int ErrorConditionValue(std.error_condition* self) => *(int*) self;

    internal static unsafe std.error_category* ErrorConditionCategory(std.error_condition* self) => (std.error_category*) *(int*) ((IntPtr) self + 4);

    /// <summary>
    /// Equal only when both the category pointer at offset 4 and the value at offset 0 match.
    /// </summary>
    internal static unsafe bool ErrorConditionEquals(
      std.error_condition* self,
      std.error_condition* _Right)
    {
        return *(int*) ((IntPtr) self + 4) == *(int*) ((IntPtr) _Right + 4) && *(int*) self == *(int*) _Right;
    }

    /// <summary>
    /// Fills result with _Errval and self as the category, then returns result.
    /// </summary>
    internal static unsafe std.error_condition* ErrorCategoryDefaultErrorCondition(
      std.error_category* self,
      std.error_condition* result,
      int _Errval)
    {
        *(int*) result = _Errval;
        *(int*) ((IntPtr) result + 4) = (int) self;
        return result;
    }

    /// <summary>
    /// True when _Code's category pointer is self and its value equals _Errval.
    /// </summary>
    internal static unsafe bool ErrorCategoryEquivalent(
      std.error_category* self,
      std.error_code* _Code,
      int _Errval)
    {
        return (int) self == *(int*) ((IntPtr) _Code + 4) && *(int*) _Code == _Errval;
    }

    internal static unsafe void SystemErrorDestroy(std.system_error* self) => Module1.ExceptionDestruct((std.exception*) self);

    internal static unsafe void IosFailureDestroy(std.ios_base.failure* self) => Module1.ExceptionDestruct((std.exception*) self);

    /// <summary>
    /// The heap pointer at offset 132 takes priority; when it is null, the inline buffer at offset
    /// 4 holds the value.
    /// </summary>
    internal static unsafe char* IndStringGetValue(CIndString* self)
    {
        char* pointer = (char*) *(int*) ((IntPtr) self + 132);
        char* chPtr = pointer != null ? pointer : (char*) ((IntPtr) self + 4);
        return chPtr;
    }

    /// <summary>
    /// 64 is the inline capacity in chars; with a heap pointer the stored length at offset 136
    /// applies.
    /// </summary>
    internal static unsafe int IndStringGetMaxLength(CIndString* self)
    {
        int num;
        if (*(int*) ((IntPtr) self + 132) == 0)
            num = 64;
        else
            num = *(int*) ((IntPtr) self + 136);
        return num;
    }

    /// <summary>
    /// Clears the first inline char and zeroes the heap pointer and heap length, giving an empty
    /// string held inline.
    /// </summary>
    internal static unsafe void IndStringInit(CIndString* self)
    {
        *(short*) ((IntPtr) self + 4) = (short) 0;
        *(int*) ((IntPtr) self + 132) = 0;
        *(int*) ((IntPtr) self + 136) = 0;
    }

    /// <summary>
    /// Releases the heap block with GlobalFree when present, then resets to the same empty inline
    /// state as IndStringInit.
    /// </summary>
    internal static unsafe void IndStringClear(CIndString* self)
    {
        uint uInt32 = (uint) *(int*) ((IntPtr) self + 132);
        if (uInt32 != 0U)
            Module1.GlobalFree((void*) uInt32);
        *(short*) ((IntPtr) self + 4) = (short) 0;
        *(int*) ((IntPtr) self + 132) = 0;
        *(int*) ((IntPtr) self + 136) = 0;
    }

    /// <summary>
    /// SetIndStringValue receives the heap pointer slot, the inline buffer, the heap length slot
    /// and the inline capacity 64, and decides where szNewValue is stored.
    /// </summary>
    internal static unsafe CIndString* IndStringAssign(CIndString* self, char* szNewValue)
    {
        Module1.SetIndStringValue((char**) ((IntPtr) self + 132), (char*) ((IntPtr) self + 4), (int*) ((IntPtr) self + 136), 64, szNewValue);
        return self;
    }

    /// <summary>
    /// Reads newValue's active buffer (heap if set, else inline) and assigns it through the same
    /// SetIndStringValue path.
    /// </summary>
    internal static unsafe CIndString* IndStringAssign(CIndString* self, CIndString* newValue)
    {
        char* pointer = (char*) *(int*) ((IntPtr) newValue + 132);
        char* chPtr = pointer != null ? pointer : (char*) ((IntPtr) newValue + 4);
        Module1.SetIndStringValue((char**) ((IntPtr) self + 132), (char*) ((IntPtr) self + 4), (int*) ((IntPtr) self + 136), 64, chPtr);
        return self;
    }

    internal static unsafe char* IndStringGetPointer(CIndString* self)
    {
        uint num = (uint) *(int*) ((IntPtr) self + 132);
        char* chPtr = num == 0U ? (char*) ((IntPtr) self + 4) : (char*) num;
        return chPtr;
    }

    internal static unsafe int IndStringLength(CIndString* self) => Module1.IndStringGetLength(self);

    internal static unsafe void CStringDestroy(ATL.CString* self) => Module1.CSimpleStringDestroy((ATL.CSimpleString*) self);

    /// <summary>
    /// Size (offset 16) and capacity (offset 20) are zeroed before AnsiStringTidy so it starts from
    /// an empty state. The string is then filled from the null-terminated _Ptr.
    /// </summary>
    internal static unsafe std.AnsiString* AnsiStringConstruct(std.AnsiString* self, sbyte* _Ptr)
    {
        *(int*) ((IntPtr) self + 16) = 0;
        *(int*) ((IntPtr) self + 20) = 0;
        Module1.AnsiStringTidy(self, false, 0U);
        uint _Count;
        // Counts chars up to the terminator; an empty string gives 0.
        if (*_Ptr == (sbyte) 0)
        {
            _Count = 0U;
        }
        else
        {
            sbyte* sbytePtr = _Ptr;
            do
            {
                ++sbytePtr;
            }
            while (*sbytePtr != (sbyte) 0);
            _Count = (uint) (sbytePtr - _Ptr);
        }
        Module1.AnsiStringAssign(self, _Ptr, _Count);
        return self;
    }

    internal static unsafe void AnsiStringDestroy(std.AnsiString* self) => Module1.AnsiStringTidy(self, true, 0U);

    internal static unsafe char* IndStringGetBuffer(CIndString* self)
    {
        uint pByte = (uint) *(int*) ((IntPtr) self + 132);
        char* chPtr = pByte == 0U ? (char*) ((IntPtr) self + 4) : (char*) pByte;
        return chPtr;
    }

    /// <summary>
    /// Bounded by the active capacity, with an unbounded scan as fallback. Example: an inline
    /// string of 10 chars gives wcsnlen 10 &lt; 64, so it returns 10; 64 chars without a terminator
    /// inside the bound triggers the scan.
    /// </summary>
    internal static unsafe int IndStringGetLength(CIndString* self)
    {
        uint uInt32 = (uint) *(int*) ((IntPtr) self + 132);
        int num1 = uInt32 != 0U ? *(int*) ((IntPtr) self + 136) : 64;
        char* first = uInt32 != 0U ? (char*) uInt32 : (char*) ((IntPtr) self + 4);
        long num2 = Module1.wcsnlen(first, (uint) num1);
        if (num2 < (long) (uint) num1)
            return (int) num2;
        char* chPtr = first;
        if (*(short*) first != (short) 0)
        {
            do
            {
                ++chPtr;
            }
            while (*(short*) chPtr != (short) 0);
        }
        return (int) (chPtr - first);
    }

    /// <summary>
    /// Measures _Ptr to its terminator, then delegates to the counted AnsiStringAssign overload.
    /// </summary>
    internal static unsafe std.AnsiString* AnsiStringAssign(std.AnsiString* self, sbyte* _Ptr)
    {
        uint _Count;
        if (*_Ptr == (sbyte) 0)
        {
            _Count = 0U;
        }
        else
        {
            sbyte* sbytePtr = _Ptr;
            do
            {
                ++sbytePtr;
            }
            while (*sbytePtr != (sbyte) 0);
            _Count = (uint) (sbytePtr - _Ptr);
        }
        return Module1.AnsiStringAssign(self, _Ptr, _Count);
    }

    internal static unsafe uint AnsiStringLength(std.AnsiString* self) => (uint) *(int*) ((IntPtr) self + 16);

    internal static unsafe std.AnsiCharAllocator* AllocatorConstruct(std.AnsiCharAllocator* self) => self;

    internal static unsafe std.AnsiStringVal* StringValConstruct(std.AnsiStringVal* self, std.AnsiCharAllocator* other)
    {
        *(int*) ((IntPtr) self + 16) = 0;
        *(int*) ((IntPtr) self + 20) = 0;
        return self;
    }

    internal static unsafe std.gq* StringValGetAllocator(std.AnsiStringVal* self, std.gq* result) => result;

    /// <summary>
    /// The string object stores a pointer to the characters, 16 bytes past the header.
    /// CStringGetData subtracts the same 16 to get the header back.
    /// </summary>
    internal static unsafe void CStringAttach(ATL.CSimpleString* self, ATL.CStringData* pData) => *(int*) self = (int) ((IntPtr) pData + 16);

    internal static unsafe ATL.CStringData* CStringGetData(ATL.CSimpleString* self) => (ATL.CStringData*) (*(int*) self - 16);

    internal static unsafe std.gq* AllocatorGqConstruct(std.gq* self) => self;

    internal static unsafe void AllocatorGqDeallocate(std.gq* self, sbyte* _Ptr, uint _Count)
    {
        Module1.delete((void*) _Ptr);
    }

    internal static unsafe std.gt* StringValGtConstruct(std.gt* self)
    {
        *(int*) ((IntPtr) self + 16) = 0;
        *(int*) ((IntPtr) self + 20) = 0;
        return self;
    }

    /// <summary>
    /// Counts are in chars, and each side is doubled to bytes for memcpy_s. Example: nDestLen 10
    /// and nChars 4 copy 8 bytes into a 20-byte limit.
    /// </summary>
    internal static unsafe void CopyChars(char* pchDest, uint nDestLen, char* pchSrc, int nChars)
    {
      Module1.memcpy_s((void*) pchDest, nDestLen << 1, (void*) pchSrc, (uint) (nChars << 1));
    }

    internal static void ThrowOutOfMemory() => Module1.AtlThrow(-2147024882);

    /// <summary>
    /// Picks the heap pointer when capacity is at least 16, otherwise the inline bytes. It returns
    /// true only for a non-null _Ptr in [data, data + size).
    /// </summary>
    internal static unsafe bool AnsiStringInside(std.AnsiString* self, sbyte* _Ptr)
    {
        if (_Ptr != null)
        {
            uint num = (uint) *(int*) ((IntPtr) self + 20);
            sbyte* pointer;
            if (16U <= num)
            {
                pointer = (sbyte*) *(int*) self;
            }
            else
            {
                pointer = (sbyte*) self;
            }
            if (_Ptr >= pointer && pointer + *(int*) ((IntPtr) self + 16) > _Ptr)
                return true;
        }
        return false;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.AnsiCharAllocator* AllocatorConstruct(std.AnsiCharAllocator* self, std.AnsiCharAllocator* other) => self;

    internal static unsafe void AllocatorDeallocate(std.AnsiCharAllocator* self, sbyte* _Ptr, uint count)
    {
        Module1.delete((void*) _Ptr);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.hp* HpConstruct(std.hp* self, std.hp* other) => self;

    /// <summary>
    /// Reports uint.MaxValue minus one as the largest size.
    /// </summary>
    internal static unsafe uint AnsiStringMaxSize(std.AnsiString* self) => 4294967294U;

    internal static unsafe sbyte* AllocatorGqAllocate(std.gq* self, uint _Count)
    {
        void* intPtr = null;
        // A zero count returns null without allocating. A failed allocation calls ThrowBadAlloc and
        // returns null.
        if (_Count != 0U)
        {
            intPtr = Module1.@new(_Count);
            if (intPtr == null)
            {
                Module1.ThrowBadAlloc();
                return null;
            }
        }
        return (sbyte*) intPtr;
    }

    internal static unsafe uint AllocatorGqMaxSize(std.gq* self) => uint.MaxValue;

    /// <summary>
    /// Same behaviour as AllocatorGqAllocate: zero gives null, a failed new calls ThrowBadAlloc.
    /// </summary>
    internal static unsafe sbyte* AllocatorAllocate(std.AnsiCharAllocator* self, uint _Count)
    {
        void* intPtr = null;
        if (_Count != 0U)
        {
            intPtr = Module1.@new(_Count);
            if (intPtr == null)
            {
                Module1.ThrowBadAlloc();
                return null;
            }
        }
        return (sbyte*) intPtr;
    }

    internal static unsafe uint AllocatorTraitsMaxSize(std.AnsiCharAllocator* _Al) => uint.MaxValue;

    internal static unsafe uint AllocatorMaxSize(std.AnsiCharAllocator* self) => uint.MaxValue;

    /// <summary>
    /// On a tie the left pointer is returned.
    /// </summary>
    internal static unsafe int* MaxOf(int* _Left, int* _Right) => *_Left >= *_Right ? _Left : _Right;

    /// <summary>
    /// Writes the pointer value from _V0 into _Ptr when _Ptr is non-null. The flag is set only
    /// after the store, so the finally branch runs only if the store did not complete.
    /// </summary>
    internal static unsafe void AllocatorGqConstructPointer(std.gq* self, sbyte** _Ptr, sbyte** _V0)
    {
        bool flag = false;
        try
        {
            if (_Ptr != null)
                *(int*) _Ptr = *(int*) _V0;
            flag = true;
        }
        finally
        {
            if (!flag)
                Module1.delete((void*) _Ptr, (void*) _Ptr);
        }
    }

    internal static unsafe void AllocatorGqDestroyPointer(std.gq* self, sbyte** _Ptr)
    {
    }

    internal static unsafe sbyte* Forward(sbyte* _Val) => _Val;

    /// <summary>
    /// The hint is not used; allocation follows the same zero-count and failure rules as
    /// AllocatorAllocate.
    /// </summary>
    internal static unsafe sbyte* AllocateChars(uint _Count, sbyte* hint)
    {
        void* intPtr = null;
        if (_Count != 0U)
        {
            intPtr = Module1.@new(_Count);
            if (intPtr == null)
            {
                Module1.ThrowBadAlloc();
                return null;
            }
        }
        return (sbyte*) intPtr;
    }

    internal static unsafe sbyte** ForwardPointer(sbyte** _Arg) => _Arg;

    internal static unsafe void AllocatorTraitsConstructPointer(std.AnsiCharAllocator* _Al, sbyte** _Ptr, sbyte** _V0)
    {
        bool flag = false;
        try
        {
            if (_Ptr != null)
                *(int*) _Ptr = *(int*) _V0;
            flag = true;
        }
        finally
        {
            if (!flag)
                Module1.delete((void*) _Ptr, (void*) _Ptr);
        }
    }

    internal static unsafe void AllocatorTraitsDestroyPointer(std.AnsiCharAllocator* _Al, sbyte** _Ptr)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.hz* HzCopy(std.hz* self, std.hz* other) => self;

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ib* IbCopy(std.ib* self, std.ib* other) => self;

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ie* IeCopy(std.ie* self, std.ie* other) => self;

    internal static unsafe void AllocatorConstructPointer(std.AnsiCharAllocator* self, sbyte** _Ptr, sbyte** _V0)
    {
        bool flag = false;
        try
        {
            if (_Ptr != null)
                *(int*) _Ptr = *(int*) _V0;
            flag = true;
        }
        finally
        {
            if (!flag)
                Module1.delete((void*) _Ptr, (void*) _Ptr);
        }
    }

    internal static unsafe void AllocatorDestroyPointer(std.AnsiCharAllocator* self, sbyte** _Ptr)
    {
    }

    internal static unsafe void DocumentContextDestroy(DebugData_DocumentContext* self)
    {
        ATL.CString* b1 = (ATL.CString*) ((IntPtr) self + 4);
        Module1.CSimpleStringDestroy((ATL.CSimpleString*) b1);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.EnvironmentPair* EnvironmentPairCopy(std.EnvironmentPair* self, std.EnvironmentPair* other)
    {
        *(int*) self = *(int*) other;
        // The leading int is copied directly, and the rest at offset 4 is copied by
        // EnvironmentCopy.
        Module1.EnvironmentCopy((DebugData_Environment*) ((IntPtr) self + 4), (DebugData_Environment*) ((IntPtr) other + 4));
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.StackFramePair* StackFramePairCopy(std.StackFramePair* self, std.StackFramePair* other)
    {
        *(int*) self = *(int*) other;
        // The leading int is copied directly, and the rest at offset 4 is copied by StackFrameCopy.
        Module1.StackFrameCopy((DebugData_StackFrame*) ((IntPtr) self + 4), (DebugData_StackFrame*) ((IntPtr) other + 4));
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CString* CStringCopyConstruct(ATL.CString* self, ATL.CString* strSrc)
    {
        // Shares or copies the source's header through CStringCloneData, then points past that new
        // header's 16 bytes.
        ATL.CStringData* cstringDataPtr = Module1.CStringCloneData((ATL.CStringData*) (*(int*) strSrc - 16));
        *(int*) self = (int) ((IntPtr) cstringDataPtr + 16);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CSimpleString* CStringBaseCopyConstruct(ATL.CSimpleString* self, ATL.CSimpleString* strSrc)
    {
        ATL.CStringData* pData = (ATL.CStringData*) (*(int*) strSrc - 16);
        ATL.CStringData* cstringDataPtr = Module1.CStringCloneData(pData);
        *(int*) self = (int) ((IntPtr) cstringDataPtr + 16);
        return self;
    }

    /// <summary>
    /// Counts UTF-16 chars before the terminator; an empty string returns 0 without entering the
    /// loop.
    /// </summary>
    internal static unsafe uint WideStrLen(char* _First)
    {
        if (*(short*) _First == (short) 0)
            return 0U;
        char* chPtr = _First;
        do
        {
            ++chPtr;
        }
        while (*(short*) chPtr != (short) 0);
        return (uint) (chPtr - _First);
    }

    /// <summary>
    /// The count is in chars and is shifted left by one to give bytes for memmove; zero returns the
    /// destination unchanged.
    /// </summary>
    internal static unsafe char* WideCharMove(char* _First1, char* _First2, uint _Count) => _Count != 0U ? (char*) memmove((void*) _First1, (void*) _First2, _Count << 1) : _First1;

    internal static unsafe void WideCharAssign(char* _Left, char* _Right) => *_Left = *_Right;

    internal static unsafe void IteratorBase0Adopt(std._Iterator_base0* self, void* other)
    {
    }

    internal static unsafe void RegisterStaticCleanup() => Module1._atexit_m((delegate*<void>) (&Module1.StaticCleanup));

    /// <summary>
    /// Size and capacity are zeroed before WideStringTidy so the object starts as an empty inline
    /// string.
    /// </summary>
    internal static unsafe std.WideString* WideStringConstruct(std.WideString* self)
    {
        *(int*) ((IntPtr) self + 16) = 0;
        *(int*) ((IntPtr) self + 20) = 0;
        Module1.WideStringTidy(self, false, 0U);
        return self;
    }

    /// <summary>
    /// Initialises an empty string, then takes over _Right's contents through
    /// WideStringAssignRvalue.
    /// </summary>
    internal static unsafe std.WideString* WideStringConstruct(std.WideString* self, std.WideString* _Right)
    {
        *(int*) ((IntPtr) self + 16) = 0;
        *(int*) ((IntPtr) self + 20) = 0;
        Module1.WideStringTidy(self, false, 0U);
        Module1.WideStringAssignRvalue(self, _Right);
        return self;
    }

    /// <summary>
    /// The self check stops a string from tidying away its own contents before reading them.
    /// </summary>
    internal static unsafe std.WideString* WideStringMoveAssign(std.WideString* self, std.WideString* _Right)
    {
        if (self != _Right)
        {
            Module1.WideStringTidy(self, true, 0U);
            Module1.WideStringAssignRvalue(self, _Right);
        }
        return self;
    }

    internal static unsafe void WideStringDestroy(std.WideString* self) => Module1.WideStringTidy(self, true, 0U);

    internal static unsafe uint WideStringLength(std.WideString* self) => (uint) *(int*) ((IntPtr) self + 16);

    internal static unsafe void WideStringReserve(std.WideString* self, uint _Newcap)
    {
        uint num = (uint) *(int*) ((IntPtr) self + 16);
        // Nothing happens when the new capacity is below the current size, already equals the
        // capacity, or WideStringGrow fails. Otherwise the size is restored and the terminator
        // rewritten in the new storage.
        if (num > _Newcap || *(int*) ((IntPtr) self + 20) == (int) _Newcap || !Module1.WideStringGrow(self, _Newcap, true))
            return;
        *(int*) ((IntPtr) self + 16) = (int) num;
        char* pointer;
        // A capacity of 8 or more means the characters are on the heap at offset 0; smaller
        // capacities keep them inline.
        if (8U <= (uint) *(int*) ((IntPtr) self + 20))
        {
            pointer = (char*) *(int*) self;
        }
        else
        {
            pointer = (char*) self;
        }
        *(short*) ((int) (num * 2U) + (long) pointer) = (short) 0;
    }

    /// <summary>
    /// Moves _Right into self, then resets _Right to empty with WideStringTidy.
    /// </summary>
    internal static unsafe void WideStringAssignRvalue(std.WideString* self, std.WideString* _Right)
    {
        // Example: an inline source of 3 chars copies 4 chars (including the terminator), which is
        // 8 bytes. A heap source hands its pointer over and the source pointer is zeroed, so the
        // block is not freed twice.
        if ((uint) *(int*) ((IntPtr) _Right + 20) < 8U)
        {
            uint _Count = (uint) *(int*) ((IntPtr) _Right + 16) + 1U;
            if (_Count != 0U)
                Module1.memmove((void*) self, (void*) _Right, _Count << 1);
        }
        else
        {
            bool flag = false;
            try
            {
                if (self != null)
                    *(int*) self = *(int*) _Right;
                flag = true;
            }
            finally
            {
                if (!flag)
                    Module1.delete((void*) self, (void*) self);
            }
            *(int*) _Right = 0;
        }
        *(int*) ((IntPtr) self + 16) = *(int*) ((IntPtr) _Right + 16);
        *(int*) ((IntPtr) self + 20) = *(int*) ((IntPtr) _Right + 20);
        Module1.WideStringTidy(_Right, false, 0U);
    }

    /// <summary>
    /// Copies the whole of _Right, from position 0 with uint.MaxValue as the count.
    /// </summary>
    internal static unsafe std.WideString* WideStringAssignCopy(std.WideString* self, std.WideString* _Right)
    {
        return Module1.WideStringAssign(self, _Right, 0U, uint.MaxValue);
    }

    /// <summary>
    /// Returns the heap pointer or the inline buffer, chosen by the same capacity-8 rule.
    /// </summary>
    internal static unsafe std.WideStringIterator* WideStringBegin(std.WideString* self, std.WideStringIterator* result)
    {
        char* pointer;
        if (8U <= (uint) *(int*) ((IntPtr) self + 20))
        {
            pointer = (char*) *(int*) self;
        }
        else
        {
            pointer = (char*) self;
        }
        *(int*) result = (int) pointer;
        return result;
    }

    /// <summary>
    /// Points size chars past the start, which is where the terminator sits.
    /// </summary>
    internal static unsafe std.WideStringIterator* WideStringEnd(std.WideString* self, std.WideStringIterator* result)
    {
        char* pointer;
        if (8U <= (uint) *(int*) ((IntPtr) self + 20))
        {
            pointer = (char*) *(int*) self;
        }
        else
        {
            pointer = (char*) self;
        }
        *(int*) result = (int) (*(int*) ((IntPtr) self + 16) * 2L + (long) pointer);
        return result;
    }

    internal static unsafe uint WideStringSize(std.WideString* self) => (uint) *(int*) ((IntPtr) self + 16);

    /// <summary>
    /// Sets the size and writes a terminator at index _Newsize. The caller must ensure _Newsize
    /// fits within the capacity.
    /// </summary>
    internal static unsafe void WideStringEos(std.WideString* self, uint _Newsize)
    {
        *(int*) ((IntPtr) self + 16) = (int) _Newsize;
        char* pointer;
        if (8U <= (uint) *(int*) ((IntPtr) self + 20))
        {
            pointer = (char*) *(int*) self;
        }
        else
        {
            pointer = (char*) self;
        }
        *(short*) ((int) (_Newsize * 2U) + (long) pointer) = (short) 0;
    }

    internal static unsafe std.hp* HpConstruct(std.hp* self) => self;

    /// <summary>
    /// Zeroes the size and capacity fields at offsets 16 and 20; the other argument is not read.
    /// </summary>
    internal static unsafe std.hq* HqConstruct(std.hq* self, std.hp* other)
    {
        *(int*) ((IntPtr) self + 16) = 0;
        *(int*) ((IntPtr) self + 20) = 0;
        return self;
    }

    internal static unsafe void HqRelease(std.hq* self, std.hw* other)
    {
    }
}

/*
 * Exposes a process-wide settings database to native callers. DataBase_Init allocates a four-byte
 * native CDataBase whose first word is read as a GC handle to a managed DataBase. The DataBase_*
 * entry points check the shared NativeDataBase pointer before forwarding to CDataBase_* helpers,
 * which marshal C strings and reach the managed object through that handle. Init must therefore
 * precede any read or write, and DataBase_UnInit tears the object down. The remaining helpers
 * compare error conditions, convert multibyte text to wide text, build strings and release
 * buffers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Diagnostics;
using std;

internal partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("libc", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    internal extern static unsafe void delete(void* p0);

    /// <summary>
    /// Overload taking a placement pointer; its body is empty, so it releases nothing.
    /// </summary>
    internal unsafe static void delete(void* pointer, void* place)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ErrorConditionEquals(error_condition* left, error_condition* right)
    {
        int result;
        // Two conditions are equal only when both the int at offset 4 and the int at offset 0
        // match; MakeErrorCondition writes the value at 0 and the category at 4.
        if (((*(int*)((IntPtr)left + 4) == *(int*)((IntPtr)right + 4)) ? 1 : 0) != 0 && *(int*)left == *(int*)right)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// Fills the condition in place and returns the same pointer; the category address is stored as
    /// a 32-bit int, the slot ErrorConditionEquals compares.
    /// </summary>
    internal unsafe static error_condition* MakeErrorCondition(error_category* category, error_condition* condition, int errorValue)
    {
        *(int*)condition = errorValue;
        *(int*)((IntPtr)condition + 4) = (int)category;
        return condition;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ErrorCategoryEquivalent(error_category* category, error_code* code, int errorValue)
    {
        int result;
        // True only when the code's slot at offset 4 holds this category's address and its value
        // at offset 0 equals errorValue.
        if ((((int)category == *(int*)((IntPtr)code + 4)) ? 1 : 0) != 0 && *(int*)code == errorValue)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return (byte)result != 0;
    }

    internal unsafe static uint GetWideCharCount(sbyte* _str, uint _count)
    {
        // Checked before the count is cast to int for the Win32 call, so a larger count cannot
        // become a negative length.
        if (_count > int.MaxValue)
        {
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        }
        // With a null destination and zero size, MultiByteToWideChar returns the number of wide
        // characters needed instead of converting.
        uint num = (uint)MultiByteToWideChar(3u, default(uint), _str, (int)_count, (char*)null, default(int));
        // Zero counts as failure only for non-empty input; an empty input needs zero characters
        // and yields 1.
        if (num == 0u && _count != 0u)
        {
            throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
        }
        // The extra slot holds the terminating null: if the conversion needs 3 characters, 4 is
        // returned, a size ConvertToWideChar accepts as _size.
        return num + 1u;
    }

    internal unsafe static void ConvertToWideChar(char* _dest, uint _size, sbyte* _src, uint _count)
    {
        if (_size <= int.MaxValue && _count <= int.MaxValue)
        {
            uint num = (uint)MultiByteToWideChar(3u, default(uint), _src, (int)_count, _dest, (int)_size);
            // num < _size guarantees room for the terminator written next, and a zero result is
            // accepted only when _size is 1; e.g. _size 5 and num 4 puts the null at _dest[4].
            if (num < _size && (num != 0 || _size == 1u))
            {
                _dest[num] = default(char);
                return;
            }
            throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
        }
        throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
    }

    internal unsafe static int CDataBase_ReadSettingFile(CDataBase* database, void* readData)
    {
        // A null buffer returns -2 before the handle is touched; otherwise the managed DataBase's
        // result is returned unchanged.
        if (readData == null)
        {
            return -2;
        }
        // The CDataBase's first bytes are read as a gcroot, which resolves to the managed DataBase
        // that does the read.
        return GcRootToDataBase((gcroot*)(&database[0])).ReadSettingFile(readData);
    }

    internal unsafe static int CDataBase_WriteSettingFile(CDataBase* database, void* writeData)
    {
        if (writeData == null)
        {
            return -2;
        }
        return GcRootToDataBase((gcroot*)(&database[0])).WriteSettingFile(writeData);
    }

    internal unsafe static int CDataBase_WriteSettingParam(CDataBase* database, sbyte* tagName, sbyte* tagValue)
    {
        // Both pointers must be non-null, otherwise -2 is returned.
        if (tagName != null && tagValue != null)
        {
            string strTagName = MarshalToString(tagName);
            // Scans to the first zero byte to get the value's length, which only decides whether
            // validation is skipped for an empty value.
            sbyte* ptr = tagValue;
            if (*tagValue != 0)
            {
                do
                {
                    ptr++;
                }
                while (*ptr != 0);
            }
            int num = (int)(ptr - tagValue);
            string strTagValue = MarshalToString(tagValue);
            // Only the "//KeyValue" tag with a non-empty value goes through DataBaseLog_CheckData;
            // failing it returns -6 without writing, while other tags and empty values go straight
            // to WriteSettingParam.
            if (strTagName == "//KeyValue" && 0 != num && !DataBaseLog_CheckData(tagValue))
            {
                return -6;
            }
            return GcRootToDataBase((gcroot*)(&database[0])).WriteSettingParam(strTagName, strTagValue);
        }
        return -2;
    }

    internal unsafe static void CDataBase_SelectSettingXML(CDataBase* database, int settingMode)
    {
        // No null or state check here; DataBase_SelectSettingXML guards against an uninitialized
        // database.
        GcRootToDataBase((gcroot*)(&database[0])).SelectSettingXML(settingMode);
    }

    internal unsafe static basic_string* ConstructString(basic_string* str, sbyte* _Ptr)
    {
        *(int*)((IntPtr)str + 16) = 0;
        *(int*)((IntPtr)str + 20) = 0;
        // StringTidy runs after the ints at offsets 16 and 20 are zeroed and before any character
        // is assigned; StringAssign then copies the measured bytes.
        StringTidy(str, false, 0u);
        uint size;
        if (*_Ptr == 0)
        {
            size = 0u;
        }
        else
        {
            sbyte* ptr = _Ptr;
            do
            {
                ptr++;
            }
            while (*ptr != 0);
            // The length excludes the terminator: for "abc" the pointer stops at the zero byte,
            // giving 3.
            size = (uint)(int)(ptr - _Ptr);
        }
        StringAssign(str, _Ptr, size);
        return str;
    }

    internal unsafe static void DestroyString(basic_string* str)
    {
        StringTidy(str, true, 0u);
    }

    internal unsafe static void DestroyCharBuffer(msclr.interop.details.char_buffer* buffer)
    {
        // The buffer's first int is taken as the heap pointer and passed to OperatorDelete; the
        // wide-character version does the same.
        OperatorDelete((void*)*(int*)buffer);
    }

    internal unsafe static void DestroyWideCharBuffer(msclr.interop.details.wchar_buffer* buffer)
    {
        OperatorDelete((void*)*(int*)buffer);
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static gcroot* GcRootConstruct(gcroot* root)
    {
        // The handle starts with a null target that GcRootAssign sets later; its value is stored
        // as a 32-bit int in the root's first slot.
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(int*)root = (int)intPtr.ToPointer();
        return root;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void GcRootDestroy(gcroot* root)
    {
        IntPtr intPtr = new IntPtr(*(int*)root);
        GCHandle gCHandle = (GCHandle)intPtr;
        // The slot is zeroed after Free so the root no longer names a released handle.
        gCHandle.Free();
        *(int*)root = 0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static gcroot* GcRootAssign(gcroot* root, DataBase dataBase)
    {
        IntPtr intPtr = new IntPtr(*(int*)root);
        GCHandle gCHandle = (GCHandle)intPtr;
        // Replaces the target of the existing handle rather than allocating one, so
        // GcRootConstruct must have run on this root first.
        gCHandle.Target = dataBase;
        return root;
    }

    [SecuritySafeCritical]
    internal unsafe static DataBase GcRootDereference(gcroot* root)
    {
        IntPtr intPtr = new IntPtr(*(int*)root);
        GCHandle gCHandle = (GCHandle)intPtr;
        // A null target yields null, and a target that is not a DataBase makes the cast throw
        // InvalidCastException.
        return (DataBase)gCHandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static DataBase GcRootToDataBase(gcroot* root)
    {
        // Same lookup as GcRootDereference; every CDataBase_* forwarder in this file uses this
        // one.
        IntPtr intPtr = new IntPtr(*(int*)root);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (DataBase)gCHandle.Target;
    }

    internal unsafe static string MarshalToString(sbyte* _str)
    {
        // Null gives null rather than an empty string; otherwise the length up to the first zero
        // byte is passed to the counted overload.
        if (_str == null)
        {
            return null;
        }
        sbyte* ptr = _str;
        if (*_str != 0)
        {
            do
            {
                ptr++;
            }
            while (*ptr != 0);
        }
        int count = (int)(ptr - _str);
        return MarshalToString(_str, (uint)count);
    }

    internal unsafe static int DataBase_Init()
    {
        // Repeated calls are no-ops while NativeDataBase is set, and still return 0.
        if (NativeDataBase == null)
        {
            // Four bytes, room for the single handle slot that GcRootToDataBase reads.
            CDataBase* ptr = (CDataBase*)@new(4u);
            bool flag = false;
            CDataBase* ptr2;
            try
            {
                if (ptr != null)
                {
                    ptr2 = CDataBase_Construct(ptr);
                }
                else
                {
                    // If allocation returned null, NativeDataBase stays null and later calls get
                    // -3, even though this call returns 0.
                    ptr2 = null;
                }
                flag = true;
            }
            finally
            {
                // If construction throws, flag stays false and the raw allocation is released here
                // so it does not leak; on success ownership moves to NativeDataBase.
                if (!flag)
                {
                    delete(ptr);
                }
            }
            NativeDataBase = ptr2;
        }
        return 0;
    }

    internal unsafe static void DataBase_UnInit()
    {
        // Releases the managed root before freeing the memory, then clears NativeDataBase so later
        // calls report -3 instead of using freed memory. Calling this twice does nothing the second
        // time.
        if (NativeDataBase != null)
        {
            CDataBase* ptr = NativeDataBase;
            CDataBase_Destruct(NativeDataBase);
            delete(ptr);
            NativeDataBase = null;
        }
    }

    internal unsafe static int DataBase_ReadSettingFile(dbVCCore* readData)
    {
        // Each DataBase_* entry point returns -3 before DataBase_Init has run or after
        // DataBase_UnInit.
        if (NativeDataBase == null)
        {
            return -3;
        }
        return CDataBase_ReadSettingFile(NativeDataBase, readData);
    }

    internal unsafe static int DataBase_WriteSettingFile(dbVCCore* writeData)
    {
        if (NativeDataBase == null)
        {
            return -3;
        }
        return CDataBase_WriteSettingFile(NativeDataBase, writeData);
    }

    internal unsafe static int DataBase_ReadSettingParam(sbyte* tagName, sbyte* tagValue, uint tagValueLen)
    {
        if (NativeDataBase == null)
        {
            return -3;
        }
        // Forwards the caller's buffer and its length unchanged.
        return CDataBase_ReadSettingParam(NativeDataBase, tagName, tagValue, tagValueLen);
    }

    internal unsafe static int DataBase_WriteSettingParam(sbyte* tagName, sbyte* tagValue)
    {
        if (NativeDataBase == null)
        {
            return -3;
        }
        return CDataBase_WriteSettingParam(NativeDataBase, tagName, tagValue);
    }

    internal unsafe static int DataBase_SelectSettingXML(int settingMode)
    {
        if (NativeDataBase == null)
        {
            return -3;
        }
        // The selection returns nothing, so 0 is reported whenever the database exists.
        CDataBase_SelectSettingXML(NativeDataBase, settingMode);
        return 0;
    }
}

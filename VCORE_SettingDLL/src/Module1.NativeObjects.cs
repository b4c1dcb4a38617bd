using System;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
    // The one native CDataBase made by DataBase_Init; null until then and after DataBase_UnInit.
    internal static unsafe CDataBase* NativeDataBase;

    // Log thread id and thread handle used by DataBaseLog_UnInit.
    internal static uint LogThreadId;
    internal static unsafe void* LogThreadHandle;

    private static readonly object LogLock = new object();

    private static readonly string LogFile = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
        "Lorvolin", "HD Visual Communication", "DataBaseLog.txt");

    /// <summary>
    /// CDataBase constructor: the object's only member is the GC handle slot that roots a new
    /// managed DataBase.
    /// </summary>
    internal static unsafe CDataBase* CDataBase_Construct(CDataBase* database)
    {
        GcRootConstruct((gcroot*)database);
        GcRootAssign((gcroot*)database, new DataBase());
        return database;
    }

    /// <summary>
    /// CDataBase destructor: disposes the managed DataBase and frees its GC handle.
    /// </summary>
    internal static unsafe void CDataBase_Destruct(CDataBase* database)
    {
        DataBase dataBase = GcRootDereference((gcroot*)database);
        if (dataBase != null)
        {
            dataBase.Dispose();
        }
        GcRootDestroy((gcroot*)database);
    }

    /// <summary>
    /// CDataBase::ReadSettingParam. Copies the value and its terminator into tagValue, which holds
    /// tagValueLen bytes. -2 on a null pointer, -5 when the value does not fit; on any failure the
    /// caller's buffer is left holding an empty string.
    /// </summary>
    internal static unsafe int CDataBase_ReadSettingParam(CDataBase* database, sbyte* tagName, sbyte* tagValue, uint tagValueLen)
    {
        if (tagName == null || tagValue == null)
        {
            return -2;
        }
        if (tagValueLen != 0u)
        {
            *tagValue = 0;
        }
        string strTagValue;
        int result = GcRootToDataBase((gcroot*)(&database[0])).ReadSettingParam(MarshalToString(tagName), out strTagValue);
        if (result != 0)
        {
            return result;
        }
        IntPtr ansi = Marshal.StringToHGlobalAnsi(strTagValue);
        sbyte* text = (sbyte*)ansi.ToPointer();
        uint length = 0;
        while (text[length] != 0)
        {
            length++;
        }
        if (length < tagValueLen)
        {
            for (uint i = 0; i <= length; i++)
            {
                tagValue[i] = text[i];
            }
        }
        else
        {
            result = -5;
        }
        Marshal.FreeHGlobal(ansi);
        return result;
    }

    /// <summary>
    /// marshal_as&lt;String^&gt;(const char*, size_t): the first _count bytes of _str as text.
    /// </summary>
    internal static unsafe string MarshalToString(sbyte* _str, uint _count)
    {
        return Marshal.PtrToStringAnsi((IntPtr)_str, (int)_count);
    }

    /// <summary>
    /// Checks the product key written to //KeyValue. A key can only be verified against the
    /// product secret, and that secret is not part of this build (SecretSeed holds none), so no
    /// key is accepted.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DataBaseLog_CheckData(sbyte* keyValue)
    {
        return false;
    }

    /// <summary>
    /// Appends text as one line, prefixed with the local time, to the log beside the setting
    /// files. The text is written as given (it is not a format). Safe to call from any thread.
    /// Returns 0, -2 on a null text, -1 when the log cannot be written.
    /// </summary>
    internal static unsafe int DataBaseLog_Printf(sbyte* text)
    {
        if (text == null)
        {
            return -2;
        }
        string line = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " " + MarshalToString(text) + Environment.NewLine;
        lock (LogLock)
        {
            try
            {
                File.AppendAllText(LogFile, line);
            }
            catch (Exception)
            {
                return -1;
            }
        }
        return 0;
    }

    // std::string (basic_string) helpers: inline buffer of 16 bytes or a heap pointer at offset 0, size at
    // offset 16, capacity at offset 20.

    /// <summary>
    /// operator delete.
    /// </summary>
    internal static unsafe void OperatorDelete(void* p)
    {
        delete(p);
    }

    /// <summary>
    /// std::string::_Tidy: frees a heap buffer when built is set and returns to the inline buffer
    /// holding newSize bytes.
    /// </summary>
    internal static unsafe void StringTidy(std.basic_string* str, bool built, uint newSize)
    {
        if (built && 16u <= *(uint*)((IntPtr)str + 20))
        {
            sbyte* ptr = (sbyte*)*(int*)str;
            for (uint i = 0; i < newSize; i++)
            {
                ((sbyte*)str)[i] = ptr[i];
            }
            OperatorDelete(ptr);
        }
        *(uint*)((IntPtr)str + 20) = 15u;
        *(uint*)((IntPtr)str + 16) = newSize;
        ((sbyte*)str)[newSize] = 0;
    }

    /// <summary>
    /// std::string::assign(const char*, size_t).
    /// </summary>
    internal static unsafe std.basic_string* StringAssign(std.basic_string* str, sbyte* _Ptr, uint _Count)
    {
        sbyte* dest;
        if (_Count > *(uint*)((IntPtr)str + 20))
        {
            dest = (sbyte*)@new(_Count + 1u);
            StringTidy(str, true, 0u);
            *(int*)str = (int)dest;
            *(uint*)((IntPtr)str + 20) = _Count;
        }
        else if (16u <= *(uint*)((IntPtr)str + 20))
        {
            dest = (sbyte*)*(int*)str;
        }
        else
        {
            dest = (sbyte*)str;
        }
        for (uint i = 0; i < _Count; i++)
        {
            dest[i] = _Ptr[i];
        }
        dest[_Count] = 0;
        *(uint*)((IntPtr)str + 16) = _Count;
        return str;
    }
}

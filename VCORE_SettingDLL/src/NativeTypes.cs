// Native C/C++ types that the code only handles through pointers. Their layout is never read from
// C#, so each stands as an empty struct under the name the code gives it.

namespace std
{
    internal struct locale
    {
        internal struct id { }
        internal struct facet { }
        internal struct _Locimp { }
    }

    internal struct exception { }
    internal struct bad_cast { }
    internal struct codecvt_base { }
    internal struct ios_base { }
    internal struct error_condition { }
    internal struct error_category { }
    internal struct error_code { }
    internal struct codecvt { }
    internal struct basic_streambuf { }
    internal struct basic_ios { }
    internal struct basic_string { }
    internal struct ctype { }
    internal struct basic_istream { }
}

namespace msclr.interop.details
{
    internal struct char_buffer { }
    internal struct wchar_buffer { }
}

namespace CrtImplementationDetails
{
    internal static class Progress
    {
        internal struct State { }
    }
}

internal struct _iobuf { }
internal struct tagMSG { }
internal struct HWND__ { }
internal struct HINSTANCE__ { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _SYSTEMTIME { }
internal struct _s__ThrowInfo { }
internal struct _EXCEPTION_POINTERS { }
internal struct dbVCCore { }
internal struct CDataBase { }
internal struct gcroot { }

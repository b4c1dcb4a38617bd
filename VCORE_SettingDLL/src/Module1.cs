/*
 * Binds managed signatures to native exports so that managed code can call Win32 kernel, user and
 * CryptoAPI functions, C runtime file, string and memory routines, and C++ standard library
 * stream, locale and exception members. Most declarations are DllImport entries that name their
 * export by plain or decorated name. A few carry only MethodImplOptions.Unmanaged, so their native
 * bodies are bound without a DLL lookup. ThisCall members take the C++ object pointer as their
 * first argument, and several must be called in pairs, such as lock with unlock, register with
 * unregister, and construct with destroy. The static fields at the end are pinned with
 * FixedAddressValueType, so native code can hold their addresses.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

internal unsafe partial class Module1
{
    /// <summary>
    /// Reverses EncodePointer within the same process. Passing a value that was never encoded
    /// returns an unrelated pointer. The reliability contract allows this call inside constrained
    /// execution regions.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    public static extern void* DecodePointer(void* Ptr);

    /// <summary>
    /// The encoded value has meaning only to DecodePointer in this process, so store the encoded
    /// form and never dereference it directly.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    public static extern void* EncodePointer(void* Ptr);

    /// <summary>
    /// Constructs a std::locale::id in the storage at p0 and returns p0. A p1 of zero leaves the
    /// index unassigned until GetLocaleIdIndex first reads it.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0id@locale@std@@QAE@I@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static std.locale.id* InitLocaleId(std.locale.id* p0, uint p1);
    /// <summary>
    /// Calls the malloc export of the library named libc. Memory comes back uninitialized, and a
    /// null return means the allocation failed. Release the block with the free from that same
    /// library, not the MSVCR120 free, because each runtime's allocator owns its own blocks.
    /// </summary>
    [DllImport("libc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "malloc", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void* @new(uint p0);
    /// <summary>
    /// Returns how many bytes of storage the C++ exception support needs. The register call below
    /// takes a buffer of at least this size as its second argument.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxQueryExceptionSize", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int __CxxQueryExceptionSize();
    /// <summary>
    /// Returns nonzero when the exception pointers at p0 describe a rethrow of the exception
    /// already being handled rather than a new throw.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxDetectRethrow", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int __CxxDetectRethrow(void* p0);
    /// <summary>
    /// p1 is the full destination size including the terminator. Text that does not fit is an error
    /// unless truncation is requested.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strncpy_s", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int strncpy_s(sbyte* p0, uint p1, sbyte* p2, uint p3);
    /// <summary>
    /// Raises a C++ exception from object p0 described by throw info p1 and does not return.
    /// Passing null for both rethrows the exception currently being handled.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CxxThrowException", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
    /// <summary>
    /// p0 must be the same storage that was passed at registration. p1 carries the rethrow result
    /// from __CxxDetectRethrow so that an object still in flight is not destroyed.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void __CxxUnregisterExceptionObject(void* p0, int p1);
    /// <summary>
    /// Decides whether a catch clause matches: p0 is the exception pointers, p1 the catch type, p2
    /// its flags and p3 the storage that receives the caught object. The return is a filter
    /// disposition.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxExceptionFilter", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
    /// <summary>
    /// p3 is the source length in bytes. With -1 the source is treated as null-terminated and the
    /// count includes the terminator, so "abc" yields 4. Passing 0 for p5 returns the required size
    /// without writing.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "MultiByteToWideChar", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);
    /// <summary>
    /// Calls the MSVCR120 free, so it may release only blocks from that runtime's allocator.
    /// Passing null does nothing.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void FreeBuffer(void* p0);
    /// <summary>
    /// Passing 0 for p5 returns the byte count needed. p6 and p7 report default-character
    /// substitution and must be null for the UTF-8 code page.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "WideCharToMultiByte", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);
    /// <summary>
    /// Every registration must be paired with __CxxUnregisterExceptionObject once the handler
    /// finishes.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int __CxxRegisterExceptionObject(void* p0, void* p1);
    /// <summary>
    /// Has no DllImport, so it is not looked up in a named DLL. The Unmanaged flag binds it to
    /// native code, and PreserveSig keeps the native return value as is.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void* AllocateRaw(uint p0);
    /// <summary>
    /// Unlike memcpy, this copies correctly when the two ranges overlap. p2 counts bytes, and the
    /// return is p0.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memmove", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void* memmove(void* p0, void* p1, uint p2);
    /// <summary>
    /// Calls the scalar operator delete, so it matches only memory from scalar new. Freeing an
    /// array allocation with it is undefined behavior.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??3@YAXPAX@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void ReleaseNarrowString(sbyte* p0);
    /// <summary>
    /// Calls the array operator delete[], which pairs with new[]. Mixing it with the scalar form is
    /// undefined behavior.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "??_V@YAXPAX@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void ReleaseNarrowBuffer(sbyte* p0);
    /// <summary>
    /// Copy-assigns the exception at p1 into p0 and returns p0. Both objects must already be
    /// constructed.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??4exception@std@@QAEAAV01@ABV01@@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static std.exception* AssignException(std.exception* p0, std.exception* p1);
    /// <summary>
    /// Calls _fpreset, which reinitializes the floating-point package. It takes no arguments and
    /// returns nothing.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_fpreset", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void ClearPendingState();
    /// <summary>
    /// Maps the error number p0 to narrow text through std::_Syserror_map. The returned const
    /// string belongs to the library and must not be freed.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?_Syserror_map@std@@YAPBDH@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static sbyte* LookupLocaleName(int p0);
    /// <summary>
    /// Calls std::_Winerror_map, which maps the Windows error code p0 to narrow text. The return is
    /// const and belongs to the library.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?_Winerror_map@std@@YAPBDH@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static sbyte* LookupLocaleAlias(int p0);
    /// <summary>
    /// p0 receives the converted byte count including the terminator, so L"abc" gives 3 plus 1 = 4.
    /// p2 is the destination size in bytes, and a nonzero return is an errno value.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "wcstombs_s", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);
    [DllImport("libc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "malloc", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void* malloc(uint p0);
    /// <summary>
    /// Releases blocks from the libc malloc. A null argument is ignored, and freeing the same block
    /// twice is undefined behavior.
    /// </summary>
    [DllImport("libc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void free(void* p0);
    /// <summary>
    /// Returns the facet index stored in the id. When the stored value is zero, the library first
    /// assigns the next free index under its lock, so repeated calls return the same number.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??Bid@locale@std@@QAEIXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static uint GetLocaleIdIndex(std.locale.id* p0);
    /// <summary>
    /// Returns true when the codecvt facet performs no conversion, so bytes can be copied through
    /// unchanged. The U1 marshaling matches C++'s one-byte bool; the default four-byte bool would
    /// read stray bytes.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?always_noconv@codecvt_base@std@@QBE_NXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal extern static bool CodecvtHasEncoding(std.codecvt_base* p0);
    /// <summary>
    /// Calls ctype&lt;char&gt;::is, which returns true when character p2 has any of the class bits
    /// in mask p1.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?is@?$ctype@D@std@@QBE_NFD@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal extern static bool MatchWideChar(std.ctype* p0, short p1, sbyte p2);
    /// <summary>
    /// Calls codecvt&lt;char,char,int&gt;::_Getcat, which returns the facet's category. When p0
    /// points at a null slot, it also creates a facet for locale p1 and stores it there.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?_Getcat@?$codecvt@DDH@std@@SAIPAPBVfacet@locale@2@PBV42@@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static uint CountLocaleFacets(std.locale.facet** p0, std.locale* p1);
    /// <summary>
    /// Calls ios_base::good, which returns true only when none of the badbit, failbit or eofbit
    /// flags is set.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?good@ios_base@std@@QBE_NXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal extern static bool TestIosGood(std.ios_base* p0);
    /// <summary>
    /// Calls the const ios_base::width, which returns the field width applied to the next formatted
    /// operation.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?width@ios_base@std@@QBE_JXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static long GetIosPosition(std.ios_base* p0);
    /// <summary>
    /// Calls the setter ios_base::width, which stores p1 as the field width and returns the
    /// previous width.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?width@ios_base@std@@QAE_J_J@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static long SetIosPosition(std.ios_base* p0, long p1);
    /// <summary>
    /// Calls ios_base::getloc. The locale is returned by value, so p1 is caller storage that the
    /// copy is constructed into, and the same pointer comes back. The caller must destroy that
    /// copy.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?getloc@ios_base@std@@QBE?AVlocale@2@XZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static std.locale* ExchangeIosLocale(std.ios_base* p0, std.locale* p1);
    /// <summary>
    /// Runs the basic_streambuf destructor on p0. It tears the object down but does not release
    /// p0's memory.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1?$basic_streambuf@DU?$char_traits@D@std@@@std@@UAE@XZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void DestroyStreamBuf(std.basic_streambuf* p0);
    /// <summary>
    /// Calls sgetc, which returns the current character without advancing, or EOF (-1) when none is
    /// left. The int result keeps a 0xFF byte distinct from EOF.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?sgetc@?$basic_streambuf@DU?$char_traits@D@std@@@std@@QAEHXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int GetStreamBufState(std.basic_streambuf* p0);
    /// <summary>
    /// Calls snextc, which advances one position and then returns the new current character, or EOF
    /// when the sequence ends.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?snextc@?$basic_streambuf@DU?$char_traits@D@std@@@std@@QAEHXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int GetStreamBufMode(std.basic_streambuf* p0);
    /// <summary>
    /// Runs the basic_ios destructor on p0 without freeing its memory, so it must come after every
    /// derived part has been destroyed.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1?$basic_ios@DU?$char_traits@D@std@@@std@@UAE@XZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void ResetStreamFlags(std.basic_ios* p0);
    /// <summary>
    /// Calls setstate, which ORs p1 into the current state instead of replacing it. It can raise a
    /// C++ exception when the new state intersects the stream's exception mask.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?setstate@?$basic_ios@DU?$char_traits@D@std@@@std@@QAEXH_N@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void SetStreamFlag(std.basic_ios* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);
    /// <summary>
    /// Calls rdbuf, which returns the attached stream buffer or null. Ownership stays with whoever
    /// created the buffer.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?rdbuf@?$basic_ios@DU?$char_traits@D@std@@@std@@QBEPAV?$basic_streambuf@DU?$char_traits@D@std@@@2@XZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static std.basic_streambuf* GetStreamBuf(std.basic_ios* p0);
    /// <summary>
    /// Runs the basic_istream destructor. It leaves the virtual basic_ios base in place for the
    /// most derived object to destroy.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??1?$basic_istream@DU?$char_traits@D@std@@@std@@UAE@XZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void DisposeIoState(std.basic_istream* p0);
    /// <summary>
    /// Runs the istream's complete-object destructor, which also destroys the virtual basic_ios
    /// base. Use this one or the plain destructor, never both.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??_D?$basic_istream@DU?$char_traits@D@std@@@std@@QAEXXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void ResetIoState(std.basic_istream* p0);
    /// <summary>
    /// Calls codecvt::in. p1 is the conversion state, p2 to p3 the source, p5 to p6 the
    /// destination, and p4 and p7 receive where reading and writing stopped. The result is ok 0,
    /// partial 1, error 2 or noconv 3.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?in@?$codecvt@DDH@std@@QBEHAAHPBD1AAPBDPAD3AAPAD@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int FormatCodecvtIn(std.codecvt* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);
    /// <summary>
    /// Calls codecvt::out, with the same argument layout and result codes as the in direction. On
    /// noconv nothing is written, and the caller copies the bytes itself.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?out@?$codecvt@DDH@std@@QBEHAAHPBD1AAPBDPAD3AAPAD@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int FormatCodecvtOut(std.codecvt* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);
    /// <summary>
    /// Calls eback, which returns the start of the get area. Bytes between it and gptr remain
    /// available for putback.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?eback@?$basic_streambuf@DU?$char_traits@D@std@@@std@@IBEPADXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static sbyte* GetBufBegin(std.basic_streambuf* p0);
    /// <summary>
    /// Calls gptr, which returns the next read position. With eback at b, gptr at b+3 and egptr at
    /// b+10, seven bytes are unread.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?gptr@?$basic_streambuf@DU?$char_traits@D@std@@@std@@IBEPADXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static sbyte* GetBufCurrent(std.basic_streambuf* p0);
    /// <summary>
    /// Calls egptr, which returns the end of the get area. When gptr equals egptr the area is
    /// exhausted, and the buffer must refill before more can be read.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?egptr@?$basic_streambuf@DU?$char_traits@D@std@@@std@@IBEPADXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static sbyte* GetBufLimit(std.basic_streambuf* p0);
    /// <summary>
    /// Calls pbase, which returns the start of the put area. Bytes from here up to pptr are written
    /// but not yet flushed.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?pbase@?$basic_streambuf@DU?$char_traits@D@std@@@std@@IBEPADXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static sbyte* GetBufPutBegin(std.basic_streambuf* p0);
    /// <summary>
    /// Calls pptr, which returns the next write position.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?pptr@?$basic_streambuf@DU?$char_traits@D@std@@@std@@IBEPADXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static sbyte* GetBufPutCurrent(std.basic_streambuf* p0);
    /// <summary>
    /// Calls epptr, which returns the end of the put area, so epptr minus pptr is the free space
    /// left.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?epptr@?$basic_streambuf@DU?$char_traits@D@std@@@std@@IBEPADXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static sbyte* GetBufPutLimit(std.basic_streambuf* p0);
    /// <summary>
    /// Calls _Gninc, which returns the current read position and then advances it by one.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?_Gninc@?$basic_streambuf@DU?$char_traits@D@std@@@std@@IAEPADXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static sbyte* GetBufReadBegin(std.basic_streambuf* p0);
    /// <summary>
    /// Calls _Gndec, which first moves the read position back one and then returns the new
    /// position.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?_Gndec@?$basic_streambuf@DU?$char_traits@D@std@@@std@@IAEPADXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static sbyte* GetBufReadCurrent(std.basic_streambuf* p0);
    /// <summary>
    /// Calls clear, which replaces the whole state with p1 rather than ORing into it. A stream with
    /// no buffer attached also gets badbit.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?clear@?$basic_ios@DU?$char_traits@D@std@@@std@@QAEXH_N@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void SetStreamBit(std.basic_ios* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);
    /// <summary>
    /// Runs the protected default constructor of basic_ios at p0. The object stays uninitialized
    /// until init is called, so it must not be used before that.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0?$basic_ios@DU?$char_traits@D@std@@@std@@IAE@XZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static std.basic_ios* CopyStreamState(std.basic_ios* p0);
    /// <summary>
    /// Constructs a basic_istream at p0 over buffer p1. p2 is the standard-stream flag, and p3 is
    /// the hidden flag that tells the constructor whether to build the virtual base, nonzero for
    /// the most derived object.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0?$basic_istream@DU?$char_traits@D@std@@@std@@QAE@PAV?$basic_streambuf@DU?$char_traits@D@std@@@1@_N@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static std.basic_istream* InitIoHelper(std.basic_istream* p0, std.basic_streambuf* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);
    /// <summary>
    /// Calls _Ipfx, the input prefix. It flushes any tied stream and skips whitespace unless p1 is
    /// true, then returns whether the stream is still good, setting failbit when it is not.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?_Ipfx@?$basic_istream@DU?$char_traits@D@std@@@std@@QAE_N_N@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal extern static bool ShouldSyncIo(std.basic_istream* p0, [MarshalAs(UnmanagedType.U1)] bool p1);
    /// <summary>
    /// Calls codecvt::unshift, which writes into p2 to p3 the bytes that return state p1 to its
    /// initial form. p4 receives the end of what was written, and a char-to-char facet reports
    /// noconv.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?unshift@?$codecvt@DDH@std@@QBEHAAHPAD1AAPAD@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int ReadCodecvtChunk(std.codecvt* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4);
    /// <summary>
    /// Runs the protected default constructor of basic_streambuf at p0, which leaves both areas
    /// empty and gives the buffer its own locale.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0?$basic_streambuf@DU?$char_traits@D@std@@@std@@IAE@XZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static std.basic_streambuf* CloneStreamBuf(std.basic_streambuf* p0);
    /// <summary>
    /// Sets the get area, where p1 is eback, p2 gptr and p3 egptr, and the rule p1 ≤ p2 ≤ p3 must
    /// hold. For example, setg(b, b, b+n) makes all n bytes readable.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?setg@?$basic_streambuf@DU?$char_traits@D@std@@@std@@IAEXPAD00@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void SetStreamBufArea(std.basic_streambuf* p0, sbyte* p1, sbyte* p2, sbyte* p3);
    /// <summary>
    /// Calls the no-argument _Init, which points the buffer back at its own pointer slots and
    /// leaves both the get and put areas empty.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?_Init@?$basic_streambuf@DU?$char_traits@D@std@@@std@@IAEXXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void FlushStreamBuf(std.basic_streambuf* p0);
    /// <summary>
    /// Calls the six-argument _Init, which redirects the buffer's get and put pointer and count
    /// storage to the caller's cells. Those cells must outlive the buffer, because it reads and
    /// writes them directly.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?_Init@?$basic_streambuf@DU?$char_traits@D@std@@@std@@IAEXPAPAD0PAH001@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void GetStreamBufAreas(std.basic_streambuf* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);
    /// <summary>
    /// Calls the stream buffer's getloc, using the same hidden-return layout as the ios_base form.
    /// p1 receives the copy, and the caller must destroy it.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "?getloc@?$basic_streambuf@DU?$char_traits@D@std@@@std@@QBE?AVlocale@2@XZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static std.locale* ExchangeStreamBufLocale(std.basic_streambuf* p0, std.locale* p1);
    /// <summary>
    /// Calls ctype&lt;char&gt;::_Getcat, which works like the codecvt form. It fills a null slot at
    /// p0 with a new facet for locale p1 and returns the category.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?_Getcat@?$ctype@D@std@@SAIPAPBVfacet@locale@2@PBV42@@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static uint GetLocaleFacetCount(std.locale.facet** p0, std.locale* p1);
    /// <summary>
    /// Data fed here accumulates into the hash, so the order and split of the calls is part of the
    /// result. Hashing "ab" then "c" equals hashing "abc", not "c" then "ab".
    /// </summary>
    [DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CryptHashData", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int CryptHashData(uint p0, byte* p1, uint p2, uint p3);
    /// <summary>
    /// Returns nonzero on success. Close each handle exactly once, because a closed handle value
    /// can be reused by a later open.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CloseHandle", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int CloseHandle(void* p0);
    /// <summary>
    /// Flushes and closes the stream and returns 0 or EOF. The stream pointer is invalid afterward,
    /// even when the call fails.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fclose", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int fclose(_iobuf* p0);
    /// <summary>
    /// Frees the hash object. A key already derived from the hash remains usable after this call.
    /// </summary>
    [DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CryptDestroyHash", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int CryptDestroyHash(uint p0);
    /// <summary>
    /// Decrypts in place: p5 carries the ciphertext length in and receives the plaintext length
    /// out. When p2 (Final) is nonzero the padding is stripped, so the result can be shorter than
    /// the input. Use the returned length, not the buffer size.
    /// </summary>
    [DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CryptDecrypt", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int CryptDecrypt(uint p0, uint p1, int p2, uint p3, byte* p4, uint* p5);
    /// <summary>
    /// Splits path p0 into drive, directory, name and extension buffers, each paired with its size;
    /// any pair may be null with size 0 to skip that part. "C:\d\n.e" yields "C:", "\d\", "n" and
    /// ".e".
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_splitpath_s", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int _splitpath_s(sbyte* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, sbyte* p5, uint p6, sbyte* p7, uint p8);
    /// <summary>
    /// The offset is a 32-bit int, so it cannot reach positions at or beyond 2 GiB in a file.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fseek", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int fseek(_iobuf* p0, int p1, int p2);
    /// <summary>
    /// The return is -1 on error, 0 when WM_QUIT is received and positive otherwise. A loop that
    /// only tests for nonzero would spin forever on the error case.
    /// </summary>
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetMessageW", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int GetMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3);
    /// <summary>
    /// Skips leading whitespace and stops at the first non-digit, so "12ab" gives 12. It reports no
    /// errors, so "abc" and "0" both return 0.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "atol", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int atol(sbyte* p0);
    /// <summary>
    /// Frees the key handle. Pending encrypt or decrypt sequences using the key cannot continue
    /// afterward.
    /// </summary>
    [DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CryptDestroyKey", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int CryptDestroyKey(uint p0);
    /// <summary>
    /// p1 selects manual reset and p2 the initial signaled state. An auto-reset event releases one
    /// waiter per SetEvent, while a manual-reset event stays signaled until it is reset.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateEventW", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2, char* p3);
    /// <summary>
    /// Returns the number of whole items written, not bytes. Writing 3 items of 4 bytes returns 3
    /// on success, and a smaller result means an error.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fwrite", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);
    /// <summary>
    /// p1 is the destination capacity. When p3 exceeds it, the destination is zeroed and an error
    /// code is returned. Overlapping ranges need memmove instead.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memcpy_s", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int memcpy_s(void* p0, uint p1, void* p2, uint p3);
    /// <summary>
    /// The handles are declared as 32-bit unsigned values. These signatures therefore match the
    /// native handle size only in a 32-bit process.
    /// </summary>
    [DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CryptCreateHash", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int CryptCreateHash(uint p0, uint p1, uint p2, uint p3, uint* p4);
    /// <summary>
    /// Fills the structure with the local date and time, adjusted for time zone and daylight
    /// saving. The call has no failure return.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetLocalTime", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void GetLocalTime(_SYSTEMTIME* p0);
    /// <summary>
    /// Encrypts in place: p5 carries the plaintext length in and the ciphertext length out, and p6
    /// is the buffer's full capacity. With Final set, padding can add up to one block. For example,
    /// 16 bytes under an 8-byte block cipher become 24. If p6 is too small the call returns zero
    /// and p5 receives the size needed.
    /// </summary>
    [DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CryptEncrypt", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int CryptEncrypt(uint p0, uint p1, int p2, uint p3, byte* p4, uint* p5, uint p6);
    /// <summary>
    /// Reads the thread's current error value. Because these imports set SetLastError,
    /// Marshal.GetLastWin32Error returns the value saved right after a call, which runtime work in
    /// between can overwrite here.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetLastError", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static uint GetLastError();
    /// <summary>
    /// p1 includes the terminator, so copying "abc" needs at least 4. If the source does not fit,
    /// the destination becomes an empty string and an error code is returned.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strcpy_s", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int strcpy_s(sbyte* p0, uint p1, sbyte* p2);
    /// <summary>
    /// Locks the stream for the calling thread. Every path must reach the matching _unlock_file, or
    /// other threads block on that stream.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_lock_file", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void _lock_file(_iobuf* p0);
    /// <summary>
    /// Must be called after opening and before any other operation on the stream. With a null p1
    /// the runtime allocates p3 bytes itself, while a caller buffer must outlive the stream.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "setvbuf", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int setvbuf(_iobuf* p0, sbyte* p1, int p2, uint p3);
    /// <summary>
    /// p2 counts characters. A null p0 names the process executable. When the path does not fit,
    /// the text is truncated and the return equals p2, so 260 for a 300-character path in a
    /// 260-slot buffer.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetModuleFileNameW", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);
    /// <summary>
    /// Only restore a position previously obtained from fgetpos on the same stream, because the
    /// value is opaque.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fsetpos", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int fsetpos(_iobuf* p0, long* p1);
    /// <summary>
    /// Returns 0 or an errno value and sets *p0 to null on failure. Files opened this way are not
    /// shared with other openers.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fopen_s", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int fopen_s(_iobuf** p0, sbyte* p1, sbyte* p2);
    /// <summary>
    /// A thread has no message queue until it calls a message function such as this one. Until
    /// then, PostThreadMessageW aimed at it fails.
    /// </summary>
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "PeekMessageW", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int PeekMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);
    /// <summary>
    /// Release the context only after every key and hash created from it has been destroyed.
    /// </summary>
    [DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CryptReleaseContext", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int CryptReleaseContext(uint p0, uint p1);
    /// <summary>
    /// Returns a byte value from 0 to 255, or EOF as -1. Keep the result in an int, because casting
    /// 0xFF to sbyte makes it look like EOF.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgetc", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int fgetc(_iobuf* p0);
    /// <summary>
    /// Writes buffered output for the stream. A null argument flushes every open output stream.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fflush", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int fflush(_iobuf* p0);
    /// <summary>
    /// Takes a 64-bit offset. fseek takes an int, which caps offsets at 2,147,483,647 bytes, so any
    /// position past 2 GiB needs this call.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_fseeki64", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int _fseeki64(_iobuf* p0, long p1, int p2);
    /// <summary>
    /// Stores the current position in *p1 for a later fsetpos on this stream. The return is 0 on
    /// success.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgetpos", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int fgetpos(_iobuf* p0, long* p1);
    /// <summary>
    /// Pushes one character back for the next read, and only one push is guaranteed. Pushing EOF
    /// fails, and a successful seek discards anything pushed back.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ungetc", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int ungetc(int p0, _iobuf* p1);
    /// <summary>
    /// Signals the event and returns nonzero on success. Setting an event that is already signaled
    /// has no further effect.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetEvent", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int SetEvent(void* p0);
    /// <summary>
    /// The return is 0 when the object is signaled, 0x102 on timeout and 0xFFFFFFFF on failure.
    /// Passing 0xFFFFFFFF as p1 waits with no time limit.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "WaitForSingleObject", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static uint WaitForSingleObject(void* p0, uint p1);
    /// <summary>
    /// Fails when the target thread has no message queue yet, or once that thread has exited. Check
    /// the return value rather than assuming delivery.
    /// </summary>
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "PostThreadMessageW", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int PostThreadMessageW(uint p0, uint p1, uint p2, int p3);
    /// <summary>
    /// Releases the lock taken by _lock_file on the same stream and thread.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_unlock_file", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void _unlock_file(_iobuf* p0);
    /// <summary>
    /// A key derived here comes from the current contents of the hash in p2, so every CryptHashData
    /// call must finish first. The upper 16 bits of p3 can carry the key length in bits. For
    /// example, 128 &lt;&lt; 16 is 0x00800000.
    /// </summary>
    [DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CryptDeriveKey", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int CryptDeriveKey(uint p0, uint p1, uint p2, uint p3, uint* p4);
    /// <summary>
    /// Without the replace-existing flag (1) in p2, the move fails when the target exists. Passing
    /// 1 overwrites the target.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "MoveFileExW", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int MoveFileExW(char* p0, char* p1, uint p2);
    /// <summary>
    /// Compares at most p2 bytes and stops at the first difference or terminator. Only the sign of
    /// the result matters, and strncmp("abcd","abcx",3) returns 0.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strncmp", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int strncmp(sbyte* p0, sbyte* p1, uint p2);
    /// <summary>
    /// On success *p0 receives the provider handle. p1 and p2 name the container and provider, p3
    /// is the provider type and p4 the flags. A zero return means failure.
    /// </summary>
    [DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CryptAcquireContextW", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int CryptAcquireContextW(uint* p0, char* p1, char* p2, uint p3, uint p4);
    /// <summary>
    /// Calls std::_Fiopen, which opens file p0 with ios_base openmode p1, converted to an fopen
    /// mode, and protection p2. It returns null on failure or when the mode combination has no
    /// fopen equivalent.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?_Fiopen@std@@YAPAU_iobuf@@PBDHH@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static _iobuf* OpenFileBuffer(sbyte* p0, int p1, int p2);
    /// <summary>
    /// Calls locale::_Init, which returns the global locale implementation and first builds the
    /// classic locale if none exists yet.
    /// </summary>
    [DllImport("MSVCP120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?_Init@locale@std@@CAPAV_Locimp@12@XZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static std.locale._Locimp* GetLocaleImpl();
    /// <summary>
    /// Runs atexit handlers and flushes streams before ending the process with status p0. It does
    /// not return.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "exit", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void TerminateWithStatus(int p0);
    /// <summary>
    /// Ends the process at once with code p0 and skips atexit handlers and stream flushing, so
    /// buffered output is lost.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_exit", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void AbortWithCode(int p0);
    /// <summary>
    /// Constructs a std::bad_cast at p0 with message p1 and returns p0.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.ThisCall, EntryPoint = "??0bad_cast@std@@QAE@PBD@Z", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static std.bad_cast* ConstructBadCast(std.bad_cast* p0, sbyte* p1);
    /// <summary>
    /// Writes the low byte of p0 and returns that byte, or EOF on error.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fputc", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int fputc(int p0, _iobuf* p1);
    /// <summary>
    /// p3 is in/out. Passing a null p2 returns the required size in p3, which lets the caller size
    /// the buffer before a second call.
    /// </summary>
    [DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CryptGetHashParam", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int CryptGetHashParam(uint p0, uint p1, byte* p2, uint* p3, uint p4);
    /// <summary>
    /// Like AllocateRaw, this is bound to native code without a DllImport and returns a raw
    /// pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void* _getFiberPtrId();
    /// <summary>
    /// Ends the process with runtime error p0 and does not return.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_amsg_exit", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void _amsg_exit(int p0);
    /// <summary>
    /// Has no DllImport and is bound to native code. It must run before any code that checks the
    /// security cookie.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void __security_init_cookie();
    /// <summary>
    /// p0 is in milliseconds. A value of 0 gives up the rest of the time slice to ready threads,
    /// and 0xFFFFFFFF waits indefinitely.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "Sleep", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void Sleep(uint p0);
    /// <summary>
    /// Runs atexit and runtime cleanup but leaves the process running.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_cexit", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void _cexit();
    /// <summary>
    /// Works as an exception filter during frame unwinding and returns a filter disposition for the
    /// exception pointers at p0.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__FrameUnwindFilter", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
    /// <summary>
    /// Calls the current terminate handler and does not return.
    /// </summary>
    [DllImport("MSVCR120.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "?terminate@@YAXXZ", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void terminate();

    /// <summary>
    /// FixedAddressValueType fixes the address of this static, and of each static below it, for its
    /// whole lifetime, so native code may hold a pointer to it across garbage collections.
    /// </summary>
    [FixedAddressValueType]
    internal static int ProgressCount;
    /// <summary>
    /// A value-type static at a fixed address, so native code can write it through a pointer
    /// without any managed assignment.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State PrimaryProgress;
    [FixedAddressValueType]
    internal static bool ProgressFlag;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State SecondaryProgress;
    [FixedAddressValueType]
    internal static int ProgressIndex;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State TertiaryProgress;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State QuaternaryProgress;
    /// <summary>
    /// The count and the two bounds below describe one list and must be updated together.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    [FixedAddressValueType]
    internal static void* __onexitbegin_app_domain;
    /// <summary>
    /// Because its address is fixed, native code can update this bound directly. Managed reads see
    /// those changes at once.
    /// </summary>
    [FixedAddressValueType]
    internal static void* __onexitend_app_domain;
    /// <summary>
    /// Holds a raw pointer value. Nothing in these declarations encodes or decodes it.
    /// </summary>
    [FixedAddressValueType]
    internal static void* PointerCookie;
    /// <summary>
    /// A plain int at a fixed address, so native writers and managed readers share the same
    /// storage.
    /// </summary>
    [FixedAddressValueType]
    internal static int InitState;
}

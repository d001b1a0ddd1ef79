using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// Declarations of native runtime, Win32, string, stream, locale, pipe and Boost archive routines,
/// plus process-wide static state. Every member is static. All calls skip the runtime stack walk
/// for unmanaged-code permission, so checks happen only at link time.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// Declarations with MethodImplOptions.Unmanaged and no DllImport are bound to native code
	/// compiled into this same image rather than loaded from another library. They are called
	/// without marshalling.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void* _getFiberPtrId();
	/// <summary>
	/// FixedAddressValueType keeps each static below at one address for its whole lifetime. Native
	/// code can then hold a raw pointer to it across garbage collections.
	/// </summary>
	[FixedAddressValueType]
	internal static int pb;
	[FixedAddressValueType]
	internal static h.Progress.State pe;
	[FixedAddressValueType]
	internal static bool ph;
	[FixedAddressValueType]
	internal static h.Progress.State pk;
	[FixedAddressValueType]
	internal static int pm;
	[FixedAddressValueType]
	internal static h.Progress.State pp;
	[FixedAddressValueType]
	internal static h.Progress.State ps;
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;
	/// <summary>
	/// Points to an array of argumentless unmanaged function pointers. The begin and end fields
	/// bound the filled part, and the size field holds a count.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;
	[FixedAddressValueType]
	internal static unsafe void* tt;
	[FixedAddressValueType]
	internal static int tu;
	/// <summary>
	/// Reports a runtime error by code and ends the process. It never returns to the caller.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void _amsg_exit(int p0);
	/// <summary>
	/// Sets the per-process stack-guard value. It must run before any guarded function is entered.
	/// A function already on the stack when the value changes fails its check on return and ends
	/// the process.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void __security_init_cookie();
	/// <summary>
	/// p0 is in milliseconds. Zero gives up the rest of the time slice without waiting.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void Sleep(uint p0);
	/// <summary>
	/// The string is marshalled as a null-terminated ANSI copy that lasts only for the call. Native
	/// code must not keep the pointer. Characters outside the current code page arrive as
	/// substitutes.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void dru(string p0, Exception p1);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void dru(string p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void drv();
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void drw(Exception p0, Exception p1);
	/// <summary>
	/// The delegate reaches native code as a function pointer. It stays callable only while managed
	/// code still holds a reference to the delegate. Once that reference is gone, the collector can
	/// free the thunk under a stored pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void drx(EventHandler p0);
	/// <summary>
	/// Runs the registered exit handlers and flushes streams but leaves the process running.
	/// Calling it twice would run handlers a second time.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void _cexit();
	/// <summary>
	/// ThisCall passes p0 as the object pointer in ECX on x86. For every ThisCall declaration here,
	/// p0 must be a live native object of the named type, never a managed reference.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.locale.facet* drz(std.locale.facet* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.al* dsa(std.al* p0, std.al* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dsb(std.al* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* dsc(std.al* p0);
	/// <summary>
	/// Escaped with @ because new is a C# keyword. p0 is a byte count. Memory from here is released
	/// with delete, not with another routine.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void* @new(uint p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void delete(void* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dsd(void* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void dse(int p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void dsf(int p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.exception* dsg(std.exception* p0, std.exception* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dsh(std.exception* p0);
	/// <summary>
	/// Ends the process at once. Exit handlers and stream flushes do not run.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void abort();
	/// <summary>
	/// Calls the installed terminate handler, which by default aborts. It does not return.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void terminate();
	/// <summary>
	/// The result is p0 mixed with a per-process secret. Only _decode_pointer in the same process
	/// recovers it, so decode(encode(p)) == p. An encoded value must never be called or
	/// dereferenced directly.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void* _encode_pointer(void* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void* _decode_pointer(void* p0);
	/// <summary>
	/// Returns the encoded form of null. A stored encoded pointer counts as empty when it equals
	/// this value. Comparing it with zero gives the wrong answer, because encoding null does not
	/// yield zero.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void* _encoded_null();
	/// <summary>
	/// An exception filter used while frames unwind. Like __CxxExceptionFilter, it returns a
	/// structured-exception filter code, not a boolean.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
	/// <summary>
	/// The native function returns a one-byte C++ bool. U1 makes the marshaller read only that
	/// byte. The default four-byte BOOL could pick up stray high bytes and report true.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern bool dsi(sbyte* p0, sbyte* p1);
	/// <summary>
	/// sbyte* is a narrow native char*. char* in other declarations is a 16-bit wchar_t*, so a
	/// string passed to one must not be passed to the other.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* dsj(sbyte* p0, sbyte* p1, uint p2);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte dsk(int* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dsl(sbyte* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern bool dsm(int* p0, int* p1);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern int dsn();
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dso(int* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe uint dsp(std.locale.id* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dsq(std.locale.facet* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.locale* dsr(std.locale* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.locale* dsr(std.locale* p0, std.locale* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dss(std.locale* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.locale* dsu(std.locale* p0, std.locale* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.locale.facet* dsv(std.locale* p0, uint p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern bool dsw(std.ao* p0, short p1, sbyte p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte dsx(std.ao* p0, sbyte p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte dsy(std.ao* p0, sbyte p1, sbyte p2);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe uint dsz(std.locale.facet** p0, std.locale* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern bool dta(std.ios_base* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dtb(std.ios_base* p0, int p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dtc(std.ios_base* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dtc(std.ios_base* p0, int p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dtd(std.ios_base* p0, int p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dte(std.ios_base* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dte(std.ios_base* p0, int p1);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern int dtf();
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern uint dtg();
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.al* dsa(std.al* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.al* dsa(std.al* p0, sbyte* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* dth(std.al* p0, uint p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* dyg(std.al* p0, uint p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe uint dti(std.al* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe uint dtj(std.al* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dtk(std.al* p0, uint p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.ek* dtl(std.ek* p0, char* p1, uint p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.ek* dtl(std.ek* p0, char* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.ek* dtl(std.ek* p0, std.ek* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dtm(std.ek* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe char* dtn(std.ek* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe uint dto(std.ek* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dtp(std.az* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dtq(std.az* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dtr(std.az* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dts(std.az* p0, sbyte* p1, int p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dtt(std.az* p0, sbyte* p1, uint p2, int p3);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dtu(std.az* p0, sbyte* p1, int p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.az* dtv(std.az* p0, sbyte* p1, int p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dtw(std.az* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dtx(std.az* p0, std.locale* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dty(std.ay* p0);
	/// <summary>
	/// The bool parameter is passed as one byte for the same reason: the native side takes a C++
	/// bool, not a four-byte BOOL.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern void dtz(std.ay* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.az* dua(std.ay* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.ay* dub(std.ay* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern std.ax* duc(std.ax* p0, std.az* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dud(std.ax* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.ax* due(std.ax* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern std.au* duf(std.au* p0, std.az* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dug(std.au* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.bh* blj(std.bh* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void duh(std.bh* p0, sbyte* p1, uint p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* dui(std.bh* p0, uint p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.gj* duj(std.gj* p0, std.gj* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.al* duk(std.al* p0, std.al* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.al* dul(std.al* p0, std.al* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.al* dum(std.al* p0, uint p1, sbyte p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dun(std.al* p0, uint p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* duo(std.al* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.ek* dtl(std.ek* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.ek* dup(std.ek* p0, std.ek* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.az* duq(std.az* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dur(std.az* p0, sbyte p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dus(std.az* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* dut(std.az* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* duu(std.az* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* duv(std.az* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* duw(std.az* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* dux(std.az* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void duy(std.az* p0, int p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void duz(std.az* p0, sbyte* p1, sbyte* p2, sbyte* p3);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* dva(std.az* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dvb(std.az* p0, int p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dvc(std.az* p0, sbyte* p1, sbyte* p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern void dvd(std.ay* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe uint dve(std.bh* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.al* dum(std.al* p0, sbyte* p1, uint p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.al* dvf(std.al* p0, sbyte* p1, uint p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dvg(std.az* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.ax* dvh(std.ay* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte dvi(std.ay* p0, sbyte p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dvj(std.ax* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* dui(std.bh* p0, uint p1, void* p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.dm* dvk(std.al* p0, std.dm* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.dm* dvl(std.al* p0, std.dm* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe uint dvm(std.al* p0, sbyte p1, uint p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.al* dum(std.al* p0, std.dm p1, std.dm p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte dvn(std.ay* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dvo(std.ek* p0, std.ek* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.locale* dvp(std.ay* p0, std.locale* p1, std.locale* p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte dvn(std.ay* p0, sbyte p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.ax* dvq(std.ax* p0, uint p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dvr(std.az* p0, sbyte* p1, int p2);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int dvs(std.az* p0, sbyte* p1, int p2);
	/// <summary>
	/// Gives the byte size of the storage that __CxxRegisterExceptionObject needs. That storage
	/// must be at least this large.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern int __CxxQueryExceptionSize();
	/// <summary>
	/// Reports whether the current exception is a rethrow of the one being handled. The result
	/// feeds the flag passed to __CxxUnregisterExceptionObject.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int __CxxDetectRethrow(void* p0);
	/// <summary>
	/// Nonzero means success. A handle must be closed once only, since a stale value may already
	/// belong to a newly opened object.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int CloseHandle(void* p0);
	/// <summary>
	/// Raises a native C++ exception from object p0 described by p1. It never returns, so nothing
	/// after the call runs on the normal path.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
	/// <summary>
	/// Run this after CreateFileW and before TransactNamedPipe, because a client handle opens in
	/// byte-read mode. p1 points to the new mode flags. p2 and p3 must be null when client and
	/// server are on the same machine, or when the handle is the server end. A zero return means
	/// failure, with details in GetLastError.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int SetNamedPipeHandleState(void* p0, uint* p1, uint* p2, uint* p3);
	/// <summary>
	/// p1 tells the runtime whether the exception is being rethrown. If it is, the exception object
	/// must not be destroyed yet.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);
	/// <summary>
	/// Reached when a pure virtual function is called, for example through an object being built or
	/// destroyed. It ends the process.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern int _purecall();
	/// <summary>
	/// Returns the calling thread's last error. It must be read straight after the failing call,
	/// before any other call that may reset it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern uint GetLastError();
	/// <summary>
	/// Decides whether a native C++ exception matches a managed catch clause. Its int result
	/// follows the structured-exception filter convention.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
	/// <summary>
	/// With p5 zero, nothing is written and the return value is the number of UTF-16 units needed.
	/// Callers size the buffer this way, then call again. If p3 is -1, p2 must be null-terminated
	/// and the count includes the terminator: "abc" gives 4. With an explicit p3 no terminator is
	/// added. Zero means failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);
	/// <summary>
	/// On failure this returns INVALID_HANDLE_VALUE (all bits set), not null, so a null check alone
	/// misses failures. p0 must be a null-terminated UTF-16 path. Every handle it returns must be
	/// released with CloseHandle once, and only once.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);
	/// <summary>
	/// With a null p4 this blocks until data arrives or the pipe breaks. p3 gets the bytes actually
	/// read, which can be less than p2. On a message-mode pipe, a message longer than p2 gives a
	/// zero return with a more-data error, and the remaining bytes stay queued for the next read.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);
	/// <summary>
	/// Invokes the current invalid-parameter handler. By default that handler ends the process.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void _invalid_parameter_noinfo();
	/// <summary>
	/// The pipe handle must already be in message-read mode, or this call fails. It writes p2 bytes
	/// from p1 as one message and reads the reply into p3, whose size is p4. p5 receives the byte
	/// count. If the reply is larger than p4, it returns zero, GetLastError reports more data, and
	/// the rest must be drained with ReadFile before the next transaction. With a null p6 it blocks
	/// until the reply arrives.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int TransactNamedPipe(void* p0, void* p1, uint p2, void* p3, uint p4, uint* p5, _OVERLAPPED* p6);
	/// <summary>
	/// These Boost.Serialization entry points are bound in-image like _getFiberPtrId. Each takes
	/// the archive or helper object it acts on as p0. Arguments pass through as raw pointers, so
	/// the caller keeps ownership and must keep them alive for the call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void cgc(boost.archive.es* p0, boost.archive.class_name_type* p1, int p2);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dvt(boost.archive.es* p0);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dvu(boost.archive.em* p0);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe boost.archive.archive_exception* dcw(boost.archive.archive_exception* p0, boost.archive.archive_exception._exception_code p1, sbyte* p2, sbyte* p3, int p4);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dvv(boost.archive.archive_exception* p0);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* dvw(boost.archive.archive_exception* p0);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dpa(boost.archive.jy* p0, std.ek* p1);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dpa(boost.archive.jy* p0, std.al* p1);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dvx(boost.archive.jy* p0);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe boost.archive.jy* dvy(boost.archive.jy* p0, std.az* p1, [MarshalAs(UnmanagedType.U1)] bool p2);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dvz(boost.archive.jy* p0);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dwa(boost.archive.kd* p0, std.al* p1);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dwb(boost.archive.kd* p0);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe boost.archive.kd* dwc(boost.archive.kd* p0, std.az* p1, [MarshalAs(UnmanagedType.U1)] bool p2);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dwd(boost.archive.kd* p0);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe boost.archive.detail.shared_ptr_helper* dwe(boost.archive.detail.shared_ptr_helper* p0);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dwf(boost.archive.detail.shared_ptr_helper* p0);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe boost.archive.detail.basic_iarchive* dwg(boost.archive.detail.basic_iarchive* p0, uint p1);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dwh(boost.archive.detail.basic_iarchive* p0);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe boost.archive.library_version_type* dwi(boost.archive.detail.basic_iarchive* p0, boost.archive.library_version_type* p1);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dwj(boost.archive.detail.basic_iarchive* p0, void* p1, void* p2);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe boost.archive.detail.basic_oarchive* dwk(boost.archive.detail.basic_oarchive* p0, uint p1);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dwl(boost.archive.detail.basic_oarchive* p0);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dwm(boost.archive.detail.basic_oarchive* p0);
	/// <summary>
	/// Must be called by the thread that entered, once per Enter. Leaving a section not held leaves
	/// it in an undefined state.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void LeaveCriticalSection(boost.detail.critical_section* p0);
	/// <summary>
	/// Blocks until the section is free. The same thread may enter again, but every Enter needs its
	/// own Leave.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void EnterCriticalSection(boost.detail.critical_section* p0);
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe boost.system.error_category* dwn();
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe boost.system.error_category* dwo();
	/// <summary>
	/// The reverse of MultiByteToWideChar. With p5 zero it returns the bytes needed. With p3 -1 the
	/// terminator is counted, so L"abc" needs 4 bytes. For the UTF-8 code page, p6 and p7 must be
	/// null or the call fails. Zero means failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);
	/// <summary>
	/// Registers a caught native C++ exception in the storage from __CxxQueryExceptionSize so it
	/// stays alive while the managed handler runs. Each successful call needs exactly one matching
	/// __CxxUnregisterExceptionObject on the same storage, including when the handler itself
	/// throws.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);
	/// <summary>
	/// Counts bytes up to the first zero byte, not including it, so "abc" gives 3. p0 must point to
	/// a terminated buffer and must not be null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe uint strlen(sbyte* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void* dwp(uint p0);
	/// <summary>
	/// Copies pending data without removing it from the pipe and returns at once, even when nothing
	/// is queued. p1 may be null with p2 zero to query counts only. p4 receives the total bytes
	/// available and p5 the bytes left in the current message. A zero return means failure,
	/// commonly a broken pipe.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int PeekNamedPipe(void* p0, void* p1, uint p2, uint* p3, uint* p4, uint* p5);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern bool dwq(type_info* p0, type_info* p1);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern bool dwr();
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.exception* dsg(std.exception* p0, sbyte** p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.exception* dsg(std.exception* p0);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* dws(std.exception* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.ax* dwt(std.ax* p0, std.al* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.bad_cast* dwu(std.bad_cast* p0, std.bad_cast* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe std.bad_cast* dwu(std.bad_cast* p0, sbyte* p1);
	[DllImport("", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void dwv(std.bad_cast* p0);
	/// <summary>
	/// p1 is the destination capacity and p3 the bytes to copy. The regions may overlap. Returns
	/// zero on success. When p3 exceeds p1 or a pointer is null, it reports an error instead of
	/// copying.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);
	/// <summary>
	/// Copies p2 bytes from p1 to p0 and returns p0. Overlapping regions give undefined results,
	/// which is what memmove_s is for. No bounds are checked.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);
}

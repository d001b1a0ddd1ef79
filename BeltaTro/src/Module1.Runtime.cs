/*
 * Supports the runtime of a mixed native and managed module. It answers queries about startup and
 * load state, runs the load, failure-cleanup and exit sequences, and keeps a reference-counted
 * monitor lock and the at-exit function tables. It also supplies raw-memory constructors, copy
 * constructors, accessors and destructors for native C++ types. Native objects are pointers whose
 * fields are read and written at fixed byte offsets with 32-bit stores, so field offsets here
 * assume 4-byte pointers. Loading is framed by _cexit_new, which allocates a GC handle inside the
 * object, and _cexit_delete, which frees it; in between, each load step stores its failure message
 * in that handle before doing its work.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Returns true for any __native_dllmain_reason other than uint.MaxValue, so 0, 1 or any other
    /// recorded value gives true; the U1 marshalling hands native callers a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __native_startup_lock()
    {
        int num;
        if (__native_dllmain_reason == uint.MaxValue)
            num = 0;
        else
            num = 1;
        return (byte)num != 0;
    }

    /// <summary>
    /// True only when __native_dllmain_reason is exactly 1; the uint.MaxValue sentinel and 0 both
    /// give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __native_startup_state_is_initializing()
    {
        return (byte)(__native_dllmain_reason == 1u ? 1 : 0) != 0;
    }

    /// <summary>
    /// True only when __native_dllmain_reason is exactly 0; together with the check above, any
    /// other value except the sentinel counts as neither initializing nor uninitialized.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __native_startup_state_is_uninitialized()
    {
        return (byte)(__native_dllmain_reason == 0u ? 1 : 0) != 0;
    }

    /// <summary>
    /// Same sentinel test as __native_startup_lock, applied to __native_vcclrit_reason instead.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __native_vcclrit_lock()
    {
        int num;
        if (__native_vcclrit_reason == uint.MaxValue)
            num = 0;
        else
            num = 1;
        return (byte)num != 0;
    }

    /// <summary>
    /// Returns true in three cases, tested in order: no dllmain reason is recorded, a vcclrit
    /// reason is recorded, or the dllmain reason is neither 1 nor 0. Example: dllmain reason 1 with
    /// vcclrit at the sentinel passes both early exits, so num3 becomes 0 and the result is false.
    /// With dllmain reason 2 under the same conditions, num3 becomes 1 and the result is true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vcclrit_module_is_unlocked()
    {
        int num;
        if (__native_dllmain_reason == uint.MaxValue)
            num = 0;
        else
            num = 1;
        if ((byte)num == 0)
            return true;
        int num2;
        if (__native_vcclrit_reason == uint.MaxValue)
            num2 = 0;
        else
            num2 = 1;
        if ((byte)num2 != 0)
            return true;
        int num3;
        if ((byte)(__native_dllmain_reason == 1u ? 1 : 0) == 0 && (byte)(__native_dllmain_reason == 0u ? 1 : 0) == 0)
            num3 = 1;
        else
            num3 = 0;
        return (byte)num3 != 0;
    }

    /// <summary>
    /// Ignores cookie and returns 0 for any input.
    /// </summary>
    internal static unsafe int __scrt_is_nonwritable_in_current_image(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so the __uninitialized startup-state test applies only to
    /// the bjk branch. The bjj branch needs just bjj() true and pu false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool _is_exe()
    {
        int num;
        if (bjj() && !pu || bjk() && !pw && __native_startup_state == __enative_startup_state.__uninitialized)
            num = 1;
        else
            num = 0;
        return (byte)num != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool _is_exe_and_lock_held()
    {
        return pv;
    }

    /// <summary>
    /// The _reset_ helpers below each put one shared field back to its initial value: counters to
    /// 0, the flag to false, and the progress states to Uninitialized.
    /// </summary>
    internal static void _reset_proc_format_s()
    {
        // While pm is 0, _exit_container_from_appdomain skips all of its exit work.
        pm = 0;
    }

    internal static void _reset_proc_exit_s()
    {
        // Clearing pb lets the next Interlocked.Exchange(ref pb, 1) in
        // _exit_container_from_appdomain see 0, so its exit path can run once more.
        pb = 0;
    }

    internal static void _reset_app_appdomain_s()
    {
        ph = false;
    }

    internal static void _reset_onexit_process_state_s()
    {
        pp = h.Progress.State.Uninitialized;
    }

    internal static void _reset_onexit_container_state_s()
    {
        pk = h.Progress.State.Uninitialized;
    }

    internal static void _reset_onexit_appdomain_state_s()
    {
        ps = h.Progress.State.Uninitialized;
    }

    internal static void _reset_crt_init_returns_s()
    {
        pe = h.Progress.State.Uninitialized;
    }

    /// <summary>
    /// Stores this step's failure message in the object's GC handle before calling bjn. On failure,
    /// the catch blocks in _cexit_new_t2 read whatever message was last stored back with
    /// _gcroot_get.
    /// </summary>
    internal static unsafe void _cexit_new_t1(h.LanguageSupport* _this)
    {
        _gcroot_set((k*)_this, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        bjn();
    }

    /// <summary>
    /// Follows the same pattern: the message is updated first, then _exit_container_from_appdomain
    /// is wrapped in an EventHandler and passed to drx.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void _cexit_dllmain(h.LanguageSupport* _this)
    {
        _gcroot_set((k*)_this, "The C++ module failed to load during registration for the unload events.\n");
        drx(new EventHandler(_exit_container_from_appdomain));
    }

    /// <summary>
    /// Runs _app_exit_callback directly, without the pm guard, the once-only exchange or the py
    /// decrement used by _exit_container_from_appdomain.
    /// </summary>
    internal static void _exit_container_from_appdomain_t1()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and clears pu. Only when qg is set does it call _cexit, return
    /// __native_startup_state to __uninitialized and clear qg. pw is cleared on both paths, the
    /// cookie is ignored, and the result is always 0.
    /// </summary>
    internal static unsafe int _exit_container_from_process_t1(void* cookie)
    {
        _exit_callback();
        pu = false;
        if (qg)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            qg = false;
        }
        pw = false;
        return 0;
    }

    /// <summary>
    /// Acts only while pm is nonzero. Interlocked.Exchange lets just the first caller through until
    /// _reset_proc_exit_s clears pb, even when the handler is raised on several threads. With py at
    /// 1, the decrement reaches 0, so the callback runs and then bke; with py at 2, only the
    /// callback runs.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void _exit_container_from_appdomain(object source, EventArgs arguments)
    {
        if (pm != 0 && Interlocked.Exchange(ref pb, 1) == 0)
        {
            // The decrement result is captured before the callback, so the choice to call bke does
            // not depend on anything the callback does to py.
            bool v3 = Interlocked.Decrement(ref py) == 0;
            _app_exit_callback();
            if ((byte)(v3 ? 1 : 0) != 0)
                bke();
        }
    }

    /// <summary>
    /// Undoes the py increment made in _cexit_new_t2, runs the app exit callback, and calls bke
    /// when the count reaches 0. An exception thrown by this cleanup goes to drw along with
    /// innerException, the original load failure. The untyped catch passes null in place of a
    /// cleanup exception object.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void _cleanup_on_failed_load(h.LanguageSupport* _this, Exception innerException)
    {
        try
        {
            bool v4 = (byte)(Interlocked.Decrement(ref py) == 0 ? 1 : 0) != 0;
            _exit_container_from_appdomain_t1();
            if (v4)
                bke();
        }
        catch (Exception v3)
        {
            drw(innerException, v3);
        }
        catch
        {
            drw(innerException, null);
        }
    }

    /// <summary>
    /// The increment sits in the finally of an empty try, and finally blocks are not interrupted by
    /// a thread abort, so raising py and setting v5 happen together. v5 then tells each catch block
    /// whether the increment must be undone through _cleanup_on_failed_load. After that cleanup,
    /// dru receives the last stored message and the exception, or null.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void _cexit_new_t2(h.LanguageSupport* _this)
    {
        bool v5 = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Set before the increment, so any failure from here on reports this message.
            _gcroot_set((k*)_this, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref py);
                v5 = true;
            }

            // bkb runs only after the count is raised, so a throw from it reaches the catch blocks
            // with v5 true and the increment is rolled back.
            bkb(_this);
        }
        catch (Exception v4)
        {
            if (v5)
                _cleanup_on_failed_load(_this, v4);

            dru(_gcroot_get((k*)_this), v4);
        }
        catch
        {
            if (v5)
                _cleanup_on_failed_load(_this, null);

            dru(_gcroot_get((k*)_this), null);
        }
    }

    /// <summary>
    /// Allocates the empty GC handle that _gcroot_set later fills and returns the same pointer.
    /// _cexit_delete must be called to free the handle.
    /// </summary>
    internal static unsafe h.LanguageSupport* _cexit_new(h.LanguageSupport* _this)
    {
        _gcroot_alloc((k*)_this);
        return _this;
    }

    internal static unsafe void _cexit_delete(h.LanguageSupport* _this)
    {
        _gcroot_free((k*)_this);
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its value as a 32-bit int in the
    /// first four bytes of the object; the three helpers below rebuild the handle from those bytes.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe k* _gcroot_alloc(k* _this)
    {
        IntPtr v1 = (nint)GCHandle.Alloc(null);
        *(int*)_this = (int)v1;
        return _this;
    }

    /// <summary>
    /// Frees the handle and zeroes the four bytes, so the slot no longer holds the freed handle
    /// value.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void _gcroot_free(k* _this)
    {
        IntPtr v1 = new IntPtr(*(int*)_this);
        GCHandle v2 = (GCHandle)v1;
        v2.Free();
        *(int*)_this = 0;
    }

    /// <summary>
    /// Replaces the handle's target with the string, which keeps the string reachable even though
    /// its holder lives in unmanaged memory.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe k* _gcroot_set(k* _this, string t)
    {
        IntPtr v1 = new IntPtr(*(int*)_this);
        GCHandle v2 = (GCHandle)v1;
        v2.Target = t;
        return _this;
    }

    /// <summary>
    /// Only _gcroot_set assigns a target here, and it always stores a string, so the cast holds.
    /// Before any message is set, the result is null.
    /// </summary>
    internal static unsafe string _gcroot_get(k* _this)
    {
        IntPtr v1 = new IntPtr(*(int*)_this);
        GCHandle v2 = (GCHandle)v1;
        return (string)v2.Target;
    }

    /// <summary>
    /// Copy-constructor form that copies nothing and returns _this unchanged.
    /// </summary>
    [SpecialName]
    internal static unsafe std._Container_base_aux* _Container_base_aux(std._Container_base_aux* _this, std._Container_base_aux* __unnamed001)
    {
        return _this;
    }

    /// <summary>
    /// Returns the character pointer that dsc yields for the string object at byte offset 12 inside
    /// the exception; runtime_error_what reads the same offset.
    /// </summary>
    internal static unsafe sbyte* logic_error_what(std.logic_error* _this)
    {
        sbyte* v1 = dsc((std.al*)((nint)_this + 12));
        return v1;
    }

    internal static unsafe sbyte* runtime_error_what(std.runtime_error* _this)
    {
        sbyte* v1 = dsc((std.al*)((nint)_this + 12));
        return v1;
    }

    /// <summary>
    /// Passes pf to _atexit_m_appdomain and aborts the process when that call returns nonzero.
    /// </summary>
    internal static unsafe void _AtModuleExit_m(delegate*<void> pf)
    {
        if (_atexit_m_appdomain(pf) != 0)
            abort();
    }

    /// <summary>
    /// Fills a two-field node: the next-node pointer at offset 0 and the facet pointer at offset 4.
    /// </summary>
    internal static unsafe std._Fac_node* _Fac_node(std._Fac_node* _this, std._Fac_node* _Nextarg, std.locale.facet* _Facptrarg)
    {
        *(int*)_this = (int)_Nextarg;
        *(int*)((nint)_this + 4) = (int)_Facptrarg;
        return _this;
    }

    /// <summary>
    /// Frees the facet list headed by sc node by node. An empty list skips the loop. dse(0) runs
    /// inside the finally of an empty try so that it and setting v5 cannot be split by a thread
    /// abort, and the outer finally calls dsf(0) only if dse ran.
    /// </summary>
    internal static unsafe void _Fac_tidy_m()
    {
        std._Fac_node* v1;
        int v3;
        bool v5 = false;
        v3 = 0;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                dse(v3);
                v5 = true;
            }

            while (sc != null)
            {
                v1 = sc;
                // Reads the next pointer from the node's first four bytes before the node is
                // deleted, so the walk never reads freed memory.
                sc = (std._Fac_node*)*(int*)sc;
                _Fac_node_delete(v1, 1U);
            }
        }
        finally
        {
            if (v5)
                dsf(v3);
        }
    }

    /// <summary>
    /// Calls blg on the node, then frees its memory only when bit 0 of _Flags is set; _Fac_tidy_m
    /// passes 1. The same pointer is returned either way.
    /// </summary>
    internal static unsafe void* _Fac_node_delete(std._Fac_node* _this, uint _Flags)
    {
        blg(_this);
        if ((_Flags & 1U) != 0U)
            delete(_this);
        return _this;
    }

    /// <summary>
    /// Pushes the facet onto the front of the list headed by sc. Whenever it finds sc null, it
    /// first registers _Fac_tidy_m to run at module exit, so the list is freed then.
    /// </summary>
    internal static unsafe void _Facet_Register_Unlocked(std.locale.facet* _Facptr)
    {
        if (sc == null)
            _AtModuleExit_m(&_Fac_tidy_m);
        std._Fac_node* v1 = (std._Fac_node*)@new(8U);
        bool v2 = false;
        std._Fac_node* v4;
        try
        {
            if (v1 != null)
            {
                *(int*)v1 = (int)sc;
                *(int*)((nint)v1 + 4) = (int)_Facptr;
                v4 = v1;
            }
            else
                v4 = null;

            // v2 is set only after the node is filled, so the finally deletes the node only when
            // filling it threw.
            v2 = true;
        }
        finally
        {
            if (!v2)
                delete(v1);
        }

        // The head changes only after the node is complete, so sc never points at a partly filled
        // node.
        sc = v4;
    }

    /// <summary>
    /// Copy-constructor form that returns _this without copying A.
    /// </summary>
    [SpecialName]
    internal static unsafe std.bh* _Separator(std.bh* _this, std.bh* A)
    {
        return _this;
    }

    /// <summary>
    /// Returns a boxed GCHandle rebuilt from tt when tt is non-null, otherwise null.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ValueType _lock_handle()
    {
        if (tt != null)
        {
            IntPtr v1 = new IntPtr(tt);
            return (ValueType)GCHandle.FromIntPtr(v1);
        }

        return null;
    }

    /// <summary>
    /// Clears tt before passing the new lock object to blo.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void _lock_set_object(object value)
    {
        tt = null;
        blo(value);
    }

    /// <summary>
    /// True whenever blp returns a non-null object.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool _lock_is_initialized()
    {
        int num;
        if (blp() == null)
            num = 0;
        else
            num = 1;
        return (byte)num != 0;
    }

    /// <summary>
    /// On first use, when blp yields no object, it installs a fresh object the same way
    /// _lock_set_object does and resets tu to 0; it then adds one reference. Example: starting
    /// uninitialized, one call leaves tu at 1, and a second call finds the object and raises tu to
    /// 2.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void _lock_add_ref()
    {
        if (!_lock_is_initialized())
        {
            object value = new object();
            tt = null;
            blo(value);
            tu = 0;
        }

        tu = tu + 1;
    }

    /// <summary>
    /// Drops one reference and calls blq only when tu reaches exactly 0.
    /// </summary>
    [DebuggerStepThrough]
    internal static void _lock_release()
    {
        tu = tu - 1;
        if (tu == 0)
            blq();
    }

    /// <summary>
    /// Monitor.Enter throws on a null object, so this requires an initialized lock, unlike
    /// _lock_try_enter.
    /// </summary>
    [DebuggerStepThrough]
    internal static void _lock_enter()
    {
        Monitor.Enter(blp());
    }

    [DebuggerStepThrough]
    internal static void _lock_exit()
    {
        Monitor.Exit(blp());
    }

    /// <summary>
    /// Does not give up on contention: with a lock object present it blocks in Monitor.Enter and
    /// returns true. It returns false only when no lock object exists.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool _lock_try_enter()
    {
        bool v1 = false;
        if (_lock_is_initialized())
        {
            Monitor.Enter(blp());
            v1 = true;
        }

        return v1;
    }

    /// <summary>
    /// Returns false without touching the monitor when no lock object exists; otherwise it exits
    /// the monitor and returns true.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool _lock_try_exit()
    {
        bool v1 = false;
        if (_lock_is_initialized())
        {
            Monitor.Exit(blp());
            v1 = true;
        }

        return v1;
    }

    /// <summary>
    /// Adds a lock reference and reports whether a lock object now exists.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool _lock_initialize()
    {
        _lock_add_ref();
        return _lock_is_initialized();
    }

    /// <summary>
    /// Performs the same decrement-and-release as _lock_release.
    /// </summary>
    [DebuggerStepThrough]
    internal static void _lock_terminate()
    {
        tu = tu - 1;
        if (tu == 0)
            blq();
    }

    /// <summary>
    /// Takes a lock reference, then allocates 128 bytes of unmanaged memory. The start pointer is
    /// stored in tr in the encoded form returned by _encode_pointer, ts is set equal to tr, and tq
    /// is set to 32. Returns 1 on this path and 0 when the lock could not be initialized.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool v3 = true;
        int v2 = 0;
        if (_lock_initialize() == v3)
        {
            IntPtr v1 = Marshal.AllocHGlobal(128);
            tr = (delegate*<void>*)_encode_pointer(v1.ToPointer());
            ts = tr;
            tq = 32U;
            v2 = 1;
        }

        return v2;
    }

    /// <summary>
    /// Sets up the appdomain table the same way; 32 slots of 4 bytes fill the 128 bytes. It returns
    /// 1 even when _lock_initialize fails, leaving the table fields untouched.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool v1 = true;
        if (_lock_initialize() == v1)
        {
            IntPtr v2 = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(v2.ToPointer());
            // End equal to begin marks a table with no entries yet.
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32U;
        }

        return 1;
    }

    /// <summary>
    /// Returns the handle of the module that defines h.ThisModule.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle _this_module_handle()
    {
        return typeof(h.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the incoming pointer value as a metadata method token. The value is cast to int,
    /// resolved against this module into a RuntimeMethodHandle, and the method's native entry point
    /// is returned as a function pointer.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> _resolve_method_pointer(delegate*<void*> methodToken)
    {
        IntPtr v3;
        RuntimeMethodHandle v1;
        ModuleHandle v2 = _this_module_handle();
        v1 = v2.ResolveMethodHandle((int)methodToken);
        v3 = v1.GetFunctionPointer();
        return (delegate*<void*>)v3.ToPointer();
    }

    /// <summary>
    /// Placement form: ignores the size and returns _Where unchanged. The matching delete below
    /// does nothing.
    /// </summary>
    internal static unsafe void* @new(uint __unnamed000, void* _Where)
    {
        void* v1 = _Where;
        return v1;
    }

    internal static unsafe void delete(void* __unnamed000, void* __unnamed001)
    {
    }

    /// <summary>
    /// Stores the container pointer at offset 0; _Getcont reads that same slot back.
    /// </summary>
    internal static unsafe std._Aux_cont* _Aux_cont(std._Aux_cont* _this, std._Container_base_aux* _Pcont)
    {
        *(int*)_this = (int)_Pcont;
        return _this;
    }

    internal static unsafe std._Container_base_aux* _Getcont(std._Aux_cont* _this)
    {
        std._Container_base_aux* v1 = (std._Container_base_aux*)*(int*)_this;
        return v1;
    }

    internal static unsafe std._Container_base_aux* _Container_base_aux(std._Container_base_aux* _this)
    {
        return _this;
    }

    internal static unsafe void _Container_base_aux_dtor(std._Container_base_aux* __unnamed000)
    {
    }

    /// <summary>
    /// Clears the container slot; _Has_container tests that slot for nonzero.
    /// </summary>
    internal static unsafe std._Iterator_base_aux* _Iterator_base_aux(std._Iterator_base_aux* _this)
    {
        *(int*)_this = 0;
        return _this;
    }

    /// <summary>
    /// Copies the four-byte value stored at the start of _Pcont into the iterator, not the address
    /// _Pcont itself.
    /// </summary>
    internal static unsafe void _Adopt(std._Iterator_base_aux* _this, std._Container_base_aux* _Pcont)
    {
        *(int*)_this = *(int*)_Pcont;
    }

    /// <summary>
    /// Equal when both iterators hold the same stored value, so two iterators without a container
    /// (both 0) compare equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool _Iterator_base_aux_equal(std._Iterator_base_aux* _this, std._Iterator_base_aux* _Other)
    {
        int num;
        if (*(int*)_this == *(int*)_Other)
            num = 1;
        else
            num = 0;
        bool v1 = num != 0;
        return v1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool _Has_container(std._Iterator_base_aux* _this)
    {
        int num;
        if (*(int*)_this != 0)
            num = 1;
        else
            num = 0;
        bool v1 = num != 0;
        return v1;
    }

    /// <summary>
    /// Same layout and rules as _Iterator_base_aux: 0 means no container.
    /// </summary>
    internal static unsafe std._Iterator_base_secure* _Iterator_base_secure(std._Iterator_base_secure* _this)
    {
        *(int*)_this = 0;
        return _this;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool _Iterator_base_secure_equal(std._Iterator_base_secure* _this, std._Iterator_base_secure* _Other)
    {
        int num;
        if (*(int*)_this == *(int*)_Other)
            num = 1;
        else
            num = 0;
        bool v1 = num != 0;
        return v1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool _Has_container(std._Iterator_base_secure* _this)
    {
        int num;
        if (*(int*)_this != 0)
            num = 1;
        else
            num = 0;
        bool v1 = num != 0;
        return v1;
    }

    /// <summary>
    /// Forwards to _Facet_Register_Unlocked and takes no lock of its own.
    /// </summary>
    internal static unsafe void _Facet_Register(std.locale.facet* _this)
    {
        _Facet_Register_Unlocked(_this);
    }

    /// <summary>
    /// Stores the value in the first four bytes; version_type_value returns a pointer to that
    /// storage, so writes through it change the object.
    /// </summary>
    internal static unsafe boost.serialization.version_type* version_type(boost.serialization.version_type* _this, uint t_)
    {
        *(int*)_this = (int)t_;
        return _this;
    }

    [SpecialName]
    internal static unsafe boost.serialization.version_type* version_type(boost.serialization.version_type* _this, boost.serialization.version_type* t_)
    {
        *(int*)_this = *(int*)t_;
        return _this;
    }

    internal static unsafe uint* version_type_value(boost.serialization.version_type* _this)
    {
        uint* v1 = (uint*)_this;
        return v1;
    }

    internal static unsafe boost.serialization.collection_size_type* collection_size_type(boost.serialization.collection_size_type* _this)
    {
        *(int*)_this = 0;
        return _this;
    }

    internal static unsafe boost.serialization.collection_size_type* collection_size_type(boost.serialization.collection_size_type* _this, uint* t_)
    {
        *(int*)_this = *(int*)t_;
        return _this;
    }

    [SpecialName]
    internal static unsafe boost.serialization.collection_size_type* collection_size_type(boost.serialization.collection_size_type* _this, boost.serialization.collection_size_type* t_)
    {
        *(int*)_this = *(int*)t_;
        return _this;
    }

    /// <summary>
    /// Copies the four-byte value and returns _this, which allows chained assignment.
    /// </summary>
    internal static unsafe boost.serialization.collection_size_type* collection_size_type_assign(boost.serialization.collection_size_type* _this, boost.serialization.collection_size_type* rhs)
    {
        *(int*)_this = *(int*)rhs;
        boost.serialization.collection_size_type* v1 = _this;
        return v1;
    }

    /// <summary>
    /// Returns a pointer into the object itself, not a copy of the count.
    /// </summary>
    internal static unsafe uint* collection_size_type_value(boost.serialization.collection_size_type* _this)
    {
        uint* v1 = (uint*)_this;
        return v1;
    }

    internal static unsafe boost.serialization.item_version_type* item_version_type(boost.serialization.item_version_type* _this, uint t_)
    {
        *(int*)_this = (int)t_;
        return _this;
    }

    [SpecialName]
    internal static unsafe boost.serialization.item_version_type* item_version_type(boost.serialization.item_version_type* _this, boost.serialization.item_version_type* t_)
    {
        *(int*)_this = *(int*)t_;
        return _this;
    }

    internal static unsafe boost.serialization.item_version_type* item_version_type_assign(boost.serialization.item_version_type* _this, boost.serialization.item_version_type* rhs)
    {
        *(int*)_this = *(int*)rhs;
        boost.serialization.item_version_type* v1 = _this;
        return v1;
    }

    internal static unsafe uint* item_version_type_value(boost.serialization.item_version_type* _this)
    {
        uint* v1 = (uint*)_this;
        return v1;
    }

    /// <summary>
    /// Keeps only the low 16 bits of *t_: 65537 (0x10001) is stored as 1.
    /// </summary>
    internal static unsafe boost.archive.library_version_type* library_version_type(boost.archive.library_version_type* _this, uint* t_)
    {
        *(short*)_this = (short)*(int*)t_;
        return _this;
    }

    [SpecialName]
    internal static unsafe boost.archive.library_version_type* library_version_type(boost.archive.library_version_type* _this, boost.archive.library_version_type* t_)
    {
        *(ushort*)_this = *(ushort*)t_;
        return _this;
    }

    /// <summary>
    /// Compares as unsigned 16-bit values, so a stored 0xFFFF counts as 65535, the largest possible
    /// value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool library_version_type_less(boost.archive.library_version_type* _this, boost.archive.library_version_type* rhs)
    {
        int num;
        if (*(ushort*)_this < *(ushort*)rhs)
            num = 1;
        else
            num = 0;
        bool v1 = num != 0;
        return v1;
    }

    internal static unsafe boost.archive.version_type* version_type(boost.archive.version_type* _this, uint* t_)
    {
        *(int*)_this = *(int*)t_;
        return _this;
    }

    [SpecialName]
    internal static unsafe boost.archive.version_type* version_type(boost.archive.version_type* _this, boost.archive.version_type* t_)
    {
        *(int*)_this = *(int*)t_;
        return _this;
    }

    internal static unsafe boost.archive.version_type* version_type_assign(boost.archive.version_type* _this, boost.archive.version_type* rhs)
    {
        *(int*)_this = *(int*)rhs;
        boost.archive.version_type* v1 = _this;
        return v1;
    }

    /// <summary>
    /// Keeps only the low 16 bits as a signed short: -1 stays -1, and 40000 becomes -25536.
    /// </summary>
    internal static unsafe boost.archive.class_id_type* class_id_type(boost.archive.class_id_type* _this, int t_)
    {
        *(short*)_this = (short)t_;
        return _this;
    }

    [SpecialName]
    internal static unsafe boost.archive.class_id_type* class_id_type(boost.archive.class_id_type* _this, boost.archive.class_id_type* t_)
    {
        *(short*)_this = *(short*)t_;
        return _this;
    }

    internal static unsafe boost.archive.class_id_type* class_id_type_assign(boost.archive.class_id_type* _this, boost.archive.class_id_type* rhs)
    {
        *(short*)_this = *(short*)rhs;
        boost.archive.class_id_type* v1 = _this;
        return v1;
    }

    [SpecialName]
    internal static unsafe boost.archive.object_id_type* object_id_type(boost.archive.object_id_type* _this, boost.archive.object_id_type* t_)
    {
        *(int*)_this = *(int*)t_;
        return _this;
    }

    /// <summary>
    /// Copies only the first byte.
    /// </summary>
    [SpecialName]
    internal static unsafe boost.archive.tracking_type* tracking_type(boost.archive.tracking_type* _this, boost.archive.tracking_type* t_)
    {
        *(byte*)_this = *(byte*)t_;
        return _this;
    }

    /// <summary>
    /// Returns a pointer to the first field, which holds the name's char pointer.
    /// </summary>
    internal static unsafe sbyte** class_name_type_value(boost.archive.class_name_type* _this)
    {
        sbyte** v1 = (sbyte**)_this;
        return v1;
    }

    internal static unsafe void exception_dtor(std.exception* __unnamed000)
    {
    }

    /// <summary>
    /// Calls MultiByteToWideChar with code page 3 (the thread's ANSI code page in the Win32 API), a
    /// null destination and size 0 to get the needed length, then adds one for a terminator.
    /// Example: 5 input bytes that convert to 5 UTF-16 units return 6, and empty input returns 0 +
    /// 1 = 1. A count above int.MaxValue throws ArgumentOutOfRangeException, and a zero result for
    /// non-empty input throws ArgumentException.
    /// </summary>
    internal static unsafe uint _wide_char_count(sbyte* _str, uint _count)
    {
        uint v1 = 0U;
        if (_count > 2147483647U)
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        v1 = (uint)MultiByteToWideChar(3U, 0U, _str, (int)_count, null, 0);
        if (v1 == 0U && _count != 0U)
            throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
        v1 = v1 + 1U;
        uint v2 = v1;
        return v2;
    }

    /// <summary>
    /// Converts into _dest, which holds _size units, and writes a zero terminator after the last
    /// converted unit. The result must be below _size so the terminator fits: with _size 6 and 5
    /// units written, the zero lands at index 5. A result of 0 is accepted only when _size is 1,
    /// the size _wide_char_count returns for empty input.
    /// </summary>
    internal static unsafe void _multi_byte_to_wide_char(char* _dest, uint _size, sbyte* _src, uint _count)
    {
        if (_size > 2147483647U || _count > 2147483647U)
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        uint v1 = (uint)MultiByteToWideChar(3U, 0U, _src, (int)_count, _dest, (int)_size);
        if (v1 >= _size || v1 == 0U && _size != 1U)
            throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
        *(short*)((nint)_dest + (int)(v1 * 2U)) = 0;
    }

    /// <summary>
    /// Builds the string from exactly _count chars, so embedded zeros are kept and no terminator is
    /// required.
    /// </summary>
    internal static unsafe string _wide_chars_to_string(char* _src, uint _count)
    {
        if (_count > 2147483647U)
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        string v1 = new string(_src, 0, (int)_count);
        return v1;
    }

    /// <summary>
    /// Yields null for a null char pointer; otherwise it passes the pointer and its strlen length
    /// to bns.
    /// </summary>
    internal static unsafe string _char_pointer_to_string(sbyte** _from_object)
    {
        string v1;
        if (*(int*)_from_object == 0)
            v1 = null;
        else
            v1 = bns((sbyte*)*(int*)_from_object, strlen((sbyte*)*(int*)_from_object));
        return v1;
    }

    /// <summary>
    /// Passes the data pointer from dsc and the length from dti to bns.
    /// </summary>
    internal static unsafe string _narrow_string_to_string(std.al* _from_obj)
    {
        string v1 = bns(dsc(_from_obj), dti(_from_obj));
        return v1;
    }

    /// <summary>
    /// Goes through _wide_chars_to_string, so a length above int.MaxValue throws.
    /// </summary>
    internal static unsafe string _wide_string_to_string(std.ek* _from_obj)
    {
        string v1 = _wide_chars_to_string(dtn(_from_obj), dto(_from_obj));
        return v1;
    }

    /// <summary>
    /// Runs the base destructor chain, which ends in dwl on the basic_oarchive at the same address.
    /// </summary>
    internal static unsafe void oarchive_dtor(boost.archive.em* _this)
    {
        oarchive_base_dtor((boost.archive.detail.en*)_this);
    }

    internal static unsafe void oarchive_base_dtor(boost.archive.detail.en* _this)
    {
        dwl((boost.archive.detail.basic_oarchive*)_this);
    }

    /// <summary>
    /// Calls bok with the stored counter only when it is nonzero; an empty count does nothing.
    /// </summary>
    internal static unsafe void shared_count_dtor(boost.detail.shared_count* _this)
    {
        if (*(int*)_this != 0)
            bok(*(int*)_this);
    }

    /// <summary>
    /// Copies r's counter pointer and calls boj on it when nonzero, so the copy shares r's counter
    /// object.
    /// </summary>
    [SpecialName]
    internal static unsafe boost.detail.shared_count* shared_count(boost.detail.shared_count* _this, boost.detail.shared_count* r)
    {
        *(int*)_this = *(int*)r;
        if (*(int*)_this != 0)
            boj(*(int*)_this);
        return _this;
    }

    /// <summary>
    /// Follows the same copy pattern as shared_count, calling bol.
    /// </summary>
    [SpecialName]
    internal static unsafe boost.detail.weak_count* weak_count(boost.detail.weak_count* _this, boost.detail.weak_count* r)
    {
        *(int*)_this = *(int*)r;
        if (*(int*)_this != 0)
            bol(*(int*)_this);
        return _this;
    }

    internal static unsafe void bad_weak_ptr_dtor(boost.bad_weak_ptr* _this)
    {
        dsh((std.exception*)_this);
    }

    internal static void boost_checked_deleter(boost.detail.sp_any_pointer __unnamed000, boost.detail.sp_any_pointer __unnamed001, boost.detail.sp_any_pointer __unnamed002)
    {
    }

    /// <summary>
    /// Stores the mutex address and enters a critical section at that address, treating the
    /// lightweight_mutex as a CRITICAL_SECTION. scoped_lock_dtor must run on the same object to
    /// leave it.
    /// </summary>
    internal static unsafe boost.detail.lightweight_mutex.scoped_lock* scoped_lock(boost.detail.lightweight_mutex.scoped_lock* _this, boost.detail.lightweight_mutex* m)
    {
        *(int*)_this = (int)m;
        EnterCriticalSection(*(CRITICAL_SECTION**)_this);
        return _this;
    }

    internal static unsafe void scoped_lock_dtor(boost.detail.lightweight_mutex.scoped_lock* _this)
    {
        LeaveCriticalSection(*(CRITICAL_SECTION**)_this);
    }

    internal static unsafe void bad_weak_ptr_dtor(boost_132.bad_weak_ptr* _this)
    {
        dsh((std.exception*)_this);
    }

    /// <summary>
    /// Follows the boost.detail copy pattern, calling box on a nonzero counter.
    /// </summary>
    [SpecialName]
    internal static unsafe boost_132.detail.shared_count* shared_count(boost_132.detail.shared_count* _this, boost_132.detail.shared_count* r)
    {
        *(int*)_this = *(int*)r;
        if (*(int*)_this != 0)
            box(*(int*)_this);
        return _this;
    }

    /// <summary>
    /// Calls boy on a nonzero counter after copying it.
    /// </summary>
    [SpecialName]
    internal static unsafe boost_132.detail.weak_count* weak_count(boost_132.detail.weak_count* _this, boost_132.detail.weak_count* r)
    {
        *(int*)_this = *(int*)r;
        if (*(int*)_this != 0)
            boy(*(int*)_this);
        return _this;
    }

    /// <summary>
    /// Runs the base destructor chain, which ends in dwh on the basic_iarchive at the same address.
    /// </summary>
    internal static unsafe void iarchive_dtor(boost.archive.es* _this)
    {
        iarchive_base_dtor((boost.archive.detail.et*)_this);
    }

    internal static unsafe void iarchive_base_dtor(boost.archive.detail.et* _this)
    {
        dwh((boost.archive.detail.basic_iarchive*)_this);
    }

    /// <summary>
    /// Works on the member at byte offset 4; OutputBufferStream_buffer reads from the same member.
    /// </summary>
    internal static unsafe void OutputBufferStream_release(MacroRpc.OutputBufferStream* _this)
    {
        bsn((boost.interprocess.gd*)((nint)_this + 4));
    }

    internal static unsafe std.eu* OutputBufferStream_buffer(MacroRpc.OutputBufferStream* _this)
    {
        std.eu* v1 = bsm((boost.interprocess.gd*)((nint)_this + 4));
        return v1;
    }

    /// <summary>
    /// The virtual-base subobject sits at offset 96; bpm and then dty run on that same address. The
    /// input stream's subobject sits at offset 80.
    /// </summary>
    internal static unsafe void OutputBufferStream_vbase_dtor(MacroRpc.OutputBufferStream* _this)
    {
        bpm((MacroRpc.OutputBufferStream*)((nint)_this + 96));
        dty((std.ay*)((nint)_this + 96));
    }

    internal static unsafe void InputBufferStream_vbase_dtor(MacroRpc.InputBufferStream* _this)
    {
        bpq((MacroRpc.InputBufferStream*)((nint)_this + 80));
        dty((std.ay*)((nint)_this + 80));
    }

    internal static unsafe void MethodCallError_dtor(MacroRpc.NativeClient.MethodCallError* _this)
    {
        dsh((std.exception*)_this);
    }

    /// <summary>
    /// Treats the ManagedClient as a NativeClient at the same address.
    /// </summary>
    internal static unsafe void ManagedClient_call(MacroRpc.ManagedClient* _this, byte methodId)
    {
        bvw((MacroRpc.NativeClient*)_this, methodId);
    }

    /// <summary>
    /// Replaces managedMsg with a fresh RelayState. activeConnections comes from offset 0 through
    /// bwh, and bytesSent and bytesReceived come from the 64-bit values at offsets 24 and 32,
    /// reinterpreted as unsigned.
    /// </summary>
    internal static unsafe void ToManaged(BeltaTro.Native.RelayState* nativeMsg, ref BeltaTro.Managed.RelayState managedMsg)
    {
        managedMsg = new BeltaTro.Managed.RelayState();
        bwh((std.gz*)nativeMsg, ref managedMsg.activeConnections);
        bwb((ulong)(*(long*)((nint)nativeMsg + 24)), ref managedMsg.bytesSent);
        bwb((ulong)(*(long*)((nint)nativeMsg + 32)), ref managedMsg.bytesReceived);
    }

    /// <summary>
    /// Writes into the existing native object through bwi and allocates nothing.
    /// </summary>
    internal static unsafe void ToNative(BeltaTro.Managed.ConnectionLog managedMsg, BeltaTro.Native.ConnectionLog* nativeMsg)
    {
        bwi(managedMsg.connections, (std.ha*)nativeMsg);
    }

    internal static unsafe void ToManaged(BeltaTro.Native.ConnectionLog* nativeMsg, ref BeltaTro.Managed.ConnectionLog managedMsg)
    {
        managedMsg = new BeltaTro.Managed.ConnectionLog();
        bwj((std.ha*)nativeMsg, ref managedMsg.connections);
    }

    /// <summary>
    /// offset comes from byte 0 and count from byte 4, each read as a 32-bit value and
    /// reinterpreted as unsigned.
    /// </summary>
    internal static unsafe void ToManaged(BeltaTro.Native.Range* nativeMsg, ref BeltaTro.Managed.Range managedMsg)
    {
        managedMsg = new BeltaTro.Managed.Range();
        bvx((uint)(*(int*)nativeMsg), ref managedMsg.offset);
        bvx((uint)(*(int*)((nint)nativeMsg + 4)), ref managedMsg.count);
    }

    /// <summary>
    /// Runs the destructor, then frees the memory only when bit 0 of flags is set, returning the
    /// same pointer.
    /// </summary>
    internal static unsafe void* ManagedClient_delete(MacroRpc.ManagedClient* _this, uint flags)
    {
        ManagedClient_dtor(_this);
        if ((flags & 1U) != 0U)
            delete(_this);
        void* v1 = _this;
        return v1;
    }

    internal static unsafe void ManagedClient_dtor(MacroRpc.ManagedClient* _this)
    {
        bqb((MacroRpc.NativeClient*)_this);
    }

    /// <summary>
    /// These initializers assign results to statics; _1 and _2 both take their values from dwn.
    /// </summary>
    internal static unsafe void _dynamic_initializer_1()
    {
        vb = dwn();
    }

    internal static unsafe void _dynamic_initializer_2()
    {
        avp = dwn();
    }

    internal static unsafe void _dynamic_initializer_3()
    {
        yz = dwo();
    }

    /// <summary>
    /// Each format error destructor below ends in dsh on the std.exception base at the same
    /// address.
    /// </summary>
    internal static unsafe void format_error_dtor(boost.io.format_error* _this)
    {
        dsh((std.exception*)_this);
    }

    internal static unsafe void bad_format_string_dtor(boost.io.bad_format_string* _this)
    {
        format_error_dtor((boost.io.format_error*)_this);
    }

    internal static unsafe void too_few_args_dtor(boost.io.too_few_args* _this)
    {
        format_error_dtor((boost.io.format_error*)_this);
    }

    internal static unsafe void too_many_args_dtor(boost.io.too_many_args* _this)
    {
        format_error_dtor((boost.io.format_error*)_this);
    }

    internal static unsafe void Exception_dtor(BeltaTro.Exception* _this)
    {
        dsh((std.exception*)_this);
    }

    /// <summary>
    /// Chains through Exception_dtor to dsh, and SystemError_dtor chains through this.
    /// </summary>
    internal static unsafe void RuntimeError_dtor(BeltaTro.RuntimeError* _this)
    {
        Exception_dtor((BeltaTro.Exception*)_this);
    }

    internal static unsafe void SystemError_dtor(BeltaTro.SystemError* _this)
    {
        RuntimeError_dtor((BeltaTro.RuntimeError*)_this);
    }

    /// <summary>
    /// Constructs the pipe-name string in place at the start of Traits via dtl; Traits_dtor
    /// destroys it with dtm.
    /// </summary>
    internal static unsafe BeltaTro.PipeTransport.Traits* Traits(BeltaTro.PipeTransport.Traits* _this, std.ek* pipeName)
    {
        dtl((std.ek*)_this, pipeName);
        return _this;
    }

    internal static unsafe void Traits_dtor(BeltaTro.PipeTransport.Traits* _this)
    {
        dtm((std.ek*)_this);
    }

    /// <summary>
    /// Starts empty with a zero pointer; refcount_ptr_get reads that same slot.
    /// </summary>
    internal static unsafe boost.exception_detail.fe* refcount_ptr(boost.exception_detail.fe* _this)
    {
        *(int*)_this = 0;
        return _this;
    }

    internal static unsafe void refcount_ptr_dtor(boost.exception_detail.fe* _this)
    {
        btf(_this);
    }

    /// <summary>
    /// Passes the other object's stored pointer value to bte and returns _this.
    /// </summary>
    internal static unsafe boost.exception_detail.fe* refcount_ptr_assign(boost.exception_detail.fe* _this, boost.exception_detail.fe* x)
    {
        bte(_this, *(int*)x);
        boost.exception_detail.fe* v1 = _this;
        return v1;
    }

    internal static unsafe boost.exception_detail.error_info_container* refcount_ptr_get(boost.exception_detail.fe* _this)
    {
        boost.exception_detail.error_info_container* v1 = (boost.exception_detail.error_info_container*)*(int*)_this;
        return v1;
    }

    /// <summary>
    /// Calls bth(_this, false) first, then btg with _Right's size from offset 4 and its data
    /// pointer from offset 0.
    /// </summary>
    [SpecialName]
    internal static unsafe std.ff* _String_assign(std.ff* _this, std.ff* _Right)
    {
        bth(_this, false);
        btg(_this, _String_size(_Right), (sbyte*)(*(int*)_Right), 1U);
        return _this;
    }

    internal static unsafe uint _String_size(std.ff* _this)
    {
        uint v1 = (uint)(*(int*)((nint)_this + 4));
        return v1;
    }

    /// <summary>
    /// Stores the raw char pointer as the iterator's only field.
    /// </summary>
    internal static unsafe std.fg* _Ptr_iterator(std.fg* _this, char* _Ptr)
    {
        *(int*)_this = (int)_Ptr;
        return _this;
    }
}

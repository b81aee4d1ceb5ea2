/*
 * Wraps a native IL2CPP object that derives from __Il2CppComObject and exposes its Finalize
 * method. The static constructor looks up the class and method handles once, and Finalize invokes
 * that exact method on the wrapped object.
 */
using System;
using System.Runtime.CompilerServices;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Fields;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
namespace Il2CppSystem;

public sealed partial class __Il2CppComDelegate : Il2CppSystem.__Il2CppComObject
{
    private static readonly IntPtr NativeMethodInfoPtr_Finalize_Protected_Virtual_Void_0;

    static __Il2CppComDelegate()
    {
        Il2CppClassPointerStore<Il2CppSystem.__Il2CppComDelegate>.NativeClassPtr = IL2CPP.GetIl2CppClass("__Generated.dll", "System", "__Il2CppComDelegate");
        IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<Il2CppSystem.__Il2CppComDelegate>.NativeClassPtr);
        // Cached here so Finalize can use it without a lookup on each call.
        NativeMethodInfoPtr_Finalize_Protected_Virtual_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<Il2CppSystem.__Il2CppComDelegate>.NativeClassPtr, 100663299);
    }
    
    public unsafe void Finalize()
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        IntPtr exc = IntPtr.Zero;
        // Invokes the stored method pointer directly, with no virtual lookup first, unlike the
        // base class's Finalize.
        IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_Finalize_Protected_Virtual_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, ref exc);
        Il2CppException.RaiseExceptionIfNecessary(exc);
    }
    
    public __Il2CppComDelegate(IntPtr pointer) : base(pointer) {}
}

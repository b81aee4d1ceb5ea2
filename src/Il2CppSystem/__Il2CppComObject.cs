/*
 * Wraps a native IL2CPP object and exposes its Finalize method. The static constructor binds the
 * class and method handles once. Finalize resolves the object's own override of that method before
 * invoking it, then passes any reported native exception on.
 */
using System;
using System.Runtime.CompilerServices;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Fields;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
namespace Il2CppSystem;

public partial class __Il2CppComObject : Il2CppSystem.Object
{
    private static readonly IntPtr NativeMethodInfoPtr_Finalize_Protected_Virtual_Void_0;

    static __Il2CppComObject()
    {
        Il2CppClassPointerStore<Il2CppSystem.__Il2CppComObject>.NativeClassPtr = IL2CPP.GetIl2CppClass("__Generated.dll", "System", "__Il2CppComObject");
        // Runs the native class initializer before any method lookup or any call through this
        // wrapper.
        IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<Il2CppSystem.__Il2CppComObject>.NativeClassPtr);
        NativeMethodInfoPtr_Finalize_Protected_Virtual_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<Il2CppSystem.__Il2CppComObject>.NativeClassPtr, 100663298);
    }
    
    public unsafe void Finalize()
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        IntPtr exc = IntPtr.Zero;
        IL2CPP.il2cpp_runtime_invoke(IL2CPP.il2cpp_object_get_virtual_method(IL2CPP.Il2CppObjectBaseToPtr(this), NativeMethodInfoPtr_Finalize_Protected_Virtual_Void_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, ref exc);
        // exc is filled by the invoke and checked right after it, so a reported native exception
        // is handed back to managed code.
        Il2CppException.RaiseExceptionIfNecessary(exc);
    }
    
    public __Il2CppComObject(IntPtr pointer) : base(pointer) {}
}

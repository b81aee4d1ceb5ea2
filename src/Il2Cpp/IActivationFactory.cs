/*
 * Wraps a native IL2CPP object and routes ActivateInstance into the native runtime. The static
 * constructor resolves the class and method handles once, and ActivateInstance calls through them
 * and wraps the pointer that comes back.
 */
using System;
using System.Runtime.CompilerServices;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Fields;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
namespace Il2Cpp;

public partial class IActivationFactory : Il2CppSystem.Object
{
    private static readonly IntPtr NativeMethodInfoPtr_ActivateInstance_Public_Virtual_Object_0;

    static IActivationFactory()
    {
        Il2CppClassPointerStore<Il2Cpp.IActivationFactory>.NativeClassPtr = IL2CPP.GetIl2CppClass("__Generated.dll", "", "IActivationFactory");
        IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<Il2Cpp.IActivationFactory>.NativeClassPtr);
        // This lookup reads the class pointer stored above, so that pointer has to be set first;
        // the method is found by its metadata token.
        NativeMethodInfoPtr_ActivateInstance_Public_Virtual_Object_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<Il2Cpp.IActivationFactory>.NativeClassPtr, 100663297);
    }
    
    public virtual unsafe Il2CppSystem.Object ActivateInstance()
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        IntPtr exc = IntPtr.Zero;
        // Resolves the override for the object's actual native class before invoking, so a
        // subclass version runs; null is passed as the arguments because the method takes none.
        IntPtr ptr = IL2CPP.il2cpp_runtime_invoke(IL2CPP.il2cpp_object_get_virtual_method(IL2CPP.Il2CppObjectBaseToPtr(this), NativeMethodInfoPtr_ActivateInstance_Public_Virtual_Object_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, ref exc);
        Il2CppException.RaiseExceptionIfNecessary(exc);
        // A zero pointer becomes null; otherwise the pool returns a managed wrapper for it.
        return ptr != IntPtr.Zero ? Il2CppObjectPool.Get<Il2CppSystem.Object>(ptr) : null;
    }
    
    public IActivationFactory(IntPtr pointer) : base(pointer) {}
}

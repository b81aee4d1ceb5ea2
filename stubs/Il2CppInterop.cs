// Stand-in for the Il2CppInterop runtime, Il2Cppmscorlib and the game's IL2CPP runtime (the host), none of which
// can be had here: what the wrappers call, over an in-memory runtime whose pointers are GCHandles to records.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Il2CppInterop.Runtime.InteropTypes { }
namespace Il2CppInterop.Runtime.InteropTypes.Fields { }
namespace Il2CppInterop.Runtime.InteropTypes.Arrays { }

namespace Il2CppInterop.Runtime
{
    public static unsafe class IL2CPP
    {
        private class Class { public IntPtr Parent; public Action Init; public Dictionary<int, IntPtr> Methods = new(); }
        private class Method { public IntPtr Klass; public string Name; public Func<IntPtr, IntPtr> Body; }
        private class Obj { public IntPtr Klass; public bool Collected; }

        private static readonly Dictionary<(string, string, string), IntPtr> Classes = new();

        private static T Get<T>(IntPtr ptr) => (T)GCHandle.FromIntPtr(ptr).Target;
        private static IntPtr Alloc(object record) => GCHandle.ToIntPtr(GCHandle.Alloc(record));

        public static IntPtr AddClass(string image, string namespaze, string className, IntPtr parent = default, Action init = null) =>
            Classes[(image, namespaze, className)] = Alloc(new Class { Parent = parent, Init = init });

        public static void AddMethod(IntPtr klass, int token, string name, Func<IntPtr, IntPtr> body) =>
            Get<Class>(klass).Methods[token] = Alloc(new Method { Klass = klass, Name = name, Body = body });

        public static IntPtr NewObject(IntPtr klass) => Alloc(new Obj { Klass = klass });

        public static void Collect(IntPtr obj) => Get<Obj>(obj).Collected = true;

        public static IntPtr GetIl2CppClass(string assemblyName, string namespaze, string className) =>
            Classes.GetValueOrDefault((assemblyName, namespaze, className));

        public static void il2cpp_runtime_class_init(IntPtr klass)
        {
            var init = Get<Class>(klass).Init;
            Get<Class>(klass).Init = null;
            init?.Invoke();
        }

        public static IntPtr GetIl2CppMethodByToken(IntPtr klass, int token) => Get<Class>(klass).Methods.GetValueOrDefault(token);

        public static IntPtr il2cpp_object_get_virtual_method(IntPtr obj, IntPtr method)
        {
            var wanted = Get<Method>(method);
            // Overrides are found by matching the method name, walking up from the object's class
            // and stopping at the declaring class, unlike IL2CPP, which resolves them through
            // vtable slots; with no match, the given method is returned.
            for (var klass = Get<Obj>(obj).Klass; klass != IntPtr.Zero && klass != wanted.Klass; klass = Get<Class>(klass).Parent)
                foreach (var found in Get<Class>(klass).Methods.Values)
                    if (Get<Method>(found).Name == wanted.Name) return found;
            return method;
        }

        /// <summary>
        /// The param argument is ignored in this stub, unlike IL2CPP, which passes those arguments
        /// to the method; bodies here receive only the object.
        /// </summary>
        public static IntPtr il2cpp_runtime_invoke(IntPtr method, IntPtr obj, void** param, ref IntPtr exc)
        {
            try { return Get<Method>(method).Body(obj); }
            catch (Exception e) { exc = Alloc(e); return IntPtr.Zero; }
        }

        public static IntPtr Il2CppObjectBaseToPtr(Il2CppSystem.Object obj) => obj?.Pointer ?? IntPtr.Zero;

        public static IntPtr Il2CppObjectBaseToPtrNotNull(Il2CppSystem.Object obj)
        {
            if (Get<Obj>(obj?.Pointer ?? throw new NullReferenceException()).Collected) throw new ObjectDisposedException("native object");
            return obj.Pointer;
        }
    }

    public static class Il2CppClassPointerStore<T> { public static IntPtr NativeClassPtr; }

    public class Il2CppException : Exception
    {
        private Il2CppException(string message) : base(message) {}

        public static void RaiseExceptionIfNecessary(IntPtr exc)
        {
            if (exc != IntPtr.Zero) throw new Il2CppException(((Exception)GCHandle.FromIntPtr(exc).Target).Message);
        }
    }
}

namespace Il2CppInterop.Runtime.Runtime
{
    public static class Il2CppObjectPool
    {
        private static readonly Dictionary<IntPtr, object> Wrappers = new();

        public static T Get<T>(IntPtr ptr) =>
            (T)(Wrappers.TryGetValue(ptr, out var wrapper) ? wrapper : Wrappers[ptr] = Activator.CreateInstance(typeof(T), ptr));
    }
}

namespace Il2CppSystem
{
    public class Object
    {
        public Object(IntPtr pointer) => Pointer = pointer;
        public IntPtr Pointer { get; }
    }
}

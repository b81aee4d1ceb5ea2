/*
 * Registers a small class hierarchy with native method bodies in the in-memory IL2CPP runtime,
 * then calls those methods through the wrapper classes. Each body prints a line when it runs, and
 * one call shows a native throw arriving as a caught Il2CppException.
 */
using System;
using Il2Cpp;
using Il2CppInterop.Runtime;
using Il2CppSystem;

// The host's part: the native classes of the game's __Generated.dll, in the stand-in runtime.
var com = IL2CPP.AddClass("__Generated.dll", "System", "__Il2CppComObject");
IL2CPP.AddMethod(com, 100663298, "Finalize", o => Say($"__Il2CppComObject.Finalize on {o}"));
var del = IL2CPP.AddClass("__Generated.dll", "System", "__Il2CppComDelegate", com);
IL2CPP.AddMethod(del, 100663299, "Finalize", o => Say($"__Il2CppComDelegate.Finalize on {o}"));
var factory = IL2CPP.AddClass("__Generated.dll", "", "IActivationFactory");
IL2CPP.AddMethod(factory, 100663297, "ActivateInstance", o => throw new NotSupportedException($"no class on {o}"));
var maker = IL2CPP.AddClass("__Generated.dll", "", "DelegateFactory", factory);
IL2CPP.AddMethod(maker, 1, "ActivateInstance", o => { Say($"DelegateFactory.ActivateInstance on {o}"); return IL2CPP.NewObject(del); });

// Through the wrappers.
var made = new IActivationFactory(IL2CPP.NewObject(maker)).ActivateInstance().Pointer;
Say($"made {made}");
// The object was made with the __Il2CppComDelegate class, so the tests expect the delegate's
// Finalize body to run here, even through the base wrapper.
new __Il2CppComObject(made).Finalize();
new __Il2CppComDelegate(made).Finalize();
try { new IActivationFactory(IL2CPP.NewObject(factory)).ActivateInstance(); }
catch (Il2CppException e) { Say($"Il2CppException: {e.Message}"); }

// Returns IntPtr.Zero so that a void-style body still fits the runtime's Func<IntPtr, IntPtr>
// signature.
static IntPtr Say(string line) { Console.WriteLine(line); return IntPtr.Zero; }

/*
 * Tests the generated wrappers against an in-memory runtime that the static constructor fills
 * once. It sets up a COM object class, a delegate class derived from it, and a factory class whose
 * own ActivateInstance throws. Two Game.dll subclasses override ActivateInstance: one returns a
 * prepared delegate object and one returns zero. Every logging body appends a (name, object) pair
 * to a shared list, and the asserts read that list.
 */
using System;
using System.Collections.Generic;
using Il2Cpp;
using Il2CppInterop.Runtime;
using Il2CppSystem;
using Xunit;

// One class: the wrappers bind their native classes once per process.
public class WrapperTests
{
    /// <summary>
    /// Shared by every test and never cleared, so the asserts check for membership or single
    /// occurrence rather than exact contents or order.
    /// </summary>
    private static readonly List<(string, IntPtr)> Ran = new();
    private static readonly IntPtr Com, Del, Factory, Made, MakesOne, MakesNone;

    /// <summary>
    /// Returning IntPtr.Zero means an ActivateInstance built from this body yields a null wrapper.
    /// </summary>
    private static Func<IntPtr, IntPtr> Log(string name) => o => { Ran.Add((name, o)); return IntPtr.Zero; };

    static WrapperTests()
    {
        Com = IL2CPP.AddClass("__Generated.dll", "System", "__Il2CppComObject");
        IL2CPP.AddMethod(Com, 100663298, "Finalize", Log("com"));
        Del = IL2CPP.AddClass("__Generated.dll", "System", "__Il2CppComDelegate", Com);
        IL2CPP.AddMethod(Del, 100663299, "Finalize", Log("del"));
        Factory = IL2CPP.AddClass("__Generated.dll", "", "IActivationFactory", init: () => Log("init")(IntPtr.Zero));
        IL2CPP.AddMethod(Factory, 100663297, "ActivateInstance", o => throw new InvalidOperationException("no class"));
        Made = IL2CPP.NewObject(Del);
        MakesOne = IL2CPP.AddClass("Game.dll", "", "MakesOne", Factory);
        IL2CPP.AddMethod(MakesOne, 1, "ActivateInstance", o => Made);
        MakesNone = IL2CPP.AddClass("Game.dll", "", "MakesNone", Factory);
        IL2CPP.AddMethod(MakesNone, 1, "ActivateInstance", Log("none"));
    }

    [Fact]
    public void ActivateInstanceRunsTheNativeOverrideAndPoolsItsResult()
    {
        var factory = new IActivationFactory(IL2CPP.NewObject(MakesOne));
        var made = factory.ActivateInstance();
        Assert.Equal(Made, made.Pointer);
        Assert.Same(made, factory.ActivateInstance());
        // The factory's class init logs ("init", zero), and this checks that it appears only once
        // even though ActivateInstance ran twice.
        Assert.Single(Ran, ("init", IntPtr.Zero));
    }

    [Fact]
    public void ComObjectFinalizeRunsTheObjectsOwnFinalizer()
    {
        var com = IL2CPP.NewObject(Com);
        var del = IL2CPP.NewObject(Del);
        new __Il2CppComObject(com).Finalize();
        // Del's Finalize is found by name while walking up from Del toward Com, so ("del", del) is
        // recorded and ("com", del) is not.
        new __Il2CppComObject(del).Finalize();
        Assert.Contains(("com", com), Ran);
        Assert.Contains(("del", del), Ran);
        Assert.DoesNotContain(("com", del), Ran);
    }

    [Fact]
    public void ComDelegateFinalizeRunsItsFinalizer()
    {
        var del = IL2CPP.NewObject(Del);
        new __Il2CppComDelegate(del).Finalize();
        Assert.Contains(("del", del), Ran);
    }

    [Fact]
    public void ErrorPaths()
    {
        var factory = new IActivationFactory(IL2CPP.NewObject(Factory));
        // The native InvalidOperationException is passed back as a handle and rethrown as
        // Il2CppException with the same message.
        Assert.Equal("no class", Assert.Throws<Il2CppException>(() => factory.ActivateInstance()).Message);

        var collected = IL2CPP.NewObject(Del);
        IL2CPP.Collect(collected);
        Assert.Throws<ObjectDisposedException>(() => new __Il2CppComDelegate(collected).Finalize());
        Assert.DoesNotContain(("del", collected), Ran);

        // MakesNone's body returns IntPtr.Zero, which comes back as a null result.
        Assert.Null(new IActivationFactory(IL2CPP.NewObject(MakesNone)).ActivateInstance());
    }
}

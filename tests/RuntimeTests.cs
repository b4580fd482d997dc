/*
 * Checks the frame clock, the append-only log file vengine.log, and how three attribute types keep
 * their values.
 */
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using V;
using Xunit;

public class RuntimeTests {
    [Fact]
    public void TimeCountsFramesAndSeconds() {
        Time.Start();
        // Time.Start resets the count, so two Updates give frameCount 2. deltaTime is the time
        // between the last two Updates.
        Time.Update();
        var first = Time.time;
        Thread.Sleep(20);
        Time.Update();
        Assert.Equal(2, Time.frameCount);
        // The 0.015 second margin allows for timer slack below the 20 ms sleep.
        Assert.True(Time.time >= first + 0.015f);
        Assert.Equal(Time.time - first, Time.deltaTime);
    }

    [Fact]
    public void LogAppendsLinesAfterTheSessionHeader() {
        // Logging once first makes sure the file exists and holds the session header before its
        // text is captured.
        V.Debug.Log("opened");
        var before = File.ReadAllText("vengine.log");
        Assert.Contains("NEW SESSION ===", before);
        V.Debug.Log(null);
        V.Debug.LogError("failed");
        // The expected text shows that Log(null) writes nothing and LogError appends its message
        // as one line.
        Assert.Equal(before + "failed\n", File.ReadAllText("vengine.log"));
    }

    [Fact]
    public void AttributesKeepTheirRules() {
        // Equality and hash codes compare the stored value, two nulls count as equal, and the
        // attribute never equals a bare string.
        var a = new DefaultValueAttribute("x");
        Assert.Equal(a, new DefaultValueAttribute("x"));
        Assert.Equal(a.GetHashCode(), new DefaultValueAttribute("x").GetHashCode());
        Assert.NotEqual(a, new DefaultValueAttribute("y"));
        Assert.NotEqual(a, new DefaultValueAttribute(null));
        Assert.Equal(new DefaultValueAttribute(null), new DefaultValueAttribute(null));
        Assert.False(a.Equals("x"));

        Assert.Equal("TypeOfFirstArgument",
            new TypeInferenceRuleAttribute(TypeInferenceRules.TypeOfFirstArgument).ToString());

        var impl = new V.MethodImplAttribute(MethodImplAttributes.NoInlining | MethodImplAttributes.Runtime |
            MethodImplAttributes.AggressiveOptimization | MethodImplAttributes.InternalCall);
        // Of the four flags given, only NoInlining and InternalCall survive into Value.
        Assert.Equal(MethodImplOptions.NoInlining | MethodImplOptions.InternalCall, impl.Value);
    }
}

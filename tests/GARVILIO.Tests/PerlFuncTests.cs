/*
 * Checks the Perl function descriptor: processPrototype with "$" returns true and sets Kind to
 * UNIOPSUB, and two descriptors with equal name and prototype are equal, so a HashSet keeps one.
 */
using System.Collections.Generic;
using GARVILIO.CSharp.Parse.Perl;
using Xunit;

public class PerlFuncTests
{
    [Fact]
    public void PrototypeSetsTheKind()
    {
        var f = new Func("foo");

        Assert.True(f.processPrototype("$"));
        Assert.Equal(Func.UNIOPSUB, f.Kind);
    }

    [Fact]
    public void EqualFuncsAreOneSetEntry()
    {
        var set = new HashSet<Func> { new Func("foo", "$"), new Func("foo", "$") };

        Assert.Single(set);
        Assert.Contains(new Func("foo", "$"), set);
    }
}

/*
 * Checks each custom function by calling Evaluate directly, as the engine would after loading it
 * by name. Boolean results are compared by reference with the shared TRUE and FALSE instances, and
 * text results by string equality. The cases fix how a wrong parameter count or an unknown or
 * uncertain value is treated: as missing, giving FALSE, TRUE for IsNotReturned, or an empty
 * string.
 */
using OPA_CustomFunctions;
using Oracle.Determinations.Engine;
using System.Globalization;
using Xunit;
using Boolean = Oracle.Determinations.Masquerade.Lang.Boolean;

public class FunctionTests
{
    /// <summary>
    /// Passes a null entity, which works because none of the functions reads it.
    /// </summary>
    private static object Evaluate(CustomFunction function, params object[] parameters)
    {
        return function.Evaluate(null, parameters);
    }

    [Fact]
    public void IsMatchTestsTextAgainstPattern()
    {
        Assert.Same(Boolean.TRUE, Evaluate(new IsMatch(), "abc", "a.c"));
    }

    [Fact]
    public void IsReturnedIsTrueForSuppliedText()
    {
        Assert.Same(Boolean.TRUE, Evaluate(new IsReturned(), "Ann"));
    }

    [Fact]
    public void IsNotReturnedInvertsIsReturned()
    {
        Assert.Same(Boolean.FALSE, Evaluate(new IsNotReturned(), "Ann"));
        Assert.Same(Boolean.TRUE, Evaluate(new IsNotReturned(), ""));
    }

    [Fact]
    public void ToLowerLowercases()
    {
        Assert.Equal("abc", Evaluate(new ToLower(), "ABC"));
    }

    [Fact]
    public void ToUpperUppercases()
    {
        Assert.Equal("ABC", Evaluate(new ToUpper(), "abc"));
    }

    [Fact]
    public void TrimTrimsSurroundingWhitespace()
    {
        Assert.Equal("a b", Evaluate(new Trim(), "  a b  "));
    }

    [Fact]
    public void WrongNumberOfParametersGivesFalseOrEmpty()
    {
        // Each call has one parameter too few or too many; IsNotReturned with none gives TRUE
        // because it inverts IsReturned's FALSE.
        Assert.Same(Boolean.FALSE, Evaluate(new IsMatch(), "abc"));
        Assert.Same(Boolean.FALSE, Evaluate(new IsReturned(), "a", "b"));
        Assert.Same(Boolean.TRUE, Evaluate(new IsNotReturned()));
        Assert.Equal("", Evaluate(new ToLower()));
        Assert.Equal("", Evaluate(new ToUpper(), "a", "b"));
        Assert.Equal("", Evaluate(new Trim()));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void UnknownOrUncertainValueReachesEvaluateAndCountsAsMissing(bool uncertain)
    {
        // Null stands for an unknown value and Uncertain.INSTANCE for an uncertain one.
        object value = uncertain ? Uncertain.INSTANCE : null;
        CustomFunction[] functions = { new IsMatch(), new IsReturned(), new IsNotReturned(), new ToLower(), new ToUpper(), new Trim() };
        // A false RequireKnownParameters is what lets these values reach Evaluate instead of the
        // engine answering first.
        Assert.All(functions, function => Assert.False(function.RequireKnownParameters()));
        Assert.Same(Boolean.FALSE, Evaluate(new IsMatch(), value, ".*"));
        Assert.Same(Boolean.FALSE, Evaluate(new IsMatch(), "abc", value));
        Assert.Same(Boolean.FALSE, Evaluate(new IsReturned(), value));
        Assert.Same(Boolean.TRUE, Evaluate(new IsNotReturned(), value));
        Assert.Equal("", Evaluate(new ToLower(), value));
        Assert.Equal("", Evaluate(new ToUpper(), value));
        Assert.Equal("", Evaluate(new Trim(), value));
    }

    [Fact]
    public void IsMatchNeedsTheWholeTextToMatch()
    {
        // "a.c" covers only "abc" of "abcd", so a partial match must give FALSE.
        Assert.Same(Boolean.FALSE, Evaluate(new IsMatch(), "abcd", "a.c"));
    }

    [Fact]
    public void IsReturnedIsFalseForWhitespaceOnly()
    {
        Assert.Same(Boolean.FALSE, Evaluate(new IsReturned(), " \t "));
    }

    [Fact]
    public void CaseChangesKeepTheInvariantCulture()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
        try
        {
            Assert.Equal("TITLE", Evaluate(new ToUpper(), "title"));
            Assert.Equal("title", Evaluate(new ToLower(), "TITLE"));
        }
        finally
        {
            // Restores the culture even when an assert fails, so later tests on the thread keep
            // theirs.
            CultureInfo.CurrentCulture = culture;
        }
    }
}

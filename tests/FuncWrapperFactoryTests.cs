/*
 * Checks that a created wrapper returns its function's result: "hello" gives 5 × 2 = 10.
 */
using FuncWrappers;
using Xunit;

public class FuncWrapperFactoryTests
{
    [Fact]
    public void WrapperInvokesTheWrappedFunction()
    {
        var wrapper = FuncWrapperFactory<string>.Create(s => s.Length * 2);
        Assert.Equal(10, wrapper.Invoke("hello"));
    }
}

using System;

namespace FuncWrappers
{
    /// <summary>
    /// Wraps a function so that callers can invoke it
    /// </summary>
    internal sealed class FuncWrapper<TInput, TResult>
    {
        private readonly Func<TInput, TResult> func;

        /// <summary>
        /// Keeps the given function
        /// </summary>
        public FuncWrapper(Func<TInput, TResult> func) => this.func = func;

        /// <summary>
        /// Calls the wrapped function and returns its result
        /// </summary>
        public TResult Invoke(TInput input) => func(input);
    }
}

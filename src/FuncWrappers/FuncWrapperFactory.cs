using System;
using System.Runtime.CompilerServices;

namespace FuncWrappers
{
    /// <summary>
    /// Creates function wrappers for a given input type
    /// </summary>
    internal static class FuncWrapperFactory<TInput>
    {
        /// <summary>
        /// Wraps the given function
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FuncWrapper<TInput, TResult> Create<TResult>(Func<TInput, TResult> func) => new FuncWrapper<TInput, TResult>(func);
    }
}

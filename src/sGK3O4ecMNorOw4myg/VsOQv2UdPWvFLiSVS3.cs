using System;

namespace sGK3O4ecMNorOw4myg
{
    /// <summary>
    /// Wraps a function so that callers can invoke it
    /// </summary>
    internal sealed class VsOQv2UdPWvFLiSVS3<TInput, TResult>
    {
        private readonly Func<TInput, TResult> func;

        /// <summary>
        /// Keeps the given function
        /// </summary>
        public VsOQv2UdPWvFLiSVS3(Func<TInput, TResult> func) => this.func = func;

        /// <summary>
        /// Calls the wrapped function and returns its result
        /// </summary>
        public TResult Invoke(TInput input) => func(input);
    }
}

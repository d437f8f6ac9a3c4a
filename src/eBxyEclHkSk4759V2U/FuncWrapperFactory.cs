using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.CSharp;
using System.CodeDom.Compiler;

namespace eBxyEclHkSk4759V2U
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
        public static sGK3O4ecMNorOw4myg.VsOQv2UdPWvFLiSVS3<TInput, TResult> Create<TResult>(Func<TInput, TResult> func) => new sGK3O4ecMNorOw4myg.VsOQv2UdPWvFLiSVS3<TInput, TResult>(func);
    }
}

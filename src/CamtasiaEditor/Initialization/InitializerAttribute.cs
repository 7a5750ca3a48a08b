/*
 * Marks an initializer class with a type that must be initialized before it; the runner reads
 * these marks to order startup.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace CamtasiaEditor.Initialization
{
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class InitializerAttribute : Attribute
    {
        public Type DependsOn { get; set; }
    }
}

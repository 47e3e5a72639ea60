// Stands in for Quartz.NET 2.x (Quartz.IJob, Quartz.IJobExecutionContext,
// Quartz.DisallowConcurrentExecutionAttribute): the synchronous job contract the jobs implement.
// A scheduler calls Execute; a host or test may call it directly.
using System;

namespace Quartz
{
    /// <summary>A job the scheduler runs.</summary>
    public interface IJob
    {
        void Execute(IJobExecutionContext context);
    }

    /// <summary>What a running job is told about its run.</summary>
    public interface IJobExecutionContext
    {
    }

    /// <summary>Marks a job whose runs must not overlap.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class DisallowConcurrentExecutionAttribute : Attribute
    {
    }
}

using System;

internal sealed partial class AuthService
{
    /// <summary>The sign-in service failed for now; trying again may work.</summary>
    public sealed class TransientError : Exception
    {
        public TransientError(string message) : base(message)
        {
        }
    }

    /// <summary>The sign-in service did not answer in time.</summary>
    public sealed class TimeoutError : Exception
    {
        public TimeoutError(string message) : base(message)
        {
        }
    }

    /// <summary>The sign-in cannot succeed.</summary>
    public sealed class FatalError : Exception
    {
        public FatalError(string message) : base(message)
        {
        }
    }
}

/*
 * Holds either a success value or an error, with a flag deciding which one may be read; reading
 * the other side throws InvalidOperationException. Bind chains steps so that a failure skips the
 * callback and its error passes through unchanged, while ToOutcome and the Result2 overload of
 * Bind drop the value and keep only the error.
 */
using System;

internal readonly struct Result<T0, T1>
{
    /// <summary>
    /// A default instance of the struct has this false, so it reads as a failure carrying a default
    /// error.
    /// </summary>
    private readonly bool isSuccess;
    private readonly T0 value;
    private readonly T1 error;

    private Result(T0 value, T1 error, bool isSuccess)
    {
        this.value = value;
        this.error = error;
        this.isSuccess = isSuccess;
    }

    public T0 GetValue()
    {
        if (!isSuccess)
        {
            throw new InvalidOperationException(StringResolver.ResolveString(194121197));
        }
        return value;
    }

    public T1 Error
    {
        get
        {
            if (isSuccess)
            {
                throw new InvalidOperationException(StringResolver.ResolveString(194118176));
            }
            return error;
        }
    }

    public bool IsSuccess()
    {
        return isSuccess;
    }

    public bool IsFailure()
    {
        return !isSuccess;
    }

    public static Result<T0, T1> Success(T0 value)
    {
        return new Result<T0, T1>(value, default(T1), true);
    }

    public static Result<T0, T1> Failure(T1 error)
    {
        return new Result<T0, T1>(default(T0), error, false);
    }

    public Result<R, T1> Bind<R>(Func<T0, Result<R, T1>> binder)
    {
        if (!isSuccess)
        {
            // The error is carried into a result of the new value type, with a default value in
            // the value slot.
            return new Result<R, T1>(default(R), Error, false);
        }
        return binder(GetValue());
    }

    public Result2<T1> Bind(Func<T0, Result2<T1>> binder)
    {
        if (!isSuccess)
        {
            return new Result2<T1>(Error, true);
        }
        return binder(GetValue());
    }

    public Result2<T1> ToOutcome()
    {
        if (!isSuccess)
        {
            // Failure passes true with the error; success passes a default error with false.
            return new Result2<T1>(Error, true);
        }
        return new Result2<T1>(default(T1), false);
    }

    public static implicit operator Result<T0, T1>(T0 value)
    {
        return Success(value);
    }

    public static implicit operator Result<T0, T1>(T1 error)
    {
        return Failure(error);
    }
}

/*
 * Carries one payload value plus an error flag. The payload is stored in the field named _error
 * for both outcomes, and callers branch on IsSuccess or IsFailure.
 */
using System;

[MarshalHint]
internal struct Result2<T0>
{
    private readonly bool _isError;
    private readonly T0 _error;

    internal Result2(T0 error, bool isError)
    {
        _error = error;
        _isError = isError;
    }

    /// <summary>
    /// Reading Error throws when the error flag is set and returns the stored payload on success.
    /// </summary>
    public T0 Error => _isError ? throw new InvalidOperationException() : _error;

    public bool IsSuccess() => !_isError;
    public bool IsFailure() => _isError;

    public static Result2<T0> Failure()
    {
        T0 @default = default;
        return new Result2<T0>(@default, true);
    }

    public static Result2<T0> Success(T0 value) => new Result2<T0>(value, false);

    /// <summary>
    /// true converts to a failure and false to a success with a default payload.
    /// </summary>
    public static implicit operator Result2<T0>(bool isError) => isError ? Failure() : Success(default);
    public static implicit operator Result2<T0>(T0 value) => Success(value);
    /// <summary>
    /// Converting to bool yields the error flag, so true means failure.
    /// </summary>
    public static implicit operator bool(Result2<T0> result) => result._isError;
}

using FluentValidation.Results;

/// <summary>
///     The ValidationOutcome class. Holds a status together with
///     an optional ValidationResult, code and description.
/// </summary>
internal sealed class ValidationOutcome
{
	/// <summary>
	/// Set only through the factory methods, so each status comes with a fixed shape.
	/// </summary>
	private readonly ValidationStatus _status;
	private readonly ValidationResult? _validationResult;
	private readonly string _code;
	private readonly string _description;

	/// <summary>
	///     Only way to construct the outcome.
	/// </summary>
	private ValidationOutcome(
			ValidationStatus status,
			ValidationResult? validationResult,
			string code,
			string description)
	{
		_status = status;
		_validationResult = validationResult;
		_code = code;
		_description = description;
	}

	/// <summary>
	///     Returns the status (enum).
	/// </summary>
	public ValidationStatus GetStatus()
	{
		return this._status;
	}

	/// <summary>
	///     Gets the validation result.
	/// </summary>
	public ValidationResult? GetValidationResult()
	{
		return _validationResult;
	}

	/// <summary>
	///     Returns the code.
	/// </summary>
	public string GetCode()
	{
		return _code;
	}

	/// <summary>
	///     Returns the description.
	/// </summary>
	public string GetDescription()
	{
		return _description;
	}

	/// <summary>
	///     Returns true when the status is Ok.
	/// </summary>
	public bool IsSuccess()
	{
		// Only Ok counts as success; Invalid, Error, ValidationFailed and Custom all return false.
		return GetStatus() == ValidationStatus.Ok;
	}

	/// <summary>
	///     The successful return.
	/// </summary>
	public static ValidationOutcome Ok()
	{
		// Ok, Invalid and Error carry no result, and an empty code and description.
		return new ValidationOutcome(ValidationStatus.Ok, null, string.Empty, string.Empty);
	}

	/// <summary>
	///     The invalid return.
	/// </summary>
	public static ValidationOutcome Invalid()
	{
		return new ValidationOutcome(ValidationStatus.Invalid, null, string.Empty, string.Empty);
	}

	/// <summary>
	///     The error return.
	/// </summary>
	public static ValidationOutcome Error()
	{
		return new ValidationOutcome(ValidationStatus.Error, null, string.Empty, string.Empty);
	}

	/// <summary>
	///     For if there's an error, pass along the ValidationResult.
	/// </summary>
	public static ValidationOutcome FromValidation(ValidationResult? validationResult)
	{
		// The only factory that keeps a ValidationResult; it may still be null.
		var result = new ValidationOutcome(
				ValidationStatus.ValidationFailed,
				validationResult,
				string.Empty,
				string.Empty);
		return result;
	}

	/// <summary>
	///     Returns the code and description strings too for ease of access.
	/// </summary>
	public static ValidationOutcome Create(string code, string description)
	{
		// The only factory that sets a code and description.
		var result = new ValidationOutcome(
				ValidationStatus.Custom,
				null,
				code,
				description);
		return result;
	}
}

/*
 * Holds one zn list and two tv lists behind plain getters and setters, which store and hand back
 * the caller's list reference itself rather than a copy.
 */
using System.Collections.Generic;

public sealed class BatchState
{
	#region 内部变量存储

	/// <summary>
	/// Each list stays null until its setter runs.
	/// </summary>
	private List<zn> _entries;

	private List<tv> _pending;

	private List<tv> _retired;

	#endregion

	#region 访问器方法

	public List<zn> GetEntries()
	{
		return this._entries;
	}

	public void SetEntries(List<zn> list)
	{
		this._entries = list;
	}

	public List<tv> GetPending()
	{
		return this._pending;
	}

	public void SetPending(List<tv> list)
	{
		this._pending = list;
	}

	public List<tv> GetRetired()
	{
		return this._retired;
	}

	public void SetRetired(List<tv> list)
	{
		this._retired = list;
	}

	#endregion
}

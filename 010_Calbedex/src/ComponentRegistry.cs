using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Registry for view state listener components.
/// </summary>
public sealed class ComponentRegistry
{
	private readonly List<IViewStateListener> _input = new List<IViewStateListener>();

	/// <summary>
	/// The factories are static, so registrations made before any registry exists apply to every
	/// instance. Each InitializeAll call creates fresh components from all of them.
	/// </summary>
	private static readonly List<Func<IViewStateListener>> _factories = new List<Func<IViewStateListener>>();

	/// <summary>
	/// This is used to bootstrap new types registered in user code relating to their consumption of this library.
	/// </summary>
	public static void Register<T>() where T : IViewStateListener, new()
	{
		Logger.LogInfo("AccDependency.Register - type of : " + typeof(T).Name, null);
		_factories.Add(() => new T());
	}

	/// <summary>
	/// This is used to bootstrap new types registered in user code relating to their consumption of this library.
	/// </summary>
	public static void Register(Func<IViewStateListener> factory)
	{
		// A null factory is ignored without any error.
		if (factory != null)
		{
			_factories.Add(factory);
		}
	}

	/// <summary>
	/// Creates all registered components and passes them the given view.
	/// </summary>
	internal void InitializeAll(ICadView model)
	{
		Logger.LogInfo("AccDependency - populating " + _factories.Count + " plugins.", null);
		foreach (Func<IViewStateListener> factory in _factories)
		{
			// A throwing factory or OnViewChanged is logged and skipped so the remaining
			// components still start. A component whose OnViewChanged throws is never added to
			// _input.
			try
			{
				IViewStateListener monoBehaviourBehaviour = factory();
				// A factory may return null, and such results are not tracked.
				if (monoBehaviourBehaviour != null)
				{
					Logger.LogDebug("Bootstapping with " + monoBehaviourBehaviour.GetType().Name, null);
					monoBehaviourBehaviour.OnViewChanged(model);
					_input.Add(monoBehaviourBehaviour);
				}
			}
			catch (Exception ex)
			{
				Logger.LogFatal("AccDependency.Populate - Failure 'Register<T>(factory)-callback': " + ex.Message, ex);
			}
		}
	}

	/// <summary>
	/// Releases all created components.
	/// </summary>
	internal void ShutdownAll()
	{
		Logger.LogInfo($"AccDependency - releasing {_input.Count} plugins.", null);
		foreach (IViewStateListener item in _input)
		{
			try
			{
				Logger.LogDebug("Releasing " + item.GetType().Name, null);
				item.Refresh();
			}
			catch (Exception ex)
			{
				Logger.LogFatal("AccDependency.Release - Failure 'IBehaviour.Create()-callback' : " + ex.Message, ex);
			}
		}
		// The list is cleared even if some Refresh calls threw, so Find returns null until
		// InitializeAll runs again.
		_input.Clear();
	}

	/// <summary>
	/// Method to filter on the given TC
	/// First or default
	/// </summary>
	/// <typeparam name="T">Input TC</typeparam>
	/// <returns> Null if none was retrieved </returns>
	public T Find<T>() where T : class
	{
		try
		{
			// The first match in creation order wins, so with several candidates the
			// earlier-registered factory's component is returned.
			T val2 = _input.OfType<T>().FirstOrDefault();
			if (val2 == null)
			{
				Logger.LogFatal("Failed to retrieve specified plugin. TC type of " + typeof(T).Name + " was not registered.", null);
				return null;
			}
			return val2;
		}
		catch (Exception ex)
		{
			Logger.LogFatal("Exception while retrieving plugin of type (" + typeof(T).Name + ") - Message: " + ex.Message, ex);
			return null;
		}
	}
}

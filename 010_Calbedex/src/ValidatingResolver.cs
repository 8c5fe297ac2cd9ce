/// <summary>
/// Creates views for a session, optionally repairing them first.
/// </summary>
internal sealed class ValidatingResolver : IAdapterFactory
{
  private readonly bool validate;

  private ValidatingResolver(bool validate = true)
  {
    this.validate = validate;
  }

  /// <summary>
  /// Repairs views that are not enabled before returning them.
  /// </summary>
  public static readonly ValidatingResolver Validating = new ValidatingResolver(true);

  /// <summary>
  /// Returns whatever BodyCatalog.dvi yields, without repair.
  /// </summary>
  public static readonly ValidatingResolver Passthrough = new ValidatingResolver(false);

  public ICadView CreateAdapter(ISessionHost host)
  {
    var view = BodyCatalog.dvi(host);
    if (view == null)
    {
      return null;
    }

    // A null view stays null, and an enabled view is returned unchanged.
    if (this.validate && !view.IsEnabled())
    {
      return Repair(view, host);
    }

    return view;
  }

  private static ICadView Repair(ICadView view, ISessionHost host)
  {
    UploadJob job;
    var repairer = new BodyRepairer(view);
    using (Dispatcher2.uni().__nfd2bb510d8d65072d7b1af3f(Messages.Message194150257))
    {
      // Tries hht() first. Only if that yields null does it retry with hib(host) inside a
      // RepairScope, which is disposed before the result is checked.
      job = repairer.hht();
      if (job == null)
      {
        using (new RepairScope())
        {
          job = repairer.hib(host);
        }
      }

      // Both attempts failed, so the view is closed and null returned. Callers must handle null.
      if (job == null)
      {
        Logger.LogInfo(StringResolver.ResolveString(194141556), null);
        view.Close();
        return null;
      }

      // On success the job is unregistered as a model change listener, and the same view object is
      // returned.
      view.RemoveModelChangeListener(job);
    }

    return view;
  }
}

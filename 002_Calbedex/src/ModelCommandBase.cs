using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FluentValidation.Results;

internal abstract class ModelCommandBase
{
    public abstract void Register<T>(IValueHolder holder) where T : class, IChangeTracker<T>, new();
    public abstract T Resolve<T>() where T : class, IChangeTracker<T>, new();
    public abstract void Update<T>(ref T value) where T : class, IChangeTracker<T>, new();
}

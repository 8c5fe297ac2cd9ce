/*
 * Holds the Navisworks-side plugin code and its helpers. PointCloudImportPlugin opens a dialog
 * window, lists the document's models that have visible geometry, and builds vertex lists for one
 * model chosen by GUID. ClashDetectionPlugin sets up a session, a set of command providers and a
 * dock pane, then schedules panels and views through ThreadRunner.feq. TempWorkspace builds temp
 * paths under a folder per program and per process id, and deletes folders whose process is no
 * longer running. MessageQueueWorker drains a blocking queue of call records until it is
 * cancelled, turning each record into one string for a send callback.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Plugins;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Navisworks.ClashDetection;
using Calbedex.Plugins.Navisworks.Comments;
using FluentValidation;
using FluentValidation.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;

public sealed class PointCloudImportPlugin : PluginBase
{
	/// <summary>
	/// Set only by __n969e81f9c2920dd1879dbfe5, so it stays null until that runs; ExecuteImport and
	/// OnWindowClosing test for null, CloseWindow does not.
	/// </summary>
	private DialogWindow _window;

	/// <summary>
	/// Each call replaces _window with a new DialogWindow built from the sizes 720 and 700, sets
	/// minimums of 500 high and 400 wide, and subscribes OnWindowClosing to its Closing event.
	/// </summary>
	protected override ActiveCommand __n969e81f9c2920dd1879dbfe5()
	{
		int num = 720;
		int num2 = 700;
		_window = new DialogWindow(num, num2);
		_window.MinHeight = 500.0;
		_window.MinWidth = 400.0;
		_window.Closing += new CancelEventHandler(OnWindowClosing);
		return _window;
	}

	private void OnWindowClosing(object sender, CancelEventArgs e)
	{
		if (_window != null)
		{
			// Removing the handler means this window's Closing can reach OnWindowClosing only
			// once, and the event no longer holds a reference to this plugin.
			_window.Closing -= new CancelEventHandler(OnWindowClosing);
		}
		__ne683a8de9af76cea64b840c8();
	}

	protected override void ExecuteImport()
	{
		// The null-conditional chain means both a null result and a null wsr lead to the exception
		// below.
		long? num2 = __ndeef91df6d7a80b7c8f0c1ff()?.wsr;
		if (!num2.HasValue)
		{
			throw new Exception(ResourceStringCache.GetString(-1250916443));
		}
		if (_window != null)
		{
			// The id check runs even when no window exists; only the window update and the Attach
			// call are skipped.
			string str = __ndd2f90b5052cefccfd3483c5() + ResourceStringCache.GetString(-1250851037);
			_window.__nb7100964e90ff6b3a7b736b1(str, ResourceStringCache.GetString(-1250916373), num2.Value.ToString());
			__na86d45afb07590503b857bef().Attach(_window);
		}
	}

	protected override void Initialize()
	{
	}

	protected override void HandleCommand(string recordDataGuid, NotificationService.ImportOptions proxyObjectType, int keyObjectIndex)
	{
	}

	protected override void CloseWindow()
	{
		_window.Close();
	}

	/// <summary>
	/// Models are matched on Guid.ToString(), which gives the hyphenated lowercase form, so
	/// modelGuid must be in that form. An unknown GUID is logged and gives an empty list, not null.
	/// </summary>
	protected internal override List<ImportedModel> LoadImportedModels(string modelGuid)
	{
		Model model = Autodesk.Navisworks.Api.Application.ActiveDocument.Models.FirstOrDefault((Model m) => m.Guid.ToString() == modelGuid);
		if (model == null)
		{
			Logger.dsw(ResourceStringCache.GetString(-1250916363) + modelGuid + ResourceStringCache.GetString(-1250916817));
			return new List<ImportedModel>();
		}
		// The unit factor from the active document and the format taken from the source file's
		// extension are both passed to BuildVertices.
		double scaleToCm = UnitConverter.ftz(Autodesk.Navisworks.Api.Application.ActiveDocument.Units);
		ConversionFormat cadProgram = FormatResolver.skt(Path.GetExtension(model.SourceFileName));
		return new NavisworksExporter
		{
			Mode = NavisworksExporter.RenderMode.Geometry
		}.BuildVertices(model.RootItem.Model, scaleToCm, cadProgram);
	}

	/// <summary>
	/// Each model whose root item has visible geometry becomes one entry. Its Guid uses the same
	/// string form that LoadImportedModels compares against, so an entry chosen from this list can
	/// be loaded back.
	/// </summary>
	protected override List<PluginWeb_PointCloudFile> GetPointCloudFiles()
	{
		Document activeDocument = Autodesk.Navisworks.Api.Application.ActiveDocument;
		DocumentGuard.vav(activeDocument, ResourceStringCache.GetString(-1250916786));
		List<PluginWeb_PointCloudFile> list = new List<PluginWeb_PointCloudFile>();
		using (IEnumerator<Model> enumerator = activeDocument.Models.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Model model = enumerator.Current;
				if (NavisworksExporter.HasVisibleGeometry(model.RootItem))
				{
					list.Add(new PluginWeb_PointCloudFile
					{
						Guid = model.Guid.ToString(),
						Name = Path.GetFileName(model.FileName)
					});
				}
			}
		}
		return list;
	}
}
/// <summary>
/// SplitAtSign returns at most three parts, and the last part keeps any further '@': "a@b@c@d"
/// gives "a", "b" and "c@d", and "abc" gives just "abc". A null value throws
/// NullReferenceException.
/// </summary>
internal sealed class AtSignSplitter
{
	public static string[] SplitAtSign(string value)
	{
		char[] separator = new char[1] { '@' };
		return value.Split(separator, 3);
	}
}
internal static class TempWorkspace
{
	private static string _folderName = ResourceStringCache.GetString(-1250909658);

	public static string GetTempRoot()
	{
		// Four user-level environment variables are read in order, and the first one that is set
		// wins. The cached suffix is added by plain concatenation. When none is set, the system
		// temp path is used instead.
		string environmentVariable = Environment.GetEnvironmentVariable(ResourceStringCache.GetString(-1250909647), EnvironmentVariableTarget.User)
			?? Environment.GetEnvironmentVariable(ResourceStringCache.GetString(-1250909617), EnvironmentVariableTarget.User)
			?? Environment.GetEnvironmentVariable(ResourceStringCache.GetString(-1250909606), EnvironmentVariableTarget.User)
			?? Environment.GetEnvironmentVariable(ResourceStringCache.GetString(-1250909592), EnvironmentVariableTarget.User);
		if (environmentVariable == null)
		{
			return Path.GetTempPath();
		}
		return environmentVariable + ResourceStringCache.GetString(-1250843455);
	}

	/// <summary>
	/// Dispose closes the handle that File.Create opens, so the empty file can be opened again by
	/// the caller straight away.
	/// </summary>
	public static string CreateRandomFile()
	{
		string folder = GetSessionFolder();
		string text = Path.GetRandomFileName();
		string text2 = Path.Combine(folder, text);
		File.Create(text2).Dispose();
		return text2;
	}

	/// <summary>
	/// The path is root, _folderName, program name, then process id. For example, Navisworks with
	/// pid 4312 ends in "...\Navisworks\4312". Each process therefore gets its own folder, and
	/// CleanUpOldSessions relies on that layout.
	/// </summary>
	private static string GetSessionFolder()
	{
		CadProgram cadProgram = ProgramDetector.lkd();
		string text = cadProgram.ToString();
		string path = GetTempRoot();
		string folderName = _folderName;
		string text2 = text;
		int num = Process.GetCurrentProcess().Id;
		string text3 = Path.Combine(path, folderName, text2, num.ToString());
		if (!Directory.Exists(text3))
		{
			Directory.CreateDirectory(text3);
		}
		return text3;
	}

	/// <summary>
	/// A null suffix adds nothing, while an empty suffix still adds the cached separator. The 16
	/// GUID bytes encode to 24 base64 characters, and three cached strings are then stripped out.
	/// The result is joined to the temp root with no separator added.
	/// </summary>
	public static string CreateUniquePath(string fileNameSuffix)
	{
		string text = ((fileNameSuffix == null) ? string.Empty : (ResourceStringCache.GetString(-1250840616) + fileNameSuffix));
		string text2 = GetTempRoot();
		Guid guid = Guid.NewGuid();
		return text2 + Convert.ToBase64String(guid.ToByteArray()).Replace(ResourceStringCache.GetString(-1250909595), string.Empty).Replace(ResourceStringCache.GetString(-1250841092), string.Empty)
			.Replace(ResourceStringCache.GetString(-1250841624), string.Empty) + text;
	}

	/// <summary>
	/// Only folders under the current program's subfolder are looked at.
	/// </summary>
	public static void CleanUpOldSessions()
	{
		CadProgram cadProgram = ProgramDetector.lkd();
		string text = cadProgram.ToString();
		Logger.dst(ResourceStringCache.GetString(-1250909571) + text + ResourceStringCache.GetString(-1250909543));
		string path = Path.Combine(GetTempRoot(), _folderName, text);
		if (!Directory.Exists(path))
		{
			return;
		}
		string[] directories = Directory.GetDirectories(path);
		string processName = GetProcessName();
		// This query is deferred, so Contains reads the process list again for every folder.
		IEnumerable<int> second = from p in Process.GetProcesses()
			where p.ProcessName.Contains(processName)
			select p.Id;
		int id = Process.GetCurrentProcess().Id;
		string[] array = directories;
		foreach (string text2 in array)
		{
			// A name that does not parse leaves result at 0. A folder is deleted when its number
			// is not the id of a running process whose name contains processName, or when it is
			// this process's own id.
			int.TryParse(new DirectoryInfo(text2).Name, out var result);
			if (second == null || !second.Contains(result) || id == result)
			{
				try
				{
					Directory.Delete(text2, recursive: true);
				}
				catch (Exception exc)
				{
					// A failed delete is logged, and the loop goes on to the next folder.
					Logger.dsv(ResourceStringCache.GetString(-1250909525) + text2 + ResourceStringCache.GetString(-1250826852), exc);
				}
			}
		}
	}

	/// <summary>
	/// Navisworks uses a cached process name, and every other program uses its enum name. The match
	/// in CleanUpOldSessions is an ordinal, case-sensitive Contains.
	/// </summary>
	private static string GetProcessName()
	{
		if (ProgramDetector.lkd() == CadProgram.Navisworks)
		{
			return ResourceStringCache.GetString(-1250909498);
		}
		return ProgramDetector.lkd().ToString();
	}
}
internal static class LanguageExtensions
{
	/// <summary>
	/// A null entry gives null. Otherwise a new bundle gets the entry's id, value and translations
	/// through rzl, rzn and rzp.
	/// </summary>
	internal static LocalizationBundle ToLanguageBundle(this LanguageEntry entry)
	{
		if (entry == null)
		{
			return null;
		}
		LocalizationBundle bundle = new LocalizationBundle();
		bundle.rzl(entry.LanguageID);
		bundle.rzn(entry.LanguageValue);
		bundle.rzp(entry.Translations);
		return bundle;
	}
}
internal sealed class MessageQueueWorker
{
	private CancellationToken _cancellationToken;

	private BlockingCollection<ScriptCallRecord> _queue;

	private Action<string> _send;

	private Action<string, Exception> _onError;

	public MessageQueueWorker(CancellationToken cancellationToken, BlockingCollection<ScriptCallRecord> queue, Action<string> send, Action<string, Exception> onError)
	{
		_cancellationToken = cancellationToken;
		_queue = queue;
		_send = send;
		_onError = onError;
	}

	/// <summary>
	/// Take blocks until an item arrives. If cancellation happens while it waits,
	/// OperationCanceledException ends the loop. If cancellation is seen just after an item is
	/// taken, that item is dropped. Any other exception goes to _onError and the loop keeps
	/// running, so one bad record is skipped.
	/// </summary>
	public void Run()
	{
		Thread.CurrentThread.Name = ResourceStringCache.GetString(-1250937416);
		while (true)
		{
			try
			{
				ScriptCallRecord record = _queue.Take(_cancellationToken);
				if (_cancellationToken.IsCancellationRequested)
				{
					break;
				}
				// Arguments use camelCase property names, nesting up to 128 levels, and the two
				// custom converters. The settings are built again for every message.
				string arg = JsonConvert.SerializeObject(record.Arguments, new JsonSerializerSettings
				{
					ContractResolver = new CamelCasePropertyNamesContractResolver(),
					MaxDepth = 128,
					Converters = new List<JsonConverter>
					{
						new JsonValueConverter(),
						new JsonEnumConverter()
					}
				});
				string text = TypeInspector.slk(record.Method.Name, true);
				// Static calls and instance calls choose between two different cached strings.
				string arg2 = ((!record.IsStatic) ? ResourceStringCache.GetString(-1250888574) : ResourceStringCache.GetString(-1250843035));
				// One string per record, made from cached pieces around the type name, member
				// name, method text, serialized arguments and static marker.
				string obj = ResourceStringCache.GetString(-1250937382) + record.TypeName + ResourceStringCache.GetString(-1250937347) + record.MemberName + ResourceStringCache.GetString(-1250879357) + text + ResourceStringCache.GetString(-1250937856) + arg + ResourceStringCache.GetString(-1250937815) + arg2 + ResourceStringCache.GetString(-1250870103);
				_send(obj);
			}
			catch (OperationCanceledException)
			{
				break;
			}
			catch (Exception obj2)
			{
				_onError(ResourceStringCache.GetString(-1250937817), obj2);
			}
		}
	}
}
/// <summary>
/// The three values can be changed after construction through the setters, with no checks; null is
/// stored as given.
/// </summary>
public sealed class TextEventArgs : EventArgs
{
	private string _firstValue;

	private string _secondValue;

	private string _thirdValue;

	public TextEventArgs(string firstValue, string secondValue, string thirdValue)
	{
		SetFirstValue(firstValue);
		SetSecondValue(secondValue);
		SetThirdValue(thirdValue);
	}

	public string GetFirstValue()
	{
		return _firstValue;
	}

	public void SetFirstValue(string value)
	{
		_firstValue = value;
	}

	public string GetSecondValue()
	{
		return _secondValue;
	}

	public void SetSecondValue(string value)
	{
		_secondValue = value;
	}

	public string GetThirdValue()
	{
		return _thirdValue;
	}

	public void SetThirdValue(string value)
	{
		_thirdValue = value;
	}
}
internal sealed class ClashDetectionPlugin : CommentHost
{
	private ClashDockPane _dockPane;

	private NavisworksSession _session;

	private Calbedex.Plugins.Core.Comments.ClashServiceCommands _clashServiceCommands;

	private ClashPanel _clashPanel;

	/// <summary>
	/// On failure the user sees a message box with an OK button, and the method returns false.
	/// </summary>
	public bool ValidatePlugin()
	{
		if (!IsPluginValid())
		{
			MessageBox.Show(ButtonResources.nwl.__n1458a38e15063c2d0de27b3a(), ButtonResources.nwm.__n1458a38e15063c2d0de27b3a(), MessageBoxButton.OK);
			return false;
		}
		return true;
	}

	private bool IsPluginValid()
	{
		return __n49bd5f1d859bfb840f79728f();
	}

	/// <summary>
	/// _dockPane must already be set by __ne34eeac8088823e87377476c; mtf receives a handler for
	/// OnPaneClosing before the base method runs.
	/// </summary>
	protected override void __nd1c37b01bef47322fea8ccab()
	{
		_dockPane.mtf(new EventHandler<EventArgs>(OnPaneClosing));
		base.__nd1c37b01bef47322fea8ccab();
	}

	private void OnPaneClosing(object sender, EventArgs e)
	{
		DetachPane();
	}

	private void DetachPane()
	{
		// mtg receives the same handler that mtf got. The null-conditional allows the shared
		// object to be missing here, unlike the other calls to it.
		_dockPane.mtg(new EventHandler<EventArgs>(OnPaneClosing));
		__na86d45afb07590503b857bef()?.Dispose();
		__ne683a8de9af76cea64b840c8();
	}

	/// <summary>
	/// Shutdown runs the base method first, while OnClose skips it; both then call mth and dispose
	/// this plugin.
	/// </summary>
	protected override void Shutdown()
	{
		base.Shutdown();
		ReleasePane();
	}

	protected override void OnClose()
	{
		ReleasePane();
	}

	private void ReleasePane()
	{
		_dockPane?.mth();
		Dispose();
	}

	/// <summary>
	/// Automated (non-GUI) runs are rejected. The pane is used only when the record is an enabled
	/// DockPanePluginRecord, loaded on demand. The service commands are added to the caller's list
	/// through the ref parameter. In every other case null is returned.
	/// </summary>
	protected override ActiveCommand __ne34eeac8088823e87377476c(ref List<CommandProviderBase> commandProviders)
	{
		if (Autodesk.Navisworks.Api.Application.IsAutomated)
		{
			throw new InvalidOperationException(ResourceStringCache.GetString(-1250904906));
		}
		PluginRecord pluginRecord = Autodesk.Navisworks.Api.Application.Plugins.FindPlugin(ResourceStringCache.GetString(-1250904862));
		if (pluginRecord != null && pluginRecord is DockPanePluginRecord && pluginRecord.IsEnabled)
		{
			if (pluginRecord.LoadedPlugin == null)
			{
				pluginRecord.LoadPlugin();
			}
			_session = new NavisworksSession(Autodesk.Navisworks.Api.Application.ActiveDocument);
			ClashCommandSet commands = new NavisworksClashCommands(_session, this);
			_clashServiceCommands = Calbedex.Plugins.Core.Comments.ClashServiceCommands.GetClashServiceCommands(commands, this);
			commandProviders.Add(_clashServiceCommands);
			_dockPane = pluginRecord.LoadedPlugin as ClashDockPane;
			_dockPane.Visible = false;
			_dockPane.mtj();
			_clashPanel = new ClashPanel();
			return _clashPanel;
		}
		return null;
	}

	/// <summary>
	/// Uses _session, which is null until __ne34eeac8088823e87377476c has created it.
	/// </summary>
	protected override IBoxCommentLocator CreateCommentsCommands()
	{
		return new NavisworksCommentsCommands(_session, this);
	}

	/// <summary>
	/// Must be paired with UnsubscribeFromGuiClosing, which removes this same handler.
	/// </summary>
	protected sealed override void __n58b0ea1b596b1a9c5ffbe013()
	{
		Autodesk.Navisworks.Api.Application.Gui.Closing += OnGuiClosing;
	}

	private void OnGuiClosing(object sender, CancelEventArgs e)
	{
		__na86d45afb07590503b857bef().Dispose();
	}

	protected sealed override void UnsubscribeFromGuiClosing()
	{
		Autodesk.Navisworks.Api.Application.Gui.Closing -= OnGuiClosing;
	}

	protected override void RunPluginCommand()
	{
		Logger.dsu(ResourceStringCache.GetString(-1250905297));
		Logger.dst(ResourceStringCache.GetString(-1250905269) + CommentHost.roy());
		// With no wvy id, nothing is scheduled and the pane stays hidden.
		EntityId? num = __ndeef91df6d7a80b7c8f0c1ff()?.wvy;
		if (num.HasValue)
		{
			ThreadRunner.feq(delegate
			{
				// _dockPane is checked inside the delegate, at the time the delegate runs.
				if (_dockPane != null)
				{
					string customTitleKey = __ndd2f90b5052cefccfd3483c5() + ResourceStringCache.GetString(-1250851037);
					_clashPanel.vvc(num.Value, customTitleKey);
					_dockPane.mti(_clashPanel);
					_dockPane.ActivatePane();
					_dockPane.Visible = true;
					__na86d45afb07590503b857bef().Attach(_clashPanel);
				}
			});
		}
	}

	public void ScheduleClashPublish()
	{
		// The id is read before scheduling. A null id prints as an empty string, because
		// Nullable<T>.ToString returns "" when there is no value.
		EntityId? revisionId = __ndeef91df6d7a80b7c8f0c1ff()?.wvy;
		ThreadRunner.feq(delegate
		{
			ClashView clashView = new ClashView();
			TrackResult(clashView);
			List<CommandProviderBase> list = new List<CommandProviderBase> { _clashServiceCommands };
			// The ref call may change the provider list before it is sent along with the view.
			__nc8b95f58eebb462998538cb6(ref list);
			string url = __ndd2f90b5052cefccfd3483c5();
			string text = ResourceStringCache.GetString(-1250904984) + revisionId.ToString() + ResourceStringCache.GetString(-1250904973);
			// The Uri constructor throws UriFormatException if the combined string is not a valid
			// absolute URI.
			Uri uri = new Uri(ReflectionHelper.epq(url, text));
			__na86d45afb07590503b857bef().SendCommands(clashView, list, uri);
			// Commands are sent before the view is attached.
			__na86d45afb07590503b857bef().Attach(clashView);
		});
	}

	public void ScheduleOpenShareLink(string category, string title)
	{
		EntityId? revisionId = __ndeef91df6d7a80b7c8f0c1ff()?.wvy;
		ThreadRunner.feq(delegate
		{
			CommentsView commentsView = new CommentsView();
			TrackResult(commentsView);
			List<CommandProviderBase> list = new List<CommandProviderBase> { _clashServiceCommands };
			__nc8b95f58eebb462998538cb6(ref list);
			string url = __ndd2f90b5052cefccfd3483c5();
			// Only the title is escaped ("A B" becomes "A%20B"); category is inserted into the
			// query as given.
			title = Uri.EscapeDataString(title);
			string text = string.Concat(new string[6]
			{
				ResourceStringCache.GetString(-1250904984),
				revisionId.ToString(),
				ResourceStringCache.GetString(-1250904929),
				category,
				ResourceStringCache.GetString(-1250841624),
				title
			});
			Uri uri = new Uri(ReflectionHelper.epq(url, text));
			__na86d45afb07590503b857bef().SendCommands(commentsView, list, uri);
			__na86d45afb07590503b857bef().Attach(commentsView);
		});
	}

	/// <summary>
	/// The handler captures result, so when the view raises the event, that view's own session
	/// becomes the active one.
	/// </summary>
	private void TrackResult(App.ClashTestResult result)
	{
		result.__n66025a48a3b4a6bc89a8a52c(delegate(object sender, EventArgs e)
		{
			__na86d45afb07590503b857bef().SetActiveSession(result.__nd501bc3dfcbc8366d52a2a74());
		});
	}

	/// <summary>
	/// The panel refreshes only once it exists; the base update runs in all cases.
	/// </summary>
	protected override void UpdateReportPane(ItemChangedEventArgs run)
	{
		if (_clashPanel != null)
		{
			string customTitleKey = __ndd2f90b5052cefccfd3483c5() + ResourceStringCache.GetString(-1250851037);
			EntityId? num = run.Item.wvy;
			// The panel is updated only when the item has an id.
			if (num.HasValue)
			{
				_clashPanel.vvc(num.Value, customTitleKey);
			}
		}
		base.UpdateReportPane(run);
	}
}
/// <summary>
/// InstallAsGlobal replaces FluentValidation's process-wide language manager and enables it.
/// Enabled and Culture are plain stored values.
/// </summary>
internal sealed class LocalizationManager : ILanguageManager
{
	private bool _enabled;

	private CultureInfo _culture;

	public static void InstallAsGlobal()
	{
		ValidatorOptions.Global.LanguageManager = new LocalizationManager();
		ValidatorOptions.Global.LanguageManager.Enabled = true;
	}

	public bool Enabled
	{
		get
		{
			return _enabled;
		}
		set
		{
			_enabled = value;
		}
	}

	public CultureInfo Culture
	{
		get
		{
			return _culture;
		}
		set
		{
			_culture = value;
		}
	}

	/// <summary>
	/// The culture argument and the Culture property are both ignored. When enabled, the key goes
	/// through StringFormatter.dhq; when disabled, the key itself is returned.
	/// </summary>
	public string GetString(string key, CultureInfo culture = null)
	{
		if (Enabled)
		{
			return StringFormatter.dhq(key);
		}
		return key;
	}
}
/// <summary>
/// Holds one message that cannot be changed after construction.
/// </summary>
public sealed class MessageEventArgs : EventArgs
{
	private readonly string _message;

	public MessageEventArgs(string message)
	{
		_message = message;
	}

	public string GetMessage()
	{
		return _message;
	}
}

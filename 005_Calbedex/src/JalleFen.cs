/*
 * Computes scores from the node trees that point-cloud processors output. It also wraps Windows
 * credential-store calls, an upload toolbar button with its file list, and a conversion to a
 * file-info DTO. AcousticMetrics combines a depth figure with a balance figure, and each band
 * score clamps the result. CredentialNative turns failed native calls into Win32Exception, except
 * when a credential is not found on read. UploadPlugin checks file versions and level lists before
 * calling ulr with the button id, and it builds one config entry per distinct draft guid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal static class AcousticMetrics
{
	/// <summary>
	/// If any processor reports fewer points than this, every band score falls back to six times
	/// its minimum.
	/// </summary>
	private static readonly ulong PointLimit = 1000000ul;

	/// <summary>
	/// The deepest count is scaled by this divided by the averaged step, so a step of 250 halves
	/// the count.
	/// </summary>
	private static readonly double ReferenceStep = 125.0;

	public static double ComputeIndex(List<PointCloudProcessor> processors)
	{
		double depth = ComputeDepth(processors);
		double balance = ComputeBalance(processors);
		// Uses factor 20 with no point check or clamp; depth 2 and balance 0.5 give 20/16*0.5 =
		// 0.625.
		return 20.0 / Math.Pow(depth, 4.0) * balance;
	}

	public static double ComputeLowBandScore(List<PointCloudProcessor> processors)
	{
		return ComputeScore(processors, 20.0, 0.002, 0.05);
	}

	public static double ComputeMidBandScore(List<PointCloudProcessor> processors)
	{
		return ComputeScore(processors, 4.5, 0.002, 1.5);
	}

	public static double ComputeHighBandScore(List<PointCloudProcessor> processors)
	{
		return ComputeScore(processors, 6400.0, 5.0, 600.0);
	}

	private static double ComputeScore(List<PointCloudProcessor> processors, double factor, double minimum, double maximum)
	{
		double depth = ComputeDepth(processors);
		double balance = ComputeBalance(processors);
		// A single processor under PointLimit is enough, giving 0.012 for the low and mid bands
		// and 30 for the high band.
		if (processors.Any((PointCloudProcessor processor) => processor.GetProcessingData().NumberOfPoints < PointLimit))
		{
			return minimum * 6.0;
		}
		double score = factor / Math.Pow(depth, 4.0) * balance;
		// Clamps to the band range; mid band with depth 1.5 and balance 1 gives 4.5/5.0625 ≈
		// 0.889, inside [0.002, 1.5].
		return Math.Max(minimum, Math.Min(maximum, score));
	}

	private static double ComputeDepth(List<PointCloudProcessor> processors)
	{
		// Yields one count per output root: 1 plus the dbq result over that root's children.
		List<int> counts = processors.Aggregate(new List<int>(), delegate(List<int> list, PointCloudProcessor processor)
		{
			list.AddRange(from node in processor.GetOutputs()
				select 1 + TreeAggregates.dbq(node.Children(), (PointCloudNode child) => child.Children(), true));
			return list;
		}).ToList();
		// A plain mean of Step across processors, not weighted by point count.
		double averageStep = processors.Select((PointCloudProcessor processor) => processor.GetProcessingData().Step).Sum() / processors.Count;
		double step = averageStep;
		// Base-8 logarithm of the scaled largest count; a largest count of 64 at step 125 gives
		// log8(64) = 2.
		return Math.Log(counts.Max() * (ReferenceStep / step)) / Math.Log(8.0);
	}

	private static double ComputeBalance(List<PointCloudProcessor> processors)
	{
		List<PointCloudNode> nodes = processors.Aggregate(new List<PointCloudNode>(), delegate(List<PointCloudNode> list, PointCloudProcessor processor)
		{
			processor.GetOutputs().ToList().ForEach(delegate(PointCloudNode node)
			{
				// Keeps only children of each output root that have children of their own, so leaf
				// children do not affect balance.
				list.AddRange(node.Children().Where((PointCloudNode child) => child.Children().Length != 0));
			});
			return list;
		});
		if (nodes.Count < 1)
		{
			// With no such subtrees, balance is 1 and the index is left unscaled.
			return 1.0;
		}
		List<int> sizes = nodes.Select((PointCloudNode node) => 1 + TreeAggregates.dbr(new List<PointCloudNode> { node }, (PointCloudNode child) => child.Children())).ToList();
		double average = (double)sizes.Sum() / sizes.Count;
		double largest = sizes.Max();
		// Mean size over largest size; sizes 3, 5 and 10 give 6/10 = 0.6.
		return average / largest;
	}
}
public static class CredentialNative
{
	public enum CredentialType : uint
	{
		Generic = 1u,
		Windows = 2u,
		CertificateBased = 3u
	}

	public static bool LogonUser(string target, NetworkCredential credential)
	{
		// Sets ddg to the target and ddl to Enterprise before ddq builds the struct that
		// CredWriteW writes.
		CredentialInput input = new CredentialInput(credential);
		input.ddg = target;
		input.ddl = CredentialNative2.CredentialFlags.Enterprise;
		CredentialNative2.NativeCredential nativeCredential = input.ddq();
		if (CredentialNative2.CredWriteW(ref nativeCredential, 0u))
		{
			return true;
		}
		int lastWin32Error = Marshal.GetLastWin32Error();
		throw new Win32Exception(lastWin32Error, $"An error, {lastWin32Error}, occurred while setting the credential for the target {target}");
	}

	public static NetworkCredential ReadCredential(string target, CredentialType type)
	{
		if (!CredentialNative2.CredReadW(target, (CredentialNative2.NativeCredentialType)type, 0, out IntPtr credentialPointer))
		{
			int num = Marshal.GetLastWin32Error();
			switch (num)
			{
			default:
				throw new Win32Exception(num, $"Win32 error {num} retrieving credential for resource {target} and type {type}");
			// 1168 is ERROR_NOT_FOUND, so a missing credential returns null while any other error
			// throws.
			case 1168:
				break;
			}
			return null;
		}
		NetworkCredential result = null;
		try
		{
			// The handle is disposed after gdj converts luv's result, and any conversion exception
			// also yields null.
			using (SafeCredentialHandle safeCredentialHandle = new SafeCredentialHandle(credentialPointer))
			{
				result = CredentialConverter.gdj(safeCredentialHandle.luv());
			}
		}
		catch (Exception)
		{
			result = null;
		}
		return result;
	}

	public static bool DeleteCredential(string target)
	{
		// Deletes only the Generic type, and a failed delete throws.
		if (CredentialNative2.CredDeleteW(target, CredentialNative2.NativeCredentialType.Generic, 0))
		{
			return true;
		}
		int lastWin32Error = Marshal.GetLastWin32Error();
		throw new Win32Exception(lastWin32Error, $"Win32 error {lastWin32Error} while deleting the credential with target {target}");
	}
}
internal sealed class UploadPlugin : ICustomButtonProvider
{
	public void Configure(ElementHandle handle, List<string> files)
	{
		LevelCreationService service = new LevelCreationService(handle, files);
		UploadDescriptor submitData = service.__n9b87137b41a5090404e4571a();
		// The descriptor is wrapped into an activity, which is then passed to
		// __n3eae72898aa07b0d405d032f on the same object.
		ActiveCommand activity = handle.__na86d45afb07590503b857bef().__n7cc768326eb7276abf099c25<UploadDescriptor>(submitData);
		handle.__na86d45afb07590503b857bef().__n3eae72898aa07b0d405d032f(activity);
	}

	public PluginWeb_CustomButton GetCustomButton()
	{
		PluginWeb_CustomButton obj = new PluginWeb_CustomButton
		{
			Id = "BIM2021", 
			Icon = "bim2021.svg", 
			SortPriority = 1, 
			Name = ButtonResources.nsd.__n1458a38e15063c2d0de27b3a(), 
			Placement = ButtonPlacement.ToolbarWithTools
		};
		return obj;
	}

	public static void ValidateUpload(ElementHandle handle)
	{
		// Continues only if no file has a version other than 6.0.0 and kik returns false for the
		// lnb result.
		if (!(from file in handle.__n7bd8958de44a7c82a11eabae().dje_zEAVVGFNKX65M3DA_ejd
			where file.BoxData.Version != "6.0.0"
			select file).Any() && !FileCheck.kik<FileKind>(handle.__n82f7482966a8a5e46239266b().lnb()))
		{
			ItemLists lists = handle.__n7c704eb7e6e3a02bc9f8647b().__ne16ccd3e2a5e889b8660d3f1().__n6bed86dafd6d4f8c1e14b24e().__nec6fccac268e83b93c11ef0c(handle.__n7bd8958de44a7c82a11eabae().wwc.woo, null);
			// A null lists object, or a null list, counts as empty, so ulr runs when no primary
			// level has a dku value and nothing is secondary.
			if (lists?.GetPrimaryList()?.Any((CalbedexLevel level) => level.dku().HasValue) != true && lists?.GetSecondaryList()?.Any() != true)
			{
				handle.ulr("BIM2021", new List<string>());
			}
		}
	}

	public static List<ConfigEntry> BuildFileList(UploadFileSet fileSet, UploadOptions options, out Dictionary<long, string> fileIds)
	{
		List<NamedEntityDraft> drafts = LevelCreationService.gab(fileSet);
		List<ConfigEntry> list = new List<ConfigEntry>();
		fileIds = new Dictionary<long, string>();
		// With no drafts, returns an empty list and fileIds stays empty.
		if (!drafts.Any())
		{
			return list;
		}
		List<PluginWeb_File> modelFiles = fileSet.wwd.Where((PluginWeb_File file) => file.IsModel()).ToList();
		foreach (NamedEntityDraft draft in drafts)
		{
			// Skips entries that are not drafts, and drafts whose first wot value matches no model
			// file's NativeFileGuid.
			if (!draft.IsDraft() || modelFiles.All((PluginWeb_File file) => file.NativeFileGuid != draft.wot.FirstOrDefault()))
			{
				continue;
			}
			// Entries are unique by guid, but fileIds is filled for every matching draft, so
			// several gcq keys can share one guid.
			if (!list.Exists((ConfigEntry entry) => entry.GetLabel() == draft.Guid))
			{
				ConfigEntry entry = new ConfigEntry();
				entry.SetLabel(draft.Guid);
				entry.Name = draft.Name;
				entry.SetScale(draft.gcn());
				entry.SetEnabled(true);
				entry.SetAnnotation(Annotation2.Level);
				list.Add(entry);
			}
			fileIds[draft.gcq()] = draft.Guid;
		}
		return list;
	}
}
internal static class FileExtensions
{
	internal static FileInfoDto ToFileInfo(this FileInfoSource source)
	{
		// A null source maps to null instead of throwing.
		if (source == null)
		{
			return null;
		}
		return new FileInfoDto
		{
			FileName = source.FileName,
			FolderID = source.llf(),
			GUID = source.lld()
		};
	}
}

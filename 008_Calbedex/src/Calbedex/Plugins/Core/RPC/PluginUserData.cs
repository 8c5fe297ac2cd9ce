/*
 * Keeps two nullable values, a latest project ID and the time of the last logged project open;
 * each is null until set.
 */
using System;

namespace Calbedex.Plugins.Core.RPC{
	public class PluginUserData {
		private Guid? latestProjectID;
		private DateTime? lastLogProjectOpen;
		public Guid? LatestProjectID {
			get {
				return latestProjectID;
			}
			set {
				latestProjectID = value;
			}
		}
		public DateTime? LastLogProjectOpen {
			get {
				return lastLogProjectOpen;
			}
			set {
				lastLogProjectOpen = value;
			}
		}
	}
}

/*
 * Collects validation output: general error and warning lists, an overall error text, and three
 * lists of string pairs named for file GUIDs, covering errors, warnings and server errors. The
 * properties have lowercase names that differ from their fields, so code using this type must use
 * names such as errors and overAllError.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC{
	public class ValidationResult {
		private List<string> errorList;
		private List<string> warningList;
		private string overallErrorText;
		private List<KeyValueStringString> fileGuidToErrorList;
		private List<KeyValueStringString> fileGuidToWarningsList;
		private List<KeyValueStringString> fileGuidServerErrorList;
		public List<string> errors {
			get {
				return errorList;
			}
			set {
				errorList = value;
			}
		}
		public List<string> warnings {
			get {
				return warningList;
			}
			set {
				warningList = value;
			}
		}
		/// <summary>
		/// These four members are optional: if a payload omits them they stay null, so readers
		/// should expect null text and null lists.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string overAllError {
			get {
				return overallErrorText;
			}
			set {
				overallErrorText = value;
			}
		}
		[DataMember(IsRequired = false)]
		public List<KeyValueStringString> fileGUIDToError {
			get {
				return fileGuidToErrorList;
			}
			set {
				fileGuidToErrorList = value;
			}
		}
		[DataMember(IsRequired = false)]
		public List<KeyValueStringString> fileGUIDToWarnings {
			get {
				return fileGuidToWarningsList;
			}
			set {
				fileGuidToWarningsList = value;
			}
		}
		[DataMember(IsRequired = false)]
		public List<KeyValueStringString> fileGUIDServerError {
			get {
				return fileGuidServerErrorList;
			}
			set {
				fileGuidServerErrorList = value;
			}
		}
	}
}

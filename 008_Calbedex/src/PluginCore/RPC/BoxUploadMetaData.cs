/*
 * Collects the values sent with an upload: a file name, several optional numeric IDs, a list of
 * KeyValueIntString properties and a path string. Each property only stores and returns its field.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class BoxUploadMetaData
    {
        private string filename;

        /// <summary>
        /// Every ID here is a nullable int, so a freshly built instance has all of them null rather
        /// than 0.
        /// </summary>
        private int? masterID;

        private int? areaFileID;

        private int? folderID;

        /// <summary>
        /// Null until assigned. The setter keeps the caller's list instance, so later changes to
        /// that list show here.
        /// </summary>
        private List<KeyValueIntString> properties;

        private int? statusCodeID;

        private string dbePdfFilePath;

        private int? uploadLogID;

        private int? selectedPackageID;

        public string Filename
        {
			get
			{
				return filename;
			}
			set
			{
				filename = value;
			}
        }

        public int? MasterID
        {
			get
			{
				return masterID;
			}
			set
			{
				masterID = value;
			}
        }

        /// <summary>
        /// IsRequired = false tells a data-contract serializer that honors the attribute not to
        /// fail when this member is missing from the input. The property then keeps its default,
        /// null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? AreaFileID
        {
			get
			{
				return areaFileID;
			}
			set
			{
				areaFileID = value;
			}
        }

        public int? FolderID
        {
			get
			{
				return folderID;
			}
			set
			{
				folderID = value;
			}
        }

        public List<KeyValueIntString> Properties
        {
			get
			{
				return properties;
			}
			set
			{
				properties = value;
			}
        }

        [DataMember(IsRequired = false)]
        public int? StatusCodeID
        {
			get
			{
				return statusCodeID;
			}
			set
			{
				statusCodeID = value;
			}
        }

        [DataMember(IsRequired = false)]
        public string DbePdfFilePath
        {
			get
			{
				return dbePdfFilePath;
			}
			set
			{
				dbePdfFilePath = value;
			}
        }

        [DataMember(IsRequired = false)]
        public int? UploadLogID
        {
			get
			{
				return uploadLogID;
			}
			set
			{
				uploadLogID = value;
			}
        }

        [DataMember(IsRequired = false)]
        public int? SelectedPackageID
        {
			get
			{
				return selectedPackageID;
			}
			set
			{
				selectedPackageID = value;
			}
        }
    }
}

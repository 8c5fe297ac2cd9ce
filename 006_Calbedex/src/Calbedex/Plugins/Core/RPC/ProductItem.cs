using System;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Data contract for one product entry; the field names form the wire contract.
    /// </summary>
    [DataContract]
    public class ProductItem
    {
        [DataMember]
        public ProductTypeEnum Type;

        [DataMember]
        public string Name;

        [DataMember]
        public string ItemId;

        /// <summary>
        /// Gets or sets the unique Sold Unit Internal ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public string SoldUnitId;

        [DataMember]
        public bool IsFavorite;

        [DataMember]
        public string PhotoUrl;

        /// <summary>
        /// A plain int with no IsRequired setting; a missing value reads as 0.
        /// </summary>
        [DataMember]
        public int SiteUserId;

        [DataMember]
        public bool Blocked;

        /// <summary>
        /// Gets or sets whether the item have free BIM - signaling that they have BIM Module enabled
        /// </summary>
        [DataMember]
        public bool HasFreeBim;

        /// <summary>
        /// Gets or sets whether the current user has FreeBIM admin rights on the item
        /// </summary>
        [DataMember]
        public bool UserIsFreeBimAdmin;

        /// <summary>Gets or sets whether MFA is required for the product or not</summary>
        [DataMember]
        public bool MFARequired;

        /// <summary>
        /// Gets or sets the flag indicating if this is an invitaion to a product (not yet accepted)
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsInvitation;

        /// <summary>
        /// Gets or sets the flag indicating if this is a Portal User invitaion.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsOwnerPortalUser;

        /// <summary>
        /// When this is not sent it falls back to DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime LastUseDate;

        [DataMember]
        public string Link;
    }
}

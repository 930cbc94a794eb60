using System;
using ElvoRio;

namespace lEz
{
    /// <summary>
    /// An item as the service sends it back (Yn7.UnO.BuildApiItem): the item's fields plus the
    /// version of its layout and its profile number; its data is what the service sent.
    /// </summary>
    public class uEb : BFAPIItem
    {
        private readonly zIfU.BFData bfData;

        public readonly int VersionID;

        public readonly int ProfileID;

        public uEb(zIfU.BFData bfData, Guid itemId, BFAPIItemTypeIDEnum itemTypeId, int versionId, int profileId, bool isDeleted,
            DateTime lastModifiedUTC, string machineName, BFAPIUser user)
            : base(itemId, itemTypeId, isDeleted, lastModifiedUTC, machineName, user)
        {
            this.bfData = bfData;
            VersionID = versionId;
            ProfileID = profileId;
        }
    }
}

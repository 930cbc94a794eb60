using System;

namespace ElvoRio
{
    /// <summary>
    /// An item the service keeps for the user and syncs (Yn7.UnO.SyncItems…/GetItems…): its id
    /// and kind, whether it is deleted, when and on which machine it last changed, the app
    /// version that wrote it, and its data.
    /// </summary>
    public abstract class BFAPIItem
    {
        public readonly Guid ItemID;

        public readonly BFAPIItemTypeIDEnum ItemTypeID;

        public bool APIIsDeleted;

        public DateTime APILastModifiedUTC;

        /// <summary>The name of the machine that last changed the item.</summary>
        public string APIMachineID;

        /// <summary>The user the service sent the item for.</summary>
        public readonly BFAPIUser User;

        /// <summary>The version of the app that last wrote the item; null when unknown.</summary>
        public Version AppVersion;

        private BFAPIData apiData = new BFAPIData(new byte[0], 0);

        protected BFAPIItem(Guid itemId, BFAPIItemTypeIDEnum itemTypeId, bool isDeleted, DateTime lastModifiedUTC, string machineName, BFAPIUser user)
        {
            ItemID = itemId;
            ItemTypeID = itemTypeId;
            APIIsDeleted = isDeleted;
            APILastModifiedUTC = lastModifiedUTC;
            APIMachineID = machineName ?? "";
            User = user;
        }

        /// <summary>Keeps the data the service sent with the item (null keeps empty data).</summary>
        public void SetApiData(BFAPIData data)
        {
            apiData = data ?? new BFAPIData(new byte[0], 0);
        }

        /// <summary>The item's data as it is sent to the service.</summary>
        public virtual BFAPIData BuildDataStringForAPI()
        {
            return apiData;
        }
    }
}

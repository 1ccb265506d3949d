using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Common;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Unity.Table.TableGift;

namespace Wellezo.Poker.Features.TableGifts
{
    /// <summary>
    /// The gift catalogue that the server sends for the gift login, and the gifts bought from the table's gift popup:
    /// the popup sends SendGiftsEventName with the receivers' zids, and the gift selected in it is bought for each.
    /// </summary>
    public partial class TableGiftFeature
    {
        public const string SendGiftsEventName = "SendTableGifts";

        /// <summary>
        /// The gifts of the catalogue, in the server's order.
        /// </summary>
        public List<GiftInfo> Gifts
        {
            get { return new List<GiftInfo>(this.gifts.Values); }
        }

        /// <summary>
        /// The catalogue's gift of that id; none when the catalogue has no such gift.
        /// </summary>
        public GiftInfo GetGift(int giftId)
        {
            GiftInfo gift;
            return this.gifts.TryGetValue(giftId, out gift) ? gift : null;
        }

        private void OnGiftInfo(string commandKey, ISmartFoxPacket packet)
        {
            foreach (SmartFoxDataObject item in ((Wellezo.Casino.Platform.SmartFox.Packets.Response.GetGiftInfo)packet).Gifts)
            {
                GiftInfo gift = new GiftInfo { id = item.GetInt("id"), giftId = item.GetUtfString("giftId"), name = item.GetUtfString("name"), price = item.GetInt("price"), categoryId = item.GetInt("categoryId"), popular = item.GetBool("popular") };
                this.gifts[gift.id] = gift;
            }
            this.giftsInitialized = true;
        }

        private void OnSendGifts(string name, CheckableDictionary data)
        {
            object sender = data.GetValue(GlobalServices.SenderKey);
            GameObject popup = sender is Component ? ((Component)sender).gameObject : sender as GameObject;
            TableGiftsDataSource source = popup == null ? null : popup.GetComponentInChildren<TableGiftsDataSource>(true);
            if (source != null && source.SelectedGift != null)
            {
                this.SendGifts(source.SelectedGift, (List<string>)data.GetValue(GlobalServices.DataKey));
            }
        }

        /// <summary>
        /// Buys the gift for each receiver at the table.
        /// </summary>
        public void SendGifts(GiftInfo gift, List<string> zids)
        {
            foreach (string zid in zids)
            {
                SmartfoxConnectionManager.Instance.SendMessage(new BuyGift { categoryId = gift.categoryId.ToString(), giftId = gift.id.ToString(), toZid = zid, name = gift.name });
            }
        }
    }
}

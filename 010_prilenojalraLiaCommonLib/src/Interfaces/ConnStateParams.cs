/*
 * Holds a small identity record for one connection (item, place, protocol, credential, monitor and
 * tab ids), built from explicit values or taken from a ConnectionParams. Equality looks only at
 * the item and credential ids, and ordering looks only at the item id.
 */
using System;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Interfaces
{
    public class ConnStateParams : IComparable
    {
        #region Declare Params

        public int ItemId;

        public ConnectionPlace Place;
        public ConnectionProtocol Protocol;
        public int CredId;
        public int MonId;
		public System.Guid	TabId;

        #endregion Declare Params

        #region Methods

        public ConnStateParams()
        {
            //Blank Params
        }

        public ConnStateParams(int itemId, ConnectionPlace place, ConnectionProtocol protocol, int credId, int monId, System.Guid tabId)
        {
            ItemId = itemId;
            Place = place;
            Protocol = protocol;
            CredId = credId;
            MonId = monId;
			TabId = tabId;
        }

        /// <summary>
        /// Place comes from ConnPlace, not from GeneralParams.ConnectionPlace. CredId falls back to
        /// -1 when no credentials object is attached.
        /// </summary>
        public ConnStateParams(ConnectionParams param)
        {
            ItemId = param.Id;
            Place = param.ConnPlace;
            Protocol = param.ConnProtocol;
            if (param.Credentials != null)
            {
                CredId = param.Credentials.Id;
            }
            else
            {
                CredId = -1;
            }
            MonId = param.MonitorId;
			TabId = param.TabId;
        }

        public override bool Equals(object obj)
        {
            // Null or any other type is unequal. Place, Protocol, MonId and TabId are ignored, so
            // two records that differ only in those fields are equal.
            if (!typeof(ConnStateParams).IsInstanceOfType(obj))
            {
                return false;
            }
            return ((ItemId == ((ConnStateParams)obj).ItemId) && (CredId == ((ConnStateParams)obj).CredId));
        }

        public int CompareTo(object obj)
        {
            // obj must be a non-null ConnStateParams, or the cast or the member access throws.
            return ItemId.CompareTo(((ConnStateParams)obj).ItemId);
        }

        /// <summary>
        /// Hashes item and credential ids, matching the fields compared by Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return unchecked((ItemId * 397) ^ CredId);
        }
        #endregion

    }
}
